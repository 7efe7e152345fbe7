// Stand-in for the unit server: the department and user functions (getDeptInfo, getNextOrg,
// getUserByUserIdOrUnitId), answered from the seed's org tree (Store.Orgs) and users.
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnitServer
{
    public partial class ApiHandlers
    {
        #region 单位与用户
        /// <summary>The logged-in user's unit (user.DeptId) as deptInfo, with its parent as the higher unit.</summary>
        public object getDeptInfo()
        {
            var org = Org((string)_call.User["user"]?["DeptId"]) ?? throw new ApiError("8", "用户所在单位不存在");
            var parent = Org((string)org["parentUnitId"]);
            return new JObject
            {
                { "deptInfo", new JObject
                {
                    { "Id", org["unitId"] }, { "DeptName", org["unitName"] }, { "DeptShortName", org["shortName"] },
                    { "DeptCode", org["code"] }, { "OfficType", org["orgType"] }, { "RegionName", org["regionName"] },
                    { "HigherDeptName", parent?["unitName"] }, { "HigherDeptShortName", parent?["shortName"] }
                } }
            };
        }

        /// <summary>unitId, isNext → one table of units (unitId, unitName, code, parentUnitId, orgType, orgTypeName): with isNext "1" the unit itself, otherwise its direct children, as CommonBsn.GetDepart reads them.</summary>
        public object getNextOrg()
        {
            var session = _call.Session;
            var unitId = _call.Param("unitId") ?? "";
            var rows = Store.Orgs.Where(o => _call.Param("isNext") == "1" ? (string)o["unitId"] == unitId : ((string)o["parentUnitId"] ?? "") == unitId)
                .Select(o => new JObject
                {
                    { "unitId", o["unitId"] }, { "unitName", o["unitName"] }, { "code", o["code"] },
                    { "parentUnitId", o["parentUnitId"] }, { "orgType", o["orgType"] }, { "orgTypeName", o["orgTypeName"] }
                });
            return new JObject { { "orgs", new JArray(rows) } };
        }

        /// <summary>unitId, userId (each filters when sent), md5 → resultSet (the users as JSON text) and its md5; empty when md5 is the one sent (nothing changed).</summary>
        public object getUserByUserIdOrUnitId()
        {
            var session = _call.Session;
            var unitId = _call.Param("unitId");
            var userId = _call.Param("userId");
            var rows = Store.Users.Select(u => (JObject)u["user"])
                .Where(u => (string.IsNullOrEmpty(unitId) || (string)u["DeptId"] == unitId) && (string.IsNullOrEmpty(userId) || (string)u["UserID"] == userId))
                .Select(u => new JObject
                {
                    { "id", u["UserID"] }, { "name", u["Name"] }, { "policeNo", u["policeNo"] }, { "orgId", u["DeptId"] },
                    { "idCard", u["Sfzh"] }, { "loginId", u["UserName"] },
                    { "departName", Org((string)u["DeptId"])?["unitName"] ?? u["DeptName"] }, { "orgCode", Org((string)u["DeptId"])?["code"] ?? u["DeptCode"] }
                });
            var resultSet = new JArray(rows).ToString(Formatting.None);
            var md5 = Crypto.Md5(resultSet);
            return md5 == _call.Param("md5") ? new JObject() : new JObject { { "resultSet", resultSet }, { "md5", md5 } };
        }

        private JObject Org(string unitId)
        {
            return Store.Orgs.Find(o => unitId != null && (string)o["unitId"] == unitId);
        }
        #endregion
    }
}
