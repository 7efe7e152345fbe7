// Stand-in for the unit server: what it holds for the notices read, the bilu analyses made and the
// voice records sent, kept in memory.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace UnitServer
{
    public partial class Store
    {
        /// <summary>getAnnoucementDetail: notice id → the ids of the users who opened it, once each.</summary>
        public readonly Dictionary<string, HashSet<string>> NoticeReaders = new Dictionary<string, HashSet<string>>();
        /// <summary>getAnnoucementDetail: notice id → how often it was opened.</summary>
        public readonly Dictionary<string, int> NoticeClicks = new Dictionary<string, int>();
        /// <summary>getBiluAnalystByBiluIds: one log per analysis {id, fxbls, lswts, fxsj, ajid, xtid, biluData, biluAnalystResult}.</summary>
        public readonly List<JObject> AnalystLogs = new List<JObject>();
        /// <summary>saveVoiceData: the voice records (T_YY_Data as sent: Id, Blid, Scsj, Sc, YYWJMC, WBWJMC, WBWJNR, Ownner, Zhgxsj).</summary>
        public readonly List<JObject> VoiceData = new List<JObject>();
    }
}
