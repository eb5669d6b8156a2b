using System.IO;
using System.Linq;
using DIGISM;
using DIGISM.Extensions;
using DIGISM.Models;
using Newtonsoft.Json;
using VelbeVo.Common;
using VelbeVo.Data;
using VelbeVo.Properties;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using VelbeVo.Models;
using VelbeVo.Services;
using Xunit;
using Group = DIGISM.Models.Group;
using Section = DIGISM.Models.Section;
using static VelbeVo.Tests.TestHelpers;

namespace VelbeVo.Tests
{
    // A product file of each provider is read and sent to a scale, as DirectoryListener does it.
    public class FileJobTests
    {
        [Fact]
        public void DigiFileSendsProductsSectionsAndGroups()
        {
            const string ip = "127.0.0.11";
            using var scale = StartScale(ip);
            var path = TempFile(".dat", JsonConvert.SerializeObject(new
            {
                Products = new[] { new { Id = 5, Name = "ყველი", Price = 12.4, Barcode = "2200005", Type = 0, PriceBase = 0, ValidDays = 3, GroupId = 2 } },
                Groups = new[] { new { Id = 2, SectionId = 1, Name = "რძის" } },
                Sections = new[] { new { Id = 1, Name = "კვება" } },
                Taras = new object[0],
            }));

            var sis = new FileParser(null).ParseSis(path);
            var client = new DigiClient(null);
            Send(ip, sis.Products);
            // Sections and groups are each emptied and then added one record at a time, the same
            // way Send handles the products.
            client.SimplyClear<Section>(ip);
            foreach (var section in sis.GetSections())
                client.SimplyAdd(ip, section);
            client.SimplyClear<Group>(ip);
            foreach (var group in sis.GetGroups())
                client.SimplyAdd(ip, group);

            var plu = Assert.Single(client.SimplyGet<PLU>(ip));
            // Type 0 is expected to set IsInKg. ValidDays stays unpadded because it is not one of
            // the key number fields.
            Assert.Equal(("00000005", "ყველი", "1240", "2200005", "3", "00000002", true, false),
                (plu.Id, plu.Name1, plu.Price, plu.Barcode, plu.ValidDays, plu.GroupId, plu.IsInKg, plu.IsSacalo));
            Assert.Equal("კვება", Assert.Single(client.SimplyGet<Section>(ip)).Name);
            var sent = Assert.Single(client.SimplyGet<Group>(ip));
            Assert.Equal(("00000002", "00000001", "რძის"), (sent.Id, sent.SectionId, sent.Name));
        }

        [Fact]
        public void UniversalCFileIsSentToScale()
        {
            const string ip = "127.0.0.12";
            using var scale = StartScale(ip);
            // The first line fills ten tab fields and uses a decimal comma, so 1,20 gives 120. The
            // second line has only a name, a price and an id, and its missing fields are expected
            // to give IsSacalo false and ValidDays 0.
            var path = TempFile(".txt", "პური\t1,20\t7\t4860001\t1\t3\t0\t\t\t2\r\nშაქარი\t2.5\t8\r\n");

            Send(ip, new FileParser(null).ParseAlcor(path));

            var plus = new DigiClient().SimplyGet<PLU>(ip);
            Assert.Equal(new[] { "00000007", "00000008" }, plus.Select(p => p.Id));
            Assert.Equal(("პური", "120", "4860001", true, "2", "00000003"), (plus[0].Name1, plus[0].Price, plus[0].Barcode, plus[0].IsSacalo, plus[0].ValidDays, plus[0].GroupId));
            Assert.Equal(("250", false, "0"), (plus[1].Price, plus[1].IsSacalo, plus[1].ValidDays));
        }

        [Fact]
        public void UniversalSFileIsSentToScale()
        {
            const string ip = "127.0.0.13";
            using var scale = StartScale(ip);
            // A single PLU is asserted, so the three lines before the product line are expected to
            // yield no products.
            var path = TempFile(".txt", "##@@&&\n#\n$$$DELETEALLWARES\n" +
                "3;2000003,2000004;ძეხვი;;15,90;;;1;;;;;;;;4;1\n");

            Send(ip, new FileParser(null).ParseShtrixM(path));

            var plu = Assert.Single(new DigiClient().SimplyGet<PLU>(ip));
            // The second field holds two barcodes, and only the first is expected on the scale.
            Assert.Equal(("00000003", "2000003", "ძეხვი", "1590", false, true, "00000004"),
                (plu.Id, plu.Barcode, plu.Name1, plu.Price, plu.IsSacalo, plu.IsInKg, plu.GroupId));
        }

