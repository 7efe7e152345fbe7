/*
 * Dialog that asks the current user to re-enter a password after a session timeout; a successful
 * login request sets DialogResult to OK, a failed one shows the error message in red, and the quit
 * button ends the process.
 */
using TalriLix.BaseBLL.Common;
using TalriLix.BaseBLL.ServRequest.LoginModule;
using TalriLix.BaseControl;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalriLix.BaseBLL.LoginModule
{
    public class TimeoutReloginForm : ArcTitleForm
    {
        private IContainer components;
        private TextBox txtPassword;
        private Label label1;
        private ArcButton btnLogin;
        private ArcButton btnQuit;
        private Label label2;
        private TextBox txtUserName;
        private Label label3;
        private ToolTip toolTip1;
        private Label lblshow;

        /// <summary>
        /// Without close, minimize or maximize buttons, the dialog can only be left by logging in
        /// or quitting; the account shown is read-only.
        /// </summary>
        public TimeoutReloginForm()
        {
            InitializeComponent();
            this.MaximizeButton = false;
            this.MinimizeButton = false;
            this.CloseButton = false;
            this.ShowInTaskbar = true;
            txtUserName.Text = GlobalParam.LoginAccount;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            lblshow.Text = "";
            // The request always uses GlobalParam.LoginAccount, not the text box, so the account
            // cannot be switched here.
            LoginPwdNetRequest request = new LoginPwdNetRequest()
            {
                UserAccount = GlobalParam.LoginAccount,
                Password = txtPassword.Text.Trim(),
                LoginFrom = "1" //登录方式，账号密码
            };

            string macAddress = EnvironmentInfo.GetMacAddress();
            List<ActionLogInfo> actionLogInfos = new List<ActionLogInfo>
            {
                new ActionLogInfo
                {
                    OperType = ((int)OperTypeDef.Login).ToString(),
                    OperDesc = "正常登陆",
                    softVersion = GlobalParam.SoftVersion,
                    terminalId = macAddress
                }
            };

            var response = DbServer.ApiClient.Execute(request, actionLogInfos, 30);
            if (response.IsError)
            {
                lblshow.Text = response.ErrorMsg;
                return;
            }

            // Setting DialogResult closes the form when it was opened with ShowDialog, handing OK
            // back to the caller.
            DialogResult = DialogResult.OK; 
        }

        private void btnQuit_Click(object sender, EventArgs e)
        {
            Logger.Info("会话超时选择退出系统。");
            // Environment.Exit ends the whole process at once, not just this form.
            Environment.Exit(0);
        }

        /// <summary>
        /// Returning true marks Enter and Space as handled, so they are not passed on to the
        /// focused control or the form's default-button handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter || keyData == Keys.Space)
                return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.txtPassword = new TextBox();
            this.label1 = new Label();
            this.btnLogin = new ArcButton();
            this.btnQuit = new ArcButton();
            this.label2 = new Label();
            this.txtUserName = new TextBox();
            this.label3 = new Label();
            this.toolTip1 = new ToolTip(this.components);
            this.lblshow = new Label();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            this.TitleLabel.Size = new Size(63, 14);
            this.TitleLabel.Text = "登录超时";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(113, 122);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(244, 21);
            this.txtPassword.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(66, 125);
            this.label1.Name = "label1";
            this.label1.Size = new Size(29, 12);
            this.label1.TabIndex = 13;
            this.label1.Text = "密码";
            // 
            // btnLogin
            // 
            this.btnLogin.BackColor = Color.FromArgb(0, 150, 255);
            this.btnLogin.BackColorEx = ArcButtonBackColor.Blue;
            this.btnLogin.Cursor = Cursors.Hand;
            this.btnLogin.FlatAppearance.BorderSize = 0;
            this.btnLogin.FlatStyle = FlatStyle.Flat;
            this.btnLogin.ForeColor = Color.White;
            this.btnLogin.Location = new Point(113, 168);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(100, 27);
            this.btnLogin.TabIndex = 1;
            this.btnLogin.Text = "登录";
            this.btnLogin.UseVisualStyleBackColor = false;
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            // 
            // btnQuit
            // 
            this.btnQuit.BackColor = Color.DarkGray;
            this.btnQuit.BackColorEx = ArcButtonBackColor.Gray;
            this.btnQuit.Cursor = Cursors.Hand;
            this.btnQuit.FlatAppearance.BorderSize = 0;
            this.btnQuit.FlatStyle = FlatStyle.Flat;
            this.btnQuit.ForeColor = Color.White;
            this.btnQuit.Location = new Point(257, 168);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new Size(100, 27);
            this.btnQuit.TabIndex = 2;
            this.btnQuit.Text = "退出系统";
            this.btnQuit.UseVisualStyleBackColor = false;
            this.btnQuit.Click += new EventHandler(this.btnQuit_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(66, 87);
            this.label2.Name = "label2";
            this.label2.Size = new Size(41, 12);
            this.label2.TabIndex = 16;
            this.label2.Text = "用户名";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new Point(113, 84);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.ReadOnly = true;
            this.txtUserName.Size = new Size(244, 21);
            this.txtUserName.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Font = new Font("宋体", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = SystemColors.Highlight;
            this.label3.Location = new Point(12, 39);
            this.label3.Name = "label3";
            this.label3.Size = new Size(397, 37);
            this.label3.TabIndex = 17;
            this.label3.Text = "登录超时，由于系统长时间未使用。为确保用户信息安全，请重新登录或退出系统！";
            // 
            // lblshow
            // 
            this.lblshow.AutoSize = true;
            this.lblshow.ForeColor = Color.Red;
            this.lblshow.Location = new Point(147, 149);
            this.lblshow.Name = "lblshow";
            this.lblshow.Size = new Size(0, 12);
            this.lblshow.TabIndex = 18;
            // 
            // TimeoutReloginForm
            // 
            this.AcceptButton = this.btnLogin;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(421, 218);
            this.Controls.Add(this.lblshow);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPassword);
            this.Name = "TimeoutReloginForm";
            this.Text = "登录超时";
            this.Controls.SetChildIndex(this.txtPassword, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.btnLogin, 0);
            this.Controls.SetChildIndex(this.btnQuit, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.txtUserName, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.lblshow, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
