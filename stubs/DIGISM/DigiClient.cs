// Replacement of the DIGI scale driver library (DIGISM): each call opens a TCP connection to the
// scale at port 2000 + the IP's last number, sends one request line and reads the answer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;

namespace DIGISM
{
    public class DigiClient
    {
        private readonly ILogger _logger;

        public DigiClient() : this(null)
        {
        }

        public DigiClient(ILogger logger)
        {
            _logger = logger;
        }

        public bool Get(string ip, DigiFile file, out byte[][] records)
        {
            records = Send(ip, $"GET {(int)file}").Select(Convert.FromHexString).ToArray();
            return true;
        }

        public void Clear(string ip, DigiFile file)
        {
            Send(ip, $"CLEAR {(int)file}");
        }

        public void Add(string ip, DigiFile file, byte[][] records)
        {
            Send(ip, string.Join(" ", records.Select(Convert.ToHexString).Prepend($"ADD {(int)file}")));
        }

        private List<string> Send(string ip, string request)
        {
            try
            {
                using var client = new TcpClient(ip, 2000 + int.Parse(ip.Split('.').Last()));
                using var stream = client.GetStream();
                using var reader = new StreamReader(stream);
                using var writer = new StreamWriter(stream) { NewLine = "\n" };
                writer.WriteLine(request);
                writer.Flush();

                var lines = new List<string>();
                string line;
                while ((line = reader.ReadLine()) != "")
                {
                    if (line == null || line.StartsWith("ERROR"))
                        throw new IOException(line ?? "connection closed");
                    lines.Add(line);
                }
                return lines;
            }
            catch (Exception ex)
            {
                _logger?.Log($"{ip} {request.Split(' ')[0]}: {ex.Message}");
                throw;
            }
        }
    }
}
