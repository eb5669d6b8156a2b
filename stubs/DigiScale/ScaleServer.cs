// Stand-in for a DIGI scale (a device): listens on the given IP at port 2000 + its last number and
// keeps the records of each file in memory. One request line a connection:
// "GET n" answers the records, one hex line each; "CLEAR n" empties the file; "ADD n hex hex ..."
// stores records, each replacing the record with the same key (its bytes before the first tab).
// Every answer ends with an empty line; a request that cannot be served is answered "ERROR ...".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace DigiScale
{
    public sealed class ScaleServer : IDisposable
    {
        private readonly Dictionary<int, List<byte[]>> _files = new();
        private readonly TcpListener _listener;

        public ScaleServer(string ip)
        {
            Port = 2000 + int.Parse(ip.Split('.').Last());
            _listener = new TcpListener(IPAddress.Parse(ip), Port);
        }

        public int Port { get; }

        public void Start()
        {
            _listener.Start();
            _ = AcceptAsync();
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        private async Task AcceptAsync()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await _listener.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            using (var reader = new StreamReader(stream))
            using (var writer = new StreamWriter(stream) { NewLine = "\n" })
            {
                var request = reader.ReadLine();
                if (request == null)
                    return;
                try
                {
                    writer.Write(Answer(request.Split(' ', StringSplitOptions.RemoveEmptyEntries)));
                }
                catch (Exception ex)
                {
                    writer.WriteLine("ERROR " + ex.Message);
                }
                writer.WriteLine();
            }
        }

        private string Answer(string[] request)
        {
            var file = int.Parse(request[1]);
            lock (_files)
            {
                if (!_files.TryGetValue(file, out var records))
                    _files[file] = records = new List<byte[]>();

                switch (request[0])
                {
                    case "GET":
                        return string.Concat(records.Select(r => Convert.ToHexString(r) + "\n"));
                    case "CLEAR":
                        records.Clear();
                        return "";
                    case "ADD":
                        foreach (var record in request.Skip(2).Select(Convert.FromHexString))
                        {
                            var index = records.FindIndex(r => Key(r) == Key(record));
                            if (index >= 0)
                                records[index] = record;
                            else
                                records.Add(record);
                        }
                        return "";
                    default:
                        throw new InvalidOperationException("unknown request " + request[0]);
                }
            }
        }

        private static string Key(byte[] record)
        {
            var tab = Array.IndexOf(record, (byte)'\t');
            return Encoding.UTF8.GetString(record, 0, tab < 0 ? record.Length : tab);
        }
    }
}
