/*
 * Renames the four seeded parse templates with Ids 4 to 7 by rewriting only their Provider and
 * TemplateName. Every column index and the separator stay as they were. Down writes back the names
 * these rows held beforehand, so rolling back restores the names while the other columns are
 * untouched.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace VelbeVo.Migrations
{
    public partial class newNames : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Only Provider and TemplateName are written, so any edits made to this row's column
            // indexes or separator survive the rename. Each update matches a single row by its Id
            // key.
            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 4,
                columns: new[] { "Provider", "TemplateName" },
                values: new object[] { "DIGI", "DIGI Template" });

            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 5,
                columns: new[] { "Provider", "TemplateName" },
                values: new object[] { "Universal S", "S Template" });

            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 6,
                columns: new[] { "Provider", "TemplateName" },
                values: new object[] { "Universal C", "C Template" });

            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 7,
                columns: new[] { "Provider", "TemplateName" },
                values: new object[] { "EXCEL", "Excel Template" });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down restores, for Ids 4 to 7, the same names these rows held before Up. Running
            // Down and then Up again therefore lands on the same names as running Up once.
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

            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 7,
                columns: new[] { "Provider", "TemplateName" },
                values: new object[] { "სხვა", "სხვა შაბლონი" });
        }
    }
}