        [Theory]
        [InlineData(".xls", "127.0.0.14")]
        [InlineData(".xlsx", "127.0.0.15")]
        public void ExcelFileIsSentToScale(string extension, string ip)
        {
            using var scale = StartScale(ip);
            var isXls = extension == ".xls";
            // The first row is a header and the second is a product, read at the column positions
            // of the default EXCEL configuration. Its numeric cells 21 and 6 come back as 00000021
            // and 00000006.
            var path = WriteWorkbook(isXls, new object[] { "დასახელება", "ფასი", "PLU" }, new object[] { "ხორცი", 18.5, 21, "4860021", 0, 6, 1, "", "", 5 });
            var settings = ParseConfiguration.GetDefaultValues().First(x => x.Provider == "EXCEL");

            Send(ip, new FileParser(null).ParseExcel(path, settings, isXls));

            var plu = Assert.Single(new DigiClient().SimplyGet<PLU>(ip));
            Assert.Equal(("00000021", "ხორცი", "1850", "4860021", false, false, "00000006", "5"),
                (plu.Id, plu.Name1, plu.Price, plu.Barcode, plu.IsSacalo, plu.IsInKg, plu.GroupId, plu.ValidDays));
        }

        [Fact]
        public void DigiFileOf6500ProductsIsRefusedAndScaleKeepsItsProducts()
        {
            const string ip = "127.0.0.22";
            using var scale = StartScale(ip);
            new DigiClient().SimplyAdd(ip, new PLU { Id = "1", Name1 = "პური" });
            // The scale gets its one record first. Then a fresh database stores this scale as its
            // only entry.
            UseNewWorkingDirectory();
            using (var context = SQLiteDBContext.GetContext())
                new CommonFunctions(context).SaveScale(ip, "SM-100", "");
            Settings.Default.SelectedProvider = "DIGI";
            var folder = Directory.CreateDirectory("products").FullName;
            var path = Path.Combine(folder, "products.dat");
            File.WriteAllText(path, JsonConvert.SerializeObject(new
            {
                Products = Enumerable.Range(1, 6500).Select(i => new { Id = i, Name = "p", Price = 1.0, Barcode = "", Type = 0, PriceBase = 0, ValidDays = 0, GroupId = 0 }),
                Groups = new object[0],
                Sections = new object[0],
                Taras = new object[0],
            }));

            // The MessageBox in TestHelpers answers yes to every question, so the refusal cannot
            // come from a no. StartListener is still expected to return true, and its out value is
            // not used.
            Assert.True(DirectoryListener.StartListener(folder, out _));

            // The scale still holds only its earlier record and the file stays in place, so none
            // of the 6500 products were sent.
            Assert.Equal("პური", Assert.Single(new DigiClient().SimplyGet<PLU>(ip)).Name1);
            Assert.True(File.Exists(path));
        }

        public static string WriteWorkbook(bool isXls, params object[][] rows)
        {
            IWorkbook workbook = isXls ? new HSSFWorkbook() : new XSSFWorkbook();
            var sheet = workbook.CreateSheet();
            for (int i = 0; i < rows.Length; i++)
            {
                var row = sheet.CreateRow(i);
                for (int j = 0; j < rows[i].Length; j++)
                {
                    if (rows[i][j] is string text)
                        row.CreateCell(j).SetCellValue(text);
                    else
                        row.CreateCell(j).SetCellValue(System.Convert.ToDouble(rows[i][j]));
                }
            }
            // TempFile creates an empty file here, and File.Create then overwrites it with the
            // workbook.
            var path = TempFile(isXls ? ".xls" : ".xlsx");
            using (var stream = File.Create(path))
                workbook.Write(stream);
            return path;
        }
    }
}
