/*
 * Notizia entity keyed by an integer Id: a title, a subtitle, the body text Newtext and a creation
 * time, with the strings null until they are set.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace FoodShop.Models
{
    public class Notizia
    {
        [Key]
        public int Id { get; set; }

        public string Title { get; set; } = default!;

        public string Subtitle { get; set; } = default!;

        public string Newtext { get; set; } = default!;

        public DateTime DateCreated { get; set; }
    }
}
