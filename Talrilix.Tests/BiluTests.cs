/*
 * Each test gets its own SQLite file in the temp folder, built by piping every schema script into
 * the sqlite3 command-line tool. The data layer is then pointed at that file, local mode is
 * switched on, and the cached user is set to "1". The tests drive the Bll classes for ask
 * templates, cases and cause codes, persons and goods, and department and user caches. Each test
 * checks results through read-back calls. Dispose moves the data layer off the file, restores the
 * saved local-mode flag and deletes the file. The "DbSqlite" collection keeps these tests from
 * running alongside others that change the same static state.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Talrilix.Braderio.Bilu.Bll.AskTemplate;
using Talrilix.Braderio.Bilu.Bll.BaseModule;
using Talrilix.Braderio.Bilu.Bll.BaseModule.AY;
using Talrilix.Braderio.Bilu.Bll.Common;
using Talrilix.Braderio.Bilu.Bll.SystemModule.DeptManage;
using Talrilix.braderio.Model.Bilu.DbTable;
using Talrilix.braderio.Model.Bilu.Entity;
using Talrilix.braderio.Model.Common.Core;
using Talrilix.Model.AskTemplate;
using Talrilix.Model.Bilu.Enum;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseDAL;
using Xunit;

namespace Talrilix.Tests
{
    /// <summary>
    /// Talrilix.Braderio.Bilu.Bll's local jobs on a scratch database built from Talrilix.Client/Schema/*.sql (seeded user "1").
    /// </summary>
    [Collection("DbSqlite")]
    public class BiluTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a fresh database under its
        /// own 32-hex-digit name.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the value from before
        /// the constructor overwrites it, and Dispose puts it back.
        /// </summary>
        private readonly bool _localNet = GlobalParam.IsLocalNet;

        public BiluTests()
        {
            // The walk goes up one parent at a time and stops at the first ancestor that holds
            // Talrilix.Client/Schema.
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "Talrilix.Client", "Schema"))) dir = dir.Parent;
            // Ordinal name order runs the scripts in the same sequence on every machine, so a
            // later script can rely on tables made by an earlier one.
            foreach (var sql in Directory.GetFiles(Path.Combine(dir.FullName, "Talrilix.Client", "Schema"), "*.sql").OrderBy(f => f, StringComparer.Ordinal))
            {
                // -bail makes sqlite3 stop at the first failing statement with a non-zero exit
                // code, which the assert below turns into a test failure. Every script writes to
                // the same file.
                var p = Process.Start(new ProcessStartInfo("sqlite3", "-bail \"" + _file + "\"") { RedirectStandardInput = true, UseShellExecute = false });
                p.StandardInput.Write(File.ReadAllText(sql));
                // Closing stdin ends sqlite3's input so it can exit. Without this, WaitForExit
                // would block.
                p.StandardInput.Close();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
            }
            DbSqlite.InitDb(_file, "");
            GlobalParam.IsLocalNet = true;
            BaseDataCache.Userinfo = new TalriLix.BaseBLL.Model.Entity.Userinfo { UserID = "1" };
        }

        public void Dispose()
        {
            // The data layer leaves the scratch file before File.Delete removes it.
            DbSqlite.InitDb(":memory:", null);
            GlobalParam.IsLocalNet = _localNet;
            File.Delete(_file);
        }

        [Fact]
        public void AskTemplates_SaveListSplitUpdateDelete()
        {
            var bsn = new AskTemplateBsn();
            // In Nr, each W~ line becomes a question and each D~ line an answer to the question
            // above it. An unprefixed line is left out, as the asserts below show.
            Assert.True(bsn.SaveOrUpdateAskTemplate(new TemplateItem { Mbmc = "初次询问", Nr = "W~姓名？\r\nD~张三\r\nD~李四\r\n说明\r\nW~年龄？", Bllx = "15000100", Whdx = "1", Jgdw = "J1", Ay = "A0101" }));
            Assert.False(new LocalAskTemplateBsn().SaveTemplate(new TemplateItem { Mbmc = "其他", Nr = "W~住址？" }).IsError);
            Assert.False(new LocalAskTemplateBsn().SaveTemplate(new TemplateItem { Mbmc = "第三", Nr = "无问答" }).IsError);

            int total;
            // Three templates at page size 2 put a single row on page 2, while total still counts
            // all 3.
            Assert.Single(bsn.GetAllAskTemplate(2, 2, out total, new TemplateSearch()));
            Assert.Equal(3, total);
            // bllx, whdx, jgdw and ay are stored, so the filters find the template
            var found = bsn.GetAllAskTemplate(1, 10, out total, new TemplateSearch { Bllx = "15000100", Whdx = "1", Jgdw = "J1", AYBH = "0101", TName = "问：姓名" });
            // Every filter field, including the question-text match in TName, has to hold for the
            // template to be counted.
            Assert.Equal(1, total);
            var mbbh = Assert.Single(found).mbbh;
            Assert.Equal("初次询问", bsn.GetAskTemplate(mbbh).Mbmc);

            var local = new LocalAskTemplateBsn();
            // An empty filter returns every question with its "问：" prefix, and each answer gets
            // "答：". Here that is two questions, with two answers on the first and none on the
            // second.
            var questions = local.AnalysisTemplateByMbbh(mbbh, "").Result;
            Assert.Equal(new[] { "问：姓名？", "问：年龄？" }, questions.Select(q => q.StrContent));
            // "-1" returns the same two questions as the empty filter.
            Assert.Equal(2, local.AnalysisTemplateByMbbh(mbbh, "-1").Result.Count);
            Assert.Equal(new[] { "答：张三", "答：李四" }, questions[0].AnswerList);
            Assert.Empty(questions[1].AnswerList);
            Assert.Equal("问：年龄？", Assert.Single(local.AnalysisTemplateByMbbh(mbbh, "问：年龄").Result).StrContent);

            // Content using only "\n" line breaks is stored as given and still splits into one
            // question with one answer.
            Assert.False(local.UpdateTemplate(new TemplateItem { mbbh = mbbh, Mbmc = "改", Nr = "W~职业？\nD~教师", Bllx = "15000200" }).IsError);
            Assert.Equal("W~职业？\nD~教师", local.GetContentById(mbbh).Result);
            Assert.Equal("答：教师", Assert.Single(Assert.Single(local.AnalysisTemplateByMbbh(mbbh, "").Result).AnswerList));
            Assert.Single(local.TemplateSearch(new TemplateSearch { Bllx = "15000200" }).Result);

            // The head is written through the DAL directly and read back through the local Bsn.
            Assert.True(new AskTemplateDal().InsertTemplateHead("15000100", "W~你好"));
            Assert.Equal("W~你好", Assert.Single(local.GetTemplateHead().Result).HeadContent);

            Assert.True(bsn.DeleteAskTemplate(mbbh));
            Assert.Null(bsn.GetAskTemplate(mbbh));
        }

        [Fact]
        public void Cases_AddUpdateDeleteRestoreAndCauseTree()
        {
            var bsn = new AJManageBsn();
            Assert.True(bsn.AddAJinfo(new T_Core_AJ { Id = "a1", Ajbh = "AJ-1", Ajmc = "案一", Afsj = "20240101120000", Yyz = "1" }));
            Assert.True(bsn.AddAJinfo(new T_Core_AJ { Id = "a2", Ajbh = "AJ-2", Ajmc = "案二", Afsj = "20240201120000", Yyz = "1" }));

            // "103" comes back when a2 asks for the case number a1 already holds. A successful
            // update returns "0".
            Assert.Equal("103", bsn.UpdateAJinfo(new T_Core_AJ { Id = "a2", Ajbh = "AJ-1" }));
            Assert.True(bsn.CheckIfAlreadyAjbh("AJ-1"));
            // Passing a1's id leaves a1's own row out of the duplicate check.
            Assert.False(bsn.CheckIfAlreadyAjbh("AJ-1", "a1"));
            Assert.Equal("0", bsn.UpdateAJinfo(new T_Core_AJ { Id = "a2", Ajbh = "AJ-2", Ajmc = "案二改" }));
            // The comma-separated cause list yields one GetAyList row per code, so two here.
            Assert.True(bsn.UpdateAybhField("a2", "0101,0201"));
            var aj = bsn.GetAjInfo("a2");
            Assert.Equal("案二改", aj.Ajmc);
            Assert.Equal(2, bsn.GetAyList("a2", aj.Aybh).Rows.Count);
            Assert.Equal("0", bsn.CheckIfAlreadyBL("a2"));

            int total;
            // Scbz "0" selects cases not marked deleted.
            var live = new T_AJ_Search { Scbz = "0" };
            Assert.Equal(2, bsn.GetAllAjInfo(1, 10, out total, live).Rows.Count);
            // After deletion, a1 leaves the live list and its number no longer counts as taken.
            // RestoreAJinfo then brings it back.
            Assert.True(bsn.DelAJinfo("a1"));
            Assert.Equal("a2", Assert.Single(bsn.GetAllAjInfo(1, 10, out total, live).Rows.Cast<System.Data.DataRow>())["id"]);
            Assert.False(bsn.CheckIfAlreadyAjbh("AJ-1"));
            Assert.Equal("0", bsn.RestoreAJinfo("a1", "AJ-1"));
            Assert.Equal(2, bsn.GetAllAjInfo(1, 10, out total, live).Rows.Count);

            var ay = new AyCoreBsn();
            var tree = ay.GetAylbBaseData(AyTypeEnum.Zwfz, "dm", "ph", "mc");
            // Rows come depth-first: the root, then each category followed by its own items.
            Assert.Equal(new[] { "132000", "01", "A0101", "A0102", "02", "A0201" }, tree.Rows.Cast<System.Data.DataRow>().Select(r => r["dm"].ToString()));
            Assert.Equal("A0102", Assert.Single(ay.GetAylbBaseData(AyTypeEnum.搜索, "诈骗", "dm", "ph", "mc").Rows.Cast<System.Data.DataRow>())["dm"]);
            // The list is split on ";", and the trailing separator adds no row.
            Assert.Equal(2, ay.GetSelectedAyRecord("A0101;A0201;").Rows.Count);
        }

        [Fact]
        public void PersonsAndGoods_AddLinkUpdateGetDelete()
        {
            var ry = new RYManageBsn();
            // No case row exists in this fresh database, yet linking to id "a1" still succeeds.
            Assert.True(ry.AddAJRyInfo("a1", new T_Core_RY { Id = "r1", Xm = "张三", Zjhm = "110101199001011234" }));
            Assert.True(ry.UpdateRYInfo(new T_Core_RY { Id = "r1", Xm = "张三丰" }));
            Assert.Equal("张三丰", ry.GetRYInfo("r1").Xm);
            Assert.Equal("r1", Assert.Single(ry.GetAJRYInfo("a1")).Id);
            // The check gives "0" while nothing is linked to r1, and "3" once a good is linked.
            Assert.Equal("0", ry.CheckIfAlreadyRY("r1"));

            var wp = new GoodsManageBsn();
            int total;
            // The person id comes first and the case id second, so the good is tied to both.
            Assert.True(wp.AddGoodsInfo("r1", "a1", new T_Core_WP { Id = "w1", Mc = "手机" }));
            Assert.Equal("w1", Assert.Single(wp.GetAjGoodsInfo("a1", 1, 10, out total)).Id);
            Assert.Equal("w1", Assert.Single(wp.GetRYGoodsInfo("r1", 1, 10, out total)).Id);
            Assert.Equal("r1", Assert.Single(ry.GetWpRYInfo("w1")).Id);
            Assert.Equal("3", ry.CheckIfAlreadyRY("r1"));
            Assert.True(wp.UpdateGoodsInfo(new T_Core_WP { Id = "w1", Mc = "电脑" }, "a1", "r1"));
            Assert.Equal("电脑", wp.GetGoodsInfo("w1").Mc);

            // Deleting the person also empties the case's goods list. The case's person list then
            // comes back as null, not as an empty list.
            Assert.True(ry.DelRYInfo("r1"));
            Assert.Null(ry.GetAJRYInfo("a1"));
            Assert.Empty(wp.GetAjGoodsInfo("a1", 1, 10, out total));
        }

        [Fact]
        public void DeptAndUsers_LocalInitCache()
        {
            var dept = new LocalDeptInfoBsn();
            // A fresh database needs initialising, yet GetDeptInfo already returns an object.
            Assert.True(dept.CheckIsNeedInit());
            Assert.NotNull(dept.GetDeptInfo());
            Assert.True(dept.DeptInfoInit(new DeptInfo { DeptName = "第一监察室", SupervisionDeptName = "市监委" }));
            Assert.False(dept.CheckIsNeedInit());
            var info = dept.GetDeptInfo();
            info.DeptName = "第二监察室";
            Assert.True(dept.UpdateDeptInfo(info));
            // Changing the user row directly shows where each cache field comes from. DeptName
            // follows the department row, while SupervisionDeptName follows the user row.
            DbSqlite.ExecuteNonQuery("update T_USER_INFO set SupervisionDeptName = '省监委' where ID = '1'");

            BaseDataCache.InitDataCache();
            DataCache.InitCache();
            Assert.Equal("第二监察室", DataCache.Deptinfo.DeptName);
            Assert.Equal("第二监察室", BaseDataCache.Userinfo.DeptName);
            Assert.Equal("省监委", DataCache.Deptinfo.SupervisionDeptName);
            Assert.Equal(5, DataCache.dm_aylb.Rows.Count);
            Assert.NotNull(DataCache.HeadContentList);
        }
    }
}
