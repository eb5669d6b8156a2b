/*
 * Opens the context for the first time in an empty working folder, then checks through a second
 * context that the seeded provider rows, an edited scale and a log row were all stored in the
 * database.
 */
using System.Linq;
using VelbeVo.Common;
using VelbeVo.Data;
using Xunit;

namespace VelbeVo.Models
{
    // the mapped members of the program's Scales, whose other members are WPF types
    public class Scales
    {
        public int Id { get; set; }
        public string IP { get; set; }
        public string Model { get; set; }
        public string Comments { get; set; }
    }
}

namespace VelbeVo.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void StartMakesDatabaseThatKeepsTemplatesScalesAndLog()
        {
            // A fresh folder gives a new, empty database, and the Single calls below rely on that.
            TestHelpers.UseNewWorkingDirectory();

            using (var context = SQLiteDBContext.GetContext())
            {
                var common = new CommonFunctions(context);
                common.SaveScale("127.0.0.1", "SM-100", "სალარო");
                var scale = context.Scales.Single();
                scale.IP = "127.0.0.2";
                common.UpdateScale(scale);
                common.LogAction("DIGI_Driver_Log", null, "driver", "COMPLETED");
            }

            // A second context reads from the database file, so the asserts see what was stored
            // and not objects the first context still holds.
            using var reopened = SQLiteDBContext.GetContext();
            Assert.Equal(new[] { "DIGI", "Universal S", "Universal C", "EXCEL" }, reopened.ParseExcelConfiguration.OrderBy(x => x.Id).Select(x => x.Provider));
            Assert.All(reopened.ParseExcelConfiguration, x => Assert.Equal(',', x.CSVSeparator));
            Assert.Equal("127.0.0.2", reopened.Scales.Single().IP);
            Assert.Equal("COMPLETED", reopened.Loger.Single().AdditionalInfo);
        }
    }
}
