// Stand-in for the unit server: the performance statistics (getPerformanceInfo), counted from the
// live bilu records it holds (Store.BiluRecords, their cases in Store.Cases).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace UnitServer
{
    public partial class ApiHandlers
    {
        #region 办案统计
        /// <summary>
        /// startTime, endTime → over the live records begun (Kssj) in that range: BiluTotal, jwBiluTotal
        /// (types 15…), jcBiluTotal (types 16…, 审查调查); UsedTime (minutes from Kssj to Jssj, summed),
        /// MostUsedTime / mostUsedTimeBeginDate (the longest record's minutes and start); CaseTypeList
        /// (the cases' cause, AYMC or Aybh) with CaseCountList (cases) and BiluCountList (records) at the
        /// same positions; biluLxCountList: per owner (Yyz) {mc name, jwBl, jcBl, totalBl}, most records first.
        /// </summary>
        public object getPerformanceInfo()
        {
            var userId = _call.UserId;
            lock (Store.Lock)
            {
                var records = Store.BiluRecords.Where(b => Str(b, "Scbz") != "1"
                    && OnlineInRange(Str(b, "Kssj"), _call.Param("startTime"), _call.Param("endTime"))).ToList();
                bool Jc(JObject b) => (Str(b, "Bllx") ?? "").StartsWith("16", StringComparison.Ordinal);
                var minutes = records.ToDictionary(b => b, RankMinutes);
                var longest = records.OrderByDescending(b => minutes[b]).FirstOrDefault();
                var types = records.GroupBy(b =>
                {
                    var aj = BlFind(Store.Cases, Str(b, "Ajid"));
                    return Str(aj, "AYMC") ?? Str(aj, "Aybh") ?? "未分类";
                }).ToList();
                var owners = records.GroupBy(b => Str(b, "Yyz") ?? "").OrderByDescending(g => g.Count()).Select(g => new JObject
                {
                    { "mc", (string)Store.Users.Find(u => (string)u["user"]?["UserID"] == g.Key)?["user"]?["Name"] ?? g.Key },
                    { "jwBl", g.Count(b => !Jc(b)).ToString() },
                    { "jcBl", g.Count(Jc).ToString() },
                    { "totalBl", g.Count().ToString() }
                });
                return new JObject
                {
                    { "BiluTotal", records.Count.ToString() },
                    { "jwBiluTotal", records.Count(b => !Jc(b)).ToString() },
                    { "jcBiluTotal", records.Count(Jc).ToString() },
                    { "UsedTime", minutes.Values.Sum().ToString() },
                    { "MostUsedTime", longest == null ? "0" : minutes[longest].ToString() },
                    { "mostUsedTimeBeginDate", Str(longest, "Kssj") },
                    { "CaseTypeList", new JArray(types.Select(g => g.Key)) },
                    { "CaseCountList", new JArray(types.Select(g => g.Select(b => Str(b, "Ajid")).Distinct().Count())) },
                    { "BiluCountList", new JArray(types.Select(g => g.Count())) },
                    { "biluLxCountList", new JArray(owners) }
                };
            }
        }
        #endregion

        /// <summary>Whole minutes from a record's Kssj to its Jssj (yyyyMMddHHmmss); 0 when either is missing.</summary>
        private static int RankMinutes(JObject record)
        {
            const string format = "yyyyMMddHHmmss";
            if (!DateTime.TryParseExact(Str(record, "Kssj"), format, CultureInfo.InvariantCulture, DateTimeStyles.None, out var start)
                || !DateTime.TryParseExact(Str(record, "Jssj"), format, CultureInfo.InvariantCulture, DateTimeStyles.None, out var end))
            {
                return 0;
            }
            return Math.Max(0, (int)(end - start).TotalMinutes);
        }
    }
}
