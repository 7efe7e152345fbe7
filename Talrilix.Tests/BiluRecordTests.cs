/*
 * Integration tests for bilu records in local mode. Records are created through BiluFactory and
 * saved, then reopened, auto-saved, listed, deleted, recovered and exported. BaseBilu.DataCache is
 * static and holds the record most recently created or loaded, so the assertions read it after
 * each save or GetBilu. The DbSqlite collection keeps these tests from running in parallel with
 * other tests in that collection, since they share the database and static caches.
 */
using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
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
using Xunit;

namespace Talrilix.Tests
{
    /// <summary>
    /// The bilu record of Talrilix.Braderio.Bilu.Bll, local mode, after the start as the program makes it:
    /// BiluTests' scratch database, then the settings and base cache, the login user and DataCache.InitCache.
    /// </summary>
    [Collection("DbSqlite")]
    public class BiluRecordTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the scratch database exists
        /// before the caches below are loaded; Dispose hands cleanup back to it.
        /// </summary>
        private readonly BiluTests _db = new BiluTests();

        public BiluRecordTests()
        {
            BaseDataCache.InitSysSetting();
            BaseDataCache.InitDataCache();
            BaseDataCache.Userinfo = new TalriLix.BaseBLL.Model.Entity.Userinfo { UserID = "1", UserName = "admin" };
            DataCache.InitCache();
        }

        public void Dispose() => _db.Dispose();

        /// <summary>A new record from the factory with case, person and content, saved.</summary>
        private static BaseBilu NewSavedRecord(BiluTypeEnum type, string ajbh)
        {
            var bilu = BiluFactory.GetBilu(type);
            // InitBiluData has to succeed first, because the fields set next live in
            // BaseBilu.DataCache.BlInfo, which it prepares.
            Assert.False(bilu.InitBiluData(new BiluEditConstructorParam
            {
                AjCode = ajbh, AjName = "张三违纪案", Afsj = "20240101120000",
                RyInfo = new T_Core_RY { Xm = "张三", Xb = "1", Zjhm = "110101198005030011", ryjslx = "10" }
            }).IsError);
            // Bllx is the type's code; the reopen test checks that the record comes back as the
            // matching subclass.
            BaseBilu.DataCache.BlInfo.Bllx = type.GetBiluCode();
            BaseBilu.DataCache.BlInfo.Whdd = "第一谈话室";
            BaseBilu.DataCache.BlInfo.Kssj = "20240102030405";
            BaseBilu.DataCache.BlInfo.Jssj = "20240102043005";
            // Content is stored through SetWdnrProtectedData and read back with GetWdnrPublicData,
            // and the round trip has to return the same text.
            BaseBilu.DataCache.BlInfo.Wdnr = BaseBilu.SetWdnrProtectedData("问：你叫什么名字？\n答：张三。");
            var resp = bilu.SaveBiluData();
            // The error text goes into the assert message, so a failed save shows its reason.
            Assert.False(resp.IsError, resp.ErrorMsg + resp.ErrorFulMsg);
            return bilu;
        }

        [Fact]
        public void NewRecord_SavesAsNewThenModifiesAndReopensById()
        {
            var bilu = NewSavedRecord(BiluTypeEnum.ScThBl, "AJ-1");
            // After the first save the record is in Modify state, and a second save succeeds in
            // that state.
            Assert.Equal(BiluStateEnum.Modify, bilu.NoteState);
            BaseBilu.DataCache.BlInfo.Whdd = "第二谈话室";
            Assert.False(bilu.SaveBiluData().IsError);

            // GetBilu by id reloads the static DataCache, so the following asserts read the
            // reopened record, including the changed Whdd.
            var reopened = BiluFactory.GetBilu(bilu.Blid);
            Assert.IsType<Talrilix.Braderio.Bilu.Bll.BiluCore.ChildrenBilu.ScThBilu>(reopened);
            Assert.Equal(BiluStateEnum.Modify, reopened.NoteState);
            Assert.Equal("第二谈话室", BaseBilu.DataCache.BlInfo.Whdd);
            Assert.Equal("AJ-1", BaseBilu.DataCache.AjInfo.Ajbh);
            Assert.Equal("张三", Assert.Single(BaseBilu.DataCache.RyInfoList).Xm);
            Assert.Equal("问：你叫什么名字？\n答：张三。", BaseBilu.GetWdnrPublicData());
        }

        [Fact]
        public void AutoSave_SaveGetThenClearMovesToHistory()
        {
            // A random account name keeps this test's temp and history files apart from those of
            // other runs.
            var account = Guid.NewGuid().ToString("N");
            var bilu = NewSavedRecord(BiluTypeEnum.ThBl, "AJ-1");
            var autoSave = new AutoSaveBilu();

            Assert.False(autoSave.SaveTempBilu(account, BaseBilu.DataCache).IsError);
            // The temp copy holds the whole DataCache, and its BlInfo.Id has to be the saved
            // record's Blid.
            Assert.Equal(bilu.Blid, autoSave.GetTempBilu(account).Result.BlInfo.Id);
            Assert.False(autoSave.ClearTempBilu(account).IsError);
            Assert.Null(autoSave.GetTempBilu(account).Result);
            // the run folder's output/autosave, beside bin (GlobalParam.PathMain)
            var history = Path.Combine(GlobalParam.PathMain, "output", "autosave", "_autosavehistory");
            // Exactly one match: clearing moves the temp copy into a single history file named by
            // account and Blid.
            Assert.Single(Directory.GetFiles(history, account + "+" + bilu.Blid + "+*.txt"));
        }

