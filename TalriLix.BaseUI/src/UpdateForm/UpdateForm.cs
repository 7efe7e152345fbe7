/*
 * Update prompt on WindowForm: it shows the logo from GlobalParam, the new version and read-only
 * release notes, with two image buttons that set the dialog result. Each button swaps background
 * images on hover, and the update button also on press, to imitate button states. Under ShowDialog
 * either button closes the form, and the inherited title close button ends it with Cancel, so
 * callers can treat anything but OK as not updating.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalriLix.BaseUI.CommonForm;
using TalriLix.BaseUI.Properties;

namespace TalriLix.BaseUI.UpdateForm
{
    /// <summary>
    /// 发现新版本提示：显示新版本号与更新说明。“立即更新”返回 OK，“暂不更新”返回 Cancel
    /// </summary>
    public class UpdateForm : WindowForm
    {
        public PictureBox picLogoText;
        public Label labVersion;
        public TextBox txtRemark;
        public PictureBox btnUpdate;
        public PictureBox btnNoUpdate;

        public UpdateForm(string newVersion, string remark)
        {
            this.picLogoText = new PictureBox();
            this.labVersion = new Label();
            this.txtRemark = new TextBox();
            this.btnUpdate = new PictureBox();
            this.btnNoUpdate = new PictureBox();
            this.SuspendLayout();
            this.picLogoText.BackColor = Color.Transparent;
            this.picLogoText.Location = new Point(93, 40);
            this.picLogoText.Size = new Size(320, 46);
            this.picLogoText.Image = BaseBLL.Common.GlobalParam.LogoImage;
            this.labVersion.BackColor = Color.Transparent;
            this.labVersion.ForeColor = Color.White;
            this.labVersion.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.labVersion.Location = new Point(40, 100);
            this.labVersion.Size = new Size(437, 27);
            // The version follows a literal 'V', so pass it without a prefix: '2.1.0' displays as
            // V2.1.0.
            this.labVersion.Text = "发现新版本：V" + newVersion;
            this.txtRemark.Location = new Point(40, 132);
            this.txtRemark.Multiline = true;
            this.txtRemark.ReadOnly = true;
            this.txtRemark.ScrollBars = ScrollBars.Vertical;
            this.txtRemark.Size = new Size(437, 150);
            this.txtRemark.Text = remark;
            this.btnUpdate.BackgroundImage = Resources.update;
            this.btnUpdate.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnUpdate.Cursor = Cursors.Hand;
            this.btnUpdate.Location = new Point(150, 300);
            this.btnUpdate.Size = new Size(100, 32);
            this.btnUpdate.MouseEnter += (sender, e) => btnUpdate.BackgroundImage = Resources.update2;
            this.btnUpdate.MouseLeave += (sender, e) => btnUpdate.BackgroundImage = Resources.update;
            // The pressed image stays until the pointer leaves, since no MouseUp handler restores
            // it.
            this.btnUpdate.MouseDown += (sender, e) => btnUpdate.BackgroundImage = Resources.update3;
            // This sets DialogResult on the form, which is what closes the dialog; PictureBox has
            // no DialogResult of its own.
            this.btnUpdate.Click += (sender, e) => { DialogResult = DialogResult.OK; };
            this.btnNoUpdate.BackgroundImage = Resources.noupdate1;
            this.btnNoUpdate.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnNoUpdate.Cursor = Cursors.Hand;
            this.btnNoUpdate.Location = new Point(267, 300);
            this.btnNoUpdate.Size = new Size(100, 32);
            this.btnNoUpdate.MouseEnter += (sender, e) => btnNoUpdate.BackgroundImage = Resources.noupdate2;
            // The skip button has no pressed image, so a press keeps the hover image.
            this.btnNoUpdate.MouseLeave += (sender, e) => btnNoUpdate.BackgroundImage = Resources.noupdate1;
            this.btnNoUpdate.Click += (sender, e) => { DialogResult = DialogResult.Cancel; };
            this.BackgroundImage = Resources.mainStart;
            // The buttons at y 300 with height 32 end at 332, inside the 370-pixel client height
            // that also holds the 28-pixel title bar.
            this.ClientSize = new Size(517, 370);
            this.Controls.Add(this.picLogoText);
            this.Controls.Add(this.labVersion);
            this.Controls.Add(this.txtRemark);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnNoUpdate);
            this.Text = "软件升级";
            this.TitleTextVisible = true;
            this.ResumeLayout(false);
        }
    }
}
