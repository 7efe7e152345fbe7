/*
 * Drives one record type end to end in online mode against a local unit server: saving, uploading
 * content, reopening, filtered and paged listing, deleting, recovering, and error codes passed
 * back to the caller. Each test instance starts its own server, points the client at it, logs in
 * as admin and loads the head-content cache before the test body runs. Dispose stops the server
 * and restores GlobalParam.IsLocalNet. The DbSqlite collection keeps these tests from running
 * alongside the others that share the global database and caches.
 */
using System;
using System.Linq;
using Talrilix.Braderio.Bilu.Bll.BaseModule;
using Talrilix.Braderio.Bilu.Bll.BiluCore;
using Talrilix.Braderio.Bilu.Bll.BiluCore.BiluRecordListManage;
using Talrilix.Braderio.Bilu.Bll.Common;
using Talrilix.braderio.Model.Bilu.Entity;
using Talrilix.braderio.Model.Bilu.Enum;
using Talrilix.braderio.Model.Common.Core;
using Talrilix.braderio.Model.Common.Parameter;
using Talrilix.Model.Attribute;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseBLL.LoginModule;
using Xunit;

namespace Talrilix.Tests
{
    /// <summary>Talrilix.Braderio.Bilu.Bll's bilu record in online mode, logged in to the unit server stand-in on a free loopback port.</summary>
    [Collection("DbSqlite")]
    public class OnlineBiluTests : IDisposable
    {
        /// <summary>
        /// A field initializer, so it runs before the constructor body. Dispose can then put the
        /// global flag back to its value from before this test.
        /// </summary>
        private readonly bool _localNet = GlobalParam.IsLocalNet;
        /// <summary>
        /// The server's Store is read later to check what the client actually uploaded.
        /// </summary>
        private readonly UnitServer.Server _server = UnitServerTests.StartServer(1800);

        public OnlineBiluTests()
        {
            UnitServerTests.UseClient(_server);
            // The login result goes into the shared BaseDataCache before the head-content cache is
            // loaded.
            BaseDataCache.Userinfo = new SystemLoginBsn().UserLogionNet("admin", "123456").Result;
            DataCache.BiluHeadContent();
        }

        public void Dispose()
        {
            _server.Stop();
            GlobalParam.IsLocalNet = _localNet;
        }

        /// <summary>A new record of the talk type on a new case with its number, one person (role 10), saved online.</summary>
        private static BaseBilu SaveNew(string ajbh, string kssj)
        {
            // Bllx and Kssj are written into the static BaseBilu.DataCache after InitBiluData, and
            // SaveBiluData then saves them. Every record in a test goes through that one cache.
            var bilu = BiluFactory.GetBilu(BiluTypeEnum.讯问犯罪嫌疑人);
            Assert.False(bilu.InitBiluData(new BiluEditConstructorParam { AjCode = ajbh, AjName = "网上案件", RyInfo = new T_Core_RY { Xm = "张三", Zjhm = "110101199001011234", ryjslx = "10" } }).IsError);
            BaseBilu.DataCache.BlInfo.Bllx = bilu.BiluType.GetBiluCode();
            BaseBilu.DataCache.BlInfo.Kssj = kssj;
            var rsp = bilu.SaveBiluData();
            Assert.False(rsp.IsError, rsp.ErrorFulMsg);
            return bilu;
        }

