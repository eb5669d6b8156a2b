using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using VelbeVo.Data;
using System;

namespace VelbeVo.Migrations
{
    [DbContext(typeof(SQLiteDBContext))]
    [Migration("20190131132338_alcor")]
    partial class alcor
    {
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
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

                    b.Property<int>("BarCodeColumnIndex");

                    b.Property<char>("CSVSeparator");

                    b.Property<int>("GroupIDColumnIndex");

                    b.Property<int>("NameColumnIndex");

                    b.Property<int>("PLUNumberIndex");

                    b.Property<int>("PluTypeColumnIndex");

                    b.Property<int>("PriceBaseColumnIndex");

                    b.Property<int>("PriceColumnIndex");

                    b.Property<string>("Provider");

                    b.Property<int>("SectionIDColumnIndex");

                    b.Property<int>("TaraIDColumnIndex");

                    b.Property<string>("TemplateName");

                    b.Property<int>("ValidDaysColumnIndex");

                    b.HasKey("Id");

                    b.ToTable("ParseExcelConfiguration");

                    b.HasData(
                        new { Id = 1, BarCodeColumnIndex = 4, CSVSeparator = ',', GroupIDColumnIndex = 6, NameColumnIndex = 1, PLUNumberIndex = 3, PluTypeColumnIndex = 5, PriceBaseColumnIndex = 7, PriceColumnIndex = 2, Provider = "1C", SectionIDColumnIndex = 8, TaraIDColumnIndex = 9, TemplateName = "1C შაბლონი", ValidDaysColumnIndex = 10 },
                        new { Id = 2, BarCodeColumnIndex = 4, CSVSeparator = ',', GroupIDColumnIndex = 6, NameColumnIndex = 1, PLUNumberIndex = 3, PluTypeColumnIndex = 5, PriceBaseColumnIndex = 7, PriceColumnIndex = 2, Provider = "ORIS", SectionIDColumnIndex = 8, TaraIDColumnIndex = 9, TemplateName = "Oris შაბლონი", ValidDaysColumnIndex = 10 },
                        new { Id = 3, BarCodeColumnIndex = 4, CSVSeparator = ',', GroupIDColumnIndex = 6, NameColumnIndex = 1, PLUNumberIndex = 3, PluTypeColumnIndex = 5, PriceBaseColumnIndex = 7, PriceColumnIndex = 2, Provider = "APEX", SectionIDColumnIndex = 8, TaraIDColumnIndex = 9, TemplateName = "Apex შაბლონი", ValidDaysColumnIndex = 10 },
                        new { Id = 4, BarCodeColumnIndex = 4, CSVSeparator = ',', GroupIDColumnIndex = 6, NameColumnIndex = 1, PLUNumberIndex = 3, PluTypeColumnIndex = 5, PriceBaseColumnIndex = 7, PriceColumnIndex = 2, Provider = "FINA", SectionIDColumnIndex = 8, TaraIDColumnIndex = 9, TemplateName = "Fina შაბლონი", ValidDaysColumnIndex = 10 },
                        new { Id = 5, BarCodeColumnIndex = 4, CSVSeparator = ',', GroupIDColumnIndex = 6, NameColumnIndex = 1, PLUNumberIndex = 3, PluTypeColumnIndex = 5, PriceBaseColumnIndex = 7, PriceColumnIndex = 2, Provider = "SiS2002", SectionIDColumnIndex = 8, TaraIDColumnIndex = 9, TemplateName = "SiS2002 შაბლონი", ValidDaysColumnIndex = 10 },
                        new { Id = 6, BarCodeColumnIndex = 4, CSVSeparator = ',', GroupIDColumnIndex = 6, NameColumnIndex = 1, PLUNumberIndex = 3, PluTypeColumnIndex = 5, PriceBaseColumnIndex = 7, PriceColumnIndex = 2, Provider = "Alcor", SectionIDColumnIndex = 8, TaraIDColumnIndex = 9, TemplateName = "Alcor შაბლონი", ValidDaysColumnIndex = 10 },
                        new { Id = 7, BarCodeColumnIndex = 4, CSVSeparator = ',', GroupIDColumnIndex = 6, NameColumnIndex = 1, PLUNumberIndex = 3, PluTypeColumnIndex = 5, PriceBaseColumnIndex = 7, PriceColumnIndex = 2, Provider = "სხვა", SectionIDColumnIndex = 8, TaraIDColumnIndex = 9, TemplateName = "სხვა შაბლონი", ValidDaysColumnIndex = 10 }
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
#pragma warning restore 612, 618
        }
    }
}
