namespace Talrilix.IM.UI
{
    partial class IconView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            MyIcon.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IconView));
            this.MyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.rightBtnMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.退出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rightBtnMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // MyIcon
            // 
            this.MyIcon.ContextMenuStrip = this.rightBtnMenu;
            this.MyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("MyIcon.Icon")));
            this.MyIcon.Text = "消息助手";
            this.MyIcon.Visible = true;
            this.MyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MyIcon_MouseClick);
            this.MyIcon.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MyIcon_MouseMove);
            this.MyIcon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MyIcon_MouseUp);
            // 
            // rightBtnMenu
            // 
            this.rightBtnMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.退出ToolStripMenuItem});
            this.rightBtnMenu.Name = "rightBtnMenu";
            this.rightBtnMenu.Size = new System.Drawing.Size(101, 26);
            // 
            // 退出ToolStripMenuItem
            // 
            this.退出ToolStripMenuItem.Name = "退出ToolStripMenuItem";
            this.退出ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.退出ToolStripMenuItem.Text = "退出";
            this.退出ToolStripMenuItem.Click += new System.EventHandler(this.退出ToolStripMenuItem_Click_1);
            // 
            // IconView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "IconView";
            this.ShowInTaskbar = false;
            this.Text = "IconView";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IconView_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.IconView_FormClosed);
            this.Load += new System.EventHandler(this.IconView_Load);
            this.SizeChanged += new System.EventHandler(this.IconView_SizeChanged);
            this.rightBtnMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.NotifyIcon MyIcon;
        private System.Windows.Forms.ContextMenuStrip rightBtnMenu;
        private System.Windows.Forms.ToolStripMenuItem 退出ToolStripMenuItem;
    }
}
