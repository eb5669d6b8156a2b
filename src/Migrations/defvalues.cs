/*
 * Seeds the ParseExcelConfiguration table with five template rows, Ids 1 to 5, each holding a
 * provider, a template name and two integer column indices. Up inserts the rows with explicit Ids,
 * and Down deletes them by the same Ids whatever they then contain. BuildTargetModel records the
 * model after Up, with the same five rows as HasData seed so the model and the inserted data
 * agree. Its ID sorts first among these migrations, so CSVSeparator, plunum, bar and sis2002 all
 * build on these rows.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using VelbeVo.Migrations;

namespace VelbeVo.Migrations
{
    [DbContext(typeof(VelbeVo.Data.SQLiteDBContext))]
    [Migration("20190105120051_defvalues")]
    public class defvalues : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Ids are given explicitly rather than generated, so later migrations can address
            // these rows by key; CSVSeparator and sis2002 update them directly. Columns added
            // later, such as CSVSeparator, are absent from this list because the table does not
            // have them yet.
            migrationBuilder.InsertData(
                table: "ParseExcelConfiguration",
                columns: new[] { "Id", "NameColumnIndex", "PriceColumnIndex", "Provider", "TemplateName" },
                values: new object[] { 1, 1, 2, "1C", "1C Template" });

            // Index pairs step by two per row: Id n gets NameColumnIndex 2n-1 and PriceColumnIndex
            // 2n, so Id 2 gets 3 and 4.
            migrationBuilder.InsertData(
                table: "ParseExcelConfiguration",
                columns: new[] { "Id", "NameColumnIndex", "PriceColumnIndex", "Provider", "TemplateName" },
                values: new object[] { 2, 3, 4, "ORIS", "Oris Template" });

            migrationBuilder.InsertData(
                table: "ParseExcelConfiguration",
                columns: new[] { "Id", "NameColumnIndex", "PriceColumnIndex", "Provider", "TemplateName" },
                values: new object[] { 3, 5, 6, "APEX", "Apex Template" });

            migrationBuilder.InsertData(
                table: "ParseExcelConfiguration",
                columns: new[] { "Id", "NameColumnIndex", "PriceColumnIndex", "Provider", "TemplateName" },
                values: new object[] { 4, 7, 8, "FINA", "Fina Template" });

            // The sis2002 migration later moves row 5's Provider and TemplateName values to a new
            // Id 6 and gives Id 5 a different provider.
            migrationBuilder.InsertData(
                table: "ParseExcelConfiguration",
                columns: new[] { "Id", "NameColumnIndex", "PriceColumnIndex", "Provider", "TemplateName" },
                values: new object[] { 5, 9, 10, "სხვა", "My Template" });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // EF Core reverts migrations in reverse ID order, so the Down methods of the later
            // migrations have already run by the time these rows are deleted.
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

            migrationBuilder.DeleteData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 4);

            migrationBuilder.DeleteData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 5);
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.0-rtm-35687");

            modelBuilder.Entity("VelbeVo.Models.Loger", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("AdditionalInfo");

                    b.Property<DateTime>("DateCreated");

                    b.Property<string>("ErrorName");

                    b.Property<string>("FileName");

                    b.Property<string>("LogedAction");

                    b.HasKey("Id");

                    b.ToTable("Loger");
                });

            // The entity type is named ParseExcelConfiguration in this model, while the later
            // migrations map an entity named ParseConfiguration. Both map to the same table name.
            modelBuilder.Entity("VelbeVo.Models.ParseExcelConfiguration", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("NameColumnIndex");

                    b.Property<int>("PriceColumnIndex");

                    b.Property<string>("Provider");

                    b.Property<string>("TemplateName");

                    b.HasKey("Id");

                    b.ToTable("ParseExcelConfiguration");

                    // Must mirror the InsertData calls in Up value for value, because both
                    // describe the same five rows.
                    b.HasData(
                        new { Id = 1, NameColumnIndex = 1, PriceColumnIndex = 2, Provider = "1C", TemplateName = "1C Template" },
                        new { Id = 2, NameColumnIndex = 3, PriceColumnIndex = 4, Provider = "ORIS", TemplateName = "Oris Template" },
                        new { Id = 3, NameColumnIndex = 5, PriceColumnIndex = 6, Provider = "APEX", TemplateName = "Apex Template" },
                        new { Id = 4, NameColumnIndex = 7, PriceColumnIndex = 8, Provider = "FINA", TemplateName = "Fina Template" },
                        new { Id = 5, NameColumnIndex = 9, PriceColumnIndex = 10, Provider = "სხვა", TemplateName = "My Template" }
                    );
                });

            modelBuilder.Entity("VelbeVo.Models.Scales", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Comments");

                    b.Property<string>("IP");

                    b.Property<string>("Model");

                    b.HasKey("Id");

                    b.ToTable("Scales");
                });
        }
    }
}
