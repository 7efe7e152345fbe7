/*
 * Opens a TCP connection that gives up after a fixed wait. The constructor only stores host, port
 * and timeout. Connect starts an asynchronous connect and blocks the calling thread on its wait
 * handle. It then either returns the connected client or throws.
 */
using System;
using System.Net.Sockets;

namespace TalriLix.BaseUtils
{
    /// <summary>
    /// 连接线程参数
    /// </summary>
    public class ConnectThreadParameter
    {
        public string IPAddress { get; set; }
        public int Port { get; set; }
        public int TimeOut { get; set; }
    }

    /// <summary>
    /// 带超时的TCP连接, 连接失败或超时抛出异常
    /// </summary>
    public class TcpClientWithTimeout
    {
        private readonly string _hostname;
        private readonly int _port;
        private readonly int _timeoutMilliseconds;

        public TcpClientWithTimeout(string hostname, int port, int timeoutMilliseconds)
        {
            _hostname = hostname;
            _port = port;
            _timeoutMilliseconds = timeoutMilliseconds;
        }

        public TcpClient Connect()
        {
            TcpClient client = new TcpClient();
            IAsyncResult result = client.BeginConnect(_hostname, _port, null, null);
            if (!result.AsyncWaitHandle.WaitOne(_timeoutMilliseconds))
            {
                // Closing here releases the socket of the still-pending connect before the
                // TimeoutException is raised.
                client.Close();
                throw new TimeoutException(string.Format("连接 {0}:{1} 超时", _hostname, _port));
            }
            // EndConnect rethrows a failure of the connect itself, such as a refused port, as an
            // exception.
            client.EndConnect(result);
            return client;
        }
    }
}
