namespace TalriLix.BaseUI.UpdateForm
{
    partial class SoftUpdateQueryForm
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

        private void InitializeComponent()
        {
            this.labMsg = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.picLogoText = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picLogoText)).BeginInit();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            this.TitleLabel.Size = new System.Drawing.Size(65, 20);
            this.TitleLabel.Text = "升级查询";
            // 
            // labMsg
            // 
            this.labMsg.BackColor = System.Drawing.Color.Transparent;
            this.labMsg.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labMsg.Location = new System.Drawing.Point(92, 287);
            this.labMsg.Name = "labMsg";
            this.labMsg.Size = new System.Drawing.Size(368, 27);
            this.labMsg.TabIndex = 0;
            this.labMsg.Text = "启动中，请稍候......";
            this.labMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(90, 261);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(333, 23);
            this.progressBar1.TabIndex = 4;
            this.progressBar1.Visible = false;
            // 
            // picLogoText
            // 
            this.picLogoText.BackColor = System.Drawing.Color.Transparent;
            this.picLogoText.Location = new System.Drawing.Point(93, 59);
            this.picLogoText.Name = "picLogoText";
            this.picLogoText.Size = new System.Drawing.Size(320, 46);
            this.picLogoText.TabIndex = 14;
            this.picLogoText.TabStop = false;
            // 
            // SoftUpdateQueryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::TalriLix.BaseUI.Properties.Resources.mainStart;
            this.ClientSize = new System.Drawing.Size(517, 370);
            this.Controls.Add(this.picLogoText);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.labMsg);
            this.Name = "SoftUpdateQueryForm";
            this.ShowInTaskbar = true;
            this.Text = "升级查询";
            this.TitleTextVisible = true;
            this.Load += new System.EventHandler(this.SoftUpdateQueryForm_Load);
            this.Shown += new System.EventHandler(this.SoftUpdateQueryForm_Shown);
            this.Controls.SetChildIndex(this.labMsg, 0);
            this.Controls.SetChildIndex(this.progressBar1, 0);
            this.Controls.SetChildIndex(this.picLogoText, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picLogoText)).EndInit();
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.Label labMsg;
        public System.Windows.Forms.ProgressBar progressBar1;
        public System.Windows.Forms.PictureBox picLogoText;
    }
}
