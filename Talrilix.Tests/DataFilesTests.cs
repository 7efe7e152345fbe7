/*
 * Runs the client's start-up and several file and document jobs against the data shipped in the
 * run folder, each test on its own copy of the SQLite database. xUnit builds a new instance per
 * test, so the constructor finds run/bin/fdnetData.db by walking up from the test binaries, copies
 * it to a scratch folder, writes system.ini and setup.dat, supplies log4net.config if the host
 * lacks one, and only then calls Program.BeforeLogin on the copy. Dispose removes what the
 * constructor placed. The tests check what start-up did with setup.dat and read law texts, seeded
 * dictionary rows and a print template through the business classes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using Talrilix.Braderio.Bilu.Bll.LawSearch;
using Talrilix.Braderio.Bilu.Bll.WenShuCore;
using Talrilix.Braderio.Bilu.Bll.Wenshu;
using Talrilix.Report.DataAdapter4BusinessConfig;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseDAL;
using Xunit;

namespace Talrilix.Tests
{
    /// <summary>
    /// The data the build ships (run/data, fdnetData.db) read by Talrilix.Braderio.Bilu.Bll's file and document jobs,
    /// after the program's start (Program.BeforeLogin) on a scratch copy of the run folder's database,
    /// with a setup.dat naming a closed loopback port.
    /// </summary>
    [Collection("DbSqlite")]
    public class DataFilesTests : IDisposable
    {
        private readonly string _scratch = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly string _run;
        private readonly string _placedConfig;
        /// <summary>
        /// This port appears only in setup.dat, as the unit server address start-up should pick up.
        /// </summary>
        private readonly string _unitServerUrl = "http://127.0.0.1:" + LoopbackPort.Free() + "/rest";

        public DataFilesTests()
        {
            var root = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs one directory per pass; TrimEnd drops a trailing '/' so GetDirectoryName
            // returns the parent rather than the same folder.
            while (!File.Exists(Path.Combine(root, "run", "bin", "fdnetData.db")))
            {
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            _run = Path.Combine(root, "run");
            Directory.CreateDirectory(_scratch);
            // Working on a copy lets tests write to the database (the dictionary test updates
            // T_F01) without touching the shipped file.
            File.Copy(Path.Combine(_run, "bin", "fdnetData.db"), Path.Combine(_scratch, "fdnetData.db"));
            Directory.CreateDirectory(GlobalParam.PathCfg.Replace('\\', '/'));
            // UnitServerUrl starts empty so the test can see start-up fill it in from setup.dat.
            File.WriteAllText(Path.Combine(GlobalParam.PathCfg.Replace('\\', '/'), "system.ini"), "[UnitServer]\nUnitServerUrl=\n");
            File.WriteAllText(Path.Combine(GlobalParam.PathMain, "setup.dat"), "(" + _unitServerUrl.Substring(7).Replace(':', '_').Replace('/', '_') + ")");
            // Only a config copied here is recorded in _placedConfig, so Dispose never deletes one
            // the host already had.
            var hostConfig = Path.Combine(Application.StartupPath, "log4net.config");
            if (!File.Exists(hostConfig))
            {
                File.Copy(Path.Combine(_run, "bin", "log4net.config"), hostConfig);
                _placedConfig = hostConfig;
            }

            // Start-up reads setup.dat and system.ini, so it has to run after both are written.
            Talrilix.Client.Program.BeforeLogin(Path.Combine(_scratch, "fdnetData.db"));
        }

        public void Dispose()
        {
            if (_placedConfig != null)
                File.Delete(_placedConfig);
            // Start-up renames setup.dat to setup_bak.dat, so that is the file left to remove.
            File.Delete(Path.Combine(GlobalParam.PathMain, "setup_bak.dat"));
            Directory.Delete(_scratch, true);
        }

        [Fact]
        public void SetupDat_IsAppliedAtStartAndRenamed()
        {
            var ini = new IniCapture(Path.Combine(GlobalParam.PathCfg.Replace('\\', '/'), "system.ini"));
            Assert.Equal(_unitServerUrl, ini.IniReadValue("UnitServer", "UnitServerUrl"));
            // The ini receives the decoded URL unchanged, while GlobalParam.UnitServerUrl has
            // "/api" appended.
            Assert.Equal(_unitServerUrl + "/api", GlobalParam.UnitServerUrl);
            Assert.True(GlobalParam.IsLocalNet);
            Assert.False(File.Exists(Path.Combine(GlobalParam.PathMain, "setup.dat")));
            Assert.True(File.Exists(Path.Combine(GlobalParam.PathMain, "setup_bak.dat")));
        }

        [Fact]
        public void LawSearch_ShippedTexts()
        {
            // The shipped law folder, where the code looks from the running program.
            var law = Path.Combine(GlobalParam.PathMain, "data", "Law");
            foreach (var file in Directory.GetFiles(Path.Combine(_run, "data", "Law"), "*", SearchOption.AllDirectories))
            {
                // Strips the source folder and its separator so each file keeps its relative path
                // under the program's data/Law.
                var target = Path.Combine(law, file.Substring(Path.Combine(_run, "data", "Law").Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
            var search = LawSearchFactory.Instance;
            Assert.True(search.InitializeLawFiles());
            // Law files are keyed by name; ordinal ordering makes the expected order fixed.
            Assert.Equal(new[] { "监察工作规则", "询问笔录制作规定" }, search.LawAllFiles.Keys.OrderBy(k => k, StringComparer.Ordinal));

            // Every keyword must match: only one file contains both, and its result text starts at
            // the matching clause.
            search.SearchLaws(new List<string> { "笔录", "拒绝" });
            Assert.Equal("监察工作规则", Assert.Single(search.LawSearchResultFileList));
            Assert.StartsWith("第六条　被谈话人拒绝签名的", search.LawSearchResultContent["监察工作规则"]);
            search.SearchLaws(new List<string> { "笔录", "签名" });
            Assert.StartsWith("第五条　谈话结束后", search.LawSearchResultContent["监察工作规则"]);
            search.SearchLaws(new List<string> { "谈话", "工作人员", "两名" });
            Assert.StartsWith("第四条　谈话应当由两名以上工作人员进行", search.LawSearchResultContent["监察工作规则"]);
            // Results keep only clauses that match all keywords, so clause six is dropped for this
            // search.
            Assert.DoesNotContain("第六条", search.LawSearchResultContent["监察工作规则"]);

            // A bare number is read as a clause number: "3" becomes one ClauseX entry, and both
            // files have such a clause.
            search.SearchLaws(new List<string> { "3" });
            Assert.Equal(2, search.LawSearchResultFileList.Count);
            Assert.Equal("第三条", Assert.Single(search.TranslatedSearchKey.ClauseX));
            Assert.StartsWith("第三条　询问笔录应当如实记录", search.LawSearchResultContent["询问笔录制作规定"]);

            search.SearchLaws(new List<string> { "笔录", "行政复议" });
            Assert.Empty(search.LawSearchResultFileList);
        }

        [Fact]
        public void WenshuCollection_SeededDictionary()
        {
            // GetDictionary returns nested lists of string-keyed dictionaries: each cjxList item
            // carries child rows under the table names T_F0101 and T_F02, and T_F02 rows carry
            // T_F0201.
            var items = (List<object>)new CollectionDataBsn().GetDictionary("WS0101")["cjxList"];
            Assert.Equal(new[] { "问题线索来源", "被反映人是否为中共党员" }, items.Cast<Dictionary<string, object>>().Select(i => (string)i["xwnr"]));
            var member = (Dictionary<string, object>)items[1];
            Assert.Equal("X02", ((Dictionary<string, object>)Assert.Single((List<object>)member["T_F0101"]))["wtbh"]);
            var yes = (Dictionary<string, object>)((List<object>)member["T_F02"])[0];
            Assert.Equal("是", yes["hdxznr"]);
            Assert.Equal("X02", ((Dictionary<string, object>)Assert.Single((List<object>)yes["T_F0201"]))["wtbh"]);
            Assert.Single(new CollectionDataBsn().GetDM_WSML().Rows);

            // The update goes to this test's own database copy; re-reading shows that a value with
            // double quotes comes back unchanged.
            DbSqlite.ExecuteNonQuery("update T_F01 set xwnr = '问题\"线索\"来源' where xwnr = '问题线索来源'");
            items = (List<object>)new CollectionDataBsn().GetDictionary("WS0101")["cjxList"];
            Assert.Equal("问题\"线索\"来源", ((Dictionary<string, object>)items[0])["xwnr"]);
        }

        [Fact]
        public void BiluTemplate_ConfiguredFormPrints()
        {
            var bsn = new BiLuTemplateBsn();
            var types = bsn.GetBLLX("02").Result;
            Assert.Equal(new[] { "谈话笔录", "审查谈话", "审理谈话", "提醒和警示诫勉谈话" }, types.Select(t => t.Mc));
            Assert.Equal(2, new AdapterHelper().GetBllx("01").Result.Count);

            var config = bsn.GetBiLuBiLuTemplateConfig(types[0].Bh);
            var output = Path.Combine(_scratch, "out");
            // BLLJ is resolved against the run folder; each Get call writes a file named after its
            // second argument into output, read below as .pdf, .jpeg and .doc.
            using (var report = new BiLuTemplateReport { TemplateFilePath = Path.Combine(_run, config.BLLJ) })
            {
                Assert.True(report.GetReport4PdfFile(output, "谈话"));
                Assert.True(report.GetReport4JpgFile(output, "谈话"));
                Assert.True(report.GetReportWordFile(output, "谈话"));
            }
            var pdf = File.ReadAllText(Path.Combine(output, "谈话.pdf"));
            Assert.StartsWith("谈话笔录\n第　　次", pdf);
            Assert.True(new FileInfo(Path.Combine(output, "谈话.jpeg")).Length > 0);
            // WordprocessingDocument can open the ".doc" output, so it is an Open XML package
            // despite its extension.
            using (var doc = WordprocessingDocument.Open(Path.Combine(output, "谈话.doc"), false))
            {
                Assert.StartsWith("谈话笔录第　　次", doc.MainDocumentPart.Document.Body.InnerText);
            }
        }
    }
}
