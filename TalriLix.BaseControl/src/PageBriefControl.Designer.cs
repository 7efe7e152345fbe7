namespace TalriLix.BaseControl
{
    partial class PageBriefControl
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
            this._pageGourpPanel = new System.Windows.Forms.Panel();
            this._rightGroupPanel = new System.Windows.Forms.Panel();
            this._prePagePanel = new System.Windows.Forms.Panel();
            this._firstPagePanel = new System.Windows.Forms.Panel();
            this._nextPagePanel = new System.Windows.Forms.Panel();
            this._lastPagePanel = new System.Windows.Forms.Panel();
            this._promptLabel = new System.Windows.Forms.Label();
            this._pageGourpPanel.SuspendLayout();
            this._rightGroupPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pageGourpPanel
            // 
            this._pageGourpPanel.Controls.Add(this._rightGroupPanel);
            this._pageGourpPanel.Controls.Add(this._promptLabel);
            this._pageGourpPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pageGourpPanel.Location = new System.Drawing.Point(0, 0);
            this._pageGourpPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._pageGourpPanel.Name = "_pageGourpPanel";
            this._pageGourpPanel.Size = new System.Drawing.Size(250, 20);
            this._pageGourpPanel.TabIndex = 1;
            // 
            // _rightGroupPanel
            // 
            this._rightGroupPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._rightGroupPanel.Controls.Add(this._prePagePanel);
            this._rightGroupPanel.Controls.Add(this._firstPagePanel);
            this._rightGroupPanel.Controls.Add(this._nextPagePanel);
            this._rightGroupPanel.Controls.Add(this._lastPagePanel);
            this._rightGroupPanel.Location = new System.Drawing.Point(148, 0);
            this._rightGroupPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._rightGroupPanel.Name = "_rightGroupPanel";
            this._rightGroupPanel.Size = new System.Drawing.Size(105, 20);
            this._rightGroupPanel.TabIndex = 8;
            // 
            // _prePagePanel
            // 
            this._prePagePanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._prePagePanel.BackgroundImage = Properties.Resources.dprev;
            this._prePagePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._prePagePanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this._prePagePanel.Enabled = false;
            this._prePagePanel.Location = new System.Drawing.Point(33, 2);
            this._prePagePanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._prePagePanel.Name = "_prePagePanel";
            this._prePagePanel.Size = new System.Drawing.Size(16, 17);
            this._prePagePanel.TabIndex = 10;
            // 
            // _firstPagePanel
            // 
            this._firstPagePanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._firstPagePanel.BackgroundImage = Properties.Resources.dfirst;
            this._firstPagePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._firstPagePanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this._firstPagePanel.Enabled = false;
            this._firstPagePanel.ForeColor = System.Drawing.SystemColors.ControlText;
            this._firstPagePanel.Location = new System.Drawing.Point(12, 2);
            this._firstPagePanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._firstPagePanel.Name = "_firstPagePanel";
            this._firstPagePanel.Size = new System.Drawing.Size(16, 17);
            this._firstPagePanel.TabIndex = 11;
            // 
            // _nextPagePanel
            // 
            this._nextPagePanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._nextPagePanel.BackgroundImage = Properties.Resources.dnext;
            this._nextPagePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._nextPagePanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this._nextPagePanel.Enabled = false;
            this._nextPagePanel.Location = new System.Drawing.Point(57, 2);
            this._nextPagePanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._nextPagePanel.Name = "_nextPagePanel";
            this._nextPagePanel.Size = new System.Drawing.Size(16, 17);
            this._nextPagePanel.TabIndex = 9;
            // 
            // _lastPagePanel
            // 
            this._lastPagePanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._lastPagePanel.BackgroundImage = Properties.Resources.dlast;
            this._lastPagePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._lastPagePanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this._lastPagePanel.Enabled = false;
            this._lastPagePanel.Location = new System.Drawing.Point(80, 2);
            this._lastPagePanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._lastPagePanel.Name = "_lastPagePanel";
            this._lastPagePanel.Size = new System.Drawing.Size(16, 17);
            this._lastPagePanel.TabIndex = 8;
            // 
            // _promptLabel
            // 
            this._promptLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._promptLabel.AutoSize = true;
            this._promptLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(78)))), ((int)(((byte)(151)))));
            this._promptLabel.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this._promptLabel.Location = new System.Drawing.Point(2, 2);
            this._promptLabel.Name = "_promptLabel";
            this._promptLabel.Size = new System.Drawing.Size(134, 17);
            this._promptLabel.TabIndex = 1;
            this._promptLabel.Text = "当前第{0}/{1}页 共{2}条";
            // 
            // PageBriefControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._pageGourpPanel);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "PageBriefControl";
            this.Size = new System.Drawing.Size(250, 20);
            this._pageGourpPanel.ResumeLayout(false);
            this._pageGourpPanel.PerformLayout();
            this._rightGroupPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Panel _pageGourpPanel;
        private System.Windows.Forms.Label _promptLabel;
        private System.Windows.Forms.Panel _rightGroupPanel;
        private System.Windows.Forms.Panel _prePagePanel;
        private System.Windows.Forms.Panel _firstPagePanel;
        private System.Windows.Forms.Panel _nextPagePanel;
        private System.Windows.Forms.Panel _lastPagePanel;
    }
}
