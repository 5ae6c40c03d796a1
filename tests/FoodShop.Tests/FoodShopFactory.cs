using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Data.Sqlite;

namespace FoodShop.Tests
{
    /// <summary>
    /// Starts the program, with its own start-up and seeding, on a temporary SQLite file.
    /// </summary>
    public class FoodShopFactory : WebApplicationFactory<Program>
    {
        public FoodShopFactory(string dbPath)
        {
            DbPath = dbPath;
        }

        public string DbPath { get; }

        public static string NewDbPath() => Path.Combine(Path.GetTempPath(), $"foodshop-{Guid.NewGuid()}.db");

        public static void DeleteDb(string dbPath)
        {
            SqliteConnection.ClearAllPools();
            File.Delete(dbPath);
        }

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            builder.UseSetting("ConnectionStrings:DefaultConnection", $"Data Source={DbPath}");
        }
    }
}
