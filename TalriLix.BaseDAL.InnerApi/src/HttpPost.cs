/*
 * Sends HTTP POST requests and returns the response body as text, either as URL-encoded form
 * fields or as a multipart body that carries files. Both senders get their request from
 * CreateRequest, which applies the timeout and the proxy chosen by the static ProxyType and Proxy,
 * and both read the reply through GetResponseString. The multipart body is built in memory first,
 * so its length is known before the request stream opens. The static proxy settings apply to every
 * later request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace TalriLix.BaseDAL.InnerApi
{
    /// <summary>
    /// 接口HTTP请求。失败时抛出WebException
    /// </summary>
    public static class HttpPost
    {
        /// <summary>
        /// 代理类型
        /// </summary>
        public static HttpProxyType ProxyType { get; set; }

        /// <summary>
        /// 代理（ProxyType为ProxyServer时使用）
        /// </summary>
        public static WebProxy Proxy { get; set; }

        /// <summary>
        /// Post请求（Content-Type: application/x-www-form-urlencoded）
        /// </summary>
        public static string Post(string url, Dictionary<string, string> dicParam, int timeout = 30)
        {
            var request = CreateRequest(url, timeout);
            request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
            // The whole body is encoded before the stream opens, because ContentLength has to be
            // set before any bytes are written.
            var bytes = Encoding.UTF8.GetBytes(BuildRequestString(dicParam));
            request.ContentLength = bytes.Length;
            using (var stream = request.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
            }
            return GetResponseString(request);
        }

        /// <summary>
        /// Post请求（Content-Type: multipart/form-data;），FileItem的值作为文件部分
        /// </summary>
        public static string PostMultipart(string url, List<FormItemModel> formItems, int timeout = 30)
        {
            // The boundary is four dashes plus the current tick count in hex, and each part below
            // is opened with "--" and this boundary.
            var boundary = "----" + DateTime.Now.Ticks.ToString("x");
            var request = CreateRequest(url, timeout);
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            using (var body = new MemoryStream())
            {
                foreach (var item in formItems)
                {
                    // Values that are FileItem become file parts named by FileName. Any other
                    // value is formatted as text, and a null value gives an empty field.
                    var fileItem = item.Value as FileItem;
                    string head;
                    if (fileItem != null)
                    {
                        head = string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{2}\"\r\nContent-Type: application/octet-stream\r\n\r\n", boundary, item.Key, fileItem.FileName);
                    }
                    else
                    {
                        head = string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}", boundary, item.Key, item.Value);
                    }
                    var headBytes = Encoding.UTF8.GetBytes(head);
                    body.Write(headBytes, 0, headBytes.Length);
                    // A FileItem with a null FileContent still sends its header, so the server
                    // sees an empty file part. A stream is copied from its current position.
                    if (fileItem != null && fileItem.FileContent != null)
                    {
                        fileItem.FileContent.CopyTo(body);
                    }
                    // The CRLF ends the part's content before the next boundary line.
                    body.Write(Encoding.UTF8.GetBytes("\r\n"), 0, 2);
                }
                // The closing boundary carries a trailing "--" to mark the end of the multipart
                // body.
                var tail = Encoding.UTF8.GetBytes("--" + boundary + "--\r\n");
                body.Write(tail, 0, tail.Length);

                request.ContentLength = body.Length;
                using (var stream = request.GetRequestStream())
                {
                    body.WriteTo(stream);
                }
            }
            return GetResponseString(request);
        }

        /// <summary>
        /// 拼接请求参数（key=value&amp;...，值经UTF-8 URL编码）
        /// </summary>
        public static string BuildRequestString(Dictionary<string, string> dicParam)
        {
            var sb = new StringBuilder();
            foreach (var pair in dicParam)
            {
                if (sb.Length > 0)
                {
                    sb.Append("&");
                }
                // Only values are URL-encoded and keys go in as they are. For example, {"a":"x
                // y","b":"1"} gives "a=x+y&b=1".
                sb.Append(pair.Key).Append("=").Append(HttpUtility.UrlEncode(pair.Value, Encoding.UTF8));
            }
            return sb.ToString();
        }

        private static HttpWebRequest CreateRequest(string url, int timeout)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.KeepAlive = false;
            // The timeout is in seconds, so the default of 30 becomes 30000 ms for both the
            // response wait and stream reads and writes.
            request.Timeout = timeout * 1000;
            request.ReadWriteTimeout = timeout * 1000;
            // Never removes any proxy, None uses an empty WebProxy, IE uses the system proxy and
            // ProxyServer uses the static Proxy. Any other value keeps the request's default
            // proxy.
            switch (ProxyType)
            {
                case HttpProxyType.Never:
                    request.Proxy = null;
                    break;
                case HttpProxyType.None:
                    request.Proxy = new WebProxy();
                    break;
                case HttpProxyType.IE:
                    request.Proxy = WebRequest.GetSystemWebProxy();
                    break;
                case HttpProxyType.ProxyServer:
                    request.Proxy = Proxy;
                    break;
            }
            return request;
        }

        private static string GetResponseString(HttpWebRequest request)
        {
            // The body is always read as UTF-8, whatever charset the response declares.
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
