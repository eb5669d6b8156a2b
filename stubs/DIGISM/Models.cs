// Replacement of the DIGI scale driver library (DIGISM): the records of the scale files.
// The key field of each record comes first.
namespace DIGISM.Models
{
    public class PLU
    {
        public string Id { get; set; }
        public string Name1 { get; set; }
        public string Price { get; set; }
        public string Barcode { get; set; }
        public string ValidDays { get; set; }
        public string GroupId { get; set; }
        public bool IsInKg { get; set; }
        public bool IsSacalo { get; set; }
    }

    public class Section
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    public class Group
    {
        public string Id { get; set; }
        public string SectionId { get; set; }
        public string Name { get; set; }
    }

    public class Button
    {
        public string ButtonNumber { get; set; }
        public string PluId { get; set; }
    }

    public class ShopName
    {
        public string Name1 { get; set; }
    }
}
