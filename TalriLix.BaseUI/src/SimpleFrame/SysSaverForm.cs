/*
 * Lock screen that covers the primary screen with a background image and shows the signed-in
 * account and a password box in a centered panel. Unlocking, by button or Enter, checks the
 * password through SystemLoginBsn, locally or over the network depending on
 * GlobalParam.IsLocalNet. Success sets DialogResult.OK, which closes the form when it was shown
 * with ShowDialog. Failure keeps it open with the error shown. The form offers no close control of
 * its own.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseBLL.LoginModule;
using TalriLix.BaseControl;
using TalriLix.BaseUI.Properties;
using TalriLix.BaseUtils;

namespace TalriLix.BaseUI.SimpleFrame
{
    /// <summary>
    /// 锁屏（屏保）：铺满屏幕，重新输入当前登录用户的密码后返回 OK。
    /// 密码通过与登录窗体相同的 SystemLoginBsn 校验（本地或联网）。
    /// </summary>
    public class SysSaverForm : Form
    {
        public Panel pnlCenter;
        public PictureBox picUser;
        public Label labUser;
        public PictureBox picKey;
        public TextBox txtPassword;
        public ArcButton btnUnlock;
        public Label labInfo;

        public SysSaverForm()
        {
            this.pnlCenter = new Panel();
            this.picUser = new PictureBox();
            this.labUser = new Label();
            this.picKey = new PictureBox();
            this.txtPassword = new TextBox();
            this.btnUnlock = new ArcButton();
            this.labInfo = new Label();
            this.SuspendLayout();
            this.picUser.Image = Resources.SysSaver_User;
            this.picUser.Location = new Point(40, 20);
            this.picUser.Size = new Size(24, 24);
            this.labUser.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.labUser.ForeColor = Color.White;
            this.labUser.Location = new Point(74, 20);
            this.labUser.Size = new Size(226, 24);
            // The account is read once here; the form does not refresh it later.
            this.labUser.Text = GlobalParam.LoginAccount;
            this.picKey.Image = Resources.SysSaver_Key;
            this.picKey.Location = new Point(40, 64);
            this.picKey.Size = new Size(24, 24);
            this.txtPassword.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtPassword.Location = new Point(74, 61);
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(226, 29);
            this.txtPassword.KeyUp += new KeyEventHandler(this.txtPassword_KeyUp);
            this.btnUnlock.Location = new Point(182, 108);
            this.btnUnlock.Size = new Size(118, 30);
            this.btnUnlock.Text = "解锁";
            this.btnUnlock.Click += new EventHandler(this.btnUnlock_Click);
            this.labInfo.ForeColor = Color.White;
            this.labInfo.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.labInfo.Location = new Point(0, 150);
            this.labInfo.Size = new Size(340, 30);
            this.labInfo.TextAlign = ContentAlignment.MiddleCenter;
            this.pnlCenter.BackColor = Color.Transparent;
            this.pnlCenter.Anchor = AnchorStyles.None;
            this.pnlCenter.Size = new Size(340, 190);
            this.pnlCenter.Controls.Add(this.picUser);
            this.pnlCenter.Controls.Add(this.labUser);
            this.pnlCenter.Controls.Add(this.picKey);
            this.pnlCenter.Controls.Add(this.txtPassword);
            this.pnlCenter.Controls.Add(this.btnUnlock);
            this.pnlCenter.Controls.Add(this.labInfo);
            this.BackgroundImage = Resources.SysSaver;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            // Manual start position is needed for the assigned Bounds to hold; the other positions
            // move the form when it is shown.
            this.StartPosition = FormStartPosition.Manual;
            this.Bounds = Screen.PrimaryScreen.Bounds;
            this.Controls.Add(this.pnlCenter);
            // Centered once from the full-screen client size: a 1920x1080 screen puts the 340x190
            // panel at (790, 445). AnchorStyles.None keeps it centered if the form is resized.
            this.pnlCenter.Location = new Point((this.ClientSize.Width - this.pnlCenter.Width) / 2, (this.ClientSize.Height - this.pnlCenter.Height) / 2);
            this.Text = "系统锁定";
            // Focus is set on Shown because a control cannot take focus before its form is
            // visible.
            this.Shown += (sender, e) => txtPassword.Focus();
            this.ResumeLayout(false);
        }

        private void btnUnlock_Click(object sender, EventArgs e)
        {
            // A new SystemLoginBsn is made per attempt, and the account always comes from
            // GlobalParam, so only the typed password varies between attempts.
            var bsn = new SystemLoginBsn();
            // The user is still signed in on the server, so the net check takes over that session
            // (kickout "1") rather than failing with "103".
            var response = GlobalParam.IsLocalNet
                ? bsn.UserLogionLocal(GlobalParam.LoginAccount, txtPassword.Text, GlobalParam.LoginEncryptType)
                : bsn.UserLogionNet(GlobalParam.LoginAccount, txtPassword.Text, "1");
            // On failure the message is shown, the box is cleared for a fresh attempt and the
            // attempt is logged, while the form stays open.
            if (response.IsError)
            {
                labInfo.Text = response.ErrorMsg;
                txtPassword.Text = "";
                Logger.Info("锁屏解锁失败：" + response.ErrorMsg);
                return;
            }
            // OK is the only result this form sets; assigning it ends a ShowDialog call.
            this.DialogResult = DialogResult.OK;
        }

        private void txtPassword_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // PerformClick sends Enter through btnUnlock_Click, so both paths share one check.
                btnUnlock.PerformClick();
            }
        }
    }
}
