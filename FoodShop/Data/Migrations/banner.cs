/*
 * Records a migration with an empty Up and an empty Down, so applying or reverting it leaves every
 * table as it was and changes only the history row.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace FoodShop.Data.Migrations
{
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20220113115629_banner")]
    public class banner : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
        }
    }
}
