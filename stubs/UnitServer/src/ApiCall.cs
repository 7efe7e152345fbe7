// Stand-in for the unit server: one call of the client's protocol (form POST to .../api?function:
// function, encrypt, sid, app_key, timestamp, compress, clientVersion, params, opLog, sign; uploads
// as multipart with "file" parts) and its reply {"resultCode","resultMsg","results"}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;

namespace UnitServer
{
    /// <summary>A refused call: its code and message go back as resultCode / resultMsg.</summary>
    public class ApiError : Exception
    {
        public readonly string Code;

        public ApiError(string code, string message) : base(message)
        {
            Code = code;
        }
    }

    public class UploadedFile
    {
        public string FileName;
        public byte[] Content;
    }

    public class ApiCall
    {
        private readonly Server _server;
        private JObject _params;

        public readonly Dictionary<string, string> Form = new Dictionary<string, string>();
        public readonly List<UploadedFile> Files = new List<UploadedFile>();
        public readonly string RemoteIp;
        /// <summary>Base of this server's own URLs as the client reached it (http://host:port).</summary>
        public readonly string BaseUrl;

        public ApiCall(Server server, HttpListenerRequest request)
        {
            _server = server;
            RemoteIp = request.RemoteEndPoint?.Address.ToString();
            BaseUrl = request.Url.GetLeftPart(UriPartial.Authority);
            byte[] body;
            using (var ms = new MemoryStream())
            {
                request.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }
            var contentType = request.ContentType ?? "";
            if (contentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
            {
                ParseMultipart(body, contentType.Substring(contentType.IndexOf("boundary=", StringComparison.Ordinal) + 9).Trim('"'));
            }
            else
            {
                var fields = HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body), Encoding.UTF8);
                foreach (string key in fields.AllKeys)
                {
                    if (key != null) Form[key] = fields[key];
                }
            }
            var rest = request.Url.AbsolutePath.IndexOf("/api/", StringComparison.Ordinal);
            if (rest >= 0)
            {
                var query = HttpUtility.ParseQueryString(request.Url.Query, Encoding.UTF8);
                Form["function"] = request.Url.AbsolutePath.Substring(rest + 5);
                Form["params"] = new JObject(query.AllKeys.Where(k => k != null).Select(k => new JProperty(k, query[k]))).ToString();
            }
            else if (!Form.ContainsKey("function"))
            {
                Form["function"] = request.Url.Query.TrimStart('?');
            }
        }

        public string Function => Field("function");

        public string Field(string name)
        {
            return Form.TryGetValue(name, out var value) ? value : null;
        }

        /// <summary>encrypt 1 or 3: params come DES-encrypted; 2 or 3: the reply goes back encrypted.</summary>
        public bool RequestEncrypted => Field("encrypt") == "1" || Field("encrypt") == "3";

        public bool ResponseEncrypted => Field("encrypt") == "2" || Field("encrypt") == "3";

        /// <summary>The caller's live session: "2" for a missing, unknown or expired sid, "5" once taken over.</summary>
        public Session Session
        {
            get
            {
                var session = _server.FindSession(Field("sid"));
                if (session == null) throw new ApiError("2", "会话已失效，请重新登录");
                if (session.KickedOut) throw new ApiError("5", "该账户已在其它地方登录");
                session.LastSeen = DateTime.Now;
                return session;
            }
        }

        /// <summary>Seed entry of the logged-in user of the session.</summary>
        public JObject User => Session.User ?? throw new ApiError("9", "未登录");

        public string UserId => (string)User["user"]?["UserID"];

        /// <summary>The "params" JSON, decrypted with the session key when sent encrypted.</summary>
        public JObject Params
        {
            get
            {
                if (_params == null)
                {
                    var text = Field("params");
                    if (RequestEncrypted)
                    {
                        try
                        {
                            text = Crypto.DesDecrypt(text, Session.Key);
                        }
                        catch (FormatException)
                        {
                            throw new ApiError("1", "参数解密失败");
                        }
                        catch (System.Security.Cryptography.CryptographicException)
                        {
                            throw new ApiError("1", "参数解密失败");
                        }
                    }
                    _params = string.IsNullOrEmpty(text) ? new JObject() : JObject.Parse(text);
                }
                return _params;
            }
        }

        public string Param(string name)
        {
            var token = Params[name];
            return token == null || token.Type == JTokenType.Null ? null : token.ToString();
        }

        /// <summary>The reply text: encrypted with the session key when asked (a "2" stays plain, the client looks for it), then gzip+Base64 when compress is 1.</summary>
        public string Reply(string code, string message, JToken results)
        {
            var text = new JObject
            {
                { "resultCode", code },
                { "resultMsg", message },
                { "results", results }
            }.ToString(Newtonsoft.Json.Formatting.None);
            var session = _server.FindSession(Field("sid"));
            if (ResponseEncrypted && code != "2" && session != null)
            {
                text = Crypto.DesEncrypt(text, session.Key);
            }
            if (Field("compress") == "1")
            {
                text = Crypto.Compress(text);
            }
            return text;
        }

        private void ParseMultipart(byte[] body, string boundary)
        {
            var delimiter = Encoding.ASCII.GetBytes("--" + boundary);
            var pos = IndexOf(body, delimiter, 0);
            while (pos >= 0)
            {
                var start = pos + delimiter.Length;
                if (start + 1 < body.Length && body[start] == '-' && body[start + 1] == '-') break;
                start += 2; // CRLF after the delimiter
                var next = IndexOf(body, delimiter, start);
                if (next < 0) break;
                var headEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
                var head = Encoding.UTF8.GetString(body, start, headEnd - start);
                var contentStart = headEnd + 4;
                var content = new byte[Math.Max(0, next - 2 - contentStart)];
                Array.Copy(body, contentStart, content, 0, content.Length);
                var name = HeaderValue(head, "name");
                var fileName = HeaderValue(head, "filename");
                if (fileName != null)
                {
                    Files.Add(new UploadedFile { FileName = fileName, Content = content });
                }
                else if (name != null)
                {
                    Form[name] = Encoding.UTF8.GetString(content);
                }
                pos = next;
            }
        }

        private static string HeaderValue(string head, string name)
        {
            var key = " " + name + "=\"";
            var i = head.IndexOf(key, StringComparison.Ordinal);
            if (i < 0) return null;
            i += key.Length;
            return head.Substring(i, head.IndexOf('"', i) - i);
        }

        private static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (var i = from; i <= data.Length - pattern.Length; i++)
            {
                var j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j]) j++;
                if (j == pattern.Length) return i;
            }
            return -1;
        }
    }
}
