/*
 * Country entity keyed by an integer Id. It holds a name, two- and three-letter ISO codes, a
 * free-text ShippingType such as "StateFar", and three shipping and publishing flags that default
 * to false.
 */
using System.ComponentModel.DataAnnotations;

namespace FoodShop.Models
{
    public class Country
    {
        [Key]
        public int Id { get; set; }

        public string Name { get; set; } = default!;

        public string TwoLetterIsoCode { get; set; } = default!;

        public string ThreeLetterIsoCode { get; set; } = default!;

        public string ShippingType { get; set; } = default!;

        public bool LocalShipping { get; set; }

        public bool AllowsShipping { get; set; }

        public bool Published { get; set; }
    }
}
