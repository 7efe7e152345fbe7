/*
 * Exports reports from templates and checks the output text. It covers a Wenshu Word document
 * built from a DataSet and field mappings, a record exported as Word and as a FastReport report,
 * the type-to-translator factories, and AdapterHelper's mapping tables, SQL dumps and previews.
 * The static constructor runs once before any test: it copies each template folder into the paths
 * the report code reads, makes the temp output folder, and loads the XB code table so sex code "1"
 * prints as 男. Tests that need the report tables open a fresh SQLite file with NewDb and set the
 * global database back to :memory: in finally. Word output is read back as paragraph text through
 * OpenXml, and FastReport output is exported to PDF and searched as text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using Talrilix.braderio.Model.Bilu.DbTable;
using Talrilix.braderio.Model.Bilu.Enum;
using Talrilix.braderio.Model.Common.Core;
using Talrilix.Model.Wenshu;
using Talrilix.Report.DataAdapter4BusinessConfig;
using Talrilix.Report.ReportExport.Bilu;
using Talrilix.Report.ReportExport.Bilu.Frx;
using Talrilix.Report.ReportExport.CommonFunc;
using Talrilix.Report.ReportExport.Wenshu.Common;
using Talrilix.Utils;
using TalriLix.BaseDAL;
using Xunit;
using WordTranslateFactory = Talrilix.Report.ReportExport.Bilu.Word.Translate.DataTranslateFactory;

namespace Talrilix.Tests
{
    /// <summary>
    /// Talrilix.Report: Wenshu and bilu exports, field-mapping config. Templates are placed the way
    /// Talrilix.Report/Templates.targets does (encrypted with ContentEncrypt, key "ZNBL").
    /// </summary>
    [Collection("DbSqlite")]
    public class ReportTests
    {
        /// <summary>
        /// Resolved once by walking up from the test binaries to the folder holding Talrilix.sln.
        /// Templates holds the plain source of every template used here.
        /// </summary>
        private static readonly string Root = FindRoot();
        private static readonly string Templates = Path.Combine(Root, "Talrilix.Report", "Templates");

        static ReportTests()
        {
            // Static field initializers run before this constructor, so Root and Templates are
            // already set when Place reads them.
            Place("BiluWord", GlobalParamReportServers.PathBiluWord);
            Place("BiluFrx", GlobalParamReportServers.PathBiluFrx);
            Place("WsWord", GlobalParamReportServers.PathWsWord);
            Directory.CreateDirectory(Native(GlobalParamReportServers.PathOutPutTmp));
            // One code row is enough, because the test data only uses Xb "1".
            var xb = new DataTable("XB");
            xb.Columns.Add("BH");
            xb.Columns.Add("MC");
            xb.Rows.Add("1", "男");
            DataCacheRs.InitDataCache(new List<DataTable> { xb });
        }

        private static string FindRoot()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Talrilix.sln"))) dir = dir.Parent;
            return dir.FullName;
        }

        // The run folder's real folders, which the code's "\\" paths reach through MONO_IOMAP.
        private static string Native(string path) => path.Replace('\\', Path.DirectorySeparatorChar);

        /// <summary>
        /// Each template is written under its encrypted base name plus its original extension, so
        /// 谈话笔录.frx becomes a hex cipher followed by .frx. Its bytes are encrypted with the same
        /// key, which is the form GetFileNameEncryptPath and ReadEncryptFile expect.
        /// </summary>
        private static void Place(string folder, string target)
        {
            target = Native(target);
            Directory.CreateDirectory(target);
            foreach (var file in Directory.GetFiles(Path.Combine(Templates, folder)))
            {
                var name = ContentEncrypt.Encrypt(Path.GetFileNameWithoutExtension(file), "ZNBL") + Path.GetExtension(file);
                File.WriteAllBytes(Path.Combine(target, name), ContentEncrypt.EncryptBytes(File.ReadAllBytes(file), "ZNBL"));
            }
        }

        private static string NewDb()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
            DbSqlite.InitDb(file, "");
            // Running the 20_report.sql schema creates the mapping tables in the new file. The
            // caller must reset the global database and delete the file afterwards.
            DbSqlite.ExecuteNonQuery(File.ReadAllText(Path.Combine(Root, "Talrilix.Client", "Schema", "20_report.sql")));
            return file;
        }

        private static string WordText(string path)
        {
            using (var doc = WordprocessingDocument.Open(path, false))
            {
                // Only direct children of the body are joined with \n, so text inside tables is
                // left out. The asserts search this string for substrings.
                return string.Join("\n", doc.MainDocumentPart.Document.Body.Elements<DocumentFormat.OpenXml.Wordprocessing.Paragraph>().Select(p => p.InnerText));
            }
        }

        private static string TempDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Builds the shared input for record exports: the print config, one question and answer as
        /// content, and one record row whose Kssj and Jssj give the time range. Passing null for ry
        /// exercises the missing-person path.
        /// </summary>
        private static ReportTranslateParam BiluParam(BiluTypeEnum type, List<T_Core_RY> ry) => new ReportTranslateParam
        {
            BiluType = type,
            PrintConfig = CommonFunc.PrintConfig(),
            BlContent = "问：你叫什么名字？\n答：张三。",
            FrxDataSource = new BiluFrxDataCache
            {
                Bl = new List<T_BL_BL> { new T_BL_BL { Whdd = "第一谈话室", Gzry1Xm = "李四", Gzry2Xm = "王五", Cjr = "赵六", Xwcs = "1", Zfjs = "1", Cjdwmc = "某某单位", Kssj = "20200102030405", Jssj = "20200102043005" } },
                Ry = ry
            }
        };

        [Fact]
        public void WenshuExportWord_WritesDocumentFromDataSetAndMappings()
        {
            var db = NewDb();
            var outDir = TempDir();
            try
            {
                // These table and column names are what the WS0101 mappings look up when filling
                // the Word fields.
                var ds = new DataSet();
                var aj = ds.Tables.Add("WS_AJ");
                foreach (var c in new[] { "AJMC", "ZYWT", "CBR", "CPRQ" }) aj.Columns.Add(c);
                aj.Rows.Add("张三违纪案", "违规收受礼金", "李四", "20200105");
                var ry = ds.Tables.Add("WS_RY");
                foreach (var c in new[] { "XM", "XB", "CSRQ", "GZDW" }) ry.Columns.Add(c);
                ry.Rows.Add("张三", "男", "19800503", "某某局科长");

                // The arguments are the document code, the data, the output folder and the file
                // name. An unknown code such as NOPE gives error 1000.
                var resp = WenshuPubMethod.ExportWord("WS0101", ds, outDir, "初步核实呈批表.doc");

                Assert.False(resp.IsError, resp.ErrorMsg + resp.ErrorFulMsg);
                var text = WordText(Path.Combine(outDir, "初步核实呈批表.doc"));
                Assert.Contains("案件名称：张三违纪案", text);
                // The name is padded with four ideographic spaces (U+3000), and yyyyMMdd dates
                // come out in 年月日 form, for example 19800503 → 1980年05月03日. No "<" may remain
                // anywhere in the text.
                Assert.Contains("被反映人：张三\u3000\u3000\u3000\u3000", text);
                Assert.Contains("出生日期：1980年05月03日", text);
                Assert.Contains("呈批日期：2020年01月05日", text);
                Assert.DoesNotContain("<", text);
                Assert.Equal("1000", WenshuPubMethod.ExportWord("NOPE", ds, outDir, "x.doc").ErrorCode);
            }
            finally
            {
                DbSqlite.InitDb(":memory:", null);
                File.Delete(db);
            }
        }

        [Fact]
        public void BiluWordExport_FillsTemplateAndNeedsAPerson()
        {
            var outFile = Path.Combine(TempDir(), "bl.doc");
            var ry = new List<T_Core_RY> { new T_Core_RY { Xm = "张三", Xb = "1", Zjhm = "110101198005030011" } };

            // Xb "1" prints as 男 through the XB table. The two 14-digit timestamps become a 年月日时分
            // range with the seconds dropped.
            var resp = new AsposeReportBsn().ExportReport(BiluParam(BiluTypeEnum.ScThBl, ry), outFile);

            Assert.False(resp.IsError, resp.ErrorMsg + resp.ErrorFulMsg);
            var text = WordText(outFile);
            Assert.Contains("姓名：张三", text);
            Assert.Contains("性别：男", text);
            Assert.Contains("地点：第一谈话室", text);
            Assert.Contains("时间：2020年01月02日03时04分至2020年01月02日04时30分", text);
            Assert.Contains("问：你叫什么名字？", text);
            Assert.DoesNotContain("<", text);
            // With no persons, the export returns an error whose message contains 人员信息为空.
            var noPerson = new AsposeReportBsn().ExportReport(BiluParam(BiluTypeEnum.ThBl, null), outFile);
            Assert.Contains("人员信息为空", noPerson.ErrorMsg);
        }

        [Fact]
        public void BiluFrxExport_PreparesReportFromTemplate()
        {
            var ry = new List<T_Core_RY> { new T_Core_RY { Xm = "张三", Xb = "1", Csrq = "19800503000000" } };

            // The FRX export returns a FastReport Report that is prepared and exported to PDF
            // here. Csrq prints as a 年月日 date, and page 1's LeftMargin must be 25.
            var resp = new BiluExportFrxReportBsn().ExportReport(BiluParam(BiluTypeEnum.ThBl, ry));

            var pdf = Path.Combine(TempDir(), "bl.pdf");
            resp.Result.Prepare();
            resp.Result.Export(new FastReport.Export.Pdf.PDFExport(), pdf);
            var text = File.ReadAllText(pdf);
            Assert.Contains("姓名：张三", text);
            Assert.Contains("出生日期：1980年05月03日", text);
            Assert.Contains("答：张三。", text);
            Assert.Equal(25f, ((FastReport.ReportPage)resp.Result.Pages[0]).LeftMargin);
        }

        [Fact]
        public void EveryBiluTypeOf008ReachesBothTranslators()
        {
            // All six types must be accepted by both the Word and the FRX factories. BlankBl makes
            // the Word factory throw a plain Exception.
            foreach (var type in new[] { BiluTypeEnum.ThBl, BiluTypeEnum.ScThBl, BiluTypeEnum.SlThBl, BiluTypeEnum.JmThBl, BiluTypeEnum.Xsxw2Bl, BiluTypeEnum.Xsxw4Bl })
            {
                Assert.NotNull(WordTranslateFactory.CreateInstance(type));
                Assert.NotNull(FrxDataTranslateFactory.CreateInstance(type));
            }
            var ex = Assert.Throws<Exception>(() => WordTranslateFactory.CreateInstance(BiluTypeEnum.BlankBl));
            Assert.Contains("不支持的笔录模板", ex.Message);
        }

        [Fact]
        public void EncryptedTemplate_RoundTripAndMissingTemplateMessage()
        {
            // GetFileNameEncryptPath maps a plain template name to its encrypted file in that
            // folder, which must decrypt to the source bytes. CopyEncryptFile takes the plain path
            // and returns a decrypted copy.
            var frx = CommonFunc.GetFileNameEncryptPath("谈话笔录.frx", GlobalParamReportServers.PathBiluFrx);
            Assert.Equal(File.ReadAllBytes(Path.Combine(Templates, "BiluFrx", "谈话笔录.frx")), ContentEncrypt.ReadEncryptFile(frx, "ZNBL"));
            var copy = CommonFunc.CopyEncryptFile(Path.Combine(GlobalParamReportServers.PathBiluWord, "谈话笔录.doc"), TempDir());
            Assert.Equal(File.ReadAllBytes(Path.Combine(Templates, "BiluWord", "谈话笔录.doc")), File.ReadAllBytes(copy));

            var param = BiluParam(BiluTypeEnum.JmThBl, new List<T_Core_RY> { new T_Core_RY { Xm = "张三" } });
            // Pointing WordTemplatePath at an empty folder makes the template lookup fail with a
            // message containing 不存在.
            param.PrintConfig.WordTemplatePath = TempDir();
            var resp = new AsposeReportBsn().ExportReport(param, Path.Combine(TempDir(), "x.doc"));
            Assert.Contains("不存在", resp.ErrorMsg);
        }

        [Fact]
        public void AdapterHelper_FrxMappingsSaveListReshapeDelete()
        {
            var db = NewDb();
            try
            {
                var helper = new AdapterHelper();
                // Maps system field T_Core_RY.xm to report field RY.Xm, and a newly saved item is
                // shown by default (IsShow "1").
                Assert.False(helper.SaveAdapterItem(new AdapterTableField { SysTableName = "T_Core_RY", SysFieldName = "xm", ReportTableName = "RY", ReportFieldName = "Xm" }).IsError);
                var items = helper.GetAdapterFieldItem("RY").Result;
                Assert.Equal("1", Assert.Single(items).IsShow);

                var ds = new DataSet();
                var src = ds.Tables.Add("T_Core_RY");
                src.Columns.Add("xm");
                src.Rows.Add("张三");
                // AdapterDataTable returns a DataSet in which the mappings have produced an RY
                // table with column Xm. An empty DataSet throws.
                Assert.Equal("张三", helper.AdapterDataTable(ds).Tables["RY"].Rows[0]["Xm"]);
                Assert.Throws<Exception>(() => helper.AdapterDataTable(new DataSet()));

                Assert.False(helper.DeleteFrxAdapterItem(items[0].Id).IsError);
                // Deleting the same id a second time gives "998".
                Assert.Equal("998", helper.DeleteFrxAdapterItem(items[0].Id).ErrorCode);
                Assert.Empty(helper.GetAdapterFieldItem("RY").Result);
            }
            finally
            {
                DbSqlite.InitDb(":memory:", null);
                File.Delete(db);
            }
        }

        [Fact]
        public void AdapterHelper_WordMappingsSaveUpdateDeleteAndSqlFiles()
        {
            var db = NewDb();
            var outDir = TempDir();
            try
            {
                var helper = new AdapterHelper();
                var item = new WenshuAdapterFiledConfig { WSBH = "WS0202", ReportTableName = "WS_AJ", ReportFieldName = "AJMC", WordFieldName = "案件名称", DisplayType = "1", FieldType = "A1" };
                // The first save sets item.Id, so the second save, with WordLength changed to 12,
                // updates that row rather than adding one. A null item gives "998".
                Assert.False(helper.SaveWordFiledConfigItems(item).IsError);
                item.WordLength = 12;
                Assert.False(helper.SaveWordFiledConfigItems(item).IsError);
                Assert.Equal(12, Assert.Single(helper.GetWordFiledConfigItems(new WenshuAdapterFiledConfig { WSBH = "WS0202" }).Result).WordLength);
                Assert.Equal("998", helper.SaveWordFiledConfigItems(null).ErrorCode);

                // GetConfigItem writes the named .sql file: a delete of all rows for the wsbh,
                // then inserts, so running it replaces that document's mappings. GetConfigTable
                // dumps the whole table, which comes to 10 lines with this schema and the one row
                // saved here.
                helper.GetConfigItem("WS0202", "测试文书", outDir);
                var sql = File.ReadAllText(Path.Combine(outDir, "测试文书.sql"));
                Assert.StartsWith(" delete  from T_WS_AdpterWordField  where wsbh ='WS0202'", sql);
                Assert.Contains("Insert into T_WS_AdpterWordField(", sql);
                helper.GetConfigTable(outDir);
                Assert.Equal(10, File.ReadAllLines(Path.Combine(outDir, "T_WS_AdpterWordField.sql")).Length);

                Assert.False(helper.DeleteWordAdapterItem(item.Id).IsError);
                Assert.Empty(helper.GetWordFiledConfigItems(new WenshuAdapterFiledConfig { WSBH = "WS0202" }).Result);
            }
            finally
            {
                DbSqlite.InitDb(":memory:", null);
                File.Delete(db);
            }
        }

        [Fact]
        public void AdapterHelper_PreviewsWithTestDataAndDictionaryEdits()
        {
            var db = NewDb();
            var frxDir = TempDir();
            try
            {
                var helper = new AdapterHelper();
                // Word preview: the plain template gets generated test data (5/10 of each MaxLength);
                // opening the result in a word processor (Process.Start) is Windows-only.
                helper.PreviewWord("WS0101", Path.Combine(Templates, "WsWord"), 5);
                // The preview lands in PathOutPutTmp under the template's name. At factor 5, the
                // 案件名称 value is one character repeated 15 times, which is 5/10 of 30; the
                // factor-10 FRX preview below gives 30.
                var text = WordText(Path.Combine(GlobalParamReportServers.PathOutPutTmp, "初步核实呈批表.doc"));
                Assert.Matches("案件名称：(.)\\1{14}\n", text);
                Assert.Contains("出生日期：2019年08月08日", text);

                var frx = Path.Combine(frxDir, "初步核实呈批表.frx");
                // A minimal FRX with one data source, WS_AJ, and one column, AJMC, is enough for
                // the dictionary edits and the preview that follow.
                File.WriteAllText(frx, "<Report><Dictionary><TableDataSource Name=\"WS_AJ\"><Column Name=\"AJMC\" DataType=\"System.String\"/></TableDataSource></Dictionary>"
                    + "<ReportPage Name=\"Page1\"><ReportTitleBand><TextObject Text=\"案件名称：[WS_AJ.AJMC]\"/></ReportTitleBand></ReportPage></Report>");
                // Xml4FrxHelper changes the file's dictionary, and GetDicItemMember rereads the
                // file, so each change shows at once.
                var xml = new Xml4FrxHelper(frx, DicSourceType.Table);
                Assert.False(xml.InsertEntityColumn(new DicItemMember { Name = "CBR", Alias = "承办人", DataType = "System.String", BelongTableName = "WS_AJ" }).IsError);
                Assert.Contains(helper.GetDicItemMember(frx).Result, m => m.Name == "CBR" && m.Alias == "承办人" && m.BelongTableName == "WS_AJ");
                Assert.False(xml.DeleteEntityColumn(new DicItemMember { Name = "CBR", BelongTableName = "WS_AJ" }).IsError);
                Assert.Equal(new[] { "AJMC" }, helper.GetDicItemMember(frx).Result.Select(m => m.Name));

                // PreviewFrx finds 初步核实呈批表.frx in frxDir and fills it with test data at factor 10,
                // so AJMC becomes one character repeated 30 times.
                var report = helper.PreviewFrx("WS0101", frxDir, 10).Result;
                var pdf = Path.Combine(frxDir, "p.pdf");
                report.Prepare();
                report.Export(new FastReport.Export.Pdf.PDFExport(), pdf);
                Assert.Matches("^案件名称：(.)\\1{29}$", File.ReadAllText(pdf));
            }
            finally
            {
                DbSqlite.InitDb(":memory:", null);
                File.Delete(db);
            }
        }
    }
}
