/*
 * Sends HTTP POST requests with HttpWebRequest and turns the replies into strings, dictionaries or
 * saved audio files. Each method builds one request, converts its timeout from seconds to
 * milliseconds, writes the body and reads the reply as UTF-8. The form-encoded Post and PlayPost
 * catch every exception and return a string beginning with "system-error:", the byte-array Post
 * returns its dictionary as built so far, and the MemoryStream Post and PostJson let exceptions
 * reach the caller. The methods share no state.
 */
using TalriLix.BaseUtils;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml;

namespace Talrilix.SpeechPlatform.Utils
{
    public class HttpPost
    {
        /// <summary>
        /// Posts the full contents of the stream as a voice body, whatever its Position, because
        /// ToArray reads from the start; no exception is caught here.
        /// </summary>
        public static string Post(string url, MemoryStream stream, int languageType, int timeout = 30)
        {
            // With an empty url a default endpoint is built: languageType 0 picks one script and
            // any other value picks the second, and sid is a fresh Guid with its dashes removed
            // (32 hex digits), so each call is its own single-chunk session with idx=1 and
            // islast=1.
            if (url == "")
            {
                string namekey = languageType == 0 ? "asr.php" : "asr_weiyu.php";
                url = "http://203.0.113.10:80/"+namekey+"?sid=" + Guid.NewGuid().ToString().Replace("-","") + "&username=demo_user&auth=aaa&idx=1&islast=1&dtype=bbbbb&did=ccccc&rectype=1&etype=stream";
            }
            var request = (HttpWebRequest)WebRequest.Create(url);

            request.Method = "POST";
            request.KeepAlive = false;
            request.ContentType = "application/i7-voice";
            // timeout is in seconds; the default 30 becomes 30000 ms.
            request.Timeout = timeout * 1000;
            var postData = stream.ToArray();
            request.ContentLength = postData.Length;
            using (var dataStream = request.GetRequestStream())
            {
                dataStream.Write(postData, 0, postData.Length);
            }
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                using (Stream myResponseStream = response.GetResponseStream())
                {
                    StreamReader myStreamReader = new StreamReader(myResponseStream, System.Text.Encoding.GetEncoding("utf-8"));
                    string retString = myStreamReader.ReadToEnd();
                    myStreamReader.Close();
                    return retString;
                }
            }
        }

