// Stand-in for the unit server: its org tree, from the seed file's "orgs" (unitId, unitName,
// shortName, code, parentUnitId, orgType, orgTypeName, regionName); users name their unit by
// user.DeptId.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace UnitServer
{
    public partial class Store
    {
        /// <summary>getNextOrg / getDeptInfo: the units.</summary>
        public readonly List<JObject> Orgs;
    }
}
