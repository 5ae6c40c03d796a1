/*
 * Wires the web app: it registers the SQLite-backed ApplicationDbContext, Identity with roles and
 * confirmed-account sign-in, and MVC. Before serving, it creates the schema and runs the seeders
 * in one scope. It then maps controllers, defaulting to Admin/Index, plus the Identity Razor
 * pages.
 */
using FoodShop.Data;
using FoodShop.Models;
using FoodShop.Services;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;

var builder = WebApplication.CreateBuilder(args);

// SQLite stands in for the SQL Server that the column types name.
builder.Services.AddDbContext<ApplicationDbContext>(options =>
    options.UseSqlite(builder.Configuration.GetConnectionString("DefaultConnection")));
builder.Services.AddDefaultIdentity<ApplicationUser>(options => options.SignIn.RequireConfirmedAccount = true)
    .AddRoles<IdentityRole>()
    .AddEntityFrameworkStores<ApplicationDbContext>();
builder.Services.AddControllersWithViews();

var app = builder.Build();

using (var scope = app.Services.CreateScope())
{
    var services = scope.ServiceProvider;
    // Must run before the seeders, which write to the tables it creates. EnsureCreated builds the
    // schema straight from the model rather than through migrations.
    services.GetRequiredService<ApplicationDbContext>().Database.EnsureCreated();
    SeedData.InitializeIdentity(services);
    SeedData.SeedCountries(services);
    SeedData.SeedBanners(services);
    SeedData.SeedNotizias(services);
}

// Authentication must come first, so that authorization sees the signed-in user and its roles.
app.UseAuthentication();
app.UseAuthorization();

app.MapControllerRoute(
    name: "default",
    pattern: "{controller=Admin}/{action=Index}/{id?}");
app.MapRazorPages();

app.Run();
