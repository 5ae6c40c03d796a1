/*
 * Checks startup seeding against a temporary SQLite file shared by separate app instances. Two
 * starts must leave one copy of the roles, accounts, countries, banners and news. A Countries
 * table that already has a row must be left alone. The seed password must come from the
 * SeedData:Password setting. Each test reads the results through its own context on the same
 * connection string.
 */
using FoodShop.Data;
using FoodShop.Models;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace FoodShop.Tests
{
    public class SeedDataTests
    {
        [Fact]
        public void SecondStartOnOneDatabaseSeedsNothingTwice()
        {
            using var database = new TempDatabase();
            // Two factories in turn on one database file act as a restart. CreateClient builds the
            // host, which runs the seeding in Program.
            for (var start = 0; start < 2; start++)
            {
                using var factory = new FoodShopFactory(database);
                factory.CreateClient();
            }

            using var context = Open(database);
            // Five roles but four accounts: the join below shows each account in exactly one role,
            // so one seeded role has no user.
            Assert.Equal(5, context.Roles.Count());
            Assert.Equal(4, context.Users.Count());
            var accountRoles = from link in context.UserRoles
                               join user in context.Users on link.UserId equals user.Id
                               join role in context.Roles on link.RoleId equals role.Id
                               select user.UserName + " " + role.Name;
            Assert.Equal(
                new[] { "admin@local.net Admin", "guest@local.net Guest", "poweruser@local.net PowerUser", "user@local.net User" },
                accountRoles.ToList().OrderBy(accountRole => accountRole));
            Assert.Equal(5, context.Countries.Count());
            Assert.Equal(3, context.Banners.Count());
            Assert.Equal(4, context.Notizias.Count());
        }

        [Fact]
        public void CountriesHoldingARowGetNoneAdded()
        {
            using var database = new TempDatabase();
            using (var context = Open(database))
            {
                // Creates the schema and one country before the app starts, so the seeder finds
                // the table already holding a row.
                context.Database.EnsureCreated();
                context.Countries.Add(new Country { Name = "Svizzera", TwoLetterIsoCode = "CH", ThreeLetterIsoCode = "CHE", ShippingType = "StateFar" });
                context.SaveChanges();
            }

            using (var factory = new FoodShopFactory(database))
            {
                factory.CreateClient();
            }

            using (var context = Open(database))
            {
                // Assert.Single fails if the seeder added any country beside the CH row.
                Assert.Equal("CH", Assert.Single(context.Countries).TwoLetterIsoCode);
            }
        }

        [Fact]
        public void SeedAccountsGetThePasswordOfTheSetting()
        {
            using var database = new TempDatabase();
            using (var factory = new FoodShopFactory(database))
            using (var configured = factory.WithWebHostBuilder(builder => builder.UseSetting("SeedData:Password", "another password")))
            {
                configured.CreateClient();
            }

            using var context = Open(database);
            var admin = context.Users.Single(user => user.UserName == "admin@local.net");
            // The test requires Success rather than SuccessRehashNeeded, so the stored hash must
            // both match and be in the hasher's current format.
            Assert.Equal(PasswordVerificationResult.Success,
                new PasswordHasher<ApplicationUser>().VerifyHashedPassword(admin, admin.PasswordHash!, "another password"));
        }

        /// <summary>
        /// Opens a context of its own on the test database, outside the app's service container.
        /// </summary>
        private static ApplicationDbContext Open(TempDatabase database) =>
            new ApplicationDbContext(new DbContextOptionsBuilder<ApplicationDbContext>().UseSqlite(database.ConnectionString).Options);
    }
}
