/*
 * Adds a NOT NULL integer BarCodeColumnIndex column to ParseExcelConfiguration with default 0, and
 * Down drops it again. No row updates follow, because the default already equals the 0 that every
 * seed row in the target model holds. BuildTargetModel records the schema once Up has run. That
 * includes PLUNumberIndex, which the plunum migration adds before this one.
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
    /// The ID sorts after plunum and before sis2002, so EF Core runs this step between them.
    /// </summary>
    [DbContext(typeof(VelbeVo.Data.SQLiteDBContext))]
    [Migration("20190125141508_bar")]
    public class bar : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Every row already present gets 0, since a NOT NULL column needs a value for existing
            // rows.
            migrationBuilder.AddColumn<int>(
                name: "BarCodeColumnIndex",
                table: "ParseExcelConfiguration",
                nullable: false,
                defaultValue: 0);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Removes only this column; PLUNumberIndex and CSVSeparator from the earlier
            // migrations stay.
            migrationBuilder.DropColumn(
                name: "BarCodeColumnIndex",
                table: "ParseExcelConfiguration");
        }
        
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.1-servicing-10028");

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

                    // Declared as a plain int, so the model treats it as required, in line with
                    // the NOT NULL column Up creates.
                    b.Property<int>("BarCodeColumnIndex");

                    b.Property<char>("CSVSeparator");

                    b.Property<int>("NameColumnIndex");

                    b.Property<int>("PLUNumberIndex");

                    b.Property<int>("PriceColumnIndex");

                    b.Property<string>("Provider");

                    b.Property<string>("TemplateName");

                    b.HasKey("Id");

                    b.ToTable("ParseExcelConfiguration");

                    // Row 5 still has the provider and template it was first seeded with. The
                    // sis2002 migration later renames it and moves those values to a new row 6.
                    b.HasData(
                        new { Id = 1, BarCodeColumnIndex = 0, CSVSeparator = ',', NameColumnIndex = 1, PLUNumberIndex = 0, PriceColumnIndex = 2, Provider = "1C", TemplateName = "1C Template" },
                        new { Id = 2, BarCodeColumnIndex = 0, CSVSeparator = ',', NameColumnIndex = 3, PLUNumberIndex = 0, PriceColumnIndex = 4, Provider = "ORIS", TemplateName = "Oris Template" },
                        new { Id = 3, BarCodeColumnIndex = 0, CSVSeparator = ',', NameColumnIndex = 5, PLUNumberIndex = 0, PriceColumnIndex = 6, Provider = "APEX", TemplateName = "Apex Template" },
                        new { Id = 4, BarCodeColumnIndex = 0, CSVSeparator = ',', NameColumnIndex = 7, PLUNumberIndex = 0, PriceColumnIndex = 8, Provider = "FINA", TemplateName = "Fina Template" },
                        new { Id = 5, BarCodeColumnIndex = 0, CSVSeparator = ',', NameColumnIndex = 9, PLUNumberIndex = 0, PriceColumnIndex = 10, Provider = "სხვა", TemplateName = "My Template" }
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