        [Fact]
        public void RecordList_PagesDeletesRecovers_RecoverRefusedWhenCaseNumberTaken()
        {
            var first = NewSavedRecord(BiluTypeEnum.ThBl, "AJ-1");
            var firstAj = BaseBilu.DataCache.AjInfo.Id;
            NewSavedRecord(BiluTypeEnum.JmThBl, "AJ-2");
            var list = new LocalBiluRecordListBsn();
            // After a delete the record drops out of this filter, and after recovery it returns.
            var live = new T_BL_Search { Scbz = "0" };
            int total;
            // With arguments 2 and 1 one record comes back, while total still counts both.
            Assert.Single(list.GetAllBlListInfo(live, 2, 1, out total).Result);
            Assert.Equal(2, total);

            Assert.False(list.DeleteBlDataByBiluId(first.Blid).IsError);
            Assert.Equal("AJ-2", Assert.Single(list.GetAllBlListInfo(live, 1, 10, out total).Result).Ajbh);
            Assert.False(list.RecoveryBlDataByBiluId(first.Blid).IsError);
            Assert.Equal(2, list.GetAllBlListInfo(live, 1, 10, out total).Result.Count);

            var aj = new AJManageBsn();
            // Deleting the first case and adding another with the same Ajbh makes recovery fail
            // with error code 103, because the case number is now taken.
            Assert.True(aj.DelAJinfo(firstAj));
            Assert.True(aj.AddAJinfo(new T_Core_AJ { Id = "a9", Ajbh = "AJ-1", Ajmc = "新案", Yyz = "1", Scbz = "0" }));
            Assert.Equal("103", list.RecoveryBlDataByBiluId(first.Blid).ErrorCode);
        }

        [Fact]
        public void DeletedRecord_OpensReadOnlyAndRefusesToSave()
        {
            var bilu = NewSavedRecord(BiluTypeEnum.SlThBl, "AJ-1");
            Assert.False(new LocalBiluRecordListBsn().DeleteBlDataByBiluId(bilu.Blid).IsError);

            var reopened = BiluFactory.GetBilu(bilu.Blid);
            // A deleted record reopens as ReadOnly, and SaveBiluData throws instead of returning
            // an error response.
            Assert.Equal(BiluStateEnum.ReadOnly, reopened.NoteState);
            Assert.Equal("查看状态不能保存数据。", Assert.Throws<Exception>(() => reopened.SaveBiluData()).Message);
        }

        [Fact]
        public void Export_WordAndFrxFromTemplatesThePackPlacesFor008()
        {
            // The template pack run by the build, with this test host's run folder (PathMain).
            var root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(root.FullName, "Talrilix.sln"))) root = root.Parent;
            // The loop above walks up from the run folder to the one holding Talrilix.sln, so this
            // test has to run inside the source tree.
            var templates = Path.Combine(root.FullName, "Talrilix.Report", "Templates");
            var pack = Directory.GetFiles(Path.Combine(templates, "Pack", "bin"), "TemplatePack.exe", SearchOption.AllDirectories).First();
            // Removes BiluWord and BiluFrx folders placed earlier, so the export uses templates
            // placed by this run.
            foreach (var placed in new[] { "BiluWord", "BiluFrx" }.Select(f => Path.Combine(GlobalParam.PathMain, "data", f)).Where(Directory.Exists))
                Directory.Delete(placed, true);
            // Runs the pack tool in-process with the template folder and PathMain as its
            // arguments, and exit code 0 means success.
            Assert.Equal(0, AppDomain.CurrentDomain.ExecuteAssembly(pack, new[] { templates, GlobalParam.PathMain }));

            var bilu = NewSavedRecord(BiluTypeEnum.ThBl, "AJ-1");
            // Both Word exports below write to this same unique temp path.
            var doc = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".doc");
            var word = bilu.ExportWordReport(doc);
            Assert.False(word.IsError, word.ErrorMsg + word.ErrorFulMsg);
            using (var wd = WordprocessingDocument.Open(doc, false))
            {
                // The .doc output is opened with the Open XML SDK, so the export must write
                // WordprocessingML despite the extension.
                var text = wd.MainDocumentPart.Document.Body.InnerText;
                Assert.Contains("姓名：张三", text);
                Assert.Contains("地点：第一谈话室", text);
                Assert.Contains("问：你叫什么名字？", text);
            }
            // Clearing ryjslx checks that the export still fills in the name without that field.
            BaseBilu.DataCache.RyInfoList[0].ryjslx = null;
            word = bilu.ExportWordReport(doc);
            Assert.False(word.IsError, word.ErrorMsg + word.ErrorFulMsg);
            using (var wd = WordprocessingDocument.Open(doc, false))
                Assert.Contains("姓名：张三", wd.MainDocumentPart.Document.Body.InnerText);

            var frx = bilu.CreateFrxReport();
            Assert.False(frx.IsError, frx.ErrorMsg);
            var pdf = Path.ChangeExtension(doc, ".pdf");
            // Prepare builds the report pages, and it has to run before Export writes them to the
            // PDF.
            frx.Result.Prepare();
            frx.Result.Export(new FastReport.Export.Pdf.PDFExport(), pdf);
            // The answer text is searched for in the raw text of the PDF file.
            Assert.Contains("答：张三。", File.ReadAllText(pdf));
        }
    }
}
