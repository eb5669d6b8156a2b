/*
 * Checks rules at the edges: unreadable lines are logged and skipped, both decimal marks parse,
 * the connection check answers false instead of failing, buttons are replaced by key and removed,
 * raw records copy between scales, and driver errors are logged before being rethrown.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DIGISM;
using DIGISM.Extensions;
using DIGISM.Models;
using VelbeVo.Extensions;
using VelbeVo.Models;
using VelbeVo.Services;
using Xunit;
using static VelbeVo.Tests.TestHelpers;

namespace VelbeVo.Tests
{
    public class RuleTests
    {
        [Fact]
        public void UnreadableLinesAreLoggedAndSkippedBlankOnesSilently()
        {
            var log = new ListLogger();
            var parser = new FileParser(log);

            // ToList finishes each parse before the next one starts, so the log lines arrive in
            // alcor, shtrix, excel order. Line numbers count from 1 and include headers and blank
            // lines, so the bad Excel row, the fourth array, is logged as 4.
            var alcor = parser.ParseAlcor(TempFile(".txt", "ფქვილი\t1.10\t1\n\nმარილი\t0.50\tორი\n")).ToList();
            var shtrix = parser.ParseShtrixM(TempFile(".txt", "#\n10;;ჯგუფი;;;;;;;;;;;;;;0\n11;;თაფლი;;ფასი\n12;;ზეთი;;4.5;;;0\n")).ToList();
            var excel = parser.ParseExcel(FileJobTests.WriteWorkbook(false,
                new object[] { "name" }, new object[] { "ღვინო", 9, 1 }, new object[] { "" }, new object[] { "წყალი", 1, "ერთი" }),
                ParseConfiguration.GetDefaultValues().First(x => x.Provider == "EXCEL"), false).ToList();

            Assert.Equal(1, Assert.Single(alcor).Id);
            Assert.Equal((12, ProductType.Quantity, 0), (Assert.Single(shtrix).Id, shtrix[0].Type, shtrix[0].GroupId));
            Assert.Equal("ღვინო", Assert.Single(excel).Name);
            Assert.Collection(log.Lines,
                line => Assert.StartsWith("ხაზი 3 ", line),
                line => Assert.StartsWith("ხაზი 3 ", line),
                line => Assert.StartsWith("ხაზი 4 ", line));
        }

        [Theory]
        [InlineData("1 234,50", 1234.5)]
        [InlineData("12.5", 12.5)]
        public void DoubleSuperParseTakesEitherDecimalMark(string text, double expected)
        {
            // In 1 234,50 the space is dropped and the comma is read as the decimal mark, which
            // gives 1234.5.
            Assert.Equal(expected, text.DoubleSuperParse());
        }

        [Fact]
        public async Task ScaleConnectionAnswersWhetherScaleListens()
        {
            // A name that is not an IP and an IP with nothing listening both give false rather
            // than an exception.
            Assert.False(await ScaleConnection.CheckConnections("scale"));
            Assert.False(await ScaleConnection.CheckConnections("127.0.0.9"));
            using var scale = StartScale("127.0.0.16");
            Assert.True(await ScaleConnection.CheckConnections("127.0.0.16"));
        }

        [Fact]
        public void QuickKeyIsBoundReplacedAndRemoved()
        {
            const string ip = "127.0.0.17";
            using var scale = StartScale(ip);
            var client = new DigiClient();

            client.SimplyAdd(ip, new Button { ButtonNumber = "1", PluId = "00000005" });
            client.SimplyAdd(ip, new Button { ButtonNumber = "2", PluId = "00000006" });
            client.SimplyAdd(ip, new Button { ButtonNumber = "1", PluId = "00000007" });
            // Read-back button numbers are padded, hence 00000002. SimplyRemove reads the file,
            // clears it, and adds back every record that has a different key.
            client.SimplyRemove(ip, client.SimplyGet<Button>(ip).First(b => b.ButtonNumber == "00000002"));

            var button = Assert.Single(client.SimplyGet<Button>(ip));
            Assert.Equal(("00000001", "00000007"), (button.ButtonNumber, button.PluId));
        }

        [Fact]
        public void BackupRecordsUploadIntoAnotherScale()
        {
            using var first = StartScale("127.0.0.18");
            using var second = StartScale("127.0.0.20");
            var client = new DigiClient();
            client.SimplyAdd("127.0.0.18", new ShopName { Name1 = "მაღაზია" });

            client.Get("127.0.0.18", DigiFile.ShopName, out var records);
            client.Clear("127.0.0.20", DigiFile.ShopName);
            client.Add("127.0.0.20", DigiFile.ShopName, records);

            Assert.Equal("მაღაზია", Assert.Single(client.SimplyGet<ShopName>("127.0.0.20")).Name1);
        }

        [Fact]
        public void DriverFailureIsLoggedAndThrown()
        {
            var log = new ListLogger();

            Assert.ThrowsAny<Exception>(() => new DigiClient(log).Clear("127.0.0.21", DigiFile.PLU));
            Assert.StartsWith("127.0.0.21 CLEAR", Assert.Single(log.Lines));
        }
    }
}
