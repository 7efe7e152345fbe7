using System.Net;
using System.Net.Sockets;

namespace Talrilix.Tests
{
    /// <summary>
    /// A loopback port that nothing listens on when it is returned.
    /// </summary>
    internal static class LoopbackPort
    {
        public static int Free()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
