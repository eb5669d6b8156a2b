/*
 * Checks whether a scale at an IPv4 address accepts a TCP connection within one second. The port
 * is derived from the address itself.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace VelbeVo.Services
{
    public static class ScaleConnection
    {
        public static Task<bool> CheckConnections(string ip)
        {
            // TryParse also accepts short forms and IPv6, so the extra check requires exactly four
            // dot-separated parts. For a null ip, TryParse returns false first, so Split is never
            // called on null.
            if (!IPAddress.TryParse(ip, out IPAddress address) || ip.Split('.').Count() != 4)
                return Task.FromResult(false);
            else
            {
                return Task.Run(() =>
                {
                    int port = Convert.ToInt32(ip.Split('.').Last()) + 2000;
                    TcpClient tcpClient = new TcpClient();
                    IAsyncResult result = tcpClient.BeginConnect(ip, port, null, null);
                    // A connect that has not finished after one second counts as unreachable.
                    if (!result.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(1)))
                    {
                        tcpClient.Close();
                        return false;
                    }
                    // Connected is false if the connect attempt completed but failed, such as when
                    // the connection was refused.
                    bool connected = tcpClient.Connected;
                    tcpClient.Close();
                    return connected;
                });
            }
        }
    }
}
