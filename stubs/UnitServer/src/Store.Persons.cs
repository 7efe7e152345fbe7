// Stand-in for the unit server: the persons and goods clients save (saveRyData, saveWpData), kept
// in memory as the JSON objects the client sends with the ids and flags the stand-in adds, and
// their links to cases and to each other.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace UnitServer
{
    /// <summary>A link of a case or person (Owner) to a person or goods (Item); Deleted as the client's scbz "1".</summary>
    public class RecordLink
    {
        public string Owner;
        public string Item;
        public bool Deleted;
    }

    public partial class Store
    {
        /// <summary>saveRyData: persons.</summary>
        public readonly List<JObject> Persons = new List<JObject>();
        /// <summary>saveWpData: goods.</summary>
        public readonly List<JObject> Goods = new List<JObject>();
        /// <summary>case → person (saveRyData with ajid).</summary>
        public readonly List<RecordLink> CasePersons = new List<RecordLink>();
        /// <summary>case → goods (saveWpData with ajid).</summary>
        public readonly List<RecordLink> CaseGoods = new List<RecordLink>();
        /// <summary>person → goods (saveWpData / updateWpData with ryid).</summary>
        public readonly List<RecordLink> PersonGoods = new List<RecordLink>();
    }
}
