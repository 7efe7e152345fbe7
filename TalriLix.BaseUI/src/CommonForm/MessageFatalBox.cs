/*
 * Modal error dialog built on WindowForm. The constructor lays out a message label, a read-only
 * scrolling detail box and an OK button below the inherited 28-pixel title bar. Show displays the
 * dialog and then, if asked, ends the process.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalriLix.BaseControl;
using TalriLix.BaseUtils;

namespace TalriLix.BaseUI.CommonForm
{
    /// <summary>
    /// 致命错误提示框：提示信息与错误详情，可选择关闭后退出程序
    /// </summary>
    public class MessageFatalBox : WindowForm
    {
        public Label labMsg;
        public TextBox txtDetail;
        public ArcButton btnOk;

        public MessageFatalBox(string msg, string detail)
        {
            this.labMsg = new Label();
            this.txtDetail = new TextBox();
            this.btnOk = new ArcButton();
            this.SuspendLayout();
            this.labMsg.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.labMsg.Location = new Point(12, 38);
            this.labMsg.Size = new Size(456, 44);
            this.labMsg.Text = msg;
            this.txtDetail.Location = new Point(12, 88);
            this.txtDetail.Multiline = true;
            this.txtDetail.ReadOnly = true;
            this.txtDetail.ScrollBars = ScrollBars.Vertical;
            this.txtDetail.Size = new Size(456, 150);
            this.txtDetail.Text = detail;
            this.btnOk.Location = new Point(361, 248);
            this.btnOk.Size = new Size(107, 30);
            this.btnOk.Text = "确定";
            // A DialogResult on the button closes the modal dialog without a click handler, and
            // AcceptButton lets Enter do the same.
            this.btnOk.DialogResult = DialogResult.OK;
            this.AcceptButton = this.btnOk;
            this.BackColor = Color.White;
            this.ClientSize = new Size(480, 290);
            this.Controls.Add(this.labMsg);
            this.Controls.Add(this.txtDetail);
            this.Controls.Add(this.btnOk);
            this.Text = "系统错误";
            this.TitleTextVisible = true;
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 显示错误信息与详情；exitApp 为 true 时关闭提示后退出程序
        /// </summary>
        public static DialogResult Show(string msg, string detail, bool exitApp)
        {
            DialogResult result;
            // The dialog is disposed before any exit, so its window is gone first.
            using (var box = new MessageFatalBox(msg, detail))
            {
                result = box.ShowDialog();
            }
            // The exit happens however the dialog was closed, including the inherited title-bar
            // close button, which returns Cancel. When exitApp is true the method never returns.
            if (exitApp)
            {
                Logger.Info("致命错误，退出程序：" + msg);
                Environment.Exit(0);
            }
            return result;
        }
    }
}
