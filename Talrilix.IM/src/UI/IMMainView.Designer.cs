namespace Talrilix.IM.UI
{
    partial class IMMainView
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnl_body = new System.Windows.Forms.Panel();
            this.picMainHead = new System.Windows.Forms.PictureBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblDepartName = new System.Windows.Forms.Label();
            this.picMsg = new System.Windows.Forms.PictureBox();
            this.txtSearch = new Talrilix.IM.UI.TextControl();
            this.pnl_bottom = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblNum = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel_top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMainHead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMsg)).BeginInit();
            this.pnl_bottom.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_top
            // 
            this.panel_top.BackColor = System.Drawing.SystemColors.Control;
            this.panel_top.BackgroundImage = global::Talrilix.IM.Properties.Resources.mainblackground;
            this.panel_top.Controls.Add(this.txtSearch);
            this.panel_top.Controls.Add(this.picMsg);
            this.panel_top.Controls.Add(this.lblDepartName);
            this.panel_top.Controls.Add(this.lblUserName);
            this.panel_top.Controls.Add(this.picMainHead);
            this.panel_top.Size = new System.Drawing.Size(244, 164);
            this.panel_top.Controls.SetChildIndex(this.picMainHead, 0);
            this.panel_top.Controls.SetChildIndex(this.lblUserName, 0);
            this.panel_top.Controls.SetChildIndex(this.lblDepartName, 0);
            this.panel_top.Controls.SetChildIndex(this.picMsg, 0);
            this.panel_top.Controls.SetChildIndex(this.txtSearch, 0);
            // 
            // pnl_body
            // 
            this.pnl_body.AutoScroll = true;
            this.pnl_body.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_body.Location = new System.Drawing.Point(1, 165);
            this.pnl_body.Name = "pnl_body";
            this.pnl_body.Size = new System.Drawing.Size(244, 402);
            this.pnl_body.TabIndex = 4;
            // 
            // picMainHead
            // 
            this.picMainHead.BackColor = System.Drawing.Color.Transparent;
            this.picMainHead.Image = global::Talrilix.IM.Properties.Resources.main_head;
            this.picMainHead.Location = new System.Drawing.Point(3, 23);
            this.picMainHead.Name = "picMainHead";
            this.picMainHead.Size = new System.Drawing.Size(56, 56);
            this.picMainHead.TabIndex = 101;
            this.picMainHead.TabStop = false;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.BackColor = System.Drawing.Color.Transparent;
            this.lblUserName.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUserName.ForeColor = System.Drawing.Color.White;
            this.lblUserName.Location = new System.Drawing.Point(62, 28);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(69, 25);
            this.lblUserName.TabIndex = 102;
            this.lblUserName.Text = "登陆者";
            // 
            // lblDepartName
            // 
            this.lblDepartName.AutoSize = true;
            this.lblDepartName.BackColor = System.Drawing.Color.Transparent;
            this.lblDepartName.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDepartName.ForeColor = System.Drawing.Color.White;
            this.lblDepartName.Location = new System.Drawing.Point(64, 57);
            this.lblDepartName.Name = "lblDepartName";
            this.lblDepartName.Size = new System.Drawing.Size(50, 20);
            this.lblDepartName.TabIndex = 103;
            this.lblDepartName.Text = "label1";
            // 
            // picMsg
            // 
            this.picMsg.BackColor = System.Drawing.Color.Transparent;
            this.picMsg.Image = global::Talrilix.IM.Properties.Resources.msg_press;
            this.picMsg.Location = new System.Drawing.Point(14, 124);
            this.picMsg.Name = "picMsg";
            this.picMsg.Size = new System.Drawing.Size(36, 36);
            this.picMsg.TabIndex = 105;
            this.picMsg.TabStop = false;
            this.picMsg.Click += new System.EventHandler(this.picMsg_Click);
            this.picMsg.MouseEnter += new System.EventHandler(this.picMsg_MouseEnter);
            this.picMsg.MouseLeave += new System.EventHandler(this.picMsg_MouseLeave);
            // 
            // txtSearch
            // 
            this.txtSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(191)))), ((int)(((byte)(219)))));
            this.txtSearch.Location = new System.Drawing.Point(12, 86);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(220, 30);
            this.txtSearch.TabIndex = 106;
            // 
            // pnl_bottom
            // 
            this.pnl_bottom.Controls.Add(this.flowLayoutPanel1);
            this.pnl_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_bottom.Location = new System.Drawing.Point(1, 569);
            this.pnl_bottom.Name = "pnl_bottom";
            this.pnl_bottom.Size = new System.Drawing.Size(244, 30);
            this.pnl_bottom.TabIndex = 5;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Controls.Add(this.lblNum);
            this.flowLayoutPanel1.Controls.Add(this.label3);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(2, 4);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(217, 24);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "当前联系人共";
            // 
            // lblNum
            // 
            this.lblNum.AutoSize = true;
            this.lblNum.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNum.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblNum.Location = new System.Drawing.Point(102, 0);
            this.lblNum.Name = "lblNum";
            this.lblNum.Size = new System.Drawing.Size(17, 20);
            this.lblNum.TabIndex = 3;
            this.lblNum.Text = "0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.label3.Location = new System.Drawing.Point(125, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "组";
            // 
            // IMMainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(246, 600);
            this.Controls.Add(this.pnl_body);
            this.Controls.Add(this.pnl_bottom);
            this.Name = "IMMainView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "消息助手";
            this.OnFormClose += new Talrilix.IM.UIControls.FormCloseEventHandler(this.IMMainView_OnFormClose);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.IMMainView_FormClosed);
            this.Controls.SetChildIndex(this.panel_top, 0);
            this.Controls.SetChildIndex(this.pnl_bottom, 0);
            this.Controls.SetChildIndex(this.pnl_body, 0);
            this.panel_top.ResumeLayout(false);
            this.panel_top.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMainHead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMsg)).EndInit();
            this.pnl_bottom.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnl_body;
        private System.Windows.Forms.PictureBox picMainHead;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblDepartName;
        private System.Windows.Forms.PictureBox picMsg;
        private TextControl txtSearch;
        private System.Windows.Forms.Panel pnl_bottom;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblNum;
        private System.Windows.Forms.Label label3;
    }
}
