/*
 * A scratch copy of the run folder's database is set up, and system.ini is written with a unit
 * server URL on a loopback port nobody listens on. The program's pre-login start then runs against
 * that copy. Tests then drive the real forms: the login form, the main window's menu and tabs, and
 * the idle lock screen. Helpers pump the message loop: WaitFor polls a finder, CloseMessageBoxes
 * shuts modal boxes from a UI timer, and RaiseClick fires a control's protected OnClick. Dispose
 * removes the scratch folder and any log4net.config the constructor placed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseControl;
using TalriLix.BaseUI;
using TalriLix.BaseUI.LoginModule;
using TalriLix.BaseUI.SimpleFrame;
using TalriLix.BaseUI.StartFroms;
using TalriLix.BaseUtils;
using Xunit;

namespace Talrilix.Tests
{
    /// <summary>
    /// The program's start on a scratch copy of the run folder's database, offline: the
    /// unit server URL points at a closed loopback port.
    /// </summary>
    [Collection("DbSqlite")]
    public class FrameTests : IDisposable
    {
        private readonly string _scratch = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        /// <summary>
        /// This stays null unless the constructor copied the config, so Dispose deletes only a file
        /// it added itself.
        /// </summary>
        private readonly string _placedConfig;

        public FrameTests()
        {
            var runBin = AppDomain.CurrentDomain.BaseDirectory;
            while (runBin != null && !File.Exists(Path.Combine(runBin, "run", "bin", "fdnetData.db")))
            {
                // Trimming a trailing "/" keeps GetDirectoryName from returning the same folder.
                // At the root it returns null, the loop stops and Assert.NotNull fails.
                runBin = Path.GetDirectoryName(runBin.TrimEnd('/'));
            }
            Assert.NotNull(runBin);
            Directory.CreateDirectory(_scratch);
            File.Copy(Path.Combine(runBin, "run", "bin", "fdnetData.db"), Path.Combine(_scratch, "fdnetData.db"));
            var cfg = GlobalParam.PathCfg.Replace('\\', '/');
            Directory.CreateDirectory(cfg);
            // Free releases its port before returning, so connections to this URL are refused and
            // the start falls back to offline.
            File.WriteAllText(Path.Combine(cfg, "system.ini"), "[UnitServer]\nUnitServerUrl=http://127.0.0.1:" + LoopbackPort.Free() + "/rest\n");

            // The start reads log4net.config beside the running exe, here the test host.
            var hostConfig = Path.Combine(Application.StartupPath, "log4net.config");
            if (!File.Exists(hostConfig))
            {
                File.Copy(Path.Combine(runBin, "run", "bin", "log4net.config"), hostConfig);
                _placedConfig = hostConfig;
            }

            GlobalParam.LoginEncryptType = EncryptType.MD5;
            LoginProcess.LoginBeforeProcess(Path.Combine(_scratch, "fdnetData.db"));
        }

        public void Dispose()
        {
            if (_placedConfig != null)
                File.Delete(_placedConfig);
            Directory.Delete(_scratch, true);
        }

        [Fact]
        public void Start_IsOfflineAndLoadsSettings()
        {
            Assert.True(GlobalParam.IsLocalNet);
            Assert.False(GlobalParam.ConnectStatus);
            Assert.Equal("JWS", GlobalParam.SoftType);
            Assert.Equal("", GlobalParam.TalrilixCenterUrl);
            // A value other than 20 shows that LoginAfterProcess loads the setting instead of
            // keeping whatever was there.
            GlobalParam.ScreenSaverTime = 5;
            LoginProcess.LoginAfterProcess();
            Assert.Equal(20, GlobalParam.ScreenSaverTime);
        }

        [Theory]
        [InlineData("admin", "123456", null)]
        [InlineData("admin", "654321", "密码错误，请重新输入。")]
        [InlineData("nobody", "123456", "用户名不存在!")]
        public void LocalLogin_ChecksUserAndPassword(string user, string pwd, string error)
        {
            using (var login = new SystemLogin())
            {
                // PerformClick does nothing unless the button can be selected, which needs the
                // form to be visible.
                login.Show();
                login.txtDidsUserName.Text = user;
                login.txtDidsPasspwd.Text = pwd;
                login.btnCountLogin.PerformClick();
                // A refused login leaves DialogResult at None.
                Assert.Equal(error == null ? DialogResult.OK : DialogResult.None, login.DialogResult);
                if (error == null)
                {
                    Assert.Equal("管理员", login.Response.Result.Name);
                    Assert.Equal("男", DmDataTrans.GetXbName("1"));
                    // This calls the login Bsn directly, without the form, and checks that it
                    // agrees with the form's result.
                    Assert.Equal("管理员", ((TalriLix.BaseBLL.LoginModule.ISystemLoginBsn)new TalriLix.BaseBLL.LoginModule.SystemLoginBsn()).UserLogionLocal(user, pwd).Result.Name);
                }
                else
                {
                    Assert.Equal(error, login.labLoginInfo.Text);
                }
            }
        }

        [Fact]
        public void LocalLogin_EmptyUserNameIsRefused()
        {
            using (var login = new SystemLogin())
            {
                login.txtDidsPasspwd.Text = "123456";
                // The refusal opens a modal box, so the helper's timer has to close it for
                // CheckInputData to return.
                var shown = CloseMessageBoxes(() => Assert.False(login.CheckInputData()));
                Assert.Contains("请输入用户名！", shown);
            }
        }

        [Fact]
        public void MainWindow_MenuClickOpensOneTab()
        {
            var main = LoggedInMainForm();
            try
            {
                var tabs = main.panSearch.Controls.OfType<TopTabPan>().Single().Controls[0];
                var content = main.panBody.Controls.OfType<Panel>().Single();
                Assert.Single(tabs.Controls);
                Assert.IsType<StartMainForm>(content.Controls[0]);

                // Find with true searches nested controls for the menu whose Name is "2".
                var menu = main.panBody.Controls.OfType<LeftNavPan>().Single().Controls.Find("2", true).OfType<LeftNavMenu>().Single();
                RaiseClick(menu.Controls[0]);
                var opened = content.Controls[0];
                Assert.Equal(2, tabs.Controls.Count);
                Assert.IsType<StartMainForm>(opened);
                Assert.True(menu.Selected);

                // A second click on the same menu reuses its tab, so neither the tab count nor the
                // content control changes.
                RaiseClick(menu.Controls[0]);
                Assert.Equal(2, tabs.Controls.Count);
                Assert.Same(opened, content.Controls[0]);
            }
            finally
            {
                main.Hide();
                main.Dispose();
            }
        }

        [Fact]
        public void LockScreen_AfterIdleLimitUnlocksWithRightPasswordOnly()
        {
            GlobalParam.ScreenSaverTime = 1;
            var main = LoggedInMainForm(100);
            try
            {
                // 1 minute at 100 ms a tick is 600 ticks: idle that long, the next tick passes the limit.
                var saver = WaitFor(() =>
                {
                    // The counter is pushed only while the filter timer runs. Showing the saver
                    // stops that timer.
                    if (main.tmrFilter.Enabled)
                        MainForm.MsgFilter.OperCount = 600;
                    return Application.OpenForms.OfType<SysSaverForm>().FirstOrDefault();
                });
                Assert.False(main.tmrFilter.Enabled);

                // Invoke runs the steps on the thread that owns the saver's handle.
                saver.Invoke(new Action(() => { saver.txtPassword.Text = "bad"; saver.btnUnlock.PerformClick(); }));
                Assert.Equal("密码错误，请重新输入。", (string)saver.Invoke(new Func<string>(() => saver.labInfo.Text)));
                // A wrong password leaves the saver open.
                Assert.False(saver.IsDisposed);

                saver.Invoke(new Action(() => { saver.txtPassword.Text = "123456"; saver.btnUnlock.PerformClick(); }));
                WaitFor(() => main.tmrFilter.Enabled ? main : null);
                // Unlocking restarts the filter timer and resets the idle counter to at most 1.
                Assert.True(MainForm.MsgFilter.OperCount <= 1);
            }
            finally
            {
                // The timer is stopped first so no tick reaches a disposed form.
                main.tmrFilter.Stop();
                main.Hide();
                main.Dispose();
            }
        }

        /// <summary>Logs the seeded user in through the login form, then builds the main window as the program does and shows it.</summary>
        private static MainForm LoggedInMainForm(int timerInterval = 10000)
        {
            using (var login = new SystemLogin())
            {
                login.Show();
                login.txtDidsUserName.Text = "admin";
                login.txtDidsPasspwd.Text = "123456";
                login.btnCountLogin.PerformClick();
                Talrilix.Client.Program.SetLoginUser(login.Response.Result);
            }
            var main = Talrilix.Client.Program.CreateMainForm();
            // The default 10000 ms keeps the idle timer far from its limit in tests that don't
            // want the lock screen.
            main.tmrFilter.Interval = timerInterval;
            main.Show();
            // The shown window handles its pending messages before callers inspect it.
            Application.DoEvents();
            return main;
        }

        private static T WaitFor<T>(Func<T> find) where T : class
        {
            // 200 tries with 50 ms sleeps allow about 10 seconds before TimeoutException.
            for (var i = 0; i < 200; i++)
            {
                Application.DoEvents();
                var found = find();
                if (found != null)
                {
                    return found;
                }
                Thread.Sleep(50);
            }
            throw new TimeoutException();
        }

        /// <summary>Runs action while a UI timer closes every MessageBoxForm it opens; returns the texts those boxes showed.</summary>
        private static List<string> CloseMessageBoxes(Action action)
        {
            var shown = new List<string>();
            // A Forms timer ticks through the message loop that a modal box runs, so it fires
            // while action is blocked.
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList takes a copy, because closing a box changes OpenForms during the
                    // loop.
                    foreach (var box in Application.OpenForms.OfType<MessageBoxForm>().ToList())
                    {
                        shown.AddRange(Texts(box));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        private static IEnumerable<string> Texts(Control control)
        {
            // Texts come depth-first, each control's own text before its children's.
            return new[] { control.Text }.Concat(control.Controls.Cast<Control>().SelectMany(Texts));
        }

        private static void RaiseClick(Control control)
        {
            // OnClick is protected, so reflection raises Click on any control, not just buttons.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

    }
}
