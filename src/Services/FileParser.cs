/*
 * Turns product files into Product lists. A JSON file is deserialized whole into SisModel. An
 * Excel sheet is mapped through a chosen ParseConfiguration, tab-separated text through the
 * "Universal C" default template, and semicolon-separated text by fixed field positions. The three
 * row-based readers pass each numbered row or line to ReadEach, which keeps non-null results and
 * logs and skips rows that throw, so one bad row does not stop the file. Columns count from 1
 * throughout.
 */
using DIGISM;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using VelbeVo.Extensions;
using VelbeVo.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace VelbeVo.Services;

/// <summary>
/// The logger may be null; ReadEach calls it with ?., so failures are then skipped without a log
/// entry.
/// </summary>
public class FileParser(ILogger log)
{
    private readonly ILogger _log = log;

    // DIGI: the file is a SisModel as JSON
    public SisModel ParseSis(string path)
    {
        return JsonConvert.DeserializeObject<SisModel>(File.ReadAllText(path));
    }

    // EXCEL: first sheet, first row is a header; template columns count from 1, 0 means no such column
    public IEnumerable<Product> ParseExcel(string path, ParseConfiguration settings, bool isXls)
    {
        // ReadEach fills a List before returning, so every row is read while the stream is still
        // open.
        using var stream = File.OpenRead(path);
        IWorkbook workbook = isXls ? new HSSFWorkbook(stream) : new XSSFWorkbook(stream);
        var sheet = workbook.GetSheetAt(0);

        // Indexes 1..LastRowNum skip header row 0. The number logged is the sheet's own row
        // number, so index 1 is reported as row 2.
        return ReadEach(path, Enumerable.Range(1, sheet.LastRowNum).Select(i => (i + 1, sheet.GetRow(i))), row =>
        {
            if (row == null || row.Cells.All(c => string.IsNullOrWhiteSpace(c.ToString())))
                return null;

            // Template column 3 reads cell index 2; column 0 yields no cell.
            ICell Cell(int column) => column == 0 ? null : row.GetCell(column - 1);
            return MapColumns(settings, c => Cell(c).ToStringValue(), c => Cell(c).ToInt(), c => Cell(c).ToDouble());
        });
    }

    // Universal C: one product a line, tab separated, in the columns of the default template
    public IEnumerable<Product> ParseAlcor(string path)
    {
        // First throws when no default template has this provider; the throw happens outside
        // ReadEach, so it reaches the caller.
        var settings = ParseConfiguration.GetDefaultValues().First(x => x.Provider == "Universal C");

        return ReadEach(path, Lines(path), line =>
        {
            if (string.IsNullOrWhiteSpace(line))
                return null;

            var fields = line.Split('\t');
            // A missing price field gives 0.
            return MapColumns(settings, c => Field(fields, c), c => Number(Field(fields, c)), c => Field(fields, c)?.DoubleSuperParse() ?? 0);
        });
    }

    // Universal S: the Shtrih-M exchange text, fields separated by ';'
    public IEnumerable<Product> ParseShtrixM(string path)
    {
        return ReadEach(path, Lines(path), line =>
        {
            // Blank lines and lines starting with "#" or "$$$" are skipped.
            if (string.IsNullOrWhiteSpace(line) || line.StartsWith("#") || line.StartsWith("$$$"))
                return null;

            var fields = line.Split(';');
            // A product whose field 17 is "0" is left out.
            if (Field(fields, 17) == "0")
                return null;

            return new Product
            {
                Id = Number(Field(fields, 1)),
                Barcode = Field(fields, 2)?.Split(',')[0],
                Name = Field(fields, 3),
                Price = Field(fields, 5).DoubleSuperParse(),
                Type = Field(fields, 8)?.Split(',')[0] == "1" ? ProductType.Weight : ProductType.Quantity,
                PriceBase = PriceBase.KG,
                GroupId = Number(Field(fields, 16)),
            };
        });
    }

    /// <summary>
    /// Raw numbers are cast straight to the enums, so a cell value of 1 becomes the member whose
    /// value is 1.
    /// </summary>
    private static Product MapColumns(ParseConfiguration settings, Func<int, string> text, Func<int, int> number, Func<int, double> price)
    {
        return new Product
        {
            Id = number(settings.PLUNumberIndex),
            Name = text(settings.NameColumnIndex),
            Price = price(settings.PriceColumnIndex),
            Barcode = text(settings.BarCodeColumnIndex),
            Type = (ProductType)number(settings.PluTypeColumnIndex),
            GroupId = number(settings.GroupIDColumnIndex),
            PriceBase = (PriceBase)number(settings.PriceBaseColumnIndex),
            ValidDays = number(settings.ValidDaysColumnIndex),
        };
    }

    // a line or row that cannot be read is logged with its number and skipped; null means skip silently
    private List<Product> ReadEach<T>(string path, IEnumerable<(int Number, T Item)> items, Func<T, Product> read)
    {
        var products = new List<Product>();
        // For example, a line whose id is "12a" makes int.Parse throw; that line is logged with
        // its number and the next one is read.
        foreach (var (number, item) in items)
        {
            try
            {
                var product = read(item);
                if (product != null)
                    products.Add(product);
            }
            catch (Exception ex)
            {
                _log?.Log($"ხაზი {number} ვერ იქნა წაკითხული: {ex.Message} {path}");
            }
        }
        return products;
    }

    private static IEnumerable<(int, string)> Lines(string path)
    {
        return File.ReadAllText(path).SplitToLines().Select((line, i) => (i + 1, line));
    }

    private static string Field(string[] fields, int column)
    {
        // The column counts from 1 and the field is trimmed. For fields ["a", " b "], column 2
        // gives "b", while column 0, column 3 or a blank field gives null.
        var field = column < 1 || column > fields.Length ? "" : fields[column - 1].Trim();
        return field == "" ? null : field;
    }

    private static int Number(string field)
    {
        // A missing field gives 0; non-digits throw, so ReadEach skips that line.
        return field == null ? 0 : int.Parse(field);
    }
}
