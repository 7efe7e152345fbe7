namespace TalriLix.BaseUI.SimpleFrame
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmrFilter = new System.Windows.Forms.Timer(this.components);
            this.panBody = new TalriLix.BaseControl.PanelEx();
            this.panSearch = new TalriLix.BaseControl.PanelEx();
            this.panelEx1 = new TalriLix.BaseControl.PanelEx();
            this.panRightLine = new TalriLix.BaseControl.PanelEx();
            this.panLeftLine = new TalriLix.BaseControl.PanelEx();
            this.panTop = new TalriLix.BaseControl.PanelEx();
            this.picLogoText = new System.Windows.Forms.PictureBox();
            this.btnCloseMain = new TalriLix.BaseControl.GroupBoxEx(this.components);
            this.btnMinForm = new TalriLix.BaseControl.GroupBoxEx(this.components);
            this.btnSysSet = new TalriLix.BaseControl.GroupBoxEx(this.components);
            this.panTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogoText)).BeginInit();
            this.SuspendLayout();
            // 
            // panBody
            // 
            this.panBody.BorderColor = System.Drawing.Color.Transparent;
            this.panBody.BorderMargin = "1,1,1,1";
            this.panBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panBody.Location = new System.Drawing.Point(2, 287);
            this.panBody.Name = "panBody";
            this.panBody.Size = new System.Drawing.Size(1020, 381);
            this.panBody.TabIndex = 5;
            // 
            // panSearch
            // 
            this.panSearch.BorderColor = System.Drawing.Color.Transparent;
            this.panSearch.BorderMargin = "1,1,1,1";
            this.panSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.panSearch.Location = new System.Drawing.Point(2, 230);
            this.panSearch.Name = "panSearch";
            this.panSearch.Size = new System.Drawing.Size(1020, 57);
            this.panSearch.TabIndex = 4;
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.FromArgb(2, 121, 214);
            this.panelEx1.BorderColor = System.Drawing.Color.Transparent;
            this.panelEx1.BorderMargin = "1,1,1,1";
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.Location = new System.Drawing.Point(2, 668);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(1020, 2);
            this.panelEx1.TabIndex = 3;
            // 
            // panRightLine
            // 
            this.panRightLine.BackColor = System.Drawing.Color.FromArgb(2, 121, 214);
            this.panRightLine.BorderColor = System.Drawing.Color.Transparent;
            this.panRightLine.BorderMargin = "1,1,1,1";
            this.panRightLine.Dock = System.Windows.Forms.DockStyle.Right;
            this.panRightLine.Location = new System.Drawing.Point(1022, 230);
            this.panRightLine.Name = "panRightLine";
            this.panRightLine.Size = new System.Drawing.Size(2, 440);
            this.panRightLine.TabIndex = 2;
            // 
            // panLeftLine
            // 
            this.panLeftLine.BackColor = System.Drawing.Color.FromArgb(2, 121, 214);
            this.panLeftLine.BorderColor = System.Drawing.Color.Transparent;
            this.panLeftLine.BorderMargin = "1,1,1,1";
            this.panLeftLine.Dock = System.Windows.Forms.DockStyle.Left;
            this.panLeftLine.Location = new System.Drawing.Point(0, 230);
            this.panLeftLine.Name = "panLeftLine";
            this.panLeftLine.Size = new System.Drawing.Size(2, 440);
            this.panLeftLine.TabIndex = 1;
            // 
            // panTop
            // 
            this.panTop.BackgroundImage = global::TalriLix.BaseUI.Properties.Resources.header;
            this.panTop.BorderColor = System.Drawing.Color.Transparent;
            this.panTop.BorderMargin = "1,1,1,1";
            this.panTop.Controls.Add(this.picLogoText);
            this.panTop.Controls.Add(this.btnCloseMain);
            this.panTop.Controls.Add(this.btnMinForm);
            this.panTop.Controls.Add(this.btnSysSet);
            this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop.Location = new System.Drawing.Point(0, 0);
            this.panTop.Name = "panTop";
            this.panTop.Size = new System.Drawing.Size(1024, 230);
            this.panTop.TabIndex = 0;
            // 
            // picLogoText
            // 
            this.picLogoText.BackColor = System.Drawing.Color.Transparent;
            this.picLogoText.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picLogoText.Location = new System.Drawing.Point(61, 15);
            this.picLogoText.Name = "picLogoText";
            this.picLogoText.Size = new System.Drawing.Size(216, 31);
            this.picLogoText.TabIndex = 51;
            this.picLogoText.TabStop = false;
            // 
            // btnCloseMain
            // 
            this.btnCloseMain.BackColor = System.Drawing.Color.Transparent;
            this.btnCloseMain.BackgroundImage = global::TalriLix.BaseUI.Properties.Resources.close;
            this.btnCloseMain.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCloseMain.Image = null;
            this.btnCloseMain.Location = new System.Drawing.Point(992, 7);
            this.btnCloseMain.Name = "btnCloseMain";
            this.btnCloseMain.Size = new System.Drawing.Size(24, 23);
            this.btnCloseMain.TabIndex = 1;
            this.btnCloseMain.TabStop = false;
            this.btnCloseMain.Text = "groupBoxEx3";
            // 
            // btnMinForm
            // 
            this.btnMinForm.BackColor = System.Drawing.Color.Transparent;
            this.btnMinForm.BackgroundImage = global::TalriLix.BaseUI.Properties.Resources._4_2最小化按钮;
            this.btnMinForm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMinForm.Image = null;
            this.btnMinForm.Location = new System.Drawing.Point(958, 7);
            this.btnMinForm.Name = "btnMinForm";
            this.btnMinForm.Size = new System.Drawing.Size(24, 23);
            this.btnMinForm.TabIndex = 1;
            this.btnMinForm.TabStop = false;
            this.btnMinForm.Text = "groupBoxEx2";
            // 
            // btnSysSet
            // 
            this.btnSysSet.BackColor = System.Drawing.Color.Transparent;
            this.btnSysSet.BackgroundImage = global::TalriLix.BaseUI.Properties.Resources._4_7设置;
            this.btnSysSet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSysSet.Image = null;
            this.btnSysSet.Location = new System.Drawing.Point(926, 7);
            this.btnSysSet.Name = "btnSysSet";
            this.btnSysSet.Size = new System.Drawing.Size(24, 23);
            this.btnSysSet.TabIndex = 0;
            this.btnSysSet.TabStop = false;
            this.btnSysSet.Text = "groupBoxEx1";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 670);
            this.Controls.Add(this.panBody);
            this.Controls.Add(this.panSearch);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.panRightLine);
            this.Controls.Add(this.panLeftLine);
            this.Controls.Add(this.panTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "主界面";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.panTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLogoText)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public TalriLix.BaseControl.PanelEx panTop;
        public TalriLix.BaseControl.PanelEx panLeftLine;
        public TalriLix.BaseControl.PanelEx panRightLine;
        public TalriLix.BaseControl.PanelEx panelEx1;
        public TalriLix.BaseControl.PanelEx panSearch;
        public TalriLix.BaseControl.PanelEx panBody;
        public TalriLix.BaseControl.GroupBoxEx btnSysSet;
        public TalriLix.BaseControl.GroupBoxEx btnCloseMain;
        public TalriLix.BaseControl.GroupBoxEx btnMinForm;
        public System.Windows.Forms.PictureBox picLogoText;
        public System.Windows.Forms.Timer tmrFilter;
    }
}
