namespace TalriLix.BaseControl
{
    partial class ChromControl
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
            this.pnlWeb = new System.Windows.Forms.Panel();
            this.chrmWebBrowser = new Sashulin.ChromeWebBrowser();
            this.msgLabel = new System.Windows.Forms.Label();
            this.imagePnl = new System.Windows.Forms.Panel();
            this.pnlWeb.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlWeb
            // 
            this.pnlWeb.Controls.Add(this.chrmWebBrowser);
            this.pnlWeb.Controls.Add(this.msgLabel);
            this.pnlWeb.Controls.Add(this.imagePnl);
            this.pnlWeb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWeb.Location = new System.Drawing.Point(0, 0);
            this.pnlWeb.Name = "pnlWeb";
            this.pnlWeb.Size = new System.Drawing.Size(789, 464);
            this.pnlWeb.TabIndex = 0;
            // 
            // chrmWebBrowser
            // 
            this.chrmWebBrowser.BackColor = System.Drawing.Color.White;
            this.chrmWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chrmWebBrowser.Location = new System.Drawing.Point(0, 0);
            this.chrmWebBrowser.Name = "chrmWebBrowser";
            this.chrmWebBrowser.Size = new System.Drawing.Size(789, 464);
            this.chrmWebBrowser.TabIndex = 17;
            this.chrmWebBrowser.Url = "about:blank";
            // 
            // msgLabel
            // 
            this.msgLabel.AutoSize = true;
            this.msgLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.msgLabel.Location = new System.Drawing.Point(123, 372);
            this.msgLabel.Name = "msgLabel";
            this.msgLabel.Size = new System.Drawing.Size(128, 17);
            this.msgLabel.TabIndex = 18;
            this.msgLabel.Text = "系统检测连接不上服务";
            this.msgLabel.Visible = false;
            // 
            // imagePnl
            // 
            this.imagePnl.Location = new System.Drawing.Point(283, 289);
            this.imagePnl.Name = "imagePnl";
            this.imagePnl.Size = new System.Drawing.Size(200, 100);
            this.imagePnl.TabIndex = 19;
            this.imagePnl.Visible = false;
            // 
            // WebKitControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlWeb);
            this.Name = "WebKitControl";
            this.Size = new System.Drawing.Size(789, 464);
            this.Load += new System.EventHandler(this.WebKitControl_Load);
            this.pnlWeb.ResumeLayout(false);
            this.pnlWeb.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlWeb;
        private Sashulin.ChromeWebBrowser chrmWebBrowser;
        private System.Windows.Forms.Label msgLabel;
        private System.Windows.Forms.Panel imagePnl;
    }
}
