/*
 * Defines the catalogue entities that ApplicationDbContext maps: products, categories, alternates,
 * tax codes and suppliers. Products refer to the other entities only through plain id properties
 * such as CategoryId, TaxCodeId and SupplierId. The annotations set keys, column types and
 * lengths, Italian display labels, and validation rules.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FoodShop.Models
{
    public class Product
    {
        /// <summary>
        /// The part number is the string key and holds up to 32 characters. ProductAlternate uses
        /// the same length, so both of its columns can hold any product key.
        /// </summary>
        [Key]
        [StringLength(32)]
        [Display(Name = "PartNumber")]
        public string Id { get; set; } = default!;

        [Display(Name = "Nome")]
        public string Name { get; set; } = default!;

        /// <summary>
        /// Stored with two decimal places and shown in the current culture's currency format. A
        /// null value means no price is set.
        /// </summary>
        [Display(Name = "Prezzo")]
        [Column(TypeName = "decimal(18,2)")]
        [DisplayFormat(DataFormatString = "{0:c}")]
        public decimal? Price { get; set; }

        /// <summary>
        /// Holds a TaxCode.Id value, so it shares that key's limit of two characters.
        /// </summary>
        [Display(Name = "Codice IVA")]
        [StringLength(2)]
        public string? TaxCodeId { get; set; }
        public int? PromoDiscount { get; set; }

        /// <summary>
        /// DefaultValue from System.ComponentModel is metadata only. It sets neither the property
        /// nor an EF Core database default, so a new product starts with null here.
        /// </summary>
        [DefaultValue("1 Pz")]
        [StringLength(115)]
        public string? QuantityPerUnit { get; set; }

        [Display(Name = "Descrizione")]
        public string? Description { get; set; }

        [Display(Name = "Immagine")]
        public string? Image { get; set; }

        [Display(Name = "Modificato il")]
        [Column(TypeName = "datetime2")]
        public DateTime? LastUpdated { get; set; }

        /// <summary>
        /// These are not nullable, so an unset category or condition is 0 rather than null.
        /// </summary>
        public int CategoryId { get; set; }
        public int ConditionId { get; set; }

        [DefaultValue(0)]
        public int? InStock { get; set; }

        [DefaultValue(0)]
        public int? InOrder { get; set; }

        [DefaultValue(false)]
        public bool? Unavailable { get; set; }

        [DefaultValue(0)]
        public int? MinimalInStock { get; set; }

        public int? SupplierId { get; set; }

        /// <summary>
        /// With the display name filled in, the error message reads "Inserire un valore di Voto da
        /// 0 a 5!". An unset Quote is 0, which still passes the range check.
        /// </summary>
        [Display(Name = "Voto")]
        [DefaultValue(1)]
        [Range(0, 5, ErrorMessage = "Inserire un valore di {0} da {1} a {2}!")]
        public int Quote { get; set; }

        public string? Notes { get; set; }

        public int? ShippingWeight { get; set; }

        public int? ShippingLengthSum { get; set; }
    }

    public class Category
    {
        [Key]
        [ScaffoldColumn(false)]
        public int Id { get; set; }

        /// <summary>
        /// Required rejects a null, empty or whitespace name by default, and a name longer than 69
        /// characters fails MaxLength.
        /// </summary>
        [Display(Name = "Nome")]
        [Required(ErrorMessage = "E' richiesto la Categoria del Prodotto")]
        [MaxLength(69, ErrorMessage = "Il Nome la Categoria deve essere lungo massimo di 69 caratteri")]
        public string Name { get; set; } = default!;

        [Display(Name = "Immagine")]
        public string? Image { get; set; }
    }

    /// <summary>
    /// Links a product's part number to one alternate part number per row, under a separate int
    /// key.
    /// </summary>
    public class ProductAlternate
    {
        [Key]
        [ScaffoldColumn(false)]
        public int Id { get; set; }

        [StringLength(32)]
        [Display(Name = "PartNumber")]
        public string ProductId { get; set; } = default!;

        [StringLength(32)]
        [Display(Name = "Sostitutivo")]
        public string Alternate { get; set; } = default!;
    }

    /// <summary>
    /// Tax codes are keyed by a two-character string, and Product.TaxCodeId holds copies of that
    /// key.
    /// </summary>
    public class TaxCode
    {
        [Required]
        [Key]
        [StringLength(2)]
        [Display(Name = "Codice IVA")]
        public string Id { get; set; } = default!;

        [Display(Name = "Nome")]
        [Required(ErrorMessage = "E' richiesto Il Nome del Codice di Tassazione")]
        [MaxLength(46, ErrorMessage = "Il Nome del Codice di Tassazione deve essere lungo massimo di 46 caratteri")]
        public string Name { get; set; } = default!;

        /// <summary>
        /// As a non-nullable int, Percentuale holds whole numbers only and defaults to 0.
        /// </summary>
        [Required]
        public int Percentuale { get; set; }
    }

    /// <summary>
    /// Supplier records are keyed by the int that Product.SupplierId refers to. Each StringLength
    /// cap becomes both a column size and a validation limit.
    /// </summary>
    public class Supplier
    {
        [ScaffoldColumn(false)]
        [Required]
        [Key]
        public int Id { get; set; }

        [Required]
        [StringLength(146)]
        [Display(Name = "Nome")]
        public string SupplierName { get; set; } = default!;

        [StringLength(15)]
        [Display(Name = "Codice Fiscale")]
        public string? Fcode { get; set; }

        [StringLength(15)]
        [Display(Name = "Partita IVA")]
        public string? Piva { get; set; }

        [StringLength(92)]
        [Display(Name = "REA")]
        public string? Rea { get; set; }

        [StringLength(256)]
        [Display(Name = "Indirizzo")]
        public string? Address { get; set; }

        [StringLength(146)]
        [Display(Name = "Città")]
        public string? City { get; set; }

        [StringLength(13)]
        [Display(Name = "CAP")]
        public string? PostalCode { get; set; }

        [StringLength(3)]
        [Display(Name = "Prov.")]
        public string? Country { get; set; }

        [StringLength(146)]
        [Display(Name = "Stato")]
        public string? State { get; set; }

        [StringLength(256)]
        [Display(Name = "Telefono")]
        public string? Phone { get; set; }

        [StringLength(256)]
        [Display(Name = "Email")]
        public string? Email { get; set; }

        [Display(Name = "Descrizione")]
        public string? Description { get; set; }

        public string? Image { get; set; }

        public string? WebSiteUrl { get; set; }
    }
}
