/*
 * Changes seed rows of ParseExcelConfiguration only, with no schema change. Up gives row 6 a new
 * Provider and TemplateName and inserts row 7, which takes the name row 6 had before. Down
 * reverses both steps in the opposite order.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace VelbeVo.Migrations
{
    public partial class alcor : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 6,
                columns: new[] { "Provider", "TemplateName" },
                values: new object[] { "Alcor", "Alcor შაბლონი" });

            // Values pair with columns by position, not by name: Id 7, BarCode 4, separator ',',
            // Group 6, Name 1, PLU 3, PluType 5, PriceBase 7, Price 2, then Provider, Section 8,
            // Tara 9, the template name and ValidDays 10.
            migrationBuilder.InsertData(
                table: "ParseExcelConfiguration",
                columns: new[] { "Id", "BarCodeColumnIndex", "CSVSeparator", "GroupIDColumnIndex", "NameColumnIndex", "PLUNumberIndex", "PluTypeColumnIndex", "PriceBaseColumnIndex", "PriceColumnIndex", "Provider", "SectionIDColumnIndex", "TaraIDColumnIndex", "TemplateName", "ValidDaysColumnIndex" },
                values: new object[] { 7, 4, ',', 6, 1, 3, 5, 7, 2, "სხვა", 8, 9, "სხვა შაბლონი", 10 });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down first removes the inserted row and then returns row 6 to its earlier names.
            // This leaves the table as it was before Up.
            migrationBuilder.DeleteData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 7);

            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 6,
                columns: new[] { "Provider", "TemplateName" },
                values: new object[] { "სხვა", "სხვა შაბლონი" });
        }
    }
}
