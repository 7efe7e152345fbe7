/*
 * Starts the desktop client. Main sets global parameters, runs BeforeLogin, then shows the update
 * query dialog and the login dialog. After login it stores the user, runs post-login processing
 * and cache setup, and starts connection checking outside local-network mode. It starts IM when
 * configured and runs the message loop on the main form. A cancelled login ends the program before
 * any of these later steps.
 */
using System;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Talrilix.braderio.Model.Bilu.Constant;
using Talrilix.Braderio.Bilu.Bll.Common;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseDAL;
using Talrilix.IM.Realization;
using TalriLix.BaseUI;
using TalriLix.BaseUI.LoginModule;
using TalriLix.BaseUI.SimpleFrame;
using TalriLix.BaseUI.UpdateForm;
using TalriLix.BaseUtils;

namespace Talrilix.Client
{
    /// <summary>
    /// 程序入口：启动前处理 → 升级查询 → 登录 → 登录后处理 → 主窗体
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            GlobalParam.MainThreadId = Thread.CurrentThread.ManagedThreadId;
            GlobalParam.SoftName = ProductSoftName.BRADERIOBilu;
            // The seeded T_USER_INFO.MM is Encrypt.MD5(password, true).
            GlobalParam.LoginEncryptType = EncryptType.MD5;

            BeforeLogin();
            using (var updateForm = new SoftUpdateQueryForm())
            {
                updateForm.ShowDialog();
            }
            var login = new SystemLogin();
            if (login.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            SetLoginUser(login.Response.Result);
            // The IM password is read from the login form's box before the form is disposed.
            var imPassword = login.txtDidsPasspwd.Text;
            login.Dispose();
            LoginProcess.LoginAfterProcess();
            DataCache.InitCache();
            if (!GlobalParam.IsLocalNet)
            {
                // Connection checking starts only when not on a local network, seeded with the
                // status known at this point.
                CheckConnectBsn.BeginCheckConnect(DbServer.ApiClient, GlobalParam.ConnectStatus);
            }
            StartIM(login.Response.Result, imPassword);
            Application.Run(CreateMainForm());
        }

        /// <summary>
        /// 启动前处理：先把运行目录下的 setup.dat 写入 system.ini（服务地址），再读取它初始化数据库与接口
        /// </summary>
        public static void BeforeLogin(string dbName = "")
        {
            SetupDatFileHelper.ParseSetupDatFile();
            LoginProcess.LoginBeforeProcess(dbName);
        }

        /// <summary>
        /// 登录用户：会话超时重新登录用的账户，导航栏底部的用户与单位
        /// </summary>
        public static void SetLoginUser(TalriLix.BaseBLL.Model.Entity.Userinfo user)
        {
            GlobalParam.LoginAccount = user.UserName;
            // The display name falls back to the login name when Name is empty, and the unit falls
            // back to its code.
            FrameHelper.UserMsg = string.IsNullOrEmpty(user.Name) ? user.UserName : user.Name;
            FrameHelper.DwMsg = string.IsNullOrEmpty(user.DeptName) ? user.DeptCode : user.DeptName;
        }

        /// <summary>
        /// 即时通讯：system.ini [IMServer] 配置了地址时，以登录用户登录IM（托盘图标与消息助手）
        /// </summary>
        public static void StartIM(TalriLix.BaseBLL.Model.Entity.Userinfo user, string password)
        {
            var ini = new IniCapture(Path.Combine(GlobalParam.PathCfg, "system.ini"));
            var host = ini.IniReadValue("IMServer", "Host");
            if (string.IsNullOrEmpty(host))
            {
                return;
            }
            // Installs a Windows Forms synchronization context on this thread before IM
            // initialization, ahead of Application.Run.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // The display text is the user and unit joined by "-&-"; Port and HttpPort must parse
            // as integers or int.Parse throws.
            IMInitialization.Instance.Initialization(user.UserName, password, host, FrameHelper.UserMsg + "-&-" + FrameHelper.DwMsg,
                int.Parse(ini.IniReadValue("IMServer", "Port")), int.Parse(ini.IniReadValue("IMServer", "HttpPort")));
        }

        /// <summary>
        /// 主窗体：左侧导航与顶部页签驱动内容区，先打开首页
        /// </summary>
        public static MainForm CreateMainForm()
        {
            var main = new MainForm();
            var content = new Panel { Dock = DockStyle.Fill, BackColor = Color.White };
            var nav = new LeftNavPan(FrameHelper.GetMenuInfos()) { Dock = DockStyle.Left, Width = 180, BackColor = Color.FromArgb(36, 58, 85) };
            var tabs = new TopTabPan(content) { Dock = DockStyle.Bottom, Height = 33 };
            // Navigation and tabs drive each other: a menu click shows that tab, and a tab click
            // selects the matching menu button.
            nav.NavigationClickEvent += (key, data) => tabs.ShowForm(key);
            tabs.tabMenuOnClick += (key, data) => nav.NavBtnClick(key);
            // Left padding equal to the navigation width shifts the tab strip so it starts beside
            // the menu.
            main.panSearch.Padding = new Padding(nav.Width, 0, 0, 0);
            main.panSearch.Controls.Add(tabs);
            // Content is added before nav because docking runs in reverse z-order, so the
            // later-added left panel docks first and the fill panel takes the rest.
            main.panBody.Controls.Add(content);
            main.panBody.Controls.Add(nav);
            tabs.ShowForm(1);
            return main;
        }
    }
}
