// Stand-in for the unit server: what it holds beside the bilu records themselves (Store.Records.cs):
// the persons sent with the records, their links to records and cases, and the history snapshots.
// Kept in memory as the JSON objects the client sends, with the ids the stand-in adds.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace UnitServer
{
    public partial class Store
    {
        /// <summary>saveBiluData: the persons of the records (RyInfoList), one per Id.</summary>
        public readonly List<JObject> BiluPersons = new List<JObject>();
        /// <summary>saveBiluData: record–person links (BlRyGxList: Blid, Ryid, Ryjslx).</summary>
        public readonly List<JObject> BiluPersonLinks = new List<JObject>();
        /// <summary>saveBiluData: case–person links (AjRyGxList: Ajid, Ryid), one for each person of a record.</summary>
        public readonly List<JObject> BiluCasePersonLinks = new List<JObject>();
        /// <summary>saveBiluHistory: {blId, content, userId, time} in the order sent.</summary>
        public readonly List<JObject> BiluHistory = new List<JObject>();
    }
}
