// Stand-in for the unit server: its API functions, one public method per function name (the
// "function" form field). A method returns the "results" object or throws ApiError(code, msg).
// Later parts add their functions as further methods of this partial class, in files of their own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnitServer
{
    public partial class ApiHandlers
    {
        private readonly Server _server;
        private readonly ApiCall _call;

        public ApiHandlers(Server server, ApiCall call)
        {
            _server = server;
            _call = call;
        }

        private Store Store => _server.Store;

        #region 会话
        public object echo()
        {
            return new Dictionary<string, string> { { "serverTime", DateTime.Now.ToString("yyyyMMddHHmmss") } };
        }

        public object loadRSAPublicKey()
        {
            return new Dictionary<string, string> { { "rsaPublicKey", _server.Rsa.PublicXml } };
        }

        /// <summary>randomKey: the client's DES key, RSA-encrypted; opens a session holding it.</summary>
        public object exchangeKey()
        {
            string key;
            try
            {
                key = _server.Rsa.Decrypt(_call.Param("randomKey"));
            }
            catch (Exception ex) when (ex is CryptographicException || ex is FormatException || ex is ArgumentNullException)
            {
                throw new ApiError("1", "秘钥解密失败");
            }
            var session = new Session { Sid = Guid.NewGuid().ToString("N"), Key = key, LastSeen = DateTime.Now };
            lock (Store.Lock) Store.Sessions[session.Sid] = session;
            return new Dictionary<string, string> { { "sid", session.Sid } };
        }

        public object loginPwd()
        {
            var loginId = _call.Param("loginId");
            var user = Store.Users.Find(u => (string)u["loginId"] == loginId);
            if (user == null || (string)user["password"] != _call.Param("password"))
            {
                throw new ApiError("8", "用户名或密码错误");
            }
            return Login(user);
        }

        public object loginPki()
        {
            var idCard = _call.Param("idCard");
            var user = Store.Users.Find(u => !string.IsNullOrEmpty(idCard) && (string)u["user"]?["Sfzh"] == idCard);
            if (user == null)
            {
                throw new ApiError("8", "证件号未登记");
            }
            return Login(user);
        }

        public object logout()
        {
            var session = _call.Session;
            lock (Store.Lock) Store.Sessions.Remove(session.Sid);
            return null;
        }

        /// <summary>Binds the user to the session. Signed in on another live session: "103", unless kickOut is "1", which takes over (that session then gets "5").</summary>
        private object Login(JObject user)
        {
            var session = _call.Session;
            lock (Store.Lock)
            {
                var others = Store.Sessions.Values.Where(s => s != session && s.User == user && !s.KickedOut
                                                              && DateTime.Now - s.LastSeen <= _server.SessionTimeout).ToList();
                if (others.Count > 0 && _call.Param("kickOut") != "1")
                {
                    throw new ApiError("103", "该账户已在其它地方登录");
                }
                others.ForEach(s => s.KickedOut = true);
                session.User = user;
            }
            return new JObject { { "requestIp", _call.RemoteIp }, { "user", user["user"] }, { "org", user["org"] } };
        }
        #endregion

        #region 基础表、升级、日志
        /// <summary>configs [{configId, configMd5}] → the held tables whose MD5 differs, with their rows as content.</summary>
        public object synConf()
        {
            var session = _call.Session;
            var configs = new JArray();
            foreach (var item in _call.Params["configs"] as JArray ?? new JArray())
            {
                var configId = (string)item["configId"];
                if (configId == null || !Store.Tables.TryGetValue(configId, out var rows)) continue;
                var content = Store.TableContent(rows);
                var md5 = Crypto.Md5(content);
                if (md5 == (string)item["configMd5"]) continue;
                configs.Add(new JObject { { "configId", configId }, { "configMd5", md5 }, { "content", content } });
            }
            return new JObject { { "configs", configs } };
        }

        public object upgradeQuery()
        {
            var session = _call.Session;
            return Store.UpgradeOffer(_call.Param("softVer"), _call.BaseUrl);
        }

        /// <summary>Stores the uploaded files under the data folder; results.code names the report.</summary>
        public object uploadSystemLog()
        {
            var session = _call.Session;
            if (_call.Files.Count == 0) throw new ApiError("8", "没有上传文件");
            var dir = Path.Combine(_server.DataDir, "uploads");
            Directory.CreateDirectory(dir);
            string code;
            lock (Store.Lock)
            {
                code = "LOG" + (Store.Uploads.Count + 1).ToString("D6");
                foreach (var file in _call.Files)
                {
                    var path = Path.Combine(dir, code + "_" + Path.GetFileName(file.FileName));
                    File.WriteAllBytes(path, file.Content);
                    Store.Uploads[code] = path;
                }
            }
            return new Dictionary<string, string> { { "code", code } };
        }
        #endregion

        #region 用户统一配置
        /// <summary>The user's settings: type → value as JSON text.</summary>
        public object queryUserUnionConfig()
        {
            var userId = _call.UserId;
            lock (Store.Lock)
            {
                Store.UserConfigs.TryGetValue(userId, out var configs);
                return new Dictionary<string, string>(configs ?? new Dictionary<string, string>());
            }
        }

        public object updateUserUnionConfig()
        {
            var userId = _call.UserId;
            var type = _call.Param("type");
            var value = _call.Params["value"];
            if (string.IsNullOrEmpty(type) || value == null) throw new ApiError("8", "配置类型或值为空");
            lock (Store.Lock)
            {
                if (!Store.UserConfigs.TryGetValue(userId, out var configs))
                {
                    Store.UserConfigs[userId] = configs = new Dictionary<string, string>();
                }
                configs[type] = value.ToString(Formatting.None);
            }
            return null;
        }
        #endregion
    }
}
