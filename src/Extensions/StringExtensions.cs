/*
 * Lazily yields the lines of a string, split on "\r\n", "\n" or "\r"; a null input yields no
 * lines.
 */
using System.Collections.Generic;

namespace VelbeVo.Extensions
{
    public static class StringExtensions
    {
        public static IEnumerable<string> SplitToLines(this string input)
        {
            if (input == null)
            {
                yield break;
            }

            // The reader is disposed when enumeration ends or the caller stops early.
            using (System.IO.StringReader reader = new System.IO.StringReader(input))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    yield return line;
                }
            }
        }
    }
}
