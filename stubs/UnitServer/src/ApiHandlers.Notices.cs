// Stand-in for the unit server: the notices (公告) of its seed file, read by the message centre
// (findAnnoucementList, getAnnoucementDetail). Who opened which notice is held in Store.Online.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace UnitServer
{
    public partial class ApiHandlers
    {
        #region 公告
        /// <summary>
        /// curPage, pageSize, endTime (published by then) → the notices, top ones first then newest first:
        /// totalSize, annoucementList [{id, title, content, publishTime, IsTop, isNew and read ("1" once the
        /// logged-in user opened it; isNew the other way round), ClickCount}].
        /// </summary>
        public object findAnnoucementList()
        {
            var userId = _call.UserId;
            var endTime = _call.Param("endTime");
            lock (Store.Lock)
            {
                var rows = Store.Notices.OfType<JObject>()
                    .Where(n => string.IsNullOrEmpty(endTime) || OnlineInRange((string)n["publishTime"], null, endTime))
                    .OrderByDescending(n => (string)n["IsTop"] == "1").ThenByDescending(n => (string)n["publishTime"], StringComparer.Ordinal)
                    .Select(n => NoticeRow(n, userId)).ToList();
                return new JObject { { "totalSize", rows.Count.ToString() }, { "annoucementList", new JArray(Page(rows)) } };
            }
        }

        /// <summary>id → the notice, which the logged-in user has now opened (read "1", ClickCount one more).</summary>
        public object getAnnoucementDetail()
        {
            var userId = _call.UserId;
            var id = _call.Param("id");
            lock (Store.Lock)
            {
                var notice = Store.Notices.OfType<JObject>().FirstOrDefault(n => (string)n["id"] == id) ?? throw new ApiError("8", "公告不存在：" + id);
                if (!Store.NoticeReaders.TryGetValue(id, out var readers)) Store.NoticeReaders[id] = readers = new HashSet<string>();
                readers.Add(userId);
                Store.NoticeClicks.TryGetValue(id, out var clicks);
                Store.NoticeClicks[id] = clicks + 1;
                return NoticeRow(notice, userId);
            }
        }
        #endregion

        private JObject NoticeRow(JObject notice, string userId)
        {
            var id = (string)notice["id"];
            var read = Store.NoticeReaders.TryGetValue(id, out var readers) && readers.Contains(userId);
            Store.NoticeClicks.TryGetValue(id, out var clicks);
            var row = (JObject)notice.DeepClone();
            row["read"] = read ? "1" : "0";
            row["isNew"] = read ? "0" : "1";
            row["ClickCount"] = clicks.ToString();
            row["IsTop"] = (string)notice["IsTop"] ?? "0";
            return row;
        }
    }
}
