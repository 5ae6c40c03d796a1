/*
 * Guards the migration history for the Identity users table. It rebuilds the model stored in the
 * last migration snapshot, diffs it against the current design-time model and inspects the
 * operations the next migration would contain. The assertions require that the next migration does
 * not create AspNetUsers again and does add its UserName column.
 */
using FoodShop.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Xunit;

namespace FoodShop.Tests
{
    public class MigrationTests
    {
        /// <summary>
        /// Diffs the snapshot against the model as adding the next migration does.
        /// </summary>
        [Fact]
        public void NextMigrationKeepsTheUsersTableThatTheMigrationsCreate()
        {
            // The in-memory SQLite context is used only to resolve EF Core services. No data is
            // read or written.
            using var context = new ApplicationDbContext(new DbContextOptionsBuilder<ApplicationDbContext>().UseSqlite("Data Source=:memory:").Options);
            var snapshot = (IMutableModel)context.GetService<IMigrationsAssembly>().ModelSnapshot!.Model;
            // The snapshot model has to be finalized and run through the runtime initializer
            // before it can yield a relational model.
            var lastModel = context.GetService<IModelRuntimeInitializer>().Initialize(snapshot.FinalizeModel());

            // The source is the snapshot and the target is the current model, so each operation is
            // a step the next migration would apply.
            var operations = context.GetService<IMigrationsModelDiffer>().GetDifferences(
                lastModel.GetRelationalModel(), context.GetService<IDesignTimeModel>().Model.GetRelationalModel());

            Assert.DoesNotContain(operations, operation => operation is CreateTableOperation { Name: "AspNetUsers" });
            Assert.Contains(operations, operation => operation is AddColumnOperation { Table: "AspNetUsers", Name: "UserName" });
        }
    }
}
