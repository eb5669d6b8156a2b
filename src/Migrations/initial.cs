/*
 * Entity Framework Core migration that creates the three first SQLite tables: log entries, Excel
 * column templates and registered scales. Up gives each table an autoincrementing integer primary
 * key, and Down drops all three again. The attributes tie the migration to SQLiteDBContext and
 * give it the id that the migrations history records, so migrations apply in id order.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace VelbeVo.Migrations
{
    /// <summary>
    /// Without the DbContext attribute, EF would not find this migration when migrating
    /// SQLiteDBContext.
    /// </summary>
    [DbContext(typeof(VelbeVo.Data.SQLiteDBContext))]
    [Migration("20190105110000_initial")]
    public class initial : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Log table: every text column may be null, but DateCreated must always have a value.
            migrationBuilder.CreateTable(
                name: "Loger",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    LogedAction = table.Column<string>(nullable: true),
                    ErrorName = table.Column<string>(nullable: true),
                    AdditionalInfo = table.Column<string>(nullable: true),
                    FileName = table.Column<string>(nullable: true),
                    DateCreated = table.Column<DateTime>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Loger", x => x.Id);
                });

            // Template table: the column indexes are non-nullable integers, so a template always
            // stores a number for each one.
            migrationBuilder.CreateTable(
                name: "ParseExcelConfiguration",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Provider = table.Column<string>(nullable: true),
                    TemplateName = table.Column<string>(nullable: true),
                    NameColumnIndex = table.Column<int>(nullable: false),
                    PriceColumnIndex = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ParseExcelConfiguration", x => x.Id);
                });

            // Holds only the mapped members of Scales; its [NotMapped] UI properties get no
            // columns.
            migrationBuilder.CreateTable(
                name: "Scales",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    IP = table.Column<string>(nullable: true),
                    Model = table.Column<string>(nullable: true),
                    Comments = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Scales", x => x.Id);
                });
        }

        /// <summary>
        /// None of the tables has a foreign key to another, so the drop order does not matter.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "Loger");

            migrationBuilder.DropTable(
                name: "ParseExcelConfiguration");

            migrationBuilder.DropTable(
                name: "Scales");
        }
    }
}
