using System;
using System.Collections.Generic;
using System.IO;
using DIGISM;
using DIGISM.Extensions;
using DIGISM.Models;
using DigiScale;
using VelbeVo.Extensions;
using VelbeVo.Models;

namespace VelbeVo.Tests
{
    public class ListLogger : ILogger
    {
        public List<string> Lines { get; } = new List<string>();

        public void Log(string text) => Lines.Add(text);
    }

    public static class TestHelpers
    {
        public static ScaleServer StartScale(string ip)
        {
            var scale = new ScaleServer(ip);
            scale.Start();
            return scale;
        }

        public static string TempFile(string extension, string text = "")
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
            File.WriteAllText(path, text);
            return path;
        }

        // as DirectoryListener.ProcessPath sends the products of a file to a scale
        public static void Send(string ip, IEnumerable<Product> products)
        {
            var client = new DigiClient(null);
            client.SimplyClear<PLU>(ip);
            foreach (var product in products)
                client.SimplyAdd(ip, product.GetPLU());
        }
    }
}
