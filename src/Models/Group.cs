/*
 * Plain data holder for a product group.
 */
namespace VelbeVo.Models
{
    public class Group
    {
        public int Id { get; set; }
        public int SectionId { get; set; }
        public string Name { get; set; }
    }
}
