namespace Talrilix.SpeechPlatform.App
{
    partial class ConfigForm
    {
        /// <summary>
        /// 设计器必需的变量。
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelEx1 = new TalriLix.BaseControl.PanelEx();
            this.txtDataServerUrl = new System.Windows.Forms.TextBox();
            this.lblVoiceDataUrl = new System.Windows.Forms.Label();
            this.txtClientId = new System.Windows.Forms.TextBox();
            this.txtYuYinServerUrl = new System.Windows.Forms.TextBox();
            this.lblVoiceUrl = new System.Windows.Forms.Label();
            this.lblClientId = new System.Windows.Forms.Label();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            this.TitleLabel.Size = new System.Drawing.Size(91, 14);
            this.TitleLabel.Text = "语音连接配置";
            // 
            // panelEx1
            // 
            this.panelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx1.BorderColor = System.Drawing.Color.Transparent;
            this.panelEx1.BorderMargin = "1,1,1,1";
            this.panelEx1.Controls.Add(this.txtDataServerUrl);
            this.panelEx1.Controls.Add(this.lblVoiceDataUrl);
            this.panelEx1.Controls.Add(this.txtClientId);
            this.panelEx1.Controls.Add(this.txtYuYinServerUrl);
            this.panelEx1.Controls.Add(this.lblVoiceUrl);
            this.panelEx1.Controls.Add(this.lblClientId);
            this.panelEx1.Location = new System.Drawing.Point(10, 36);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(416, 125);
            this.panelEx1.TabIndex = 8;
            // 
            // txtDataServerUrl
            // 
            this.txtDataServerUrl.BackColor = System.Drawing.SystemColors.Window;
            this.txtDataServerUrl.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDataServerUrl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtDataServerUrl.Location = new System.Drawing.Point(95, 90);
            this.txtDataServerUrl.MaxLength = 100;
            this.txtDataServerUrl.Name = "txtDataServerUrl";
            this.txtDataServerUrl.Size = new System.Drawing.Size(313, 23);
            this.txtDataServerUrl.TabIndex = 7;
            // 
            // lblVoiceDataUrl
            // 
            this.lblVoiceDataUrl.AutoSize = true;
            this.lblVoiceDataUrl.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVoiceDataUrl.Location = new System.Drawing.Point(13, 92);
            this.lblVoiceDataUrl.Name = "lblVoiceDataUrl";
            this.lblVoiceDataUrl.Size = new System.Drawing.Size(79, 17);
            this.lblVoiceDataUrl.TabIndex = 6;
            this.lblVoiceDataUrl.Text = "语音数据URL";
            // 
            // txtClientId
            // 
            this.txtClientId.BackColor = System.Drawing.SystemColors.Window;
            this.txtClientId.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtClientId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtClientId.Location = new System.Drawing.Point(95, 12);
            this.txtClientId.MaxLength = 50;
            this.txtClientId.Name = "txtClientId";
            this.txtClientId.Size = new System.Drawing.Size(313, 23);
            this.txtClientId.TabIndex = 5;
            // 
            // txtYuYinServerUrl
            // 
            this.txtYuYinServerUrl.BackColor = System.Drawing.SystemColors.Window;
            this.txtYuYinServerUrl.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtYuYinServerUrl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtYuYinServerUrl.Location = new System.Drawing.Point(95, 52);
            this.txtYuYinServerUrl.MaxLength = 100;
            this.txtYuYinServerUrl.Name = "txtYuYinServerUrl";
            this.txtYuYinServerUrl.Size = new System.Drawing.Size(313, 23);
            this.txtYuYinServerUrl.TabIndex = 4;
            // 
            // lblVoiceUrl
            // 
            this.lblVoiceUrl.AutoSize = true;
            this.lblVoiceUrl.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVoiceUrl.Location = new System.Drawing.Point(13, 53);
            this.lblVoiceUrl.Name = "lblVoiceUrl";
            this.lblVoiceUrl.Size = new System.Drawing.Size(79, 17);
            this.lblVoiceUrl.TabIndex = 0;
            this.lblVoiceUrl.Text = "语音引擎URL";
            // 
            // lblClientId
            // 
            this.lblClientId.AutoSize = true;
            this.lblClientId.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblClientId.Location = new System.Drawing.Point(13, 15);
            this.lblClientId.Name = "lblClientId";
            this.lblClientId.Size = new System.Drawing.Size(81, 17);
            this.lblClientId.TabIndex = 0;
            this.lblClientId.Text = "客户端标识ID";
            // 
            // ConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(438, 173);
            this.Controls.Add(this.panelEx1);
            this.Name = "ConfigForm";
            this.Text = "语音连接配置";
            this.TitleTextVisible = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigForm_FormClosing);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private TalriLix.BaseControl.PanelEx panelEx1;
        private System.Windows.Forms.Label lblVoiceUrl;
        private System.Windows.Forms.Label lblClientId;
        public System.Windows.Forms.TextBox txtClientId;
        public System.Windows.Forms.TextBox txtYuYinServerUrl;
        public System.Windows.Forms.TextBox txtDataServerUrl;
        private System.Windows.Forms.Label lblVoiceDataUrl;
    }
}
