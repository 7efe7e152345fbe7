// Stand-in for the unit server: the bilu record functions (saveBiluData, getBiluDataById,
// getBiluDataList, deleteBiluDataById, recoverBiluDataById, saveBiluHistory). A record is the BlInfo
// the client sends, held in Store.BiluRecords with its Scbz flag ("0" live, "1" deleted); its case
// is held in Store.Cases, its persons and their case links in Store.Persons / Store.CasePersons
// (as saveRyData holds them), its person links and history in Store.Bilu.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace UnitServer
{
    public partial class ApiHandlers
    {
        #region 笔录
        /// <summary>
        /// DataCacheNew {AjInfo, BlInfo, RyInfoList, BlRyGxList, AjRyGxList}: a record with a new BlInfo.Id
        /// is added, a held one replaced. Its case is updated, or made (with an id) when not held; its
        /// persons are kept by Id among the persons saveRyData keeps, its person links replaced, and each
        /// person (and each Ryid of AjRyGxList for the case) is linked to the case.
        /// </summary>
        public object saveBiluData()
        {
            var userId = _call.UserId;
            var cache = _call.Params["DataCacheNew"] as JObject;
            if (!(cache?["BlInfo"] is JObject bl)) throw new ApiError("8", "笔录数据为空");
            lock (Store.Lock)
            {
                var held = BlFind(Store.BiluRecords, Str(bl, "Id"));
                var ajInfo = cache["AjInfo"] as JObject ?? new JObject();
                var ajid = Str(ajInfo, "Id") ?? Str(bl, "Ajid") ?? Str(held, "Ajid") ?? NewId();
                ajInfo["Id"] = ajid;
                var aj = BlFind(Store.Cases, ajid);
                if (aj == null)
                {
                    ajInfo["Scbz"] = Str(ajInfo, "Scbz") ?? "0";
                    Store.Cases.Add(ajInfo);
                }
                else
                {
                    aj.Merge(ajInfo);
                }

                var blid = Str(bl, "Id") ?? NewId();
                bl["Id"] = blid;
                bl["Ajid"] = ajid;
                bl["Scbz"] = Str(bl, "Scbz") ?? Str(held, "Scbz") ?? "0";
                bl["Yyz"] = Str(bl, "Yyz") ?? userId;
                if (held == null) Store.BiluRecords.Add(bl);
                else Store.BiluRecords[Store.BiluRecords.IndexOf(held)] = bl;

                foreach (var ry in (cache["RyInfoList"] as JArray ?? new JArray()).OfType<JObject>())
                {
                    Link(Store.CasePersons, ajid, SaveHeld(Store.Persons, ry));
                }
                Store.BiluPersonLinks.RemoveAll(l => Str(l, "Blid") == blid);
                foreach (var gx in (cache["BlRyGxList"] as JArray ?? new JArray()).OfType<JObject>())
                {
                    gx["Id"] = Str(gx, "Id") ?? NewId();
                    gx["Blid"] = blid;
                    Store.BiluPersonLinks.Add(gx);
                }
                foreach (var gx in (cache["AjRyGxList"] as JArray ?? new JArray()).OfType<JObject>()
                             .Where(gx => Str(gx, "Ajid") == ajid && Str(gx, "Ryid") != null))
                {
                    Link(Store.CasePersons, ajid, Str(gx, "Ryid"));
                }
            }
            return null;
        }

        /// <summary>biluId → the record as saveBiluData takes it: AjInfo, BlInfo, RyInfoList, BlRyGxList, AjRyGxList (every link of the case, as T_AJ_RY_GX: Ajid, Ryid).</summary>
        public object getBiluDataById()
        {
            var userId = _call.UserId;
            var id = _call.Param("biluId");
            lock (Store.Lock)
            {
                var bl = BlFind(Store.BiluRecords, id) ?? throw new ApiError("8", "笔录不存在：" + id);
                var ajid = Str(bl, "Ajid");
                var links = Store.BiluPersonLinks.Where(l => Str(l, "Blid") == id).ToList();
                return new JObject
                {
                    { "AjInfo", BlFind(Store.Cases, ajid)?.DeepClone() },
                    { "BlInfo", bl.DeepClone() },
                    { "RyInfoList", new JArray(links.Select(l => BlFind(Store.Persons, Str(l, "Ryid"))).Where(r => r != null).Select(r => r.DeepClone())) },
                    { "BlRyGxList", new JArray(links.Select(l => l.DeepClone())) },
                    { "AjRyGxList", new JArray(Store.CasePersons.Where(l => l.Owner == ajid).Select(l => new JObject { { "Ajid", l.Owner }, { "Ryid", l.Item } })) }
                };
            }
        }

        /// <summary>
        /// The records matching what is sent (biluId, xtId, ajid, zybl equal; bllxBh a prefix; ajbh, ajmc,
        /// whdxxm, zjhm contained; kssjStart &lt; Kssj &lt; kssjEnd; rylx the role of a linked person, whose
        /// name the row shows; scbz "2" live, "3" deleted, else the flag itself), latest Kssj first, the
        /// page curPage of pageSize rows → totalSize (all matches), biluDataList.
        /// </summary>
        public object getBiluDataList()
        {
            var userId = _call.UserId;
            var p = new Func<string, string>(name => string.IsNullOrEmpty(_call.Param(name)) ? null : _call.Param(name));
            var scbz = p("scbz") == "2" ? "0" : p("scbz") == "3" ? "1" : p("scbz");
            lock (Store.Lock)
            {
                var rows = new List<JObject>();
                foreach (var bl in Store.BiluRecords)
                {
                    var id = Str(bl, "Id");
                    var aj = BlFind(Store.Cases, Str(bl, "Ajid"));
                    var link = Store.BiluPersonLinks.FirstOrDefault(l => Str(l, "Blid") == id && (p("rylx") == null || Str(l, "Ryjslx") == p("rylx")));
                    var ry = BlFind(Store.Persons, Str(link, "Ryid"));
                    if (p("rylx") != null && link == null
                        || !BlMatch(id, p("biluId"), false) || !BlMatch(Str(bl, "Xtid"), p("xtId"), false)
                        || !BlMatch(Str(bl, "Ajid"), p("ajid"), false) || !BlMatch(Str(bl, "XwdxBh"), p("zybl"), false)
                        || !BlMatch(Str(bl, "Scbz"), scbz, false)
                        || p("bllxBh") != null && !(Str(bl, "Bllx") ?? "").StartsWith(p("bllxBh"), StringComparison.Ordinal)
                        || !BlMatch(Str(aj, "Ajbh"), p("ajbh"), true) || !BlMatch(Str(aj, "Ajmc"), p("ajmc"), true)
                        || !BlMatch(Str(ry, "Xm"), p("whdxxm"), true) || !BlMatch(Str(ry, "Zjhm"), p("zjhm"), true)
                        || p("kssjStart") != null && string.CompareOrdinal(Str(bl, "Kssj"), p("kssjStart")) <= 0
                        || p("kssjEnd") != null && string.CompareOrdinal(Str(bl, "Kssj"), p("kssjEnd")) >= 0)
                    {
                        continue;
                    }
                    var row = (JObject)bl.DeepClone();
                    row["Ajbh"] = Str(aj, "Ajbh");
                    row["Ajmc"] = Str(aj, "Ajmc");
                    row["Ajzl"] = Str(aj, "Ajzl");
                    row["Xm"] = Str(ry, "Xm");
                    rows.Add(row);
                }
                var sorted = rows.OrderByDescending(r => Str(r, "Kssj") ?? "", StringComparer.Ordinal);
                return new JObject { { "totalSize", rows.Count }, { "biluDataList", new JArray(Page(sorted)) } };
            }
        }

        /// <summary>biluId: the record's Scbz becomes "1" (deleted); recoverBiluDataById takes it back.</summary>
        public object deleteBiluDataById()
        {
            var userId = _call.UserId;
            lock (Store.Lock)
            {
                var bl = BlFind(Store.BiluRecords, _call.Param("biluId")) ?? throw new ApiError("8", "笔录不存在：" + _call.Param("biluId"));
                bl["Scbz"] = "1";
            }
            return null;
        }

        /// <summary>biluId: the record and its case get Scbz "0" again; "103" when another live case holds the case's number.</summary>
        public object recoverBiluDataById()
        {
            var userId = _call.UserId;
            lock (Store.Lock)
            {
                var bl = BlFind(Store.BiluRecords, _call.Param("biluId")) ?? throw new ApiError("8", "笔录不存在：" + _call.Param("biluId"));
                var aj = BlFind(Store.Cases, Str(bl, "Ajid"));
                var ajbh = Str(aj, "Ajbh");
                if (ajbh != null && Store.Cases.Any(c => c != aj && Str(c, "Ajbh") == ajbh && Str(c, "Scbz") != "1"))
                {
                    throw new ApiError("103", "已存在重新案件编号！");
                }
                bl["Scbz"] = "0";
                if (aj != null) aj["Scbz"] = "0";
            }
            return null;
        }

        /// <summary>blId, content: a history snapshot of a held record.</summary>
        public object saveBiluHistory()
        {
            var userId = _call.UserId;
            var blId = _call.Param("blId");
            lock (Store.Lock)
            {
                if (BlFind(Store.BiluRecords, blId) == null) throw new ApiError("8", "笔录不存在：" + blId);
                Store.BiluHistory.Add(new JObject
                {
                    { "blId", blId }, { "content", _call.Param("content") }, { "userId", userId }, { "time", DateTime.Now.ToString("yyyyMMddHHmmss") }
                });
            }
            return null;
        }
        #endregion

        /// <summary>The held object of that Id, null when none.</summary>
        private static JObject BlFind(List<JObject> items, string id)
        {
            return id == null ? null : items.Find(i => Str(i, "Id") == id);
        }

        /// <summary>An unsent filter matches all; else equal, or contained when contains.</summary>
        private static bool BlMatch(string value, string filter, bool contains)
        {
            return filter == null || value != null && (contains ? value.Contains(filter) : value == filter);
        }
    }
}
