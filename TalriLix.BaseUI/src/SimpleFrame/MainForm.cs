/*
 * Borderless main window that the user drags by its panels, closes only after a confirmation, and
 * locks after a timed idle count. The constructor sets the timer period and wires handlers; Load
 * installs the shared message filter and turns the configured minutes into a tick limit. Each tick
 * raises the filter's OperCount, and past the limit a lock form runs modally on its own thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseUI.CommonForm;
using TalriLix.BaseUtils;
using System.Threading;
namespace TalriLix.BaseUI.SimpleFrame
{
    public partial class MainForm : TalriLix.BaseUI.NetFrame.BaseForm
    {
        /// <summary>
        /// Static, so every MainForm shares one counter; Load registers it with the application's
        /// message filters.
        /// </summary>
        public static MessageFilter MsgFilter = new MessageFilter();
        public Image PicText;
        /// <summary>
        /// Limit in timer ticks, not minutes; set in Load.
        /// </summary>
        private int _sysSaverTime;//系统屏保时间（定时器次数）

        //常量
        private const int MinuteTime = 1000 * 60;//一分钟

        #region API

        //Mouse Down
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool ReleaseCapture();
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// Screen coordinates of the last pointer position, the anchor each drag step is measured
        /// from.
        /// </summary>
        int startX, startY;

        //系统最大高度
        int SH = Screen.PrimaryScreen.Bounds.Height;
        const int WM_SYSCOMMAND = 0x0112;
        const int SC_MOVE = 0xF010;
        const int HTCAPTION = 0x0002;
        #endregion

        public MainForm()
        {
            InitializeComponent();
            // Must be set before Load, which divides by this 10-second period to get the tick
            // limit.
            tmrFilter.Interval = 10000;
            // Runs after InitializeComponent because it attaches to controls that method creates.
            RegiestEvent();
        }

        #region Events

        private void MainForm_Load(object sender, EventArgs e)
        {
            // PicText must be assigned before the form loads; the picture box then takes the
            // image's width.
            if (PicText != null)
            {
                picLogoText.Width = PicText.Width;
                picLogoText.Image = PicText;
            }
            Application.AddMessageFilter(MsgFilter);
            try
            {
                // Example: a setting of 5 minutes gives 5 * 60000 / 10000 = 30 ticks, so the lock
                // appears on the 31st tick without a reset. If this line throws, Start is skipped
                // and the timer never runs.
                _sysSaverTime = GlobalParam.ScreenSaverTime * MinuteTime / tmrFilter.Interval;
                tmrFilter.Start();
            }
            catch (Exception ex)
            {
                Logger.Fatal("系统屏保时间设置有误：" + ex.Message);
            }
        }

        private void RegiestEvent()
        {
            //时钟
            tmrFilter.Tick += new EventHandler(TmrFilter_Tick);

            //工具栏
            btnCloseMain.Click += new EventHandler(BtnCloseMain_Click);
            btnMinForm.Click += new EventHandler(BtnMinForm_Click);

            //用于窗体的移动
            panTop.MouseMove += new MouseEventHandler(panBg_MouseMove);
            // The filling panels get the drag handler too, so the form can be moved from most of
            // its surface.
            panSearch.MouseMove += new MouseEventHandler(panBg_MouseMove);
            panBody.MouseMove += new MouseEventHandler(panBg_MouseMove);
            picLogoText.MouseMove += new MouseEventHandler(panBg_MouseMove);
        }

        #endregion

        #region 工具栏
        private void BtnMinForm_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void BtnCloseMain_Click(object sender, EventArgs e)
        {
            // Same confirmation and shutdown as MainForm_FormClosing.
            if (MessageBoxEx.Show("确认要退出？", "退出提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                try
                {
                    this.CloseEvent();
                    InstanceContext<TalriLix.BaseBLL.LoginModule.SystemLoginBsn>.Get().CloseApp(true);
                }
                catch (Exception ex)
                {
                    Logger.Fatal(ex);
                    // CloseApp is repeated here so the app still shuts down when CloseEvent or the
                    // first call throws.
                    InstanceContext<TalriLix.BaseBLL.LoginModule.SystemLoginBsn>.Get().CloseApp(true);
                }
            }
        }
        /// <summary>
        /// Hook for derived forms, called before the app closes on both exit paths.
        /// </summary>
        public virtual void CloseEvent() { }

        #endregion

        #region 定时器事件

        /// <summary>
        /// 判断是否启动屏幕保护程序
        /// </summary>
        private void TmrFilter_Tick(object sender, EventArgs e)
        {
            MsgFilter.OperCount++;
            if (MsgFilter.OperCount > _sysSaverTime)
            {
                // Stopped first so later ticks do not open more lock forms while one is showing.
                tmrFilter.Stop();
                ThreadStart ts = () =>
                    {
                        SysSaverForm frm = new SysSaverForm();
                        frm.TopMost = true;
                        // Any result other than OK leaves the timer stopped.
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            MsgFilter.OperCount = 0;
                            // Invoke hands the restart to the UI thread, which owns the timer.
                            this.Invoke(new Action(() => { tmrFilter.Start(); }));
                        }
                    };
                // Background thread, so an open lock screen does not keep the process alive at
                // exit. STA, as a thread that shows forms needs.
                var saverThread = new Thread(ts) { IsBackground = true };
                saverThread.SetApartmentState(ApartmentState.STA);
                saverThread.Start();
            }
        }
        #endregion

        /// <summary>
        /// 表体事件
        /// </summary>
        private void panBg_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A 5-pixel dead zone keeps clicks and small jitters from moving the form.
                if (Math.Abs(MousePosition.X - startX) > 5 || Math.Abs(MousePosition.Y - startY) > 5)
                {
                    // Managed move (user32 ReleaseCapture/SendMessage throw under Mono): the form
                    // follows the pointer from its last position, and the clamps below act on
                    // each new position.
                    this.Left += MousePosition.X - startX;
                    this.Top += MousePosition.Y - startY;
                    startX = MousePosition.X;
                    startY = MousePosition.Y;
                    // Example for width 1024: once Left falls below -524 the form snaps back to
                    // Left = -500, keeping part of it on screen.
                    if (this.Left + this.Width < 500)
                    {
                        this.Left = -500;
                    }
                    if (this.Top + this.Height < 200)
                    {
                        // Keeps the bottom edge at least 200 pixels below the screen's top.
                        this.Top = 200 - this.Height;
                    }
                    if (this.Top + 100 > SH)
                    {
                        // Keeps the top edge at least 100 pixels above the primary screen's
                        // bottom, e.g. Top at most 980 when SH is 1080.
                        this.Top = SH - 100;
                    }

                }
            }
            else
            {
                // Without the button pressed, the anchor follows the pointer, so a drag starts
                // from where the press happened.
                startX = MousePosition.X;
                startY = MousePosition.Y;
            }
        }

        protected override void WndProc(ref Message msg)
        {
            base.WndProc(ref msg);
        }

        #region 关闭程序提示

        /// <summary>
        /// 点击退出
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (MessageBoxEx.Show("确认要退出？", "退出提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                try
                {
                    this.CloseEvent();
                    InstanceContext<TalriLix.BaseBLL.LoginModule.SystemLoginBsn>.Get().CloseApp(true);
                }
                catch (Exception ex)
                {
                    Logger.Fatal(ex);
                    InstanceContext<TalriLix.BaseBLL.LoginModule.SystemLoginBsn>.Get().CloseApp(true);
                }
            }
            else
            {
                // Cancel keeps the window open when the user declines.
                e.Cancel = true;
            }
        }

        #endregion
    }
}
