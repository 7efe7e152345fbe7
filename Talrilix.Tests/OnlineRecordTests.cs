/*
 * Covers cases, ask templates, persons and goods, and cache loading through the business classes
 * in online mode, with a local unit server answering every call. The constructor logs the seeded
 * admin in and keeps the returned user, and the cache test passes it to
 * LoginProcess.InitDataCache. Dispose stops the server and restores GlobalParam.IsLocalNet. xUnit
 * builds a new instance, and so a new server, for each test, which lets the tests reuse fixed ids
 * such as a1 and r1.
 */
using System;
using System.IO;
using System.Linq;
using Talrilix.Braderio.Bilu.Bll.AskTemplate;
using Talrilix.Braderio.Bilu.Bll.BaseModule;
using Talrilix.Braderio.Bilu.Bll.BiluCore.BiluRecordListManage;
using Talrilix.Braderio.Bilu.Bll.Common;
using Talrilix.braderio.Model.Bilu.Entity;
using Talrilix.braderio.Model.Common.Core;
using Talrilix.Model.AskTemplate;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseBLL.LoginModule;
using TalriLix.BaseDAL;
using TalriLix.BaseUI.LoginModule;
using Xunit;

namespace Talrilix.Tests
{
    /// <summary>Talrilix.Braderio.Bilu.Bll's record calls online: the seeded user logged in to the unit server stand-in on a free loopback port.</summary>
    [Collection("DbSqlite")]
    public class OnlineRecordTests : IDisposable
    {
        private readonly UnitServer.Server _server = UnitServerTests.StartServer(1800);
        private readonly bool _localNet = GlobalParam.IsLocalNet;
        /// <summary>
        /// Kept from login here instead of being placed in BaseDataCache, and only the cache test
        /// uses it.
        /// </summary>
        private readonly TalriLix.BaseBLL.Model.Entity.Userinfo _user;

        public OnlineRecordTests()
        {
            UnitServerTests.UseClient(_server);
            _user = new SystemLoginBsn().UserLogionNet("admin", "123456").Result;
        }

        public void Dispose()
        {
            _server.Stop();
            GlobalParam.IsLocalNet = _localNet;
        }

        [Fact]
        public void Cases_SaveDuplicateNumberDeleteRestore()
        {
            var bsn = new AJManageBsn();
            // Afsj is a 14-digit timestamp, and Scbz "0" marks a live case.
            Assert.True(bsn.AddAJinfo(new T_Core_AJ { Id = "a1", Ajbh = "AJ001", Ajmc = "盗窃案", Afsj = "20260101080000", Scbz = "0" }));
            var a2 = new T_Core_AJ { Id = "a2", Ajbh = "AJ002", Ajmc = "诈骗案", Afsj = "20260102080000", Scbz = "0" };
            Assert.True(bsn.AddAJinfo(a2));
            // Giving a2 the number of the live case a1 is refused with "103". CheckIfAlreadyAjbh,
            // given that number and a2's id, reports the clash as true.
            a2.Ajbh = "AJ001";
            Assert.Equal("103", bsn.UpdateAJinfo(a2));
            Assert.True(bsn.CheckIfAlreadyAjbh("AJ001", "a2"));

            // Once a1 is deleted its number is free, so a2 may take it ("0"). Restoring a1 then
            // clashes and gives "103" until a2 returns to AJ002.
            Assert.True(bsn.DelAJinfo("a1"));
            Assert.Equal("0", bsn.UpdateAJinfo(a2));
            Assert.Equal("103", bsn.RestoreAJinfo("a1"));
            a2.Ajbh = "AJ002";
            Assert.Equal("0", bsn.UpdateAJinfo(a2));
            Assert.Equal("0", bsn.RestoreAJinfo("a1"));

            // Page 2 of size 1 holds a1, so a2 comes first, and total counts both live cases. The
            // page is a DataTable read by column name.
            var page = bsn.GetAllAjInfo(2, 1, out var total, new T_AJ_Search { Scbz = "0" });
            Assert.Equal(2, total);
            Assert.Equal("AJ001", page.Rows[0]["Ajbh"]);
            Assert.Equal("盗窃案", bsn.GetAjInfo("a1").Ajmc);
            // The selection form's search matches part of the case name.
            Assert.Equal("a1", new NetBiluRecordListBsn().GetAjMsgListForAJselectForm(new T_AJ_Search { Ajmc = "盗窃" }).Result.Single().Id);
            Assert.Equal("AJ001", new NetBiluRecordListBsn().GetAjInfoByAjid("a1").Result.Ajbh);
        }

