// Stand-in for the unit server: the records clients save (cases, bilu records), kept in memory as
// the JSON objects the client sends, with the ids and flags the stand-in adds. Shared by the record
// functions and the functions that count or analyse records (ranking, analysis, cooperation).
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace UnitServer
{
    public partial class Store
    {
        /// <summary>saveAjData: cases.</summary>
        public readonly List<JObject> Cases = new List<JObject>();
        /// <summary>saveBiluData: bilu records.</summary>
        public readonly List<JObject> BiluRecords = new List<JObject>();
    }
}
