/*
 * Gives Entity Framework Core the shop's tables alongside the Identity tables for ApplicationUser,
 * and each DbSet below is a queryable, change-tracked table.
 */
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using FoodShop.Models;

namespace FoodShop.Data
{
    public class ApplicationDbContext : IdentityDbContext<ApplicationUser>
    {
        /// <summary>
        /// Provider and connection settings arrive in the options and pass unchanged to the
        /// Identity base context.
        /// </summary>
        public ApplicationDbContext(DbContextOptions<ApplicationDbContext> options)
            : base(options)
        {
        }

        /// <summary>
        /// The default! initializer only quiets nullable warnings, because DbContext sets each
        /// DbSet property itself when it is constructed.
        /// </summary>
        public DbSet<Country> Countries { get; set; } = default!;

        public DbSet<Banner> Banners { get; set; } = default!;
        public DbSet<Notizia> Notizias { get; set; } = default!;
        public DbSet<Category> Categories { get; set; } = default!;
        
        public DbSet<Product> Products { get; set; } = default!;

        public DbSet<ProductAlternate> ProductAlternates { get; set; } = default!;

        public DbSet<TaxCode> TaxCodes { get; set; } = default!;

        public DbSet<Supplier> Suppliers { get; set; } = default!;
    }
}
