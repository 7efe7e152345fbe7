// Stand-in for the management centre that TalriLix.BaseBLL's ServerConnect calls (GlobalParam.TalrilixCenterUrl
// + /API/<name>, JSON body, reply {"RESULT_CODE","data"}), served by the unit server stand-in.
// One public method per name, returning "data".
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace UnitServer
{
    public class CenterHandlers
    {
        private readonly Server _server;
        private readonly string _baseUrl;
        private JObject _body;

        public CenterHandlers(Server server, string baseUrl)
        {
            _server = server;
            _baseUrl = baseUrl;
        }

        private Store Store => _server.Store;

        public JObject Handle(string name, JObject body)
        {
            _body = body;
            var method = GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (method == null || method.Name == nameof(Handle))
            {
                return new JObject { { "RESULT_CODE", "4" }, { "resultMsg", "接口不存在：" + name } };
            }
            return new JObject { { "RESULT_CODE", "0" }, { "data", (JToken)method.Invoke(this, null) } };
        }

        /// <summary>The offered update when newer than softVer, and the notices (msgList) in the
        /// shape the client reads.</summary>
        public JToken clientUpgradeQuery()
        {
            var data = JObject.FromObject(Store.UpgradeOffer((string)_body["softVer"], _baseUrl));
            data["msgList"] = new JArray(Store.Notices.OfType<JObject>().Select(n => new JObject
            {
                { "msgId", n["id"] }, { "title", n["title"] }, { "content", n["content"] }, { "releaseTime", n["publishTime"] }
            }));
            return data;
        }

        /// <summary>Keeps the client's report.</summary>
        public JToken clientReport()
        {
            lock (Store.Lock)
            {
                Store.ClientReports.Add(_body);
                return new JObject { { "reportCount", Store.ClientReports.Count } };
            }
        }

        public JToken clientStatistic()
        {
            lock (Store.Lock)
            {
                return new JObject
                {
                    { "downloadCount", Store.Downloads },
                    { "reportCount", Store.ClientReports.Count },
                    { "clientCount", Store.ClientReports.Select(r => (string)r["mac"]).Distinct().Count() }
                };
            }
        }
    }
}
