using System;
using System.Net.NetworkInformation;
using System.Text;

namespace Talrilix.SpeechPlatform.Utils
{
    public class NetworkCheck
    {
        /// <summary>
        /// Ping.Send takes the timeout in milliseconds; the default of 5000 matches Ping.Send's own default. Any
        /// exception, such as an unresolvable name, yields false.
        /// </summary>
        public static bool CheckNetworkIsConnected(string domainNameOrIPAddress, int timeOut=5000)
        {
            try
            {
                //检查与网络上指定IP或网站是否连通
                Ping ping = new Ping();

                PingOptions options = new PingOptions();

                options.DontFragment = true;

                string data = "";
                // The echo payload is empty.
                byte[] buffer = Encoding.UTF8.GetBytes(data);

                PingReply pr = ping.Send(domainNameOrIPAddress, timeOut, buffer, options);

                if (pr.Status.ToString() == "Success")
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
