/*
 * Runs the client's startup and login sequence and stores its results in GlobalParam and
 * BaseDataCache. LoginBeforeProcess does these steps in order: configure log4net, read the
 * version, set up the database and API, probe the center server, sync the settings table when
 * online, then load the settings cache and read the center values. InitDataCache fills the main
 * cache after login. LoginAfterProcess reads BaseDataCache.SysSetting, which LoginBeforeProcess
 * loads, so it must run after that.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseBLL.LoginModule;
using TalriLix.BaseBLL.Model.Entity;
using TalriLix.BaseBLL.SysTableSync;
using TalriLix.BaseUtils;
using log4net.Config;
using System.IO;

namespace TalriLix.BaseUI.LoginModule
{
    public class LoginProcess
    {
        /// <summary>
        /// 这个方法用于判断本次登录的工作站主机是否在线。在线则设置静态变量为false
        /// </summary>
        /// <param name="dbName"></param>
        public static void LoginBeforeProcess(string dbName = "",string password="")
        {
            // If logging cannot be configured, the user has already seen a message box and the
            // rest of the startup is skipped.
            if (!InitLog()) return;
            //赋值当前系统版本
            GlobalParam.SoftVersion = TalriLix.BaseBLL.Update.SystemVersionManage.getVersion("");
            //初始化数据库
            InitDbAndApi(dbName,password);
            //输出未连接中心
            if (string.IsNullOrEmpty(GlobalParam.UnitServerUrl))
            {
                GlobalParam.IsLocalNet = true;
                GlobalParam.ConnectStatus = false;
            }
            // Only this TCP probe decides the final IsLocalNet and ConnectStatus values.
            if (new TcpConnectCheck().InternetCheck(GlobalParam.UnitServerContextUrl,3000))
            {
                GlobalParam.IsLocalNet = false;
                GlobalParam.ConnectStatus = true;
            }
            else
            {
                GlobalParam.IsLocalNet = true;
                GlobalParam.ConnectStatus = false;
            }
			// The settings table is synced only when the center is reachable. Sync errors are only
			// logged, so login goes on with the local copy.
			if (!GlobalParam.IsLocalNet && GlobalParam.ConnectStatus)
            {
                List<string> tableName = new List<string>();
                tableName.Add("T_SYS_SETTING");
                DoSysTableSync(tableName);
            }
            //中心访问地址
            //加载设置
            BaseDataCache.InitSysSetting();
            // Find returns the first matching Init row, and ?. leaves the value null when there is
            // no such row.
            GlobalParam.TalrilixCenterUrl = BaseDataCache.SysSetting.Find(x=>x.SoftType=="Init"&&x.ProKey=="GLZXURL")?.ProValue;
            GlobalParam.SoftType = BaseDataCache.SysSetting.Find(x => x.SoftType == "Init" && x.ProKey == "SoftType")?.ProValue;
        }

        public static void LoginAfterProcess()
        {
            // Any SoftType matches here. If the key is missing, ScreenSaverTime keeps its current
            // value.
            var value = BaseDataCache.SysSetting.Find(x => x.ProKey == "SystemSaverTime")?.ProValue;
            if (value != null)
            {
                // A value such as "300" gives 300. A value that is not a number makes Parse throw,
                // and nothing here catches it.
                GlobalParam.ScreenSaverTime = Int32.Parse(value);
            }
        }

        public static BllResponse InitDataCache(Userinfo userinfo)
        {
            //初始化缓存数据
            try
            {
                Logger.Info("登录完成,开始加载初始化数据");
                BaseDataCache.InitDataCache();
                // The user is stored only after the cache loads. If loading throws, Userinfo is
                // not assigned.
                BaseDataCache.Userinfo = userinfo;
                return new BllResponse();
            }
            catch (Exception ex)
            {
                Logger.Fatal("InitDataCache" + ex);
                // Callers receive code "998" with the full exception text in ErrorFulMsg.
                return new BllResponse { ErrorMsg = "加载初始化信息失败，系统无法运行！", ErrorFulMsg = ex.ToString(), ErrorCode = "998" };
            }
        }


        /// <summary>
        /// 初始化日志服务
        /// </summary>
        private static bool InitLog()
        {
            try
            {
                string filePath = System.Windows.Forms.Application.StartupPath;
                filePath = Path.Combine(filePath, "log4net.config");
                // The config file must sit beside the executable. A missing file returns false,
                // and LoginBeforeProcess stops.
                if (!File.Exists(filePath))
                {
                    MessageBoxEx.Show(string.Format("日志模块配置文件不存在[{0}]", filePath));
                    return false;
                }
                XmlConfigurator.Configure(new FileInfo(filePath));
                return true;
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("初始化日志模块失败：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 初始化数据库与API连接
        /// </summary>
        private static void InitDbAndApi(string dbName = "",string passWord="")
        {
            Logger.Info("Program => 开始初始化DB与API。");
            var result = SystemIniFile.InitDbAndApi(dbName,passWord);
            if (result.IsError)
            {
                Logger.Error("初始化DB与API失败：" + result.ErrorFulMsg);
                Logger.Info("Program => 初始化DB与API失败。");
                MessageBoxEx.Show(result.ErrorMsg + "\n系统版本号：V" + GlobalParam.SoftVersion, "系统初始化", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Exit ends the whole process, so callers never see a return from a failed setup.
                Environment.Exit(0);
            }
        }
        /// <summary>
        /// 登录前,检查基础数据表是否同步
        /// </summary>
        /// <param name="tableName"></param>
        public static void DoSysTableSync(List<string> tableName=null)
        {
            Logger.Info("Program => 开始检测并同步基础数据表。");
            var result = new SysTableBsn().DoSync(tableName);
            if (result.IsError)
            {
                Logger.Error("同步基础数据表：" + result.ErrorFulMsg);
            }
        }
    }
}
