namespace Talrilix.DefControl
{
    partial class LawSearchItem
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LawSearchItem));
            this.lblSearchKey = new System.Windows.Forms.Label();
            this.btnClose = new Talrilix.DefControl.CloseX();
            this.roundPanel1 = new Talrilix.DefControl.RoundPanel();
            this.roundPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // QueryText
            // 
            this.lblSearchKey.AutoSize = true;
            this.lblSearchKey.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblSearchKey.Location = new System.Drawing.Point(10, 7);
            this.lblSearchKey.Name = "QueryText";
            this.lblSearchKey.Size = new System.Drawing.Size(0, 17);
            this.lblSearchKey.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClose.BackgroundImage")));
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Location = new System.Drawing.Point(141, 8);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.SetIconColor = System.Drawing.Color.Red;
            this.btnClose.Size = new System.Drawing.Size(16, 16);
            this.btnClose.TabIndex = 0;
            // 
            // roundPanel1
            // 
            this.roundPanel1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.roundPanel1.BackColor2 = System.Drawing.SystemColors.GradientInactiveCaption;
            this.roundPanel1.Controls.Add(this.lblSearchKey);
            this.roundPanel1.Controls.Add(this.btnClose);
            this.roundPanel1.Curvature = 10;
            this.roundPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.roundPanel1.Location = new System.Drawing.Point(0, 0);
            this.roundPanel1.Name = "roundPanel1";
            this.roundPanel1.Size = new System.Drawing.Size(160, 30);
            this.roundPanel1.TabIndex = 2;
            // 
            // LawSearchItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.roundPanel1);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "LawSearchItem";
            this.Size = new System.Drawing.Size(160, 30);
            this.Load += new System.EventHandler(this.LawSearchItem_Load);
            this.roundPanel1.ResumeLayout(false);
            this.roundPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        public CloseX btnClose;
        private System.Windows.Forms.Label lblSearchKey;
        private RoundPanel roundPanel1;
    }

}
