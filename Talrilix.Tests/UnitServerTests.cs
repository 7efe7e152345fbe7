/*
 * Tests signing, log-in and session takeover, expired-session renewal, code-table sync, version
 * queries and log upload against UnitServer.Server instances on loopback ports. xunit builds a new
 * instance per test, so each test gets its own server with 1800 s sessions from the constructor,
 * stopped in Dispose. Tests that need other session lifetimes or seed data start extra servers
 * with StartServer and stop them in finally. UseClient switches the global state to online mode
 * and sets DbServer.ApiClient, so the business classes under test send their requests to the
 * chosen server; tests swap clients by assigning DbServer.ApiClient again, and nothing here
 * restores that state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseBLL.LocalRequest;
using TalriLix.BaseBLL.LoginModule;
using TalriLix.BaseBLL.Model.Entity;
using TalriLix.BaseBLL.Model.Entity.SysTable;
using TalriLix.BaseBLL.SysTableSync;
using TalriLix.BaseBLL.Update;
using TalriLix.BaseBLL.UserConfig;
using TalriLix.BaseDAL;
using TalriLix.BaseDAL.InnerApi;
using Xunit;
using ExceptionReport = TalriLix.BaseBLL.ExceptionReport.ExceptionReport;

namespace Talrilix.Tests
{
    /// <summary>The online jobs of the frame against the unit server stand-in (stubs/UnitServer) on a free loopback port.</summary>
    [Collection("DbSqlite")]
    public class UnitServerTests : IDisposable
    {
        /// <summary>
        /// Key and secret come from the server's defaults, so client signatures are accepted unless
        /// a test changes one.
        /// </summary>
        private const string Key = UnitServer.Program.DefaultAppKey;
        private const string Secret = UnitServer.Program.DefaultAppSecret;
        private readonly UnitServer.Server _server;
        private readonly string _url;

        public UnitServerTests()
        {
            _server = StartServer(1800);
            // The {0} placeholder is left in the URL; the clients are given it as a template.
            _url = "http://127.0.0.1:" + _server.Port + "/rest/api?{0}";
        }

        public void Dispose()
        {
            _server.Stop();
        }

        internal static UnitServer.Server StartServer(int sessionSeconds, string seed = null)
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            // Each server gets a new GUID folder under the temp path and shares the files folder;
            // the seed defaults to seed.json beside the tests.
            var server = new UnitServer.Server(LoopbackPort.Free(), seed ?? Path.Combine(dir, "seed.json"), Key, Secret, sessionSeconds,
                Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")), Path.Combine(dir, "files"));
            server.Start();
            return server;
        }

        /// <summary>Online mode as LoginProcess sets it, with DbServer.ApiClient on the given stand-in.</summary>
        internal static ServerClient UseClient(UnitServer.Server server)
        {
            GlobalParam.IsLocalNet = false;
            GlobalParam.ConnectStatus = true;
            // Records the calling thread as the main thread, and clears the logged-in account.
            GlobalParam.MainThreadId = Thread.CurrentThread.ManagedThreadId;
            GlobalParam.LoginAccount = null;
            // A new client holds no session; an earlier client keeps its own, which lets tests log
            // in twice.
            var client = new ServerClient("http://127.0.0.1:" + server.Port + "/rest/api?{0}", Key, Secret, PostUrlStyle.NameValueCollection);
            DbServer.ApiClient = client;
            return client;
        }

        internal static Dictionary<string, object> LoginParams(string password, string kickOut)
        {
            return new Dictionary<string, object> { { "ApiName", "loginPwd" }, { "loginId", "admin" }, { "password", password }, { "kickOut", kickOut } };
        }

        [Fact]
        public void WrongAppSecret_IsRefusedBySign()
        {
            var client = new InnerApiClient(_url, Key, "not-the-secret", PostUrlStyle.MethodInUrl);
            // A wrong secret fails the signature check with code "1" and leaves no session id.
            Assert.Equal("1", client.InitRequest().ErrorCode);
            Assert.Null(client.SessionId);
        }

        [Fact]
        public void EncryptedCompressedLogin_RoundTrips_AndTakeOverKicksTheOldSession()
        {
            var first = new InnerApiClient(_url, Key, Secret, PostUrlStyle.MethodInUrl);
            Assert.False(first.InitRequest().IsError);
            // A wrong password gives code "8"; the right one returns the user with UserName
            // "admin".
            Assert.Equal("8", first.Execute(LoginParams("wrong", "0"), EncryptOption.Both, null, 10).ErrorCode);
            var ok = first.Execute(LoginParams("123456", "0"), EncryptOption.Both, true, null, 10);
            Assert.False(ok.IsError, ok.ErrorFulMsg);
            Assert.Equal("admin", (string)ok.Result["user"]["UserName"]);

            var second = new InnerApiClient(_url, Key, Secret, PostUrlStyle.MethodInUrl);
            second.InitRequest();
            // A second log-in of the same account gives "103" with kickOut "0"; with "1" it takes
            // over.
            Assert.Equal("103", second.Execute(LoginParams("123456", "0"), EncryptOption.Both, null, 10).ErrorCode);
            Assert.False(second.Execute(LoginParams("123456", "1"), EncryptOption.Both, null, 10).IsError);
            var query = new Dictionary<string, object> { { "ApiName", "queryUserUnionConfig" } };
            // After the takeover the first client's session is refused with code "5" while the
            // second works.
            Assert.Equal("5", first.Execute(query, EncryptOption.Both, null, 10).ErrorCode);
            Assert.False(second.Execute(query, EncryptOption.Both, null, 10).IsError);
        }
    
        [Fact]
        public void NetLogin_WrongPassword_KickOutRetry_Logout()
        {
            var bsn = new SystemLoginBsn();
            var first = UseClient(_server);
            Assert.Equal("用户名或密码错误", bsn.UserLogionNet("admin", "bad").ErrorMsg);
            Assert.Equal("管理员", bsn.UserLogionNet("admin", "123456").Result.Name);

            // UseClient replaces DbServer.ApiClient, so the same bsn now logs in through the
            // second client.
            var second = UseClient(_server);
            Assert.Equal("103", bsn.UserLogionNet("admin", "123456").ErrorCode);
            // Logging out the first session frees the account, so the second logs in without
            // takeover.
            DbServer.ApiClient = first;
            Assert.False(bsn.UserLogout().IsError);
            DbServer.ApiClient = second;
            Assert.False(bsn.UserLogionNet("admin", "123456").IsError);

            UseClient(_server);
            Assert.Equal("103", bsn.UserLogionNet("admin", "123456").ErrorCode);
            // The third argument "1" takes the account over from the second client.
            Assert.False(bsn.UserLogionNet("admin", "123456", "1").IsError);
        }

        [Fact]
        public void DoSync_AppliesOnlyAskedAndChangedTables()
        {
            var db = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
            try
            {
                // A file database so both tables and the version table persist across the sync
                // calls.
                DbSqlite.InitDb(db, "");
                DbSqlite.ExecuteNonQuery(new List<string>
                {
                    "create table t_dm_version(table_name text, ver text, update_time text)",
                    "create table T_SYS_SETTING(ID text, SOFT_TYPE text, PRO_KEY text, PRO_VALUE text, REMARK text)",
                    "create table DM_BZ_XB(BH varchar(10), MC varchar(50), XH integer)",
                    "insert into t_dm_version values('T_SYS_SETTING', '0', ''), ('DM_BZ_XB', '0', '')"
                });
                UseClient(_server);
                // Syncing with a list touches only the listed table: T_SYS_SETTING gets 3 rows,
                // DM_BZ_XB stays empty.
                Assert.False(new SysTableBsn().DoSync(new List<string> { "T_SYS_SETTING" }).IsError);
                Assert.Equal(3L, DbSqlite.ExecuteScalar("select count(*) from T_SYS_SETTING"));
                Assert.Equal(0L, DbSqlite.ExecuteScalar("select count(*) from DM_BZ_XB"));

                Assert.False(new SysTableBsn().DoSync().IsError);
                // Local edits to both tables, but only T_SYS_SETTING's version is changed;
                // DM_BZ_XB keeps the version of the last sync.
                DbSqlite.ExecuteNonQuery("update DM_BZ_XB set MC = 'local'; delete from T_SYS_SETTING; update t_dm_version set ver = 'old' where table_name = 'T_SYS_SETTING'");
                Assert.False(new SysTableBsn().DoSync().IsError);
                Assert.Equal(3L, DbSqlite.ExecuteScalar("select count(*) from T_SYS_SETTING"));
                // The sync reloads T_SYS_SETTING to 3 rows and leaves DM_BZ_XB's three local edits
                // in place.
                Assert.Equal(3L, DbSqlite.ExecuteScalar("select count(*) from DM_BZ_XB where MC = 'local'"));

                // The value "1.5" goes into an integer column; SQLite keeps it as 1.5 since it
                // isn't a whole number, and it reads back as text "1.5".
                var decimalRow = new ConfigSyncResponseItem { TableName = "DM_BZ_XB", Content = "[{\"BH\":\"9\",\"MC\":\"未说明\",\"XH\":\"1.5\"}]" };
                Assert.False(new SysTableDao().UpdateLocalData(decimalRow).IsError);
                Assert.Equal("1.5", DbSqlite.ExecuteScalar("select cast(XH as text) from DM_BZ_XB"));
            }
            finally
            {
                // Switching to an in-memory database releases the file so it can be deleted.
                DbSqlite.InitDb(":memory:", null);
                File.Delete(db);
            }
        }

        [Fact]
        public void UpdateQuery_OffersNewerVersionFromUnitServerAndCentre_OrNone()
        {
            UseClient(_server);
            bool now = false;
            string version = null, remark = null;
            var manage = new SystemVersionManage();
            // Returns the download URL on the unit server and fills the version "01.00.01".
            var url = manage.queryNewVersion("JWS", ref now, ref version, ref remark);
            Assert.Equal("http://127.0.0.1:" + _server.Port + "/download/TalrilixSetup.exe", url);
            Assert.Equal("01.00.01", version);

            var messages = new List<SystemMessage>();
            // The centre URL points at the same server, which must offer the same URL and fill
            // messages from the seed's notices.
            GlobalParam.TalrilixCenterUrl = "http://127.0.0.1:" + _server.Port;
            try
            {
                Assert.Equal(url, manage.queryNewVersionFromManageServer("JWS", ref now, ref version, ref remark, ref messages));
            }
            finally
            {
                GlobalParam.TalrilixCenterUrl = null;
            }

            var seed = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json")));
            Assert.Equal(seed["notices"].Select(n => (string)n["title"]), messages.Select(m => m.title));
            // A seed whose upgrade version equals the current version makes the query return an
            // empty string.
            seed["upgrade"]["version"] = manage.getCurrentVersion();
            var seedFile = Path.GetTempFileName();
            File.WriteAllText(seedFile, seed.ToString());
            var older = StartServer(1800, seedFile);
            try
            {
                UseClient(older);
                Assert.Equal("", manage.queryNewVersion("JWS", ref now, ref version, ref remark));
            }
            finally
            {
                older.Stop();
                File.Delete(seedFile);
            }
        }

        [Fact]
        public void ExpiredSession_RenewsThroughReloginFormAndResendsOnce()
        {
            // One server with 1 s sessions and one with lifetime 0.
            var shortLived = StartServer(1);
            var neverLives = StartServer(0);
            try
            {
                var client = UseClient(shortLived);
                Assert.False(new SystemLoginBsn().UserLogionNet("admin", "123456").IsError);
                GlobalParam.LoginAccount = "admin";
                var sid = client.SessionId;
                // 1.5 s outlasts the 1 s session, so the next request meets an expired session.
                Thread.Sleep(1500);
                // A Forms timer ticks only while a message loop runs on this thread, so it fires
                // during the call below; it polls every 100 ms for the relogin form, then types
                // the password and clicks login.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<TimeoutReloginForm>().FirstOrDefault();
                    if (form == null) return;
                    timer.Stop();
                    form.Controls.Find("txtPassword", true)[0].Text = "123456";
                    ((Button)form.Controls.Find("btnLogin", true)[0]).PerformClick();
                };
                timer.Start();
                Assert.True(new UserConfigUnionBsn().UpdateUserConfig(new UserConfig<int> { Type = "fontSize", Value = 14 }));
                // The renewed session has a new id, and the update was sent once more and applied:
                // the cache reads 14.
                Assert.NotEqual(sid, client.SessionId);
                Assert.Equal(14, new UserConfigUnionBsn().GetUserConfigCache<int>("fontSize"));
                // A second update goes through on the renewed session.
                Assert.True(new UserConfigUnionBsn().UpdateUserConfig(new UserConfig<int> { Type = "fontSize", Value = 16 }));
                Assert.Equal(16, new UserConfigUnionBsn().GetUserConfigCache<int>("fontSize"));

                UseClient(neverLives);
                // On the server with lifetime 0 a request gives code "2".
                Assert.Equal("2", DbServer.ApiClient.Execute(new Dictionary<string, object> { { "ApiName", "queryUserUnionConfig" } }).ErrorCode);
            }
            finally
            {
                shortLived.Stop();
                neverLives.Stop();
            }
        }

        [Fact]
        public void ExportedLogs_AreUploaded()
        {
            var root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "Logs", "Info"));
            // Today's log file, so the export range of today only includes it.
            File.WriteAllText(Path.Combine(root, "Logs", "Info", DateTime.Now.ToString("yyyyMMdd") + ".log"), "log line");
            try
            {
                UseClient(_server);
                // The logged-in user is stored in BaseDataCache for the upload.
                BaseDataCache.Userinfo = new SystemLoginBsn().UserLogionNet("admin", "123456").Result;
                var report = new ExceptionReport(Path.Combine(root, "Logs"));
                // ExportLog returns the zip file name relative to root.
                var zip = Path.Combine(root, report.ExportLog(root, DateTime.Now.Date, DateTime.Now.Date).Result);
                var code = report.UploadLog(zip, new Dictionary<string, string> { { "uploadtype", "2" }, { "realname", "" }, { "username", "admin" }, { "userphone", "" } });
                // UploadLog returns a code; the server's upload store maps it to the received
                // file, which must equal the zip byte for byte.
                Assert.Equal(File.ReadAllBytes(zip), File.ReadAllBytes(_server.Store.Uploads[code]));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
