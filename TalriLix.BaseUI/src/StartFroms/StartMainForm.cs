/*
 * Home page form. The constructor builds three auto-sized labels from the software name, user text
 * and unit text held in GlobalParam and FrameHelper at that moment, so a page created earlier
 * keeps showing the old values.
 */
using System.Drawing;
using System.Windows.Forms;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseUI.NetFrame;

namespace TalriLix.BaseUI.StartFroms
{
    /// <summary>
    /// 首页：显示当前登录用户与单位
    /// </summary>
    public class StartMainForm : BaseForm
    {
        public Label labWelcome;
        public Label labUser;
        public Label labDept;

        public StartMainForm()
        {
            this.labWelcome = new Label();
            this.labUser = new Label();
            this.labDept = new Label();
            this.SuspendLayout();
            this.labWelcome.AutoSize = true;
            this.labWelcome.Font = new Font("微软雅黑", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            // Same blue as the default pop-up title bar and the selected tab text.
            this.labWelcome.ForeColor = Color.FromArgb(46, 93, 161);
            this.labWelcome.Location = new Point(40, 30);
            // A null SoftName concatenates as empty, leaving only the welcome prefix.
            this.labWelcome.Text = "欢迎使用" + GlobalParam.SoftName;
            this.labUser.AutoSize = true;
            this.labUser.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.labUser.Location = new Point(42, 80);
            this.labUser.Text = "用户：" + FrameHelper.UserMsg;
            this.labDept.AutoSize = true;
            this.labDept.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.labDept.Location = new Point(42, 110);
            this.labDept.Text = "单位：" + FrameHelper.DwMsg;
            this.BackColor = Color.White;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Controls.Add(this.labWelcome);
            this.Controls.Add(this.labUser);
            this.Controls.Add(this.labDept);
            this.Text = "首页";
            this.ResumeLayout(false);
        }
    }
}
