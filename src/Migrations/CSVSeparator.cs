/*
 * Adds a non-nullable single-character CSVSeparator column to the ParseExcelConfiguration table
 * and sets it to a comma on the five seeded rows, Ids 1 to 5. Up adds the column and then updates
 * each row, and Down drops the column again. BuildTargetModel records the whole model once Up has
 * run: the Loger and Scales tables, plus the configuration table with its new column and its seed
 * rows.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using VelbeVo.Migrations;

namespace VelbeVo.Migrations
{
    /// <summary>
    /// Ties the migration to SQLiteDBContext. EF Core applies migrations in ID order, and this ID
    /// sorts after defvalues and before plunum, so this step runs between those two.
    /// </summary>
    [DbContext(typeof(VelbeVo.Data.SQLiteDBContext))]
    [Migration("20190109143222_CSVSeparator")]
    public class CSVSeparator : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is NOT NULL, so rows already in the table need a value when it is added;
            // the default ',' fills every such row.
            migrationBuilder.AddColumn<char>(
                name: "CSVSeparator",
                table: "ParseExcelConfiguration",
                nullable: false,
                defaultValue: ',');

            // Writes ',' into seed row 1, and the following calls do the same for rows 2 to 5, so
            // the stored rows match the HasData seed below. The value equals the column default,
            // so the content of these rows ends up the same.
            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 1,
                column: "CSVSeparator",
                value: ',');

            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 2,
                column: "CSVSeparator",
                value: ',');

            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 3,
                column: "CSVSeparator",
                value: ',');

            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 4,
                column: "CSVSeparator",
                value: ',');

            migrationBuilder.UpdateData(
                table: "ParseExcelConfiguration",
                keyColumn: "Id",
                keyValue: 5,
                column: "CSVSeparator",
                value: ',');
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverting removes only this column; the five rows and their other values stay in
            // place.
            migrationBuilder.DropColumn(
                name: "CSVSeparator",
                table: "ParseExcelConfiguration");
        }

        /// <summary>
        /// Describes the model after this migration is applied. Keep it in step with Up: a column
        /// or seed value added there must also appear here.
        /// </summary>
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

            modelBuilder.Entity("VelbeVo.Models.ParseConfiguration", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // Mapped as char, so the separator holds exactly one character; every seed row
                    // below uses ','.
                    b.Property<char>("CSVSeparator");

                    b.Property<int>("NameColumnIndex");

                    b.Property<int>("PriceColumnIndex");

                    b.Property<string>("Provider");

                    b.Property<string>("TemplateName");

                    b.HasKey("Id");

                    b.ToTable("ParseExcelConfiguration");

                    // Seed rows give explicit Ids even though Id is generated on add, because
                    // seeded rows are matched by key. Name and price indices follow 2n-1 and 2n,
                    // so Id 3 uses 5 and 6.
                    b.HasData(
                        new { Id = 1, CSVSeparator = ',', NameColumnIndex = 1, PriceColumnIndex = 2, Provider = "1C", TemplateName = "1C Template" },
                        new { Id = 2, CSVSeparator = ',', NameColumnIndex = 3, PriceColumnIndex = 4, Provider = "ORIS", TemplateName = "Oris Template" },
                        new { Id = 3, CSVSeparator = ',', NameColumnIndex = 5, PriceColumnIndex = 6, Provider = "APEX", TemplateName = "Apex Template" },
                        new { Id = 4, CSVSeparator = ',', NameColumnIndex = 7, PriceColumnIndex = 8, Provider = "FINA", TemplateName = "Fina Template" },
                        new { Id = 5, CSVSeparator = ',', NameColumnIndex = 9, PriceColumnIndex = 10, Provider = "სხვა", TemplateName = "My Template" }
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
