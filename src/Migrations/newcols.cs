/*
 * Extends ParseExcelConfiguration with six integer column-index settings and fills them in for the
 * six seeded templates. Up first adds the columns as NOT NULL with default 0, which gives every
 * existing row a value. It then rewrites seeded rows 1 to 6 so all of them share one layout. Down
 * drops the same six columns and puts back the older per-row indexes and template names. Any row
 * outside Ids 1 to 6 keeps the 0 defaults after Up, since only those keys are updated.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace VelbeVo.Migrations
{
    public partial class newcols : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // A NOT NULL column needs a default because existing rows must receive a value when it
            // is added. The value 0 is what any row outside the seeded keys ends up holding.
            migrationBuilder.AddColumn<int>(
                name: "GroupIDColumnIndex",
                table: "ParseExcelConfiguration",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<int>(
                name: "PluTypeColumnIndex",
                table: "ParseExcelConfiguration",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<int>(
                name: "PriceBaseColumnIndex",
                table: "ParseExcelConfiguration",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<int>(
                name: "SectionIDColumnIndex",
                table: "ParseExcelConfiguration",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<int>(
                name: "TaraIDColumnIndex",
                table: "ParseExcelConfiguration",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<int>(
                name: "ValidDaysColumnIndex",
                table: "ParseExcelConfiguration",
                nullable: false,
                defaultValue: 0);

            // The AddColumn calls must come first, because this update writes to the new columns.
            // Row 1 is not given NameColumnIndex or PriceColumnIndex since its seeded values are
            // already 1 and 2; Down likewise leaves those two alone.
            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 1,
                columns: new[] { "BarCodeColumnIndex", "GroupIDColumnIndex", "PLUNumberIndex", "PluTypeColumnIndex", "PriceBaseColumnIndex", "SectionIDColumnIndex", "TaraIDColumnIndex", "TemplateName", "ValidDaysColumnIndex" },
                values: new object[] { 4, 6, 3, 5, 7, 8, 9, "1C შაბლონი", 10 });

            // Rows 2 to 6 also move NameColumnIndex and PriceColumnIndex; row 2, for example, goes
            // from 3 and 4 to 1 and 2. Afterwards every seeded row has Name 1, Price 2, PLU 3,
            // BarCode 4, PluType 5, Group 6, PriceBase 7, Section 8, Tara 9 and ValidDays 10.
            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 2,
                columns: new[] { "BarCodeColumnIndex", "GroupIDColumnIndex", "NameColumnIndex", "PLUNumberIndex", "PluTypeColumnIndex", "PriceBaseColumnIndex", "PriceColumnIndex", "SectionIDColumnIndex", "TaraIDColumnIndex", "TemplateName", "ValidDaysColumnIndex" },
                values: new object[] { 4, 6, 1, 3, 5, 7, 2, 8, 9, "Oris შაბლონი", 10 });

            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 3,
                columns: new[] { "BarCodeColumnIndex", "GroupIDColumnIndex", "NameColumnIndex", "PLUNumberIndex", "PluTypeColumnIndex", "PriceBaseColumnIndex", "PriceColumnIndex", "SectionIDColumnIndex", "TaraIDColumnIndex", "TemplateName", "ValidDaysColumnIndex" },
                values: new object[] { 4, 6, 1, 3, 5, 7, 2, 8, 9, "Apex შაბლონი", 10 });

            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 4,
                columns: new[] { "BarCodeColumnIndex", "GroupIDColumnIndex", "NameColumnIndex", "PLUNumberIndex", "PluTypeColumnIndex", "PriceBaseColumnIndex", "PriceColumnIndex", "SectionIDColumnIndex", "TaraIDColumnIndex", "TemplateName", "ValidDaysColumnIndex" },
                values: new object[] { 4, 6, 1, 3, 5, 7, 2, 8, 9, "Fina შაბლონი", 10 });

            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 5,
                columns: new[] { "BarCodeColumnIndex", "GroupIDColumnIndex", "NameColumnIndex", "PLUNumberIndex", "PluTypeColumnIndex", "PriceBaseColumnIndex", "PriceColumnIndex", "SectionIDColumnIndex", "TaraIDColumnIndex", "TemplateName", "ValidDaysColumnIndex" },
                values: new object[] { 4, 6, 1, 3, 5, 7, 2, 8, 9, "SiS2002 შაბლონი", 10 });

            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 6,
                columns: new[] { "BarCodeColumnIndex", "GroupIDColumnIndex", "NameColumnIndex", "PLUNumberIndex", "PluTypeColumnIndex", "PriceBaseColumnIndex", "PriceColumnIndex", "SectionIDColumnIndex", "TaraIDColumnIndex", "TemplateName", "ValidDaysColumnIndex" },
                values: new object[] { 4, 6, 1, 3, 5, 7, 2, 8, 9, "სხვა შაბლონი", 10 });
        }

        /// <summary>
        /// Down removes the six columns first. It then writes the older values back into the
        /// columns that existed before Up ran.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "GroupIDColumnIndex",
                table: "ParseExcelConfiguration");

            migrationBuilder.DropColumn(
                name: "PluTypeColumnIndex",
                table: "ParseExcelConfiguration");

            migrationBuilder.DropColumn(
                name: "PriceBaseColumnIndex",
                table: "ParseExcelConfiguration");

            migrationBuilder.DropColumn(
                name: "SectionIDColumnIndex",
                table: "ParseExcelConfiguration");

            migrationBuilder.DropColumn(
                name: "TaraIDColumnIndex",
                table: "ParseExcelConfiguration");

            migrationBuilder.DropColumn(
                name: "ValidDaysColumnIndex",
                table: "ParseExcelConfiguration");

            // For row 1, only BarCodeColumnIndex, PLUNumberIndex and TemplateName are reset. Both
            // indexes go to 0, and its name and price indexes stay at 1 and 2.
            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 1,
                columns: new[] { "BarCodeColumnIndex", "PLUNumberIndex", "TemplateName" },
                values: new object[] { 0, 0, "1C Template" });

            // Rows 2 to 5 get name and price indexes in consecutive pairs, from 3 and 4 for row 2
            // up to 9 and 10 for row 5. Each of these rows gets barcode and PLU index 0.
            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 2,
                columns: new[] { "BarCodeColumnIndex", "NameColumnIndex", "PLUNumberIndex", "PriceColumnIndex", "TemplateName" },
                values: new object[] { 0, 3, 0, 4, "Oris Template" });

            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 3,
                columns: new[] { "BarCodeColumnIndex", "NameColumnIndex", "PLUNumberIndex", "PriceColumnIndex", "TemplateName" },
                values: new object[] { 0, 5, 0, 6, "Apex Template" });

            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 4,
                columns: new[] { "BarCodeColumnIndex", "NameColumnIndex", "PLUNumberIndex", "PriceColumnIndex", "TemplateName" },
                values: new object[] { 0, 7, 0, 8, "Fina Template" });

            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 5,
                columns: new[] { "BarCodeColumnIndex", "NameColumnIndex", "PLUNumberIndex", "PriceColumnIndex", "TemplateName" },
                values: new object[] { 0, 9, 0, 10, "SiS2002 Template" });

            // Row 6 reuses row 5's pair, 9 and 10, instead of continuing the sequence, and gets
            // its own template name.
            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 6,
                columns: new[] { "BarCodeColumnIndex", "NameColumnIndex", "PLUNumberIndex", "PriceColumnIndex", "TemplateName" },
                values: new object[] { 0, 9, 0, 10, "My Template" });
        }
    }
}
