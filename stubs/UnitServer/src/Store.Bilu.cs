// Stand-in for the unit server: what it holds beside the bilu records themselves (Store.Records.cs):
// the links of records to their persons, and the history snapshots. The persons sent with the records
// and their links to cases are held with the other persons (Store.Persons, Store.CasePersons).
// Kept in memory as the JSON objects the client sends, with the ids the stand-in adds.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace UnitServer
{
    public partial class Store
    {
        /// <summary>saveBiluData: record–person links (BlRyGxList: Blid, Ryid, Ryjslx).</summary>
        public readonly List<JObject> BiluPersonLinks = new List<JObject>();
        /// <summary>saveBiluHistory: {blId, content, userId, time} in the order sent.</summary>
        public readonly List<JObject> BiluHistory = new List<JObject>();
    }
}
