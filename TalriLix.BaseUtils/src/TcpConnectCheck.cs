/*
 * Tests whether a TCP connection can be opened, within a timeout, to the host and port named in a
 * URL. InternetCheck reduces the URL to a host and port, then TestConnectByThread runs TestConnect
 * on a background thread and waits at most the timeout for it. The worker reports its result
 * through the shared isconnect field, which the caller reads after the wait, so concurrent calls
 * on one instance share that field.
 */
using  System.Net;
using  System.Net.Sockets;
using  System.Threading;
using System;

namespace TalriLix.BaseUtils
{
    public class TcpConnectCheck
    {
        private bool isconnect = false;

        /// <summary>
        /// 检测网络连接状态
        /// </summary>
        /// <param name="url">要验证的网址</param>
        /// <param name="timeout">超时时间</param>
        /// <returns>能连接返回true</returns>
        public bool InternetCheck(string url, int timeout = 3000)
        {
            //处理参数，如果没有端口设置默认为80
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            // The scheme is checked before it is stripped so the default port can follow it, 443
            // for https and 80 otherwise.
            bool isHttps = url.StartsWith("https://", StringComparison.Ordinal);
            url = url.Replace("http://", "");
            url = url.Replace("https://", "");
            string[] descUrl = url.Split(':');
            int port = isHttps ? 443 : 80;
            if (descUrl.Length > 1)
            {
                int.TryParse(descUrl[1].Split('/')[0], out port);
            }
            url = descUrl[0];
            descUrl = url.Split('/');
            url = descUrl[0];
            // Anything after a '/' or '\' is dropped, so only the bare host or IP remains.
            descUrl = url.Split('\\');
            url = descUrl[0];
            return TestConnectByThread(url, port, timeout);
        }

        /// <summary>
        /// 通过线程测试网络连接状态
        /// </summary>
        /// <param name="ipAddress">IP地址</param>
        /// <param name="port">端口号</param>
        /// <param name="timeOut">超时时间</param>
        /// <returns>true可连接，false不可连接</returns>
        bool TestConnectByThread(string ipAddress, int port, int timeOut)
        {
            try
            {
                isconnect = false;
                Thread threadTester = null;
                ConnectThreadParameter parameter = new ConnectThreadParameter();
                parameter.IPAddress = ipAddress;
                parameter.Port = port;
                parameter.TimeOut = timeOut;
                threadTester = new Thread(TestConnect) { IsBackground = true };//绝对后台进程，主进程退出后台进程自己退出
                threadTester.Start(parameter);
                // If the worker is still running when the wait ends, isconnect still holds the
                // false set above.
                threadTester.Join(timeOut);
                return isconnect;
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex);
                return false;
            }
        }
        /// <summary>
        /// 私有方法，用于测试连接
        /// </summary>
        /// <param name="parameter"></param>
        private void TestConnect(object parameter)
        {
            ConnectThreadParameter connectInfo = (ConnectThreadParameter)parameter;
            IPAddress address = null;
            if (!IPAddress.TryParse(connectInfo.IPAddress, out address))
            {
                try
                {
                    IPAddress[] addresses = Dns.GetHostAddresses(connectInfo.IPAddress);

                    // With no resolved address, address stays null, so the IPEndPoint constructor
                    // below throws and the catch reports false.
                    if (addresses.Length != 0)
                    {
                        address = addresses[0];
                    }
                }
                catch (Exception exp)
                {
                    Logger.Fatal(exp);
                    isconnect = false;
                }
            }
            try
            {
                IPEndPoint point = new IPEndPoint(address, connectInfo.Port);
                TcpClientWithTimeout tcpClient = new TcpClientWithTimeout(address.ToString(), connectInfo.Port, connectInfo.TimeOut);

                tcpClient.Connect();

                // Reached only if Connect returned without throwing.
                isconnect = true;
            }
            catch (Exception exp)
            {
                Logger.Fatal(exp);
                isconnect = false;
            }
        }
    }
}
