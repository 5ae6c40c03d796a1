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
        private readonly TempDatabase database;

        public FoodShopFactory(TempDatabase database)
        {
            this.database = database;
        }

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            builder.UseSetting("ConnectionStrings:DefaultConnection", database.ConnectionString);
        }
    }

    /// <summary>
    /// A temporary SQLite file that one or more starts may share; it is deleted when disposed.
    /// </summary>
    public sealed class TempDatabase : IDisposable
    {
        private readonly string filePath = Path.Combine(Path.GetTempPath(), $"foodshop-{Guid.NewGuid()}.db");

        public string ConnectionString => $"Data Source={filePath}";

        public void Dispose()
        {
            SqliteConnection.ClearAllPools();
            File.Delete(filePath);
        }
    }
}
