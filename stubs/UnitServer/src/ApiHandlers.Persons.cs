// Stand-in for the unit server: the person and goods functions (saveRyData, getRyDataById,
// getAjRyDataList, getWpRyDataList, deleteRyDataById, checkIfAlreadyRy, getRyCoreByZjhm,
// saveWpData, updateWpData, getAjWpDataList, getRyWpDataList, deleteWpDataById). Persons and goods
// are held as the ryInfo / wpInfo objects clients send (T_Core_RY / T_Core_WP field names) with the
// Id, Scbz ("1" deleted) and Zhgxsj the stand-in adds; their links to cases and to each other are
// held beside them (Store.Persons.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace UnitServer
{
    public partial class ApiHandlers
    {
        #region 人员
        /// <summary>ajid, ryInfo → results.id: new without Id, else replaces the held person; linked to the case ajid names.</summary>
        public object saveRyData()
        {
            var session = _call.Session;
            var info = _call.Params["ryInfo"] as JObject ?? throw new ApiError("8", "人员信息为空");
            var ajid = _call.Param("ajid");
            lock (Store.Lock)
            {
                if (ajid != null) HeldCase(ajid);
                var id = SaveHeld(Store.Persons, info);
                if (ajid != null) Link(Store.CasePersons, ajid, id);
                return new JObject { { "id", id } };
            }
        }

        public object getRyDataById()
        {
            var session = _call.Session;
            lock (Store.Lock) return new JObject { { "ryInfo", Held(Store.Persons, _call.Param("id"), "人员").DeepClone() } };
        }

        /// <summary>ajid, rylx → the case's live persons of that type: totalSize, ryDataList.</summary>
        public object getAjRyDataList()
        {
            var session = _call.Session;
            lock (Store.Lock)
            {
                var found = Linked(Store.CasePersons, _call.Param("ajid"), Store.Persons).Where(r => Equal(r, "Rylx", "rylx")).ToList();
                return new JObject { { "totalSize", found.Count }, { "ryDataList", new JArray(Page(found)) } };
            }
        }

        /// <summary>wpid → the live owners of the goods: totalSize, ryDataList.</summary>
        public object getWpRyDataList()
        {
            var session = _call.Session;
            lock (Store.Lock)
            {
                var wpid = _call.Param("wpid");
                var owners = Store.PersonGoods.Where(l => !l.Deleted && l.Item == wpid).Select(l => l.Owner).ToList();
                var found = Store.Persons.Where(r => owners.Contains(Str(r, "Id")) && Str(r, "Scbz") != "1").ToList();
                return new JObject { { "totalSize", found.Count }, { "ryDataList", new JArray(Page(found)) } };
            }
        }

        /// <summary>Deletes the person with its goods links and those goods, as the local delete does.</summary>
        public object deleteRyDataById()
        {
            var session = _call.Session;
            lock (Store.Lock)
            {
                var person = Held(Store.Persons, _call.Param("id"), "人员");
                Set(person, "Scbz", "1");
                foreach (var link in Store.PersonGoods.Where(l => l.Owner == Str(person, "Id")))
                {
                    link.Deleted = true;
                    Store.Goods.Where(w => Str(w, "Id") == link.Item).ToList().ForEach(w => Set(w, "Scbz", "1"));
                }
            }
            return null;
        }

        /// <summary>id → existCode "1" named in a live bilu record (ryid), "3" owner of live goods, else "0".</summary>
        public object checkIfAlreadyRy()
        {
            var session = _call.Session;
            var id = _call.Param("id");
            lock (Store.Lock)
            {
                var code = Store.BiluPersonLinks.Any(l => Str(l, "Ryid") == id && Str(BlFind(Store.BiluRecords, Str(l, "Blid")), "Scbz") == "0") ? "1"
                    : Linked(Store.PersonGoods, id, Store.Goods).Any() ? "3" : "0";
                return new JObject { { "existCode", code } };
            }
        }

        /// <summary>zjhm, ajId → RyInfo: the live person with that ID number (among the case's persons when ajId is sent), else null.</summary>
        public object getRyCoreByZjhm()
        {
            var session = _call.Session;
            var zjhm = _call.Param("zjhm");
            var ajId = _call.Param("ajId");
            lock (Store.Lock)
            {
                var persons = ajId == null ? Store.Persons.Where(r => Str(r, "Scbz") != "1") : Linked(Store.CasePersons, ajId, Store.Persons);
                var found = persons.FirstOrDefault(r => !string.IsNullOrEmpty(zjhm) && Str(r, "Zjhm") == zjhm);
                return new JObject { { "RyInfo", found?.DeepClone() } };
            }
        }
        #endregion

        #region 物品
        /// <summary>ajid, ryid (comma list), wpInfo → results.id: new goods linked to the case and to the owners.</summary>
        public object saveWpData()
        {
            var session = _call.Session;
            var info = _call.Params["wpInfo"] as JObject ?? throw new ApiError("8", "物品信息为空");
            var ajid = _call.Param("ajid");
            lock (Store.Lock)
            {
                if (ajid != null) HeldCase(ajid);
                var owners = Owners();
                var id = SaveHeld(Store.Goods, info);
                if (ajid != null) Link(Store.CaseGoods, ajid, id);
                owners.ForEach(ryid => Link(Store.PersonGoods, ryid, id));
                return new JObject { { "id", id } };
            }
        }

        /// <summary>ajid, ryid (comma list), wpInfo: replaces the held goods; its owners become those sent.</summary>
        public object updateWpData()
        {
            var session = _call.Session;
            var info = _call.Params["wpInfo"] as JObject ?? throw new ApiError("8", "物品信息为空");
            lock (Store.Lock)
            {
                var id = Str(Held(Store.Goods, Str(info, "Id"), "物品"), "Id");
                var owners = Owners();
                SaveHeld(Store.Goods, info);
                Store.PersonGoods.Where(l => l.Item == id).ToList().ForEach(l => l.Deleted = true);
                owners.ForEach(ryid => Link(Store.PersonGoods, ryid, id));
            }
            return null;
        }

        public object getAjWpDataList()
        {
            var session = _call.Session;
            lock (Store.Lock)
            {
                var found = Linked(Store.CaseGoods, _call.Param("ajid"), Store.Goods).ToList();
                return new JObject { { "totalSize", found.Count }, { "wpDataList", new JArray(Page(found)) } };
            }
        }

        public object getRyWpDataList()
        {
            var session = _call.Session;
            lock (Store.Lock)
            {
                var found = Linked(Store.PersonGoods, _call.Param("ryid"), Store.Goods).ToList();
                return new JObject { { "totalSize", found.Count }, { "wpDataList", new JArray(Page(found)) } };
            }
        }

        public object deleteWpDataById()
        {
            var session = _call.Session;
            lock (Store.Lock) Set(Held(Store.Goods, _call.Param("id"), "物品"), "Scbz", "1");
            return null;
        }

        /// <summary>The held persons the ryid parameter names (comma list); "8" for one not held.</summary>
        private List<string> Owners()
        {
            var ids = (_call.Param("ryid") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            ids.ForEach(ryid => Held(Store.Persons, ryid, "人员"));
            return ids;
        }
        #endregion

        #region 人员物品共用
        /// <summary>Adds the object (new Id when it has none) or replaces the held one of its Id, keeping its Scbz; returns the Id.</summary>
        private static string SaveHeld(List<JObject> items, JObject info)
        {
            var id = Str(info, "Id");
            var held = id == null ? null : items.Find(i => Str(i, "Id") == id);
            id = id ?? NewId();
            Set(info, "Id", id);
            Set(info, "Scbz", held == null ? "0" : Str(held, "Scbz"));
            Set(info, "Zhgxsj", DateTime.Now.ToString("yyyyMMddHHmmss"));
            if (held != null) items.Remove(held);
            items.Add(info);
            return id;
        }

        private static JObject Held(List<JObject> items, string id, string what)
        {
            return items.Find(i => id != null && Str(i, "Id") == id) ?? throw new ApiError("8", what + "不存在：" + id);
        }

        private static void Link(List<RecordLink> links, string owner, string item)
        {
            var link = links.Find(l => l.Owner == owner && l.Item == item);
            if (link == null) links.Add(new RecordLink { Owner = owner, Item = item });
            else link.Deleted = false;
        }

        /// <summary>The live items the owner's live links name.</summary>
        private static IEnumerable<JObject> Linked(List<RecordLink> links, string owner, List<JObject> items)
        {
            var ids = links.Where(l => !l.Deleted && l.Owner == owner).Select(l => l.Item).ToList();
            return items.Where(i => ids.Contains(Str(i, "Id")) && Str(i, "Scbz") != "1");
        }
        #endregion
    }
}
