// Stand-in for the HTTP speech services behind Talrilix.SpeechPlatform's HttpHelper / HttpPost: the HTTP host on 127.0.0.1.
// POST /asr.php or /asr_weiyu.php → transcription, /tts.php → synthesis (Voice), /translate.php →
// translation (Translation); anything else is 404. A form field the service needs and does not get is 400.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace SpeechHttp
{
    public class Server
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Voice _voice = new Voice();
        public readonly int Port;

        public Server(int port)
        {
            Port = port;
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        }

        public void Start()
        {
            _listener.Start();
            new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = _listener.GetContext();
                    }
                    catch (Exception)
                    {
                        break;
                    }
                    ThreadPool.QueueUserWorkItem(_ => Handle(context));
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            try
            {
                byte[] body;
                using (var buffer = new MemoryStream())
                {
                    request.InputStream.CopyTo(buffer);
                    body = buffer.ToArray();
                }
                var path = request.Url.AbsolutePath;
                var query = HttpUtility.ParseQueryString(request.Url.Query, Encoding.UTF8);
                var form = HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body), Encoding.UTF8);
                Console.WriteLine($"{DateTime.Now:HH:mm:ss} {request.HttpMethod} {request.Url.PathAndQuery} {body.Length} bytes");
                if (request.HttpMethod != "POST")
                {
                    response.StatusCode = 404;
                }
                else if (path == "/asr.php" || path == "/asr_weiyu.php")
                {
                    Write(response, "text/xml;charset=utf-8", Encoding.UTF8.GetBytes(_voice.Transcribe(query["sid"] ?? "", body, query["islast"] == "1")));
                }
                else if (path == "/tts.php" && !string.IsNullOrEmpty(form["text"]))
                {
                    Write(response, "audio/wav", Voice.Synthesise(form["text"]));
                }
                else if (path == "/translate.php" && form["input"] != null)
                {
                    Write(response, "text/plain;charset=utf-8", Encoding.UTF8.GetBytes(Translation.Translate(form["input"])));
                }
                else
                {
                    response.StatusCode = path == "/tts.php" || path == "/translate.php" ? 400 : 404;
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                response.StatusCode = 500;
            }
            finally
            {
                try { response.Close(); } catch (Exception) { }
            }
        }

        private static void Write(HttpListenerResponse response, string contentType, byte[] bytes)
        {
            response.ContentType = contentType;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
