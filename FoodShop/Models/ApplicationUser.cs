/*
 * Extends the Identity user with optional address and tax strings, the two flags ConsensoViewEmail
 * and ConsensoCookie, a HasRoles flag and an entry timestamp. The flags default to false, and
 * EntryDate holds DateTime.MinValue until it is assigned.
 */
using System;
using Microsoft.AspNetCore.Identity;

namespace FoodShop.Models
{
    /// <summary>
    /// Identity account with the customer's personal data and consents.
    /// </summary>
    public class ApplicationUser : IdentityUser
    {
        public string? Name { get; set; }

        public string? Address { get; set; }

        public string? City { get; set; }

        public string? State { get; set; }

        public string? Country { get; set; }

        public string? PostalCode { get; set; }

        public string? FiscalCode { get; set; }

        public bool ConsensoViewEmail { get; set; }

        public bool ConsensoCookie { get; set; }

        public bool HasRoles { get; set; }

        public DateTime EntryDate { get; set; }
    }
}
