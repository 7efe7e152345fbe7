/*
 * Borderless login window that checks the typed user name and password, then logs in either
 * locally or online depending on GlobalParam.IsLocalNet, and stores each result in Response. When
 * the result carries KickOutStatus, the SecondLoginPwd hook decides whether to log in again with
 * kickout "1". After a successful login, online mode syncs the base tables, then the user's data
 * cache is loaded, the LoginInitEvent hook runs, and DialogResult becomes OK. Any failure stops
 * the sequence, leaves the form open and reports through labLoginInfo or a message box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseBLL.LoginModule;
using TalriLix.BaseBLL.Model.Constant;
using TalriLix.BaseBLL.Model.Entity;
using TalriLix.BaseBLL.SysTableSync;
using TalriLix.BaseControl;
using TalriLix.BaseUI.CommonForm;
using TalriLix.BaseUtils;

namespace TalriLix.BaseUI.LoginModule
{
    public class SystemLogin : Form
    {
        private IContainer components;
        public Panel panel5;
        public PictureBox picLogoText;
        public CloseButton btnClose;
        public TalriLix.BaseControl.PanelEx pnlParent;
        public Label labLoginInfo;
        public PictureBox picLocalInfo;
        public Label btn_register;
        public TextBoxX txtDidsUserName;
        public TextBoxX txtDidsPasspwd;
        public ArcButton btnCountLogin;
        public ArcButton btnDidsKeyLogin;
        public PictureBox pictureBox1;
        public PictureBox pictureBox2;
        public TalriLix.BaseControl.PanelEx panel6;

        public SystemLogin()
        {
            // Must come before the PanelMouseDownMove calls, because the panels and label passed
            // to them are created here and would still be null before.
            InitializeComponent();
            PanelHelper.PanelMouseDownMove(panel5, this.Handle);
            PanelHelper.PanelMouseDownMove(panel6, this.Handle);
            PanelHelper.PanelMouseDownMove(pnlParent, this.Handle);
            PanelHelper.PanelMouseDownMove(this.labLoginInfo, this.Handle);
        }

        /// <summary>
        /// Holds the result of the last LoginPwd call. A kickout retry overwrites it.
        /// </summary>
        public ResultBllResponse<Userinfo> Response { get; set; }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // This ends the whole process, not just this form.
            Environment.Exit(0);
        }

        /// <summary>
        /// Checks stop at the first problem, so only one message is shown. Whitespace-only input is
        /// not empty here, so it passes.
        /// </summary>
        public virtual bool CheckInputData()
        {
            // Both fields are checked against the same 20-character limit. For example, a
            // 21-character name fails the second check, and the password is never looked at.
            string uname = txtDidsUserName.Text;
            string pwd = txtDidsPasspwd.Text;
            if (uname == "")
            {
                MessageBoxEx.Show("请输入用户名！", "提示");
                return false;
            }
            if (uname.Length > 20)
            {
                MessageBoxEx.Show("用户名长度过长(最大20个字符),请重新输入！", "提示");
                return false;
            }
            if (pwd == "")
            {
                MessageBoxEx.Show("请输入密码！", "提示");
                return false;
            }
            if (pwd.Length > 20)
            {
                MessageBoxEx.Show("密码长度过长(最大20个字符),请重新输入！", "提示");
                return false;
            }
            return true;
        }

        /// <summary>
        /// The local branch ignores kickout, so only online logins can take over a session.
        /// </summary>
        public ResultBllResponse<Userinfo> LoginPwd(string kickout = "0")
        {
            // Reads the same boxes CheckInputData validates but does no checks of its own, so
            // callers should validate first, as btnCountLogin_Click does.
            string uname = txtDidsUserName.Text;
            string pwd = txtDidsPasspwd.Text;

            //验证用户名和密码
            if (GlobalParam.IsLocalNet)//本地客户端
            {
                // The local call also takes the configured encryption type; the online call takes
                // the kickout flag instead.
                Response = new SystemLoginBsn().UserLogionLocal(uname, pwd, GlobalParam.LoginEncryptType);
            }
            else//在线客户端
            {
                Response = new SystemLoginBsn().UserLogionNet(uname, pwd, kickout);
            }
            return Response;
        }

        /// <summary>
        /// Hook that decides whether to retry a "103" login with kickout. The base version always
        /// returns true, so the form retries without asking. Subclasses can override it to confirm
        /// with the user or refuse.
        /// </summary>
        public virtual bool SecondLoginPwd(ResultBllResponse<Userinfo> firstResponse)
        {
            return true;
        }

        private void btnCountLogin_Click(object sender, EventArgs e)
        {
            if (!CheckInputData())
            {
                return;
            }
            // The first attempt uses the default kickout "0".
            var response = LoginPwd();
            if (response.ErrorCode==TalrilixErrorCode.KickOutStatus)
            {
                if (!SecondLoginPwd(response))
                {
                    return;
                }
                // Retry only when the first attempt returns error code "103" and SecondLoginPwd
                // agrees, and pass kickout "1". Any other error code goes straight to the failure
                // branch below.
                response = LoginPwd("1");//踢掉原来的用户
            }
            if (response.IsError)
            {
                // On failure DialogResult stays unset, so a dialog caller keeps the form open and
                // the user can correct the input and try again.
                this.labLoginInfo.Text = response.ErrorMsg;
                Logger.Info("登录失败" + response.ErrorMsg);
                return;
            }

            //如果是在线模式 则同步基础配置表信息
            if (GlobalParam.ConnectStatus)
            {
                var syncResponse = new SysTableBsn().DoSync(null);
                if (syncResponse.IsError)
                {
                    Logger.Fatal(syncResponse.ErrorFulMsg);
                    MessageFatalBox.Show("同步基础信息失败，系统无法运行，请联系技术支持处理！", syncResponse.ErrorFulMsg, true);
                    // Clearing the label removes any earlier status text; the form stays open.
                    this.labLoginInfo.Text = "";
                    this.Refresh();
                    return;
                }
            }

            //加载缓存对象
            this.labLoginInfo.Text = "登录成功,正在加载初始化数据......";
            // Repaint now, because the calls below block the UI thread and the label would not
            // update until they finish.
            this.Refresh();
            // response.Result is the user from the last successful attempt, which is the kickout
            // retry when one happened.
            var bllResp = LoginProcess.InitDataCache(response.Result);
            if (bllResp.IsError)
            {
                MessageFatalBox.Show(bllResp.ErrorMsg, bllResp.ErrorFulMsg, true);
                this.labLoginInfo.Text = "正在加载初始化数据失败！";
                this.Refresh();
                return;
            }

            //执行登录后需要进行的操作
            LoginInitEvent();

            Logger.Info("加载数据完成,开始获取用户信息");
            this.labLoginInfo.Text = "加载数据完成,正在获取用户信息......";
            this.Refresh();
            // This is reached only after the cache loads and LoginInitEvent runs. It closes a form
            // shown with ShowDialog and returns OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Empty in the base form; subclasses override it to add post-login work.
        /// </summary>
        public virtual void LoginInitEvent()
        {
        }

        private void txtDidsPasspwd_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter in the password box follows the same validation and login path as a mouse
                // click on the login button.
                btnCountLogin.PerformClick();
                // PerformClick runs the login handler synchronously, so focus moves to the user
                // name only after it returns.
                txtDidsUserName.Focus();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components is only disposed when disposing is true and it was created.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. panel5 is docked to the top at 142 px, and panel6 fills the rest of the
        /// 406 px client height, so it gets 264 px. The controls are created and their layout
        /// suspended first, then they are configured, and their layout resumes at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SystemLogin));
            this.panel5 = new Panel();
            this.picLogoText = new PictureBox();
            this.btnClose = new CloseButton();
            this.pnlParent = new TalriLix.BaseControl.PanelEx();
            this.pictureBox2 = new PictureBox();
            this.pictureBox1 = new PictureBox();
            this.btn_register = new Label();
            this.txtDidsUserName = new TextBoxX();
            this.txtDidsPasspwd = new TextBoxX();
            this.btnCountLogin = new ArcButton();
            this.btnDidsKeyLogin = new ArcButton();
            this.labLoginInfo = new Label();
            this.picLocalInfo = new PictureBox();
            this.panel6 = new TalriLix.BaseControl.PanelEx();
            this.panel5.SuspendLayout();
            ((ISupportInitialize)(this.picLogoText)).BeginInit();
            this.pnlParent.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.picLocalInfo)).BeginInit();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel5
            // 
            this.panel5.BackColor = Color.Transparent;
            this.panel5.Controls.Add(this.picLogoText);
            this.panel5.Controls.Add(this.btnClose);
            this.panel5.Dock = DockStyle.Top;
            this.panel5.Font = new Font("SimSun", 7.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.panel5.Location = new Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(624, 142);
            this.panel5.TabIndex = 5;
            // 
            // picLogoText
            // 
            this.picLogoText.Location = new Point(153, 35);
            this.picLogoText.Name = "picLogoText";
            this.picLogoText.Size = new Size(320, 46);
            this.picLogoText.TabIndex = 20;
            this.picLogoText.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnClose.BackgroundImage = ((Image)(resources.GetObject("btnClose.BackgroundImage")));
            this.btnClose.Cursor = Cursors.Hand;
            this.btnClose.Location = new Point(599, 1);
            this.btnClose.Name = "btnClose";
            this.btnClose.SetIconColor = Color.White;
            this.btnClose.Size = new Size(24, 24);
            this.btnClose.TabIndex = 2;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // pnlParent
            // 
            this.pnlParent.BackColor = Color.Transparent;
            this.pnlParent.BorderColor = Color.Transparent;
            this.pnlParent.BorderMargin = "1,1,1,1";
            this.pnlParent.Controls.Add(this.pictureBox2);
            this.pnlParent.Controls.Add(this.pictureBox1);
            this.pnlParent.Controls.Add(this.btn_register);
            this.pnlParent.Controls.Add(this.txtDidsUserName);
            this.pnlParent.Controls.Add(this.txtDidsPasspwd);
            this.pnlParent.Controls.Add(this.btnCountLogin);
            this.pnlParent.Controls.Add(this.btnDidsKeyLogin);
            this.pnlParent.Dock = DockStyle.Top;
            this.pnlParent.Location = new Point(0, 0);
            this.pnlParent.Name = "pnlParent";
            this.pnlParent.Size = new Size(624, 175);
            this.pnlParent.TabIndex = 21;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new Point(181, 61);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(24, 24);
            this.pictureBox2.TabIndex = 29;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(181, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(24, 24);
            this.pictureBox1.TabIndex = 28;
            this.pictureBox1.TabStop = false;
            // 
            // btn_register
            // 
            this.btn_register.AutoSize = true;
            this.btn_register.Cursor = Cursors.Hand;
            this.btn_register.Font = new Font("Microsoft YaHei", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_register.ForeColor = Color.FromArgb(46, 93, 161);
            this.btn_register.Location = new Point(387, 149);
            this.btn_register.Margin = new Padding(0, 0, 3, 0);
            this.btn_register.Name = "btn_register";
            this.btn_register.Size = new Size(56, 17);
            this.btn_register.TabIndex = 27;
            this.btn_register.Text = "注册用户";
            this.btn_register.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtDidsUserName
            // 
            this.txtDidsUserName.Border.Class = "TextBoxBorder";
            this.txtDidsUserName.FocusHighlightColor = Color.FromArgb(162, 208, 231);
            this.txtDidsUserName.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtDidsUserName.Location = new Point(215, 9);
            this.txtDidsUserName.Name = "txtDidsUserName";
            this.txtDidsUserName.Size = new Size(226, 29);
            this.txtDidsUserName.TabIndex = 21;
            this.txtDidsUserName.WatermarkColor = Color.FromArgb(171, 171, 171);
            this.txtDidsUserName.WatermarkText = "请输入用户账户";
            // 
            // txtDidsPasspwd
            // 
            this.txtDidsPasspwd.Border.BorderBottomWidth = 1;
            this.txtDidsPasspwd.Border.BorderLeftWidth = 1;
            this.txtDidsPasspwd.Border.BorderRightWidth = 1;
            this.txtDidsPasspwd.Border.Class = "TextBoxBorder";
            this.txtDidsPasspwd.Border.CornerDiameter = 1;
            this.txtDidsPasspwd.FocusHighlightColor = Color.FromArgb(162, 208, 231);
            this.txtDidsPasspwd.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtDidsPasspwd.ForeColor = SystemColors.GrayText;
            this.txtDidsPasspwd.Location = new Point(215, 59);
            this.txtDidsPasspwd.Name = "txtDidsPasspwd";
            this.txtDidsPasspwd.PasswordChar = '*';
            this.txtDidsPasspwd.Size = new Size(226, 29);
            this.txtDidsPasspwd.TabIndex = 22;
            this.txtDidsPasspwd.WatermarkColor = Color.FromArgb(171, 171, 171);
            this.txtDidsPasspwd.WatermarkText = "请输入密码";
            this.txtDidsPasspwd.KeyUp += new KeyEventHandler(this.txtDidsPasspwd_KeyUp);
            // 
            // btnCountLogin
            // 
            this.btnCountLogin.BackColor = Color.FromArgb(244, 190, 64);
            this.btnCountLogin.BackColorEx = ArcButtonBackColor.Orange;
            this.btnCountLogin.BackColorMouseEnter = Color.LightGray;
            this.btnCountLogin.BackColorMouseLeave = Color.DarkGray;
            this.btnCountLogin.BackgroundImageLayout = ImageLayout.None;
            this.btnCountLogin.Cursor = Cursors.Hand;
            this.btnCountLogin.FlatAppearance.BorderSize = 0;
            this.btnCountLogin.FlatStyle = FlatStyle.Flat;
            this.btnCountLogin.Font = new Font("SimSun", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnCountLogin.ForeColor = Color.White;
            this.btnCountLogin.Location = new Point(323, 110);
            this.btnCountLogin.Name = "btnCountLogin";
            this.btnCountLogin.Size = new Size(118, 30);
            this.btnCountLogin.TabIndex = 0;
            this.btnCountLogin.Text = "登录";
            this.btnCountLogin.TextAlign = ContentAlignment.BottomCenter;
            this.btnCountLogin.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnCountLogin.UseVisualStyleBackColor = false;
            this.btnCountLogin.Click += new EventHandler(this.btnCountLogin_Click);
            // 
            // btnDidsKeyLogin
            // 
            this.btnDidsKeyLogin.BackColor = Color.FromArgb(87, 213, 212);
            this.btnDidsKeyLogin.BackColorEx = ArcButtonBackColor.Cyan;
            this.btnDidsKeyLogin.BackColorMouseEnter = Color.FromArgb(142, 230, 229);
            this.btnDidsKeyLogin.BackColorMouseLeave = Color.FromArgb(87, 213, 212);
            this.btnDidsKeyLogin.BackgroundImageLayout = ImageLayout.None;
            this.btnDidsKeyLogin.Cursor = Cursors.Hand;
            this.btnDidsKeyLogin.FlatAppearance.BorderSize = 0;
            this.btnDidsKeyLogin.FlatStyle = FlatStyle.Flat;
            this.btnDidsKeyLogin.Font = new Font("SimSun", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnDidsKeyLogin.ForeColor = Color.White;
            this.btnDidsKeyLogin.Location = new Point(185, 110);
            this.btnDidsKeyLogin.Name = "btnDidsKeyLogin";
            this.btnDidsKeyLogin.Size = new Size(118, 30);
            this.btnDidsKeyLogin.TabIndex = 1;
            this.btnDidsKeyLogin.Text = "证书登录";
            this.btnDidsKeyLogin.TextAlign = ContentAlignment.BottomCenter;
            this.btnDidsKeyLogin.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnDidsKeyLogin.UseVisualStyleBackColor = false;
            // 
            // labLoginInfo
            // 
            this.labLoginInfo.BackColor = Color.Transparent;
            this.labLoginInfo.Font = new Font("Microsoft YaHei", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.labLoginInfo.ForeColor = Color.White;
            this.labLoginInfo.Location = new Point(13, 178);
            this.labLoginInfo.Name = "labLoginInfo";
            this.labLoginInfo.Size = new Size(600, 50);
            this.labLoginInfo.TabIndex = 22;
            this.labLoginInfo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // picLocalInfo
            // 
            this.picLocalInfo.Image = ((Image)(resources.GetObject("picLocalInfo.Image")));
            this.picLocalInfo.Location = new Point(101, 196);
            this.picLocalInfo.Name = "picLocalInfo";
            this.picLocalInfo.Size = new Size(16, 16);
            this.picLocalInfo.TabIndex = 54;
            this.picLocalInfo.TabStop = false;
            this.picLocalInfo.Visible = false;
            // 
            // panel6
            // 
            this.panel6.BackColor = Color.Transparent;
            this.panel6.BorderColor = Color.Transparent;
            this.panel6.BorderMargin = "1,1,1,1";
            this.panel6.Controls.Add(this.picLocalInfo);
            this.panel6.Controls.Add(this.pnlParent);
            this.panel6.Controls.Add(this.labLoginInfo);
            this.panel6.Dock = DockStyle.Fill;
            this.panel6.Location = new Point(0, 142);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(624, 264);
            this.panel6.TabIndex = 55;
            // 
            // SystemLogin
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = TalriLix.BaseUI.Properties.Resources.LoginBlank;
            this.ClientSize = new Size(624, 406);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel5);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SystemLogin";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SystemLogin";
            this.panel5.ResumeLayout(false);
            ((ISupportInitialize)(this.picLogoText)).EndInit();
            this.pnlParent.ResumeLayout(false);
            this.pnlParent.PerformLayout();
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.picLocalInfo)).EndInit();
            this.panel6.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
