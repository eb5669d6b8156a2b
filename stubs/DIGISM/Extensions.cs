// Replacement of the DIGI scale driver library (DIGISM): typed access to the scale files.
// A record is the model's fields as UTF-8 text joined by tabs, its key field first; the number
// fields that name a record are kept as 8 digits with leading zeros.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DIGISM.Extensions
{
    public static class DigiClientExtensions
    {
        private static readonly string[] NumberFields = { "Id", "ButtonNumber", "PluId", "GroupId", "SectionId" };

        public static List<T> SimplyGet<T>(this DigiClient client, string ip) where T : new()
        {
            client.Get(ip, FileOf<T>(), out var records);
            return records.Select(FromRecord<T>).ToList();
        }

        public static void SimplyAdd<T>(this DigiClient client, string ip, T item)
        {
            client.Add(ip, FileOf<T>(), new[] { ToRecord(item) });
        }

        public static void SimplyClear<T>(this DigiClient client, string ip)
        {
            client.Clear(ip, FileOf<T>());
        }

        public static void SimplyRemove<T>(this DigiClient client, string ip, T item)
        {
            var key = KeyOf(ToRecord(item));
            client.Get(ip, FileOf<T>(), out var records);
            client.Clear(ip, FileOf<T>());
            client.Add(ip, FileOf<T>(), records.Where(r => KeyOf(r) != key).ToArray());
        }

        private static DigiFile FileOf<T>() => Enum.Parse<DigiFile>(typeof(T).Name);

        private static string KeyOf(byte[] record) => Encoding.UTF8.GetString(record).Split('\t')[0];

        private static byte[] ToRecord<T>(T item)
        {
            var fields = typeof(T).GetProperties().Select(p => p.GetValue(item) switch
            {
                bool flag => flag ? "1" : "0",
                var value when NumberFields.Contains(p.Name) => (value?.ToString() ?? "").PadLeft(8, '0'),
                var value => value?.ToString() ?? ""
            });
            return Encoding.UTF8.GetBytes(string.Join("\t", fields));
        }

        private static T FromRecord<T>(byte[] record) where T : new()
        {
            var item = new T();
            var fields = Encoding.UTF8.GetString(record).Split('\t');
            foreach (var (property, field) in typeof(T).GetProperties().Zip(fields))
            {
                property.SetValue(item, property.PropertyType == typeof(bool) ? field == "1" : field);
            }
            return item;
        }
    }
}
