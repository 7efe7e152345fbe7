/*
 * Opens the local database and, when a unit server is configured, builds the API client used for
 * networked calls. InitDbAndApi checks for the database file under the startup folder, initializes
 * DbSqlite and then calls InitUnitServer. InitUnitServer reads the local settings and requires
 * system.ini. It derives the API URL from that file's UnitServerUrl entry and creates
 * DbServer.ApiClient from the AppKey and AppSecret settings. Failures come back as a BllResponse
 * with error code 998.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseBLL.LocalRequest;
using TalriLix.BaseBLL.Model.Entity;
using TalriLix.BaseDAL;
using TalriLix.BaseDAL.InnerApi;

namespace TalriLix.BaseBLL.LoginModule
{
    public class SystemIniFile
    {
        public static BllResponse InitDbAndApi(string dbName = "fdnetData.db", string password = "")
        {
            // A null or empty name falls back to the default file name.
            if (string.IsNullOrEmpty(dbName))
                dbName = "fdnetData.db";

            var dbFileName = Path.Combine(Application.StartupPath, dbName);
            // A missing file returns here, before the database or the API client is touched.
            if (!File.Exists(dbFileName))
            {
                return new BllResponse
                {
                    ErrorCode = "998",
                    ErrorMsg = "系统数据库文件不存在。",
                    ErrorFulMsg = "系统数据库文件不存在。" + dbFileName
                };
            }
            DbSqlite.InitDb(dbFileName, password);
            return InitUnitServer();
        }


        public static BllResponse InitUnitServer()
        {
            //单位服务配置
            var sysSetBsn = new SysSettingDao();
            var sysSetting = sysSetBsn.GetLocalSettings();

            var iniFileName = Path.Combine(GlobalParam.PathCfg, "system.ini"); //必需要有，用于联网状态下识别本地服务器地址
            var initFile = new IniCapture(iniFileName);
            if (!initFile.ExistIniFile())
            {
                //这是严重致命错误
                return new BllResponse
                {
                    ErrorCode = "998",
                    ErrorMsg = "system.ini配置文件找不到。",
                    ErrorFulMsg = "system.ini配置文件找不到。" + iniFileName
                };
            }

            var unitServer = initFile.IniReadValue("UnitServer", "UnitServerUrl");
            // With no unit server URL, a plain new BllResponse is returned, and ApiClient and
            // UnitServerUrl are not assigned.
            if (string.IsNullOrEmpty(unitServer))
            {
                //没有配置单位服务时不需要做联网相关的任何工作
                return new BllResponse();
            }

            if (unitServer.EndsWith("/"))
            {
                unitServer += "api";
            }
            else
            {
                unitServer += "/api";
            }
            GlobalParam.UnitServerContextUrl = unitServer.Replace("/rest/api", "");//此处用于检测单位服务的状态
            var url = unitServer;


            // Find returns the first setting with SoftType API and the matching ProKey. If either
            // setting is missing, error 998 is returned and neither ApiClient nor UnitServerUrl is
            // assigned.
            var clientKey = sysSetting.Find(c => c.SoftType == "API" && c.ProKey == "AppKey");
            var clientSecret = sysSetting.Find(c => c.SoftType == "API" && c.ProKey == "AppSecret");

            if (clientKey == null || clientSecret == null)
            {
                //这是严重致命错误
                return new BllResponse
                {
                    ErrorCode = "998",
                    ErrorMsg = "单位服务接口秘钥信息缺失。",
                    ErrorFulMsg = "单位服务接口秘钥信息缺失。"
                };
            }

            // The API URL is followed by ?{0} as a format placeholder in the address handed to the
            // client.
            DbServer.ApiClient = new ServerClient(url + "?{0}", clientKey.ProValue, clientSecret.ProValue, PostUrlStyle.NameValueCollection);

            GlobalParam.UnitServerUrl = url;//逻辑库服务URL
            return new BllResponse();
        }
    }
}
