using System;
using System.Collections.Generic;
using System.IO;
using DIGISM;
using DIGISM.Extensions;
using DIGISM.Models;
using DigiScale;
using VelbeVo.Extensions;
using VelbeVo.Models;

// the tests share the working folder, and the connection check's one second wait must not meet a busy thread pool
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace System.Windows
{
    // WPF's MessageBox for DirectoryListener, which cannot be shown here: every question is answered yes
    public enum MessageBoxButton { OK, YesNo }
    public enum MessageBoxImage { Error, Exclamation, Information }
    public enum MessageBoxResult { OK, Yes, No }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage image) => MessageBoxResult.Yes;
    }
}

namespace VelbeVo.Tests
{
    public class ListLogger : ILogger
    {
        public List<string> Lines { get; } = new List<string>();

        /// <summary>
        /// Entries are kept in call order, which the tests assert on.
        /// </summary>
        public void Log(string text) => Lines.Add(text);
    }

    public static class TestHelpers
    {
        /// <summary>
        /// Start binds the listener before returning, so a request sent right after is queued, not
        /// refused. Disposing stops it.
        /// </summary>
        public static ScaleServer StartScale(string ip)
        {
            var scale = new ScaleServer(ip);
            scale.Start();
            return scale;
        }

        // the program keeps PLU.sqlite and LogFiles in its working folder; pooled connections would still reach the old one
        public static void UseNewWorkingDirectory()
        {
            Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName);
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        }

        public static string TempFile(string extension, string text = "")
        {
            // Each call makes a new GUID name, so files of different tests never collide.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
            File.WriteAllText(path, text);
            return path;
        }

        // as DirectoryListener.ProcessPath sends the products of a file to a scale
        public static void Send(string ip, IEnumerable<Product> products)
        {
            var client = new DigiClient(null);
            // Clearing first leaves only this file's products on the scale. Each product is sent
            // over its own ADD connection.
            client.SimplyClear<PLU>(ip);
            foreach (var product in products)
                client.SimplyAdd(ip, product.GetPLU());
        }
    }
}