        /// <summary>
        /// Sends text as a URL-encoded form and returns the raw reply; any failure is logged and
        /// turned into "system-error:" followed by the exception message, so callers check for that
        /// prefix instead of catching.
        /// </summary>
        public static string Post(string url, string postData, int timeout = 30)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.Timeout = timeout * 1000;
                // A null Proxy makes the request go direct, bypassing any system proxy.
                request.Proxy = null;
                request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                // The caller's text is sent, URL-encoded, as the single form field "input".
                postData = string.Format("input={0}", WebUtility.UrlEncode(postData));
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(postData);
                request.ContentLength = bytes.Length;
                using (var dataStream = request.GetRequestStream())
                {
                    dataStream.Write(bytes, 0, bytes.Length);
                    dataStream.Close();
                }
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    using (Stream myResponseStream = response.GetResponseStream())
                    {
                        StreamReader myStreamReader = new StreamReader(myResponseStream, System.Text.Encoding.GetEncoding("utf-8"));
                        string retString = myStreamReader.ReadToEnd();
                        myStreamReader.Close();
                        return retString;
                    }
                }
            }
            catch (Exception err) {
                Logger.Fatal($"数据翻译：{url}\r\n{err}");
                return "system-error:"+err.Message;
            }
        }

         /// <summary>
         /// 语音转写
         /// </summary>
         /// <param name="url"></param>
         /// <param name="byteArray"></param>
         /// <param name="timeout"></param>
         /// <returns></returns>
        public static Dictionary<string, string> Post(string url, byte[] byteArray, int timeout = 60)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            // The request is created outside the try so the finally block can Abort it on every
            // path, including after the return inside the using blocks.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            try
            {
                request.Method = "POST";
                request.KeepAlive = false;
                request.Timeout = timeout * 1000;
               request.ContentType = "application/i7-voice";
                request.ContentLength = byteArray.Length;
                using (Stream dataStream = request.GetRequestStream())
                {
                    dataStream.Write(byteArray, 0, byteArray.Length);
                }
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    using (Stream myResponseStream = response.GetResponseStream())
                    {
                        StreamReader myStreamReader = new StreamReader(myResponseStream, System.Text.Encoding.GetEncoding("utf-8"));
                        string retString = myStreamReader.ReadToEnd();
                        myStreamReader.Close();
                        Logger.Debug(url+"返回值："+ retString);

                            if (!string.IsNullOrEmpty(retString))
                            {
                                XmlDocument xd = new XmlDocument();
                                // Without a resolver, LoadXml does not fetch DTDs or other
                                // external resources the reply might reference.
                                xd.XmlResolver = null;
                                xd.LoadXml(retString);

                                // A reply such as
                                // <results><result><name>abc</name></result></results> yields
                                // {"result": "abc"}; SelectSingleNode takes only the first match,
                                // so each key is added at most once.
                                XmlNode xn = xd.SelectSingleNode("results/result/name");
                                if (xn != null)
                                {
                                    result.Add("result", xn.InnerText);
                                }
                                XmlNode Sentence = xd.SelectSingleNode("results/errors/sentence");
                                if (Sentence != null)
                                {
                                    result.Add("sentence", Sentence.InnerText);
                                }
                            }

                        return result;
                    }
                }
            }
            catch (Exception err) {
                // Any failure, including malformed XML, is logged and the dictionary is returned
                // as built so far, usually empty.
                Logger.Fatal($"语音转写：{url}\r\n{err}");
                return result;
            }
            finally
            {
                if (request != null)
                {
                    request.Abort();
                }
            }
        }

        /// <summary>
        /// Synthesizes speech for the text and saves it as a WAV file in an Audio folder beside the
        /// executable, returning that file's path, or a string starting with "system-error:" on
        /// failure.
        /// </summary>
        public static string PlayPost(string url, string postData, int timeout = 60)
        {
            // The folder is created whenever it is missing, before the request is made, even if
            // the request later fails.
            string audioPath = Application.StartupPath + "/Audio";
            if (!Directory.Exists(audioPath))
            {
                Directory.CreateDirectory(audioPath);
            }
            // A dashless Guid gives each call its own file name, so earlier outputs are not
            // overwritten.
            string filePath = audioPath+"/"+System.Guid.NewGuid().ToString().Replace("-","")+".wav";
            try
            {
                if (url == "")
                {
                    url = "http://203.0.113.20/tts.php";
                }
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.Timeout = timeout * 1000;
                // With redirects off, a 3xx reply is handed back here instead of being followed
                // and lands in the non-OK branch below; GetResponse throws for 4xx and 5xx
                // replies, which the outer catch handles.
                request.AllowAutoRedirect = false;
                request.Proxy = null;
                request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                // The text goes in the form field "text" together with a fixed lang parameter.
                postData = string.Format("text={0}&lang=uighur", WebUtility.UrlEncode(postData));
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(postData);
                request.ContentLength = bytes.Length;
                using (var dataStream = request.GetRequestStream())
                {
                    dataStream.Write(bytes, 0, bytes.Length);
                    dataStream.Close();
                }

                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    using (Stream myResponseStream = response.GetResponseStream())
                    {
                        // Only a 200 reply is saved; any other status that GetResponse returns,
                        // such as a redirect or 204, yields "system-error:" with no message and no
                        // file.
                        if (response.StatusCode == HttpStatusCode.OK)//正常返回
                        {
                            Logger.Info("接收到语音流");
                            using (FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite)) {
                                byte[] bytes1 = new byte[4096];
                                int r = 0;
                                // Each Read returns at most 4096 bytes and 0 only at the end of
                                // the body, so a 10,000-byte reply takes at least three writes to
                                // the file.
                                while ((r = myResponseStream.Read(bytes1, 0, bytes1.Length)) > 0) {
                                    Logger.Info("读取语音流："+r);
                                    fs.Write(bytes1, 0, r);
                                }
                                fs.Close();
                            }
                        }
                        else
                        {
                            Logger.Fatal("语音合成异常："+ response.StatusCode);
                            return "system-error:";
                         }
                    }
                }
                return filePath;
            }
            catch (Exception err) {
                Logger.Fatal("语音合成异常："+err);
                return "system-error:" + err.Message;
            }
        }

        /// <summary>
        /// Posts postData unchanged as a UTF-8 JSON body and returns the reply text; errors reach
        /// the caller as exceptions.
        /// </summary>
        public static string PostJson(string url, string postData, int timeout = 60)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.KeepAlive = false;
            request.ContentType = "application/json;charset=UTF-8";
            request.Timeout = timeout * 1000;

            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(postData);
            request.ContentLength = bytes.Length;
            using (var dataStream = request.GetRequestStream())
            {
                dataStream.Write(bytes, 0, bytes.Length);
                dataStream.Close();
            }
            using (var response = (HttpWebResponse)request.GetResponse()) {
                using (Stream myResponseStream = response.GetResponseStream())
                {
                    StreamReader myStreamReader = new StreamReader(myResponseStream, System.Text.Encoding.GetEncoding("utf-8"));
                    string retString = myStreamReader.ReadToEnd();
                    myStreamReader.Close();
                    return retString;
                }
            }
        }

    }
}
