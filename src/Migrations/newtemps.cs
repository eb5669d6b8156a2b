/*
 * Reworks the seeded parse templates. Up deletes rows 1 to 3 and renames rows 4 to 6, leaving row
 * 7 and every column index alone. Down renames rows 4 to 6 back and reinserts rows 1 to 3 with the
 * shared layout, so the table again holds Ids 1 to 7. Deleted rows come back only with their
 * seeded values, so anything changed in them beforehand is not restored.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace VelbeVo.Migrations
{
    public partial class newtemps : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Rows are matched by primary key alone, so the row at Id 1 is removed whatever its
            // current provider or indexes are.
            migrationBuilder.DeleteData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 1);

            migrationBuilder.DeleteData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 2);

            migrationBuilder.DeleteData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 3);

            // Only Provider and TemplateName change here. The column layout these rows already
            // carry stays as it is.
            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 4,
                columns: new[] { "Provider", "TemplateName" },
                values: new object[] { "შტრიხ მ", "შტრიხ მ შაბლონი" });

            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 5,
                columns: new[] { "Provider", "TemplateName" },
                values: new object[] { "დიჯი", "დიჯი შაბლონი" });

            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 6,
                columns: new[] { "Provider", "TemplateName" },
                values: new object[] { "კას", "კას შაბლონი" });
        }

        /// <summary>
        /// The renames run before the inserts, but the two steps touch different keys, so neither
        /// depends on the other's result.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 4,
                columns: new[] { "Provider", "TemplateName" },
                values: new object[] { "FINA", "Fina შაბლონი" });

            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 5,
                columns: new[] { "Provider", "TemplateName" },
                values: new object[] { "SiS2002", "SiS2002 შაბლონი" });

            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 6,
                columns: new[] { "Provider", "TemplateName" },
                values: new object[] { "Alcor", "Alcor შაბლონი" });

            // The explicit Ids 1 to 3 must not already exist, which holds once Up has deleted
            // them. Values follow the column list by position: after Id 1 come BarCode 4,
            // separator ',', Group 6, Name 1, PLU 3, PluType 5, PriceBase 7 and Price 2.
            migrationBuilder.InsertData(
                table: "ParseExcelConfiguration",
                columns: new[] { "Id", "BarCodeColumnIndex", "CSVSeparator", "GroupIDColumnIndex", "NameColumnIndex", "PLUNumberIndex", "PluTypeColumnIndex", "PriceBaseColumnIndex", "PriceColumnIndex", "Provider", "SectionIDColumnIndex", "TaraIDColumnIndex", "TemplateName", "ValidDaysColumnIndex" },
                values: new object[] { 1, 4, ',', 6, 1, 3, 5, 7, 2, "1C", 8, 9, "1C შაბლონი", 10 });

            migrationBuilder.InsertData(
                table: "ParseExcelConfiguration",
                columns: new[] { "Id", "BarCodeColumnIndex", "CSVSeparator", "GroupIDColumnIndex", "NameColumnIndex", "PLUNumberIndex", "PluTypeColumnIndex", "PriceBaseColumnIndex", "PriceColumnIndex", "Provider", "SectionIDColumnIndex", "TaraIDColumnIndex", "TemplateName", "ValidDaysColumnIndex" },
                values: new object[] { 2, 4, ',', 6, 1, 3, 5, 7, 2, "ORIS", 8, 9, "Oris შაბლონი", 10 });

            // Row 3 completes the set with the same layout, matching the rows 1 and 2 inserted
            // above.
            migrationBuilder.InsertData(
                table: "ParseExcelConfiguration",
                columns: new[] { "Id", "BarCodeColumnIndex", "CSVSeparator", "GroupIDColumnIndex", "NameColumnIndex", "PLUNumberIndex", "PluTypeColumnIndex", "PriceBaseColumnIndex", "PriceColumnIndex", "Provider", "SectionIDColumnIndex", "TaraIDColumnIndex", "TemplateName", "ValidDaysColumnIndex" },
                values: new object[] { 3, 4, ',', 6, 1, 3, 5, 7, 2, "APEX", 8, 9, "Apex შაბლონი", 10 });
        }
    }
}