        [Fact]
        public void NewRecord_SavedModifiedReopenedListedDeletedRecovered()
        {
            // A freshly saved record comes back editable (Modify), and its Blid is the key for
            // every later lookup.
            var bilu = SaveNew("AJ-NET-1", "20240101090000");
            Assert.Equal(BiluStateEnum.Modify, bilu.NoteState);
            var id = bilu.Blid;
            // Content is wrapped by SetWdnrProtectedData before upload, and the server stores
            // exactly that protected string. After reopening, GetWdnrPublicData gives back the
            // plain text.
            BaseBilu.DataCache.BlInfo.Wdnr = BaseBilu.SetWdnrProtectedData("问：姓名？\r\n答：张三");
            bilu.UploadBlContent();
            Assert.Equal(BaseBilu.DataCache.BlInfo.Wdnr, (string)_server.Store.BiluHistory.Single()["content"]);
            Assert.False(bilu.SaveBiluData().IsError);

            // Reopening by id refills the shared DataCache, so the asserts that follow read the
            // case and the person from it, not from the returned object.
            var reopened = BiluFactory.GetBilu(id);
            Assert.IsType<Braderio.Bilu.Bll.BiluCore.ChildrenBilu.ThBilu>(reopened);
            Assert.Equal(BiluStateEnum.Modify, reopened.NoteState);
            Assert.Equal("问：姓名？\r\n答：张三", BaseBilu.GetWdnrPublicData());
            Assert.Equal("AJ-NET-1", BaseBilu.DataCache.AjInfo.Ajbh);
            Assert.Equal("张三", Assert.Single(BaseBilu.DataCache.RyInfoList).Xm);
            Assert.Equal("张三", Assert.Single(new RYManageBsn().GetAJRYInfo(BaseBilu.DataCache.AjInfo.Id)).Xm);
            // For a person tied to one saved record, CheckIfAlreadyRY returns "1".
            Assert.Equal("1", new RYManageBsn().CheckIfAlreadyRY(BaseBilu.DataCache.RyInfoList[0].Id));

            var list = new NetBiluRecordListBsn();
            int total;
            // The filters match parts of values: "NET" within the case number and "张" within the
            // name. Scbz "0" keeps deleted records out.
            var row = Assert.Single(list.GetAllBlListInfo(new T_BL_Search { Ajbh = "NET", Whdx = "张", Scbz = "0" }, 1, 10, out total).Result);
            Assert.Equal(new[] { id, "张三", "AJ-NET-1" }, new[] { row.Id, row.Xm, row.Ajbh });
            // Deleting only flags the record: it leaves the live list, still reopens but as
            // ReadOnly, and can be recovered.
            Assert.False(list.DeleteBlDataByBiluId(id).IsError);
            Assert.Empty(list.GetAllBlListInfo(new T_BL_Search { Scbz = "0" }, 1, 10, out total).Result);
            Assert.Equal(BiluStateEnum.ReadOnly, BiluFactory.GetBilu(id).NoteState);
            Assert.False(list.RecoveryBlDataByBiluId(id).IsError);
            Assert.Equal(id, Assert.Single(list.GetAllBlListInfo(new T_BL_Search { Scbz = "0" }, 1, 10, out total).Result).Id);

            // deleted again, its case number is taken by the case of a newer record: recovering is refused, paging keeps the true total
            Assert.False(list.DeleteBlDataByBiluId(id).IsError);
            SaveNew("AJ-NET-1", "20240201090000");
            // Error "103" refuses the recovery. With an empty search, page 2 of size 1 holds the
            // older deleted record, so the newer one fills page 1.
            Assert.Equal("103", list.RecoveryBlDataByBiluId(id).ErrorCode);
            Assert.Equal(id, Assert.Single(list.GetAllBlListInfo(new T_BL_Search(), 2, 1, out total).Result).Id);
            Assert.Equal(2, total);

            // deleting the case of the newer (live) record takes the record out of the live list
            Assert.True(new AJManageBsn().DelAJinfo(Assert.Single(list.GetAllBlListInfo(new T_BL_Search { Scbz = "0" }, 1, 10, out total).Result).Ajid));
            Assert.Empty(list.GetAllBlListInfo(new T_BL_Search { Scbz = "0" }, 1, 10, out total).Result);
        }

        [Fact]
        public void ErrorReply_ReachesTheCallerOfTheRecordList()
        {
            var list = new NetBiluRecordListBsn();
            // The server's code "8" for an unknown id is passed to the caller unchanged.
            Assert.Equal("8", list.DeleteBlDataByBiluId("no-such-record").ErrorCode);

            // UseClient is called a second time before the list request. The server answers that
            // request with code "9", and the list passes it on with a null Result instead of
            // throwing.
            UnitServerTests.UseClient(_server);
            int total;
            var rsp = list.GetAllBlListInfo(new T_BL_Search(), 1, 10, out total);
            Assert.Equal("9", rsp.ErrorCode);
            Assert.Null(rsp.Result);
        }
    }
}
