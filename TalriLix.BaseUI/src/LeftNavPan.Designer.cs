namespace TalriLix.BaseUI
{
    partial class LeftNavPan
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
            this.pnlBottom = new TalriLix.BaseControl.PanelEx();
            this.lbldw = new System.Windows.Forms.Label();
            this.lbluser = new System.Windows.Forms.Label();
            this.floutLeft = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.BorderColor = System.Drawing.Color.Transparent;
            this.pnlBottom.BorderMargin = "1,1,1,1";
            this.pnlBottom.Controls.Add(this.lbldw);
            this.pnlBottom.Controls.Add(this.lbluser);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 440);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(146, 66);
            this.pnlBottom.TabIndex = 11;
            // 
            // lbldw
            // 
            this.lbldw.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lbldw.ForeColor = System.Drawing.Color.White;
            this.lbldw.Location = new System.Drawing.Point(7, 36);
            this.lbldw.Name = "lbldw";
            this.lbldw.Size = new System.Drawing.Size(135, 17);
            this.lbldw.TabIndex = 4;
            this.lbldw.Text = "单位：";
            // 
            // lbluser
            // 
            this.lbluser.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lbluser.ForeColor = System.Drawing.Color.White;
            this.lbluser.Location = new System.Drawing.Point(7, 11);
            this.lbluser.Name = "lbluser";
            this.lbluser.Size = new System.Drawing.Size(135, 17);
            this.lbluser.TabIndex = 3;
            this.lbluser.Text = "用户：";
            // 
            // floutLeft
            // 
            this.floutLeft.BackColor = System.Drawing.Color.Transparent;
            this.floutLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.floutLeft.Location = new System.Drawing.Point(0, 0);
            this.floutLeft.Name = "floutLeft";
            this.floutLeft.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.floutLeft.Size = new System.Drawing.Size(146, 440);
            this.floutLeft.TabIndex = 12;
            // 
            // LeftNavPan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.floutLeft);
            this.Controls.Add(this.pnlBottom);
            this.Name = "LeftNavPan";
            this.Size = new System.Drawing.Size(146, 506);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TalriLix.BaseControl.PanelEx pnlBottom;
        private System.Windows.Forms.Label lbldw;
        private System.Windows.Forms.Label lbluser;
        private System.Windows.Forms.FlowLayoutPanel floutLeft;




    }
}
