namespace FoodShop.Services
{
    /// <summary>
    /// One seed account: its user name and the normalized name of its role.
    /// </summary>
    public class SeedUserList
    {
        public SeedUserList(string name, string role)
        {
            Name = name;
            Role = role;
        }

        public string Name { get; set; }

        public string Role { get; set; }
    }
}
