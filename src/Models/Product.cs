/*
 * Product is the record that ProductExtensions converts to a scale PLU; the two enums set its
 * weight flags.
 */
namespace VelbeVo.Models
{
    public class Product
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public double Price { get; set; }
        public string Barcode { get; set; }
        public ProductType Type { get; set; }
        public PriceBase PriceBase { get; set; }
        public int ValidDays { get; set; }
        public int GroupId { get; set; }
    }

    /// <summary>
    /// Only KG sets the PLU's IsInKg flag.
    /// </summary>
    public enum PriceBase
    {
        KG = 0,
        OneTenthKG = 1
    }

    /// <summary>
    /// Only Quantity sets the PLU's IsSacalo flag.
    /// </summary>
    public enum ProductType
    {
        Weight = 0,
        Quantity = 1
    }
}