        [Fact]
        public void Templates_SaveListFavouriteDelete()
        {
            var bsn = new AskTemplateBsn();
            // Template text marks lines with W~ and D~. Two templates share Bllx 15000100, and the
            // third has another Bllx, so neither search returns it.
            Assert.True(bsn.SaveOrUpdateAskTemplate(new TemplateItem { Mbmc = "初次询问", Nr = "W~姓名？\r\nD~张三", Bllx = "15000100", Whdx = "1" }));
            Assert.True(bsn.SaveOrUpdateAskTemplate(new TemplateItem { Mbmc = "再次询问", Nr = "W~住址？", Bllx = "15000100", Whdx = "1" }));
            Assert.True(bsn.SaveOrUpdateAskTemplate(new TemplateItem { Mbmc = "其他", Nr = "W~年龄？", Bllx = "15000200" }));

            // Page 2 of size 1 holds the first template saved, which puts 再次询问 on page 1.
            var page = bsn.GetAllAskTemplate(2, 1, out var total, new TemplateSearch { Bllx = "15000100", Mblx = "1" });
            Assert.Equal(2, total);
            var first = page.Single();
            Assert.Equal("初次询问", first.Mbmc);
            // The favourite flag is set through mbbh with "Y" and read back as Sfsc.
            Assert.True(bsn.UpdateAskTemplateFavState(first.mbbh, "Y"));
            Assert.Equal("Y", bsn.GetAskTemplate(first.mbbh).Sfsc);

            // A deleted template reads back as null, and the remaining list's total drops to 1.
            Assert.True(bsn.DeleteAskTemplate(first.mbbh));
            Assert.Null(bsn.GetAskTemplate(first.mbbh));
            Assert.Equal("再次询问", bsn.GetAllAskTemplate(1, 10, out total, new TemplateSearch { Bllx = "15000100" }).Single().Mbmc);
            Assert.Equal(1, total);
        }

        [Fact]
        public void PersonsAndGoods_LinkedToCase()
        {
            Assert.True(new AJManageBsn().AddAJinfo(new T_Core_AJ { Id = "a1", Ajbh = "AJ001", Scbz = "0" }));
            var ry = new RYManageBsn();
            var wp = new GoodsManageBsn();
            // The person is linked to case a1 with Rylx "01", which the list call below filters
            // on. The goods item is linked to both r1 and a1.
            Assert.True(ry.AddAJRyInfo("a1", new T_Core_RY { Id = "r1", Xm = "张三", Zjhm = "110101199001011234", Rylx = "01" }));
            Assert.True(wp.AddGoodsInfo("r1", "a1", new T_Core_WP { Id = "w1", Mc = "手机" }));

            Assert.Equal("张三", ry.GetAJRYInfo(1, 10, out var total, "a1", "01").Single().Xm);
            Assert.Equal(1, total);
            Assert.Equal("r1", ry.GetWpRYInfo("w1").Single().Id);
            Assert.Equal("r1", new NetBiluRecordListBsn().Load_Ry_Model_List("110101199001011234", "a1").Result.Single().Id);
            // CheckIfAlreadyRY gives "3" while r1 holds the goods item. After UpdateGoodsInfo with
            // an empty last argument, w1 stays on the case but no longer on r1, and the check
            // falls to "0".
            Assert.Equal("3", ry.CheckIfAlreadyRY("r1"));

            Assert.True(wp.UpdateGoodsInfo(new T_Core_WP { Id = "w1", Mc = "电脑" }, "a1", ""));
            Assert.Equal("电脑", wp.GetAjGoodsInfo("a1", 1, 10, out total).Single().Mc);
            Assert.Empty(wp.GetRYGoodsInfo("r1", 1, 10, out total));
            Assert.Equal("0", ry.CheckIfAlreadyRY("r1"));

            Assert.True(ry.DelRYInfo("r1"));
            Assert.Empty(ry.GetAJRYInfo("a1"));
        }

        [Fact]
        public void InitCache_FillsDeptAndUsers_KeepsDeptName()
        {
            // Walks up from the test binaries to the first folder holding run/bin/fdnetData.db. It
            // then copies that database to a temp file, so the test never writes to the original.
            var runDb = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(runDb.FullName, "run", "bin", "fdnetData.db"))) runDb = runDb.Parent;
            var db = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
            File.Copy(Path.Combine(runDb.FullName, "run", "bin", "fdnetData.db"), db);
            try
            {
                // Runs the startup steps on the copy in turn: open it, load system settings, fill
                // the cache for the logged-in user, then load DataCache. The asserts check that
                // the department name survives InitCache.
                DbSqlite.InitDb(db, "");
                BaseDataCache.InitSysSetting();
                Assert.False(LoginProcess.InitDataCache(_user).IsError);
                DataCache.InitCache();
                Assert.Equal("示例单位", DataCache.Deptinfo.DeptName);
                Assert.Equal("示例单位", BaseDataCache.Userinfo.DeptName);
                Assert.Contains(DataCache.dm_userinfo, u => u.UserName == "zhangsan" && u.DeptName == "第一监察室");

                // GetDepart lists the child orgs of "1". ContainChildNode is true for "2" and
                // false for "3".
                Assert.Equal(new[] { "第一监察室", "第二监察室" }, CommonBsn.GetDepart("1").Select(o => o.OrgName));
                Assert.True(CommonBsn.ContainChildNode("2"));
                Assert.False(CommonBsn.ContainChildNode("3"));
            }
            finally
            {
                // The global database is set back to in-memory before the copy is deleted, so
                // later tests never use the temp file.
                DbSqlite.InitDb(":memory:", null);
                File.Delete(db);
            }
        }
    }
}
