// Stand-in for the unit server: the cooperative bilu functions (笔录协同): saveOrUpdateBlxt, removeBlxt,
// queryBlxt, publishXtNotice, getXtNoticeList, saveXtShareFile, getXtShareFileList, removeXtShareFile,
// getBlxtInvitations, updateBlxtInvitation, getBlxtRyOnline, validBlxtAuth, checkExistBiluOrFile,
// getBiluContentById. Cooperations, notices, files and invitations are held in Store.Cooperate.cs;
// a record belongs to a cooperation by its BlInfo.Xtid (Store.BiluRecords). An unknown cooperation
// is refused with "8".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace UnitServer
{
    public partial class ApiHandlers
    {
        #region 笔录协同
        /// <summary>
        /// cooperateName, caseId, caseName, caseNumber, director {id, xm}, participants [{id, xm}]; no id: a new
        /// cooperation made by the logged-in user, each participant invited (state "N", new) → results.id;
        /// a held id: its fields replaced, invitations kept for staying participants, made for new ones.
        /// </summary>
        public object saveOrUpdateBlxt()
        {
            var me = XtMe();
            var now = DateTime.Now.ToString("yyyyMMddHHmmss");
            lock (Store.Lock)
            {
                var id = _call.Param("id");
                JObject xt;
                if (string.IsNullOrEmpty(id))
                {
                    id = NewId();
                    xt = new JObject { { "id", id }, { "creator", me }, { "createTime", now } };
                    Store.Cooperations.Add(xt);
                }
                else
                {
                    xt = XtHeld(id);
                }
                foreach (var name in new[] { "cooperateName", "caseId", "caseName", "caseNumber", "director", "participants" })
                {
                    xt[name] = _call.Params[name]?.DeepClone();
                }
                xt["updateTime"] = now;
                var participants = (xt["participants"] as JArray ?? new JArray()).OfType<JObject>().ToList();
                Store.CooperateInvitations.RemoveAll(i => (string)i["xtId"] == id && !participants.Any(p => (string)p["id"] == (string)i["id"]));
                foreach (var p in participants.Where(p => !Store.CooperateInvitations.Any(i => (string)i["xtId"] == id && (string)i["id"] == (string)p["id"])))
                {
                    Store.CooperateInvitations.Add(new JObject { { "xtId", id }, { "id", p["id"] }, { "xm", p["xm"] }, { "state", "N" } });
                }
                return new Dictionary<string, string> { { "id", id } };
            }
        }

        /// <summary>id: the cooperation goes, with its notices, shared files and invitations.</summary>
        public object removeBlxt()
        {
            var me = XtMe();
            lock (Store.Lock)
            {
                var xt = XtHeld(_call.Param("id"));
                var id = (string)xt["id"];
                foreach (var file in Store.CooperateFiles.Where(f => (string)f["xtId"] == id)) File.Delete((string)file["path"]);
                Store.Cooperations.Remove(xt);
                Store.CooperateNotices.RemoveAll(n => (string)n["xtId"] == id);
                Store.CooperateFiles.RemoveAll(f => (string)f["xtId"] == id);
                Store.CooperateInvitations.RemoveAll(i => (string)i["xtId"] == id);
            }
            return null;
        }

        /// <summary>
        /// The cooperations the logged-in user made, directs or takes part in, matching what is sent
        /// (caseId equal; cooperateName, caseName, caseNumber, director's and a participant's name contained;
        /// caseStartTime ≤ the case's Afsj ≤ caseEndTime), newest first, page curPage of pageSize →
        /// totalSize, blxtList (with afsj and aybh from the held case).
        /// </summary>
        public object queryBlxt()
        {
            var me = XtMe();
            var p = new Func<string, string>(name => string.IsNullOrEmpty(_call.Param(name)) ? null : _call.Param(name));
            lock (Store.Lock)
            {
                var rows = new List<JObject>();
                foreach (var xt in Store.Cooperations.Where(x => (string)x["creator"]["id"] == (string)me["id"] || XtMembers(x).Any(m => (string)m["id"] == (string)me["id"])))
                {
                    var aj = BlFind(Store.Cases, (string)xt["caseId"]);
                    var afsj = Str(aj, "Afsj");
                    if (!BlMatch((string)xt["caseId"], p("caseId"), false) || !BlMatch((string)xt["cooperateName"], p("cooperateName"), true)
                        || !BlMatch((string)xt["caseName"], p("caseName"), true) || !BlMatch((string)xt["caseNumber"], p("caseNumber"), true)
                        || !BlMatch((string)xt["director"]?["xm"], p("director"), true)
                        || p("participants") != null && !(xt["participants"] as JArray ?? new JArray()).Any(m => BlMatch((string)m["xm"], p("participants"), true))
                        || !OnlineInRange(afsj, p("caseStartTime"), p("caseEndTime")))
                    {
                        continue;
                    }
                    var row = (JObject)xt.DeepClone();
                    row["afsj"] = afsj;
                    row["aybh"] = Str(aj, "Aybh");
                    row["ay"] = Str(aj, "AYMC");
                    rows.Add(row);
                }
                var sorted = rows.OrderByDescending(r => (string)r["createTime"], StringComparer.Ordinal).ToList();
                return new JObject { { "totalSize", rows.Count }, { "blxtList", new JArray(Page(sorted)) } };
            }
        }

        /// <summary>xtId, content: a notice of the cooperation from the logged-in user → results.id.</summary>
        public object publishXtNotice()
        {
            var me = XtMe();
            lock (Store.Lock)
            {
                var xt = XtHeld(_call.Param("xtId"));
                var id = NewId();
                Store.CooperateNotices.Add(new JObject
                {
                    { "id", id }, { "xtId", xt["id"] }, { "content", _call.Param("content") },
                    { "createTime", DateTime.Now.ToString("yyyyMMddHHmmss") }, { "createBy", me["id"] }
                });
                return new Dictionary<string, string> { { "id", id } };
            }
        }

        /// <summary>xtId → the cooperation's notices, newest first: noticeList [{id, content, createTime}], totalSize.</summary>
        public object getXtNoticeList()
        {
            var me = XtMe();
            lock (Store.Lock)
            {
                var id = (string)XtHeld(_call.Param("xtId"))["id"];
                var notices = Store.CooperateNotices.Where(n => (string)n["xtId"] == id).Reverse()
                    .Select(n => new JObject { { "id", n["id"] }, { "content", n["content"] }, { "createTime", n["createTime"] } }).ToList();
                return new JObject { { "noticeList", new JArray(notices) }, { "totalSize", notices.Count.ToString() } };
            }
        }

        /// <summary>xtId and the uploaded files: each kept under the data folder as a shared file of the cooperation → results.id (the ids, comma-separated).</summary>
        public object saveXtShareFile()
        {
            var me = XtMe();
            if (_call.Files.Count == 0) throw new ApiError("8", "没有上传文件");
            var dir = Path.Combine(_server.DataDir, "xtfiles");
            Directory.CreateDirectory(dir);
            lock (Store.Lock)
            {
                var xt = XtHeld(_call.Param("xtId"));
                var ids = new List<string>();
                foreach (var file in _call.Files)
                {
                    var id = NewId();
                    var path = Path.Combine(dir, id + "_" + Path.GetFileName(file.FileName));
                    File.WriteAllBytes(path, file.Content);
                    Store.CooperateFiles.Add(new JObject
                    {
                        { "id", id }, { "xtId", xt["id"] }, { "fileName", Path.GetFileName(file.FileName) }, { "uploader", me["xm"] },
                        { "createBy", me["id"] }, { "createTime", DateTime.Now.ToString("yyyyMMddHHmmss") }, { "path", path }
                    });
                    ids.Add(id);
                }
                return new Dictionary<string, string> { { "id", string.Join(",", ids) } };
            }
        }

        /// <summary>xtId, curPage, pageSize → the cooperation's shared files in the order sent: totalSize, fileList [{id, fileName, uploader, createBy, createTime}].</summary>
        public object getXtShareFileList()
        {
            var me = XtMe();
            lock (Store.Lock)
            {
                var id = (string)XtHeld(_call.Param("xtId"))["id"];
                var files = Store.CooperateFiles.Where(f => (string)f["xtId"] == id).Select(f =>
                {
                    var row = (JObject)f.DeepClone();
                    row.Remove("path");
                    return row;
                }).ToList();
                return new JObject { { "totalSize", files.Count }, { "fileList", new JArray(Page(files)) } };
            }
        }

        /// <summary>ids: the shared files go (disk copies too); refused when one of them is not held.</summary>
        public object removeXtShareFile()
        {
            var me = XtMe();
            var ids = (_call.Params["ids"] as JArray ?? new JArray()).Select(i => (string)i).ToList();
            lock (Store.Lock)
            {
                var files = ids.Select(i => Store.CooperateFiles.Find(f => (string)f["id"] == i)).ToList();
                if (files.Count == 0 || files.Contains(null)) throw new ApiError("8", "文件不存在");
                foreach (var file in files)
                {
                    File.Delete((string)file["path"]);
                    Store.CooperateFiles.Remove(file);
                }
            }
            return null;
        }

        /// <summary>xtId → the cooperation's invitations: invitations [{id (user id), xm, state}].</summary>
        public object getBlxtInvitations()
        {
            var me = XtMe();
            lock (Store.Lock)
            {
                var id = (string)XtHeld(_call.Param("xtId"))["id"];
                return new JObject
                {
                    { "invitations", new JArray(Store.CooperateInvitations.Where(i => (string)i["xtId"] == id)
                        .Select(i => new JObject { { "id", i["id"] }, { "xm", i["xm"] }, { "state", i["state"] } })) }
                };
            }
        }

        /// <summary>xtId, state (S read, X refused): the logged-in user's invitation to the cooperation takes the state.</summary>
        public object updateBlxtInvitation()
        {
            var me = XtMe();
            lock (Store.Lock)
            {
                var id = (string)XtHeld(_call.Param("xtId"))["id"];
                var invitation = Store.CooperateInvitations.Find(i => (string)i["xtId"] == id && (string)i["id"] == (string)me["id"])
                                 ?? throw new ApiError("8", "没有该协同的邀请");
                invitation["state"] = _call.Param("state");
            }
            return null;
        }

        /// <summary>xtId → its members (director, participants) with online "1" when the user has a live session: onlineNum, onlineList [{userId, userName, online}].</summary>
        public object getBlxtRyOnline()
        {
            var me = XtMe();
            lock (Store.Lock)
            {
                var live = Store.Sessions.Values.Where(s => s.User != null && !s.KickedOut && DateTime.Now - s.LastSeen <= _server.SessionTimeout)
                    .Select(s => (string)s.User["user"]?["UserID"]).ToList();
                var list = XtMembers(XtHeld(_call.Param("xtId")))
                    .Select(m => new JObject { { "userId", m["id"] }, { "userName", m["xm"] }, { "online", live.Contains((string)m["id"]) ? "1" : "0" } }).ToList();
                return new JObject { { "onlineNum", list.Count(m => (string)m["online"] == "1") }, { "onlineList", new JArray(list) } };
            }
        }

        /// <summary>
        /// xtId → the logged-in user's permission level in the cooperation, which the client reads from
        /// resultCode: "0" director (manages it), "1" participant, "9" none (not a member, or the
        /// invitation refused); "8" for an unknown cooperation.
        /// </summary>
        public object validBlxtAuth()
        {
            var me = XtMe();
            lock (Store.Lock)
            {
                var xt = XtHeld(_call.Param("xtId"));
                if ((string)xt["director"]?["id"] == (string)me["id"]) return null;
                var invitation = Store.CooperateInvitations.Find(i => (string)i["xtId"] == (string)xt["id"] && (string)i["id"] == (string)me["id"]);
                if (invitation != null && (string)invitation["state"] != "X") throw new ApiError("1", "协同参与人");
                throw new ApiError("9", "无该协同的权限");
            }
        }

        /// <summary>xtid → whether the cooperation still holds live records (BlInfo.Xtid) or shared files: existBilu, existFile ("1" / "0").</summary>
        public object checkExistBiluOrFile()
        {
            var me = XtMe();
            lock (Store.Lock)
            {
                var id = (string)XtHeld(_call.Param("xtid"))["id"];
                return new Dictionary<string, string>
                {
                    { "existBilu", Store.BiluRecords.Any(b => Str(b, "Xtid") == id && Str(b, "Scbz") != "1") ? "1" : "0" },
                    { "existFile", Store.CooperateFiles.Any(f => (string)f["xtId"] == id) ? "1" : "0" }
                };
            }
        }

        /// <summary>biluId → content: the question-and-answer content (Wdnr) of a record saved online, as the client sent it.</summary>
        public object getBiluContentById()
        {
            var me = XtMe();
            lock (Store.Lock)
            {
                var bl = BlFind(Store.BiluRecords, _call.Param("biluId")) ?? throw new ApiError("8", "笔录不存在：" + _call.Param("biluId"));
                return new Dictionary<string, string> { { "content", Str(bl, "Wdnr") } };
            }
        }
        #endregion

        /// <summary>The logged-in user as a cooperation member {id, xm}.</summary>
        private JObject XtMe()
        {
            var user = _call.User["user"];
            return new JObject { { "id", user?["UserID"] }, { "xm", user?["Name"] } };
        }

        private JObject XtHeld(string id)
        {
            return Store.Cooperations.Find(x => (string)x["id"] == id && !string.IsNullOrEmpty(id)) ?? throw new ApiError("8", "协同不存在：" + id);
        }

        /// <summary>Director and participants of a cooperation, once each.</summary>
        private static List<JObject> XtMembers(JObject xt)
        {
            var members = new List<JObject>();
            foreach (var m in new[] { xt["director"] }.Concat(xt["participants"] as JArray ?? new JArray()).OfType<JObject>())
            {
                if (!members.Any(x => (string)x["id"] == (string)m["id"])) members.Add(m);
            }
            return members;
        }

        /// <summary>A time between two bounds, all compared by their digits ("2024-01-31" and "20240131090000" alike), each bound to its own length so an end date takes in its whole day; an unsent bound holds all.</summary>
        private static bool OnlineInRange(string time, string start, string end)
        {
            string Digits(string s) => new string((s ?? "").Where(char.IsDigit).ToArray());
            var t = Digits(time);
            if (start != null && string.CompareOrdinal(t, Digits(start)) < 0) return false;
            if (end != null && string.CompareOrdinal(t.Substring(0, Math.Min(t.Length, Digits(end).Length)), Digits(end)) > 0) return false;
            return true;
        }
    }
}
