/*
 * Pulls a number out of text that may contain units, spaces or thousands marks. It scans right to
 * left, keeps digits and only the rightmost '.' or ',' as the decimal separator, changes ',' to
 * '.' and parses with the invariant culture. The Try form reports failure instead of throwing.
 */
using System;
using System.Globalization;
using System.Linq;

namespace VelbeVo.Extensions
{
    public static class NumberExtensions
    {
        public static bool TryDoubleSuperParse(this string s, out double result)
        {
            try
            {

                var tempValue = string.Empty;
                var sepFound = false;
                // Scanning from the end makes the last separator the decimal point: "1.234,56"
                // keeps "1234,56" and yields 1234.56. A minus sign is not kept, so "-5" gives 5.
                foreach (var item in s.Reverse())
                {
                    if (!Char.IsNumber(item))
                    {
                        if ((item == '.' || item == ',') && !sepFound)
                        {
                            sepFound = true;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    tempValue = item.ToString() + tempValue;
                }
                return Double.TryParse(tempValue.Replace(',', '.'), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result);
            }
            catch (Exception)
            {
                // Reached when s is null, because Reverse throws; text with no digits instead
                // makes TryParse return false.
                result = 0.00;
                return false;
            }
        }

        public static double DoubleSuperParse(this string s)
        {
            var tempValue = string.Empty;
            var sepFound = false;
            foreach (var item in s.Reverse())
            {
                if (!Char.IsNumber(item))
                {
                    if ((item == '.' || item == ',') && !sepFound)
                    {
                        sepFound = true;
                    }
                    else
                    {
                        continue;
                    }
                }
                tempValue = item.ToString() + tempValue;
            }
            // Throws FormatException when nothing numeric is left, as with "abc", which leaves an
            // empty string.
            return Double.Parse(tempValue.Replace(',', '.'), CultureInfo.InvariantCulture);
        }
    }
}
