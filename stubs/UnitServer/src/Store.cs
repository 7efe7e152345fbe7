// Stand-in for the unit server: what it holds. Users, the org tree, base tables, the offered update and notices
// come from its seed file; sessions and everything clients send are kept in memory (uploads also
// on disk under the data folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnitServer
{
    public class Session
    {
        public string Sid;
        public string Key;
        public DateTime LastSeen;
        /// <summary>Seed entry of the logged-in user, null before login.</summary>
        public JObject User;
        public bool KickedOut;
    }

    public partial class Store
    {
        public readonly object Lock = new object();
        public readonly Dictionary<string, Session> Sessions = new Dictionary<string, Session>();
        public readonly List<JObject> Users;
        /// <summary>Base tables for synConf: name → rows (JSON array).</summary>
        public readonly Dictionary<string, JArray> Tables = new Dictionary<string, JArray>(StringComparer.OrdinalIgnoreCase);
        public readonly JObject Upgrade;
        public readonly JArray Notices;
        /// <summary>queryUserUnionConfig / updateUserUnionConfig: user id → type → value as JSON text.</summary>
        public readonly Dictionary<string, Dictionary<string, string>> UserConfigs = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>uploadSystemLog: report code → stored file.</summary>
        public readonly Dictionary<string, string> Uploads = new Dictionary<string, string>();
        /// <summary>getSpeechRecognitionResult: key → results in the order sent.</summary>
        public readonly Dictionary<string, List<JObject>> SpeechResults = new Dictionary<string, List<JObject>>();
        /// <summary>/API/clientReport bodies.</summary>
        public readonly List<JObject> ClientReports = new List<JObject>();
        public int Downloads;

        public Store(string seedFile)
        {
            var seed = JObject.Parse(File.ReadAllText(seedFile));
            Users = (seed["users"] as JArray ?? new JArray()).Cast<JObject>().ToList();
            foreach (var table in (seed["tables"] as JObject ?? new JObject()).Properties())
            {
                Tables[table.Name] = (JArray)table.Value;
            }
            Upgrade = seed["upgrade"] as JObject;
            Notices = seed["notices"] as JArray ?? new JArray();
            Orgs = (seed["orgs"] as JArray ?? new JArray()).Cast<JObject>().ToList();
        }

        /// <summary>A table's content as the client stores it (rows of strings) and its MD5.</summary>
        public static string TableContent(JArray rows)
        {
            return JsonConvert.SerializeObject(rows.Select(r => ((JObject)r).Properties()
                .ToDictionary(p => p.Name, p => p.Value.Type == JTokenType.Null ? null : p.Value.ToString())));
        }

        /// <summary>The update offered to a client of version softVer (upgradeVer, softVerChange, forceFlag, upgradeUrl), empty when none is newer.</summary>
        public Dictionary<string, string> UpgradeOffer(string softVer, string baseUrl)
        {
            var offer = new Dictionary<string, string>();
            if (Upgrade != null && CompareVersion((string)Upgrade["version"], softVer) > 0)
            {
                offer["upgradeVer"] = (string)Upgrade["version"];
                offer["softVerChange"] = (string)Upgrade["remark"];
                offer["forceFlag"] = (string)Upgrade["forceFlag"] ?? "0";
                offer["upgradeUrl"] = baseUrl + "/download/" + Uri.EscapeDataString((string)Upgrade["file"]);
            }
            return offer;
        }

        /// <summary>Compares dotted versions part by part as numbers ("01.00.10" > "1.0.9").</summary>
        public static int CompareVersion(string a, string b)
        {
            var pa = (a ?? "").Split('.');
            var pb = (b ?? "").Split('.');
            for (var i = 0; i < Math.Max(pa.Length, pb.Length); i++)
            {
                int.TryParse(i < pa.Length ? pa[i] : "0", out var x);
                int.TryParse(i < pb.Length ? pb[i] : "0", out var y);
                if (x != y) return x.CompareTo(y);
            }
            return 0;
        }
    }
}
