// Stand-in for the unit server: the ask templates clients save (saveBlmbData), kept in memory as the
// mbInfo objects the client sends with the number (mbbh), author (tgz), time and deleted flag the
// stand-in adds.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace UnitServer
{
    public partial class Store
    {
        /// <summary>saveBlmbData: ask templates.</summary>
        public readonly List<JObject> Templates = new List<JObject>();
    }
}
