/*
 * Gathers products, groups, sections and taras, and converts the first three into the DIGISM model
 * types. The integer ids become strings during conversion. Taras are kept but never converted
 * here.
 */
using DIGISM.Models;
using VelbeVo.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace VelbeVo.Models
{
    public class SisModel
    {
        public List<Product> Products { get; set; }
        public List<Group> Groups { get; set; }
        public List<Section> Sections { get; set; }
        public List<Tara> Taras { get; set; }

        public IEnumerable<PLU> GetPlus()
        {
            // ToList runs GetPLU for every product at call time. A null Products list throws at
            // once rather than when the result is enumerated.
            return Products.Select(x => x.GetPLU()).ToList();
        }

        public IEnumerable<DIGISM.Models.Section> GetSections()
        {
            // This iterator is deferred: nothing runs until enumeration, and each pass creates new
            // Section objects. For example, Id 3 becomes "3".
            foreach (var item in this.Sections)
            {
                yield return new DIGISM.Models.Section
                {
                    Id = item.Id.ToString(),
                    Name = item.Name,
                };
            }
        }

        public IEnumerable<DIGISM.Models.Group> GetGroups()
        {
            // Both Id and SectionId become strings, so a group with SectionId 2 refers to the
            // section whose string Id is "2".
            foreach (var item in this.Groups)
            {
                yield return new DIGISM.Models.Group
                {
                    Id = item.Id.ToString(),
                    SectionId = item.SectionId.ToString(),
                    Name = item.Name,
                };
            }
        }
    }
}
