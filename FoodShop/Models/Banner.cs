/*
 * Banner entity keyed by an integer Id. Its three strings start as null, with default! hiding the
 * nullable warning, until they are set.
 */
using System.ComponentModel.DataAnnotations;

namespace FoodShop.Models
{
    public class Banner
    {
        [Key]
        public int Id { get; set; }

        public string IdBanner { get; set; } = default!;

        public string IdFile { get; set; } = default!;

        public string URL { get; set; } = default!;
    }
}
