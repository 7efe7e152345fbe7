namespace TalriLix.BaseControl
{
    partial class PageCurrencyControl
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
            this._goPageButton = new System.Windows.Forms.Button();
            this._numPageText = new System.Windows.Forms.TextBox();
            this._lastPageLabel = new System.Windows.Forms.Label();
            this._nextPageLabel = new System.Windows.Forms.Label();
            this._prePageLabel = new System.Windows.Forms.Label();
            this._firstPageLabel = new System.Windows.Forms.Label();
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
            this._pageGourpPanel.Size = new System.Drawing.Size(500, 32);
            this._pageGourpPanel.TabIndex = 2;
            // 
            // _rightGroupPanel
            // 
            this._rightGroupPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._rightGroupPanel.Controls.Add(this._goPageButton);
            this._rightGroupPanel.Controls.Add(this._numPageText);
            this._rightGroupPanel.Controls.Add(this._lastPageLabel);
            this._rightGroupPanel.Controls.Add(this._nextPageLabel);
            this._rightGroupPanel.Controls.Add(this._prePageLabel);
            this._rightGroupPanel.Controls.Add(this._firstPageLabel);
            this._rightGroupPanel.Location = new System.Drawing.Point(248, 2);
            this._rightGroupPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._rightGroupPanel.Name = "_rightGroupPanel";
            this._rightGroupPanel.Size = new System.Drawing.Size(252, 28);
            this._rightGroupPanel.TabIndex = 8;
            // 
            // _goPageButton
            // 
            this._goPageButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._goPageButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this._goPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this._goPageButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this._goPageButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._goPageButton.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this._goPageButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this._goPageButton.Location = new System.Drawing.Point(196, 2);
            this._goPageButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._goPageButton.Name = "_goPageButton";
            this._goPageButton.Size = new System.Drawing.Size(50, 24);
            this._goPageButton.TabIndex = 5;
            this._goPageButton.Text = "跳转";
            this._goPageButton.UseVisualStyleBackColor = false;
            // 
            // _numPageText
            // 
            this._numPageText.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._numPageText.Location = new System.Drawing.Point(156, 2);
            this._numPageText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._numPageText.Multiline = true;
            this._numPageText.Name = "_numPageText";
            this._numPageText.Size = new System.Drawing.Size(34, 24);
            this._numPageText.TabIndex = 4;
            this._numPageText.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // _lastPageLabel
            // 
            this._lastPageLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._lastPageLabel.AutoSize = true;
            this._lastPageLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this._lastPageLabel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this._lastPageLabel.Location = new System.Drawing.Point(122, 6);
            this._lastPageLabel.Name = "_lastPageLabel";
            this._lastPageLabel.Size = new System.Drawing.Size(32, 17);
            this._lastPageLabel.TabIndex = 3;
            this._lastPageLabel.Text = "末页";
            // 
            // _nextPageLabel
            // 
            this._nextPageLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._nextPageLabel.AutoSize = true;
            this._nextPageLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this._nextPageLabel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this._nextPageLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this._nextPageLabel.Location = new System.Drawing.Point(78, 6);
            this._nextPageLabel.Name = "_nextPageLabel";
            this._nextPageLabel.Size = new System.Drawing.Size(44, 17);
            this._nextPageLabel.TabIndex = 2;
            this._nextPageLabel.Text = "下一页";
            // 
            // _prePageLabel
            // 
            this._prePageLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._prePageLabel.AutoSize = true;
            this._prePageLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this._prePageLabel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this._prePageLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this._prePageLabel.Location = new System.Drawing.Point(34, 6);
            this._prePageLabel.Name = "_prePageLabel";
            this._prePageLabel.Size = new System.Drawing.Size(44, 17);
            this._prePageLabel.TabIndex = 1;
            this._prePageLabel.Text = "上一页";
            // 
            // _firstPageLabel
            // 
            this._firstPageLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._firstPageLabel.AutoSize = true;
            this._firstPageLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this._firstPageLabel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this._firstPageLabel.Location = new System.Drawing.Point(2, 6);
            this._firstPageLabel.Name = "_firstPageLabel";
            this._firstPageLabel.Size = new System.Drawing.Size(32, 17);
            this._firstPageLabel.TabIndex = 0;
            this._firstPageLabel.Text = "首页";
            // 
            // _promptLabel
            // 
            this._promptLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._promptLabel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this._promptLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this._promptLabel.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this._promptLabel.Location = new System.Drawing.Point(5, 1);
            this._promptLabel.Name = "_promptLabel";
            this._promptLabel.Size = new System.Drawing.Size(239, 30);
            this._promptLabel.TabIndex = 1;
            this._promptLabel.Text = "当前第{0}/{1}页 共{2}条";
            this._promptLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PageCurrencyControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._pageGourpPanel);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "PageCurrencyControl";
            this.Size = new System.Drawing.Size(500, 32);
            this._pageGourpPanel.ResumeLayout(false);
            this._rightGroupPanel.ResumeLayout(false);
            this._rightGroupPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel _pageGourpPanel;
        private System.Windows.Forms.Panel _rightGroupPanel;
        private System.Windows.Forms.Label _promptLabel;
        private System.Windows.Forms.Label _firstPageLabel;
        private System.Windows.Forms.Label _lastPageLabel;
        private System.Windows.Forms.Label _nextPageLabel;
        private System.Windows.Forms.Label _prePageLabel;
        private System.Windows.Forms.Button _goPageButton;
        private System.Windows.Forms.TextBox _numPageText;
    }
}
