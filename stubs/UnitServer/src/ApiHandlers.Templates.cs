// Stand-in for the unit server: the ask template functions (getBlmbDataList, getBlmbDataById,
// saveBlmbData, saveBlmbFavState, saveBlmbShareState, deleteBlmbDataById). Templates are held as
// the mbInfo objects clients send (TemplateItem JSON names) with mbbh, tgz (author), zhgxsj and
// scbz ("1" deleted) set by the stand-in.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace UnitServer
{
    public partial class ApiHandlers
    {
        #region 问答模板
        /// <summary>mbmc, mbnr (part), ajlx, bllx, whdx (equal), mblx ("1" the user's own, other values the others'), newest first (last saved first within a second) → totalSize, mbDataList.</summary>
        public object getBlmbDataList()
        {
            var userId = _call.UserId;
            var mblx = _call.Param("mblx");
            lock (Store.Lock)
            {
                var found = Store.Templates.AsEnumerable().Reverse().Where(t => Str(t, "scbz") != "1" && Like(t, "mbmc", "mbmc") && Like(t, "nr", "mbnr")
                                                       && Equal(t, "ajlx", "ajlx") && Equal(t, "bllx", "bllx") && Equal(t, "whdx", "whdx")
                                                       && (string.IsNullOrEmpty(mblx) || (Str(t, "tgz") == userId) == (mblx == "1")))
                    .OrderByDescending(t => Str(t, "zhgxsj")).ToList();
                return new JObject { { "totalSize", found.Count }, { "mbDataList", new JArray(Page(found)) } };
            }
        }

        public object getBlmbDataById()
        {
            var session = _call.Session;
            lock (Store.Lock) return new JObject { { "mbInfo", HeldTemplate(_call.Param("id")).DeepClone() } };
        }

        /// <summary>mbInfo → results.id: new without mbbh (the user as tgz), else replaces the held template.</summary>
        public object saveBlmbData()
        {
            var userId = _call.UserId;
            var info = _call.Params["mbInfo"] as JObject ?? throw new ApiError("8", "模板信息为空");
            lock (Store.Lock)
            {
                var id = Str(info, "mbbh");
                var held = id == null ? null : HeldTemplate(id);
                id = id ?? NewId();
                Set(info, "mbbh", id);
                Set(info, "tgz", held == null ? userId : Str(held, "tgz"));
                Set(info, "zhgxsj", DateTime.Now.ToString("yyyyMMddHHmmss"));
                Set(info, "scbz", "0");
                if (held != null) Store.Templates.Remove(held);
                Store.Templates.Add(info);
                return new JObject { { "id", id } };
            }
        }

        /// <summary>id, sfsc → the template's favourite state.</summary>
        public object saveBlmbFavState()
        {
            var session = _call.Session;
            lock (Store.Lock) Set(HeldTemplate(_call.Param("id")), "sfsc", _call.Param("sfsc"));
            return null;
        }

        /// <summary>id, sffx → the template's share state.</summary>
        public object saveBlmbShareState()
        {
            var session = _call.Session;
            lock (Store.Lock) Set(HeldTemplate(_call.Param("id")), "sffx", _call.Param("sffx"));
            return null;
        }

        public object deleteBlmbDataById()
        {
            var session = _call.Session;
            lock (Store.Lock) Set(HeldTemplate(_call.Param("id")), "scbz", "1");
            return null;
        }

        private JObject HeldTemplate(string id)
        {
            return Store.Templates.Find(t => id != null && Str(t, "mbbh") == id && Str(t, "scbz") != "1") ?? throw new ApiError("8", "模板不存在：" + id);
        }
        #endregion
    }
}
