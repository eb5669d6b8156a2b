/*
 * Describes how to read columns from a provider's import file: the separator character and the
 * column position of each product field. GetDefaultValues builds four preset configurations, one
 * per provider, each with a fixed Id. Every preset uses the same column layout, so they differ
 * only in Id, Provider and TemplateName.
 */
using System.ComponentModel.DataAnnotations;

namespace VelbeVo.Models
{
    public class ParseConfiguration
    {
        [Key]
        public int Id { get; set; }
        public string Provider { get; set; }
        public string TemplateName { get; set; }
        /// <summary>
        /// Defaults to a comma when a configuration does not set its own separator.
        /// </summary>
        public char CSVSeparator { get; set; } = ',';
        /// <summary>
        /// Each index property gives the column holding that field; a property left unset stays at
        /// 0.
        /// </summary>
        public int PLUNumberIndex { get; set; }
        public int NameColumnIndex { get; set; }
        public int PriceColumnIndex { get; set; }
        public int BarCodeColumnIndex { get; set; }
        public int PluTypeColumnIndex { get; set; }
        public int SectionIDColumnIndex { get; set; }
        public int GroupIDColumnIndex { get; set; }
        public int PriceBaseColumnIndex { get; set; }
        public int ValidDaysColumnIndex { get; set; }
        public int TaraIDColumnIndex { get; set; }

        /// <summary>
        /// Builds a new array on every call, so changing a returned preset does not affect later
        /// calls.
        /// </summary>
        public static ParseConfiguration[] GetDefaultValues()
        {
            return new ParseConfiguration[]
            {
                new ParseConfiguration
                {
                    // Ids are set explicitly, running 4 to 7 across the four presets. All four
                    // share the layout Name 1, Price 2, PLU 3, BarCode 4, PluType 5, Group 6,
                    // PriceBase 7, Section 8, Tara 9 and ValidDays 10. No preset maps a field to
                    // index 0, and CSVSeparator keeps its comma default.
                    Id = 4,
                    Provider = "DIGI",
                    TemplateName = "DIGI Template",
                    NameColumnIndex = 1,
                    PriceColumnIndex = 2,
                    PLUNumberIndex = 3,
                    BarCodeColumnIndex = 4,
                    PluTypeColumnIndex = 5,
                    GroupIDColumnIndex = 6,
                    PriceBaseColumnIndex = 7,
                    SectionIDColumnIndex = 8,
                    TaraIDColumnIndex = 9,
                    ValidDaysColumnIndex = 10,
                },
                new ParseConfiguration
                {
                    Id = 5,
                    Provider = "Universal S",
                    TemplateName = "S Template",
                    NameColumnIndex = 1,
                    PriceColumnIndex = 2,
                    PLUNumberIndex = 3,
                    BarCodeColumnIndex = 4,
                    PluTypeColumnIndex = 5,
                    GroupIDColumnIndex = 6,
                    PriceBaseColumnIndex = 7,
                    SectionIDColumnIndex = 8,
                    TaraIDColumnIndex = 9,
                    ValidDaysColumnIndex = 10,
                },
                new ParseConfiguration
                {
                    Id = 6,
                    Provider = "Universal C",
                    TemplateName = "C Template",
                    NameColumnIndex = 1,
                    PriceColumnIndex = 2,
                    PLUNumberIndex = 3,
                    BarCodeColumnIndex = 4,
                    PluTypeColumnIndex = 5,
                    GroupIDColumnIndex = 6,
                    PriceBaseColumnIndex = 7,
                    SectionIDColumnIndex = 8,
                    TaraIDColumnIndex = 9,
                    ValidDaysColumnIndex = 10,
                },
                new ParseConfiguration
                {
                    Id = 7,
                    Provider = "EXCEL",
                    TemplateName = "Excel Template",
                    NameColumnIndex = 1,
                    PriceColumnIndex = 2,
                    PLUNumberIndex = 3,
                    BarCodeColumnIndex = 4,
                    PluTypeColumnIndex = 5,
                    GroupIDColumnIndex = 6,
                    PriceBaseColumnIndex = 7,
                    SectionIDColumnIndex = 8,
                    TaraIDColumnIndex = 9,
                    ValidDaysColumnIndex = 10,
                },
            };
        }
    }
}
