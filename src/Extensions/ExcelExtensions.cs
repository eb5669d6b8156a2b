/*
 * Converts NPOI cells to double, int or string. Each method tries the cell's own accessor first
 * and, if that throws, reads the cell the other way (numeric vs. text). A null cell gives 0, or
 * null for strings.
 */
using NPOI.SS.UserModel;
using VelbeVo.Extensions;
using System;

namespace VelbeVo.Extensions
{
    public static class ExcelExtensions
    {
        public static double ToDouble(this ICell cell)
        {
            if (cell == null)
                return 0;
            try
            {
                return cell.NumericCellValue;
            }
            catch (Exception)
            {
                // Text cells go through DoubleSuperParse, which drops units and other characters:
                // "12,50 kg" becomes 12.5.
                return cell.StringCellValue.DoubleSuperParse();
            }

        }

        public static int ToInt(this ICell cell)
        {
            if (cell == null)
                return 0;

            try
            {
                // Convert.ToInt32 rounds to the nearest even integer on a tie, so 2.5 gives 2 and
                // 3.5 gives 4.
                return Convert.ToInt32(cell.NumericCellValue);
            }
            catch (Exception)
            {
                // The text must be a plain integer in the current culture; otherwise the exception
                // from Int32.Parse reaches the caller.
                return Int32.Parse(cell.StringCellValue);
            }
        }

        public static string ToStringValue(this ICell cell)
        {
            if (cell == null)
                return null;
            try
            {
                return cell.StringCellValue;
            }
            catch (Exception)
            {
                return cell.NumericCellValue.ToString();
            }
        }
    }
}
