/*
 * Checks the online-only business calls against a local unit server. These cover cooperation
 * groups with notices, shared files, invitations and permission levels, then paged notices,
 * performance ranking, multi-record analysis and paged voice data. Setup matches the other online
 * test classes: each test instance starts its own server, logs in as admin and loads the
 * head-content cache. Dispose stops the server and restores GlobalParam.IsLocalNet. SaveRecord
 * puts real records on the server, so ranking and analysis have data to count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Talrilix.Braderio.Bilu.Bll.BiluAnalyst;
using Talrilix.Braderio.Bilu.Bll.BiluCooperate;
using Talrilix.Braderio.Bilu.Bll.BiluCore;
using Talrilix.Braderio.Bilu.Bll.BiluCore.Voice;
using Talrilix.Braderio.Bilu.Bll.Common;
using Talrilix.Braderio.Bilu.Bll.MessageCenter;
using Talrilix.Braderio.Bilu.Bll.Ranking;
using Talrilix.braderio.Model.Bilu.Enum;
using Talrilix.braderio.Model.Common.Core;
using Talrilix.braderio.Model.Common.Parameter;
using Talrilix.Model.Attribute;
using Talrilix.Model.Bilu.Entity;
using Talrilix.Model.BiluCooperate;
using Talrilix.Model.Voice;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseBLL.LoginModule;
using TalriLix.BaseDAL.InnerApi;
using Xunit;

namespace Talrilix.Tests
{
    /// <summary>Talrilix.Braderio.Bilu.Bll's online-only calls (cooperation, notices, ranking, analysis, voice), logged in to the unit server stand-in on a free loopback port.</summary>
    [Collection("DbSqlite")]
    public class OnlineCooperateTests : IDisposable
    {
        /// <summary>
        /// Read before the constructor body runs, so Dispose can restore the global flag as it was.
        /// </summary>
        private readonly bool _localNet = GlobalParam.IsLocalNet;
        private readonly UnitServer.Server _server = UnitServerTests.StartServer(1800);

        public OnlineCooperateTests()
        {
            UnitServerTests.UseClient(_server);
            BaseDataCache.Userinfo = new SystemLoginBsn().UserLogionNet("admin", "123456").Result;
            DataCache.BiluHeadContent();
        }

        public void Dispose()
        {
            _server.Stop();
            GlobalParam.IsLocalNet = _localNet;
        }

        /// <summary>A new talk record on a new case, one person, its content protected as the program does, saved online.</summary>
        private static string SaveRecord(string ajbh, string person, string kssj, string jssj, string content)
        {
            var bilu = BiluFactory.GetBilu(BiluTypeEnum.讯问犯罪嫌疑人);
            Assert.False(bilu.InitBiluData(new BiluEditConstructorParam { AjCode = ajbh, AjName = "网上案件", RyInfo = new T_Core_RY { Xm = person, ryjslx = "10" } }).IsError);
            BaseBilu.DataCache.BlInfo.Bllx = bilu.BiluType.GetBiluCode();
            // Kssj and Jssj are 14-digit timestamps, and their difference is the record's duration
            // that the ranking test sums; for example, 09:00 to 09:30 is 30 minutes.
            BaseBilu.DataCache.BlInfo.Kssj = kssj;
            BaseBilu.DataCache.BlInfo.Jssj = jssj;
            // Content is stored in protected form, the same as the editor produces. The analysis
            // test later reads its 问：/答： lines, separated by \r\n.
            BaseBilu.DataCache.BlInfo.Wdnr = BaseBilu.SetWdnrProtectedData(content);
            var rsp = bilu.SaveBiluData();
            Assert.False(rsp.IsError, rsp.ErrorFulMsg);
            return bilu.Blid;
        }

        [Fact]
        public void Cooperation_CreatedListedNoticeSharedFilePermissionDeleted()
        {
            var bsn = new BiluCooperateManageBsn();
            var model = new CooperateModel
            {
                cooperateName = "专案协同一", caseName = "网上案件", caseNumber = "AJ-XT-1", director = new CooperatePersonInfo { id = "1", xm = "管理员" },
                participants = new List<CooperatePersonInfo> { new CooperatePersonInfo { id = "7", xm = "张三" } }
            };
            // AddCooperate returns a map whose "id" entry is the new group's key, and every later
            // call uses that key.
            var id = bsn.AddCooperate(model)["id"];
            int total;
            // The filters match parts of names: "协同" within the group name and "张" within a
            // participant's name. A director filter with no match gives an empty list.
            var row = Assert.Single(bsn.GetCooperateDataList(1, 10, out total, new T_Cooperate_Search { CooperateName = "协同", Participants = "张" }));
            Assert.Equal(new[] { id, "管理员" }, new[] { row.id, row.creator.xm });
            Assert.Empty(bsn.GetCooperateDataList(1, 10, out total, new T_Cooperate_Search { Director = "李" }));

            Assert.True(bsn.AddNotice(id, "明早九点会商"));
            Assert.Equal("明早九点会商", Assert.Single(bsn.GetNoticesList(id).noticeList).content);
            // The file content is passed as a stream. The file list then reports 管理员 as the
            // uploader.
            Assert.True(bsn.UploadCooperateFile(id, new FileItem { FileName = "线索.txt", FileContent = new MemoryStream(Encoding.UTF8.GetBytes("共享内容")) }));
            var file = Assert.Single(bsn.GetCooperateFileDataList(1, 10, out total, id));
            Assert.Equal(new[] { "线索.txt", "管理员" }, new[] { file.fileName, file.uploader });
            // existFile is "1" once a file is shared, and onlineNum counts the single member
            // online.
            Assert.Equal("1", bsn.CheckExistBiluOrFile(id).Result["existFile"]);
            Assert.Equal(1, bsn.GetCooperateOnlileStateList(id).onlineNum);

            // director: level 0; a participant once another directs: 1; the invitation refused: 9
            Assert.Equal(0, bsn.CheckCooperateAuth(id));
            // UpdateCooperate needs the id set on the model. Swapping director and participants
            // turns the admin into a plain participant.
            model.id = id;
            model.director = new CooperatePersonInfo { id = "7", xm = "张三" };
            model.participants = new List<CooperatePersonInfo> { new CooperatePersonInfo { id = "1", xm = "管理员" } };
            Assert.True(bsn.UpdateCooperate(model));
            Assert.Equal(1, bsn.CheckCooperateAuth(id));
            // UpdateCooperateState takes the state first and the group id second, and the
            // invitation list then shows the stored state "X".
            Assert.True(bsn.UpdateCooperateState("X", id));
            Assert.Equal("X", Assert.Single(bsn.GetCooperateInvitationsList(id)).state);
            Assert.Equal(9, bsn.CheckCooperateAuth(id));

            // Files are deleted by fileId before the group itself, and afterwards the group list
            // is empty.
            Assert.True(bsn.DeleteCooperateFile(new[] { file.fileId }));
            Assert.True(bsn.DeleteCooperate(id));
            Assert.Empty(bsn.GetCooperateDataList(1, 10, out total, new T_Cooperate_Search()));
        }

        [Fact]
        public void UnknownCooperation_IsRefusedToTheCaller()
        {
            var bsn = new BiluCooperateManageBsn();
            // An unknown group id gives false or null rather than an exception, so callers must
            // test the return value.
            Assert.False(bsn.AddNotice("no-such", "公告"));
            Assert.Null(bsn.GetNoticesList("no-such"));
            Assert.False(bsn.UpdateCooperateState("S", "no-such"));
        }

        [Fact]
        public void Notices_PageAndDetail()
        {
            // The server holds three notices. Page 1 of size 2 holds N1 and N3, yet N2's detail
            // can still be fetched by id, and the message list returns the same two ids as the
            // first page.
            var bsn = new NoticeBsn();
            var page = bsn.GetNoticePage(1, 2).Result;
            Assert.Equal("3", page.TotalCount);
            Assert.Equal(new[] { "N1", "N3" }, page.AnnounceList.Select(n => n.Id));
            Assert.Equal("模板更新", bsn.GetNoticeDetail("N2").Result.NoticeTitle);
            Assert.Equal(new[] { "N1", "N3" }, bsn.GetNoticeMessageList().Select(m => m.Id));
        }

        [Fact]
        public void Ranking_CountedFromTwoSavedRecords()
        {
            // The first record lasts 30 minutes (09:00–09:30) and the second 60 minutes
            // (14:00–15:00). A one-month window that holds only the first counts 1. The
            // three-month window counts 2, with UsedTime 90 (30 + 60), MostUsedTime 60, and the
            // start of the 60-minute record as MostUsedTimeBeginDate.
            SaveRecord("AJ-PM-1", "张三", "20240110090000", "20240110093000", "问：姓名？\r\n答：张三");
            SaveRecord("AJ-PM-2", "李四", "20240305140000", "20240305150000", "问：姓名？\r\n答：李四");
            var bsn = new DataRankingBsn();
            Assert.Equal("1", bsn.GetPerformanceInfo("2024-01-01", "2024-01-31").Result.BiluTotal);
            var all = bsn.GetPerformanceInfo("2024-01-01", "2024-03-31").Result;
            Assert.Equal(new[] { "2", "2", "90", "60", "20240305140000" }, new[] { all.BiluTotal, all.JwBiluTotal, all.UsedTime, all.MostUsedTime, all.MostUsedTimeBeginDate });
            // Both records were saved under the one admin login, so the ranking list has a single
            // row: 管理员 with "2".
            var rank = Assert.Single(all.BiluLxCountList);
            Assert.Equal(new[] { "管理员", "2" }, new[] { rank.Mc, rank.TotalBl });
        }

        [Fact]
        public void Analysis_OfTwoRecords()
        {
            // Both records share a case and the question 当晚在哪？. The result lists questions in
            // order of first appearance, and each answer is labelled with the name of the person
            // who gave it.
            var first = SaveRecord("AJ-FX-1", "张三", "20240110090000", "20240110093000", "问：姓名？\r\n答：张三\r\n问：当晚在哪？\r\n答：在家");
            var second = SaveRecord("AJ-FX-1", "李四", "20240111090000", "20240111093000", "问：当晚在哪？\r\n答：在家");
            var bsn = new BiluAnalystManageBsn();
            // Record ids go in as one comma-separated string.
            var result = bsn.GetAllBiluAnalystInfo(first + "," + second);
            Assert.Equal(new[] { "姓名？", "当晚在哪？" }, result.Select(r => r.Question));
            Assert.Equal(new[] { "张三:在家", "李四:在家" }, result[1].AnswerList.Select(a => a.Thdx + ":" + a.Hdnr));
            int total;
            // Running the analysis also leaves a log row: Fxbls is "2" for the two records and
            // Lswts is "1". The two trailing filters are passed empty.
            var log = Assert.Single(bsn.GetAllBiluAnalystInfo(1, 10, out total, "", ""));
            Assert.Equal(new[] { "2", "1" }, new[] { log.Fxbls, log.Lswts });
        }

        [Fact]
        public void VoiceData_SavedAndListedWithPaging()
        {
            var bsn = new NetVoiceBsn();
            foreach (var name in new[] { "1.wav", "2.wav", "3.wav" })
            {
                // Three files go to BL-V and one to another record, so filtering by Blid must
                // leave three.
                Assert.True(bsn.SaveVoiceData(new T_YY_Data { Blid = "BL-V", YYWJMC = name, Sc = "12" }));
            }
            Assert.True(bsn.SaveVoiceData(new T_YY_Data { Blid = "BL-OTHER", YYWJMC = "x.wav" }));
            int total;
            // Page 2 of size 2 over three rows holds only the third file, while total still
            // reports 3.
            var page = bsn.GetVoiceDataList("BL-V", 2, 2, out total);
            Assert.Equal(3, total);
            Assert.Equal("3.wav", Assert.Single(page).YYWJMC);
        }
    }
}
