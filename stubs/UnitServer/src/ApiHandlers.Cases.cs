// Stand-in for the unit server: the case functions (saveAjData, updateAyData, getAjDataById,
// getAjDataList, deleteAjDataById, restoreAjDataById, checkIfAlreadyAjbh, checkIfAlreadyBL,
// queryAjData). Cases are held in Store.Cases as the ajInfo objects clients send (T_Core_AJ field
// names, matched without regard to case), with the Id, Yyz (owner), Scbz ("1" deleted) and Zhgxsj
// the stand-in adds; a user's lists hold the cases that user saved.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace UnitServer
{
    public partial class ApiHandlers
    {
        #region 案件
        /// <summary>ajInfo → results.id. New without Id, else replaces the held case; "103" when another live case holds its ajbh.</summary>
        public object saveAjData()
        {
            var userId = _call.UserId;
            var info = _call.Params["ajInfo"] as JObject ?? throw new ApiError("8", "案件信息为空");
            lock (Store.Lock)
            {
                var id = Str(info, "Id");
                var held = id == null ? null : Store.Cases.Find(c => Str(c, "Id") == id);
                if (AjbhTaken(Str(info, "Ajbh"), id)) throw new ApiError("103", "案件编号已存在");
                id = id ?? NewId();
                Set(info, "Id", id);
                Set(info, "Yyz", Str(info, "Yyz") ?? (held == null ? userId : Str(held, "Yyz")));
                Set(info, "Scbz", Str(info, "Scbz") ?? (held == null ? "0" : Str(held, "Scbz")));
                Set(info, "Zhgxsj", DateTime.Now.ToString("yyyyMMddHHmmss"));
                if (held != null) Store.Cases.Remove(held);
                Store.Cases.Add(info);
                return new JObject { { "id", id } };
            }
        }

        /// <summary>ajid, ayids → the case's aybh.</summary>
        public object updateAyData()
        {
            var session = _call.Session;
            lock (Store.Lock)
            {
                var aj = HeldCase(_call.Param("ajid"));
                Set(aj, "Aybh", _call.Param("ayids"));
                Set(aj, "Zhgxsj", DateTime.Now.ToString("yyyyMMddHHmmss"));
            }
            return null;
        }

        public object getAjDataById()
        {
            var session = _call.Session;
            lock (Store.Lock) return new JObject { { "ajInfo", HeldCase(_call.Param("id")).DeepClone() } };
        }

        /// <summary>Filters as the local list does (ajbh, aybh, ajmc, badwmc, dczmc, cbr1/cbr2 by part; xsly, scbz equal; afsj range), newest afsj first → totalSize, ajDataList (BLS: live bilu records).</summary>
        public object getAjDataList()
        {
            var userId = _call.UserId;
            lock (Store.Lock)
            {
                var found = Store.Cases.Where(c => Str(c, "Yyz") == userId
                                                   && Like(c, "Ajbh", "ajbh") && Like(c, "Aybh", "aybh") && Like(c, "Ajmc", "ajmc")
                                                   && Like(c, "Badwmc", "badwmc") && Like(c, "Dczmc", "dczmc")
                                                   && (Like(c, "Cbr1", "cbr") || Like(c, "Cbr2", "cbr"))
                                                   && Equal(c, "Xsly", "xsly") && Equal(c, "Scbz", "scbz") && InRange(c, "Afsj", "afsjBegin", "afsjEnd"))
                    .OrderByDescending(c => Str(c, "Afsj")).ToList();
                var list = Page(found).Select(aj =>
                {
                    Set(aj, "BLS", BiluRecordsOf(Str(aj, "Id")).Count().ToString());
                    return aj;
                }).ToList();
                return new JObject { { "totalSize", found.Count }, { "ajDataList", new JArray(list) } };
            }
        }

        /// <summary>The case and its bilu records get Scbz "1", as the local delete does.</summary>
        public object deleteAjDataById()
        {
            var session = _call.Session;
            lock (Store.Lock) SetCaseScbz(HeldCase(_call.Param("id")), "1");
            return null;
        }

        /// <summary>The case and its bilu records get Scbz "0"; "103" when a live case has taken the number meanwhile.</summary>
        public object restoreAjDataById()
        {
            var session = _call.Session;
            lock (Store.Lock)
            {
                var aj = HeldCase(_call.Param("id"));
                if (AjbhTaken(Str(aj, "Ajbh"), Str(aj, "Id"))) throw new ApiError("103", "案件编号已存在");
                SetCaseScbz(aj, "0");
            }
            return null;
        }

        /// <summary>ajbh, ajid → isExist "True" when another live case holds ajbh.</summary>
        public object checkIfAlreadyAjbh()
        {
            var session = _call.Session;
            lock (Store.Lock) return new JObject { { "isExist", AjbhTaken(_call.Param("ajbh"), _call.Param("ajid")) ? "True" : "False" } };
        }

        /// <summary>ajid → existCode "1" when live bilu records belong to the case, else "0".</summary>
        public object checkIfAlreadyBL()
        {
            var session = _call.Session;
            lock (Store.Lock) return new JObject { { "existCode", BiluRecordsOf(_call.Param("ajid")).Any() ? "1" : "0" } };
        }

        /// <summary>Case picker: the user's live cases by id, or by ajbh/ajmc (part), ajzl (a case without one is "1", normal) and afsj range → AjInfoList.</summary>
        public object queryAjData()
        {
            var userId = _call.UserId;
            lock (Store.Lock)
            {
                var found = Store.Cases.Where(c => Str(c, "Yyz") == userId && Str(c, "Scbz") != "1" && Equal(c, "Id", "id")
                                                   && Like(c, "Ajbh", "ajbh") && Like(c, "Ajmc", "ajmc") && (string.IsNullOrEmpty(_call.Param("ajzl")) || (Str(c, "Ajzl") ?? "1") == _call.Param("ajzl"))
                                                   && InRange(c, "Afsj", "afsjBegin", "afsjEnd"))
                    .OrderByDescending(c => Str(c, "Afsj"));
                return new JObject { { "AjInfoList", new JArray(found.Select(c => c.DeepClone())) } };
            }
        }

        private JObject HeldCase(string id)
        {
            return Store.Cases.Find(c => id != null && Str(c, "Id") == id) ?? throw new ApiError("8", "案件不存在：" + id);
        }

        private void SetCaseScbz(JObject aj, string scbz)
        {
            Set(aj, "Scbz", scbz);
            Store.BiluRecords.Where(r => Str(r, "Ajid") == Str(aj, "Id")).ToList().ForEach(r => Set(r, "Scbz", scbz));
        }

        private bool AjbhTaken(string ajbh, string ajid)
        {
            return !string.IsNullOrEmpty(ajbh) && Store.Cases.Any(c => Str(c, "Ajbh") == ajbh && Str(c, "Id") != ajid && Str(c, "Scbz") != "1");
        }

        /// <summary>The live bilu records of a case.</summary>
        private IEnumerable<JObject> BiluRecordsOf(string ajid)
        {
            return Store.BiluRecords.Where(r => ajid != null && Str(r, "Ajid") == ajid && Str(r, "Scbz") != "1");
        }
        #endregion

        #region 记录共用
        private static string NewId()
        {
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>A field of a held object by name, any letter case; null when missing or empty.</summary>
        private static string Str(JObject item, string name)
        {
            var token = item?.GetValue(name, StringComparison.OrdinalIgnoreCase);
            return token == null || token.Type == JTokenType.Null || token.ToString() == "" ? null : token.ToString();
        }

        /// <summary>Sets a field under the name the object already uses for it, else under name.</summary>
        private static void Set(JObject item, string name, JToken value)
        {
            var property = item.Properties().FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
            if (property != null) property.Value = value ?? JValue.CreateNull();
            else item[name] = value ?? JValue.CreateNull();
        }

        /// <summary>The held field contains the request parameter (no filter when the parameter is empty).</summary>
        private bool Like(JObject item, string field, string param)
        {
            var value = _call.Param(param);
            return string.IsNullOrEmpty(value) || (Str(item, field) ?? "").Contains(value);
        }

        private bool Equal(JObject item, string field, string param)
        {
            var value = _call.Param(param);
            return string.IsNullOrEmpty(value) || Str(item, field) == value;
        }

        private bool InRange(JObject item, string field, string beginParam, string endParam)
        {
            var value = Str(item, field) ?? "";
            var begin = _call.Param(beginParam);
            var end = _call.Param(endParam);
            return (string.IsNullOrEmpty(begin) || string.CompareOrdinal(value, begin) >= 0)
                   && (string.IsNullOrEmpty(end) || string.CompareOrdinal(value, end) <= 0);
        }

        /// <summary>The page curPage (from 1) of pageSize items; all of them when pageSize is missing or 0.</summary>
        private IEnumerable<JObject> Page(IEnumerable<JObject> items)
        {
            int.TryParse(_call.Param("curPage"), out var page);
            int.TryParse(_call.Param("pageSize"), out var size);
            var clones = items.Select(i => (JObject)i.DeepClone());
            return size <= 0 ? clones : clones.Skip((Math.Max(page, 1) - 1) * size).Take(size);
        }
        #endregion
    }
}
