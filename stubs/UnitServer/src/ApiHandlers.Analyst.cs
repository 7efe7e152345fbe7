// Stand-in for the unit server: the bilu analysis (getBiluAnalystByBiluIds, getBiluAnalystLogData).
// An analysis lays the questions of records saved online (Store.BiluRecords) side by side with each
// record's answers; each analysis is kept as a log (Store.Online.cs). A record's content is its Wdnr
// as the client sends it, protected with the client's own ContentEncrypt and key (BaseBilu.SetWdnrProtectedData),
// one "问：…" / "答：…" line each.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Talrilix.Utils;

namespace UnitServer
{
    public partial class ApiHandlers
    {
        #region 笔录分析
        /// <summary>
        /// biluIds (comma-separated), ajid, xtid → biluAnalystResult: each question asked in the records, in
        /// order of first asking, with one answer per record that asked it {bllx, thdx (the record's person),
        /// thdxId, hdnr}. Logged with fxbls (records), lswts (questions not asked in every record or answered
        /// differently) and biluData (the records' person, case, type, start).
        /// </summary>
        public object getBiluAnalystByBiluIds()
        {
            var userId = _call.UserId;
            var ids = (_call.Param("biluIds") ?? "").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(i => i.Trim()).Distinct().ToList();
            if (ids.Count == 0) throw new ApiError("8", "没有要分析的笔录");
            lock (Store.Lock)
            {
                var records = ids.Select(id => BlFind(Store.BiluRecords, id) ?? throw new ApiError("8", "笔录不存在：" + id)).ToList();
                var questions = new List<string>();
                var answers = new Dictionary<string, List<JObject>>();
                var biluData = new JArray();
                foreach (var bl in records)
                {
                    var link = Store.BiluPersonLinks.FirstOrDefault(l => Str(l, "Blid") == Str(bl, "Id"));
                    var ry = BlFind(Store.Persons, Str(link, "Ryid"));
                    var aj = BlFind(Store.Cases, Str(bl, "Ajid"));
                    var bllx = Str(bl, "BllxShow") ?? Str(bl, "Bllx");
                    biluData.Add(new JObject { { "thdx", Str(ry, "Xm") }, { "ajbh", Str(aj, "Ajbh") }, { "ajmc", Str(aj, "Ajmc") }, { "bllx", bllx }, { "thkssj", Str(bl, "Kssj") } });
                    foreach (var qa in AnalystQuestions(Str(bl, "Wdnr")))
                    {
                        if (!answers.ContainsKey(qa.Key))
                        {
                            questions.Add(qa.Key);
                            answers[qa.Key] = new List<JObject>();
                        }
                        answers[qa.Key].Add(new JObject { { "bllx", bllx }, { "thdx", Str(ry, "Xm") }, { "thdxId", Str(ry, "Id") }, { "hdnr", qa.Value } });
                    }
                }
                var result = new JArray(questions.Select(q => new JObject { { "question", q }, { "answerList", new JArray(answers[q]) } }));
                var loopholes = questions.Count(q => answers[q].Count < records.Count || answers[q].Select(a => (string)a["hdnr"]).Distinct().Count() > 1);
                Store.AnalystLogs.Add(new JObject
                {
                    { "id", NewId() }, { "fxbls", records.Count.ToString() }, { "lswts", loopholes.ToString() }, { "fxsj", DateTime.Now.ToString("yyyyMMddHHmmss") },
                    { "ajid", _call.Param("ajid") }, { "xtid", _call.Param("xtid") }, { "userId", userId },
                    { "biluData", biluData }, { "biluAnalystResult", result.DeepClone() }
                });
                return new JObject { { "biluAnalystResult", result } };
            }
        }

        /// <summary>
        /// ajid, xtid (equal when sent), startDateTime, endDateTime (the analysis time fxsj between them),
        /// curPage, pageSize → the analyses made, newest first: totalSize, biluAnalystLogInfoList.
        /// </summary>
        public object getBiluAnalystLogData()
        {
            var userId = _call.UserId;
            var p = new Func<string, string>(name => string.IsNullOrEmpty(_call.Param(name)) ? null : _call.Param(name));
            lock (Store.Lock)
            {
                var rows = Store.AnalystLogs.Where(l => BlMatch((string)l["ajid"], p("ajid"), false) && BlMatch((string)l["xtid"], p("xtid"), false)
                                                        && OnlineInRange((string)l["fxsj"], p("startDateTime"), p("endDateTime")))
                    .Reverse().Select(l => (JObject)l.DeepClone()).ToList();
                return new JObject { { "totalSize", rows.Count }, { "biluAnalystLogInfoList", new JArray(Page(rows)) } };
            }
        }
        #endregion

        /// <summary>The questions of a record's content, each with its answer lines joined by CRLF, in order.</summary>
        private static List<KeyValuePair<string, string>> AnalystQuestions(string wdnr)
        {
            var list = new List<KeyValuePair<string, string>>();
            string question = null;
            var answer = new List<string>();
            void Flush()
            {
                if (question != null) list.Add(new KeyValuePair<string, string>(question, string.Join("\r\n", answer)));
            }
            var content = string.IsNullOrEmpty(wdnr) ? "" : ContentEncrypt.Decrypt(wdnr, "<CONTENT_ENCRYPT_KEY>");
            foreach (var line in content.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (line.StartsWith("问：", StringComparison.Ordinal))
                {
                    Flush();
                    question = line.Substring(2).Trim();
                    answer = new List<string>();
                }
                else if (line.StartsWith("答：", StringComparison.Ordinal) && question != null)
                {
                    answer.Add(line.Substring(2).Trim());
                }
            }
            Flush();
            return list;
        }
    }
}
