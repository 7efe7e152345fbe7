// Stand-in for the unit server: the HTTP host on 127.0.0.1. POST .../api?function → ApiHandlers
// (one method per function name), /API/* → the management centre (CenterHandlers), GET
// /download/<file> → the update packages it offers.
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace UnitServer
{
    public class Server
    {
        private readonly HttpListener _listener = new HttpListener();
        public readonly int Port;
        public readonly Store Store;
        public readonly RsaKey Rsa = new RsaKey();
        public readonly string AppKey;
        public readonly string AppSecret;
        public readonly TimeSpan SessionTimeout;
        /// <summary>Where uploads are written.</summary>
        public readonly string DataDir;
        /// <summary>Where the update packages it serves lie.</summary>
        public readonly string FilesDir;

        public Server(int port, string seedFile, string appKey, string appSecret, int sessionSeconds, string dataDir, string filesDir)
        {
            Port = port;
            Store = new Store(seedFile);
            AppKey = appKey;
            AppSecret = appSecret;
            SessionTimeout = TimeSpan.FromSeconds(sessionSeconds);
            DataDir = dataDir;
            FilesDir = filesDir;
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

        /// <summary>The live session of a sid; expired ones are dropped.</summary>
        public Session FindSession(string sid)
        {
            if (string.IsNullOrEmpty(sid)) return null;
            lock (Store.Lock)
            {
                if (!Store.Sessions.TryGetValue(sid, out var session)) return null;
                if (DateTime.Now - session.LastSeen > SessionTimeout)
                {
                    Store.Sessions.Remove(sid);
                    return null;
                }
                return session;
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            try
            {
                var path = request.Url.AbsolutePath;
                if (path.StartsWith("/API/", StringComparison.OrdinalIgnoreCase))
                {
                    string body;
                    using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    {
                        body = reader.ReadToEnd();
                    }
                    Write(response, new CenterHandlers(this, request.Url.GetLeftPart(UriPartial.Authority)).Handle(path.Substring(5), string.IsNullOrEmpty(body) ? new JObject() : JObject.Parse(body)).ToString());
                }
                else if (request.HttpMethod == "GET" && path.StartsWith("/download/", StringComparison.Ordinal))
                {
                    Download(request, response, Path.GetFileName(Uri.UnescapeDataString(path.Substring(10))));
                }
                else if (request.HttpMethod == "POST" && path.Contains("/api/"))
                {
                    // REST form of a function (…/api/<function>?key=value…), unsigned: the speech results' callers
                    Write(response, Call(new ApiCall(this, request), false));
                }
                else if (request.HttpMethod == "POST")
                {
                    Write(response, Call(new ApiCall(this, request)));
                }
                else
                {
                    response.StatusCode = 404;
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

        /// <summary>Checks app_key and sign, then runs the handler named by the function.</summary>
        private string Call(ApiCall call, bool signed = true)
        {
            try
            {
                if (signed && call.Field("app_key") != AppKey) throw new ApiError("9", "app_key无效");
                if (signed && !string.Equals(call.Field("sign"), Crypto.Sign(call.Form, AppSecret), StringComparison.OrdinalIgnoreCase))
                {
                    throw new ApiError("1", "签名错误");
                }
                var method = typeof(ApiHandlers).GetMethod(call.Function ?? "", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (method == null) throw new ApiError("4", "接口不存在：" + call.Function);
                object results;
                try
                {
                    results = method.Invoke(new ApiHandlers(this, call), null);
                }
                catch (TargetInvocationException ex)
                {
                    throw ex.InnerException;
                }
                Console.WriteLine($"{DateTime.Now:HH:mm:ss} {call.Function} 0");
                return call.Reply("0", "成功", results == null ? null : JToken.FromObject(results));
            }
            catch (ApiError ex)
            {
                Console.WriteLine($"{DateTime.Now:HH:mm:ss} {call.Function} {ex.Code} {ex.Message}");
                return call.Reply(ex.Code, ex.Message, null);
            }
        }

        private void Download(HttpListenerRequest request, HttpListenerResponse response, string fileName)
        {
            var file = Path.Combine(FilesDir, fileName);
            if (!File.Exists(file))
            {
                response.StatusCode = 404;
                return;
            }
            var bytes = File.ReadAllBytes(file);
            var from = 0;
            var range = request.Headers["Range"];
            if (range != null && range.StartsWith("bytes="))
            {
                int.TryParse(range.Substring(6).Split('-')[0], out from);
                from = Math.Min(from, bytes.Length);
                response.StatusCode = 206;
            }
            lock (Store.Lock) Store.Downloads++;
            response.ContentType = "application/octet-stream";
            response.ContentLength64 = bytes.Length - from;
            response.OutputStream.Write(bytes, from, bytes.Length - from);
        }

        private static void Write(HttpListenerResponse response, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            response.ContentType = "application/json;charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
