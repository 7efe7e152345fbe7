using System;
namespace Talrilix.IM.UI
{
    partial class CommonButtonControl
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
            this.lblText = new System.Windows.Forms.Label();
            this.SuspendLayout();

            this.lblText.AutoSize = true;
            this.lblText.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblText.ForeColor = System.Drawing.Color.White;
            this.lblText.Location = new System.Drawing.Point(4, 4);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(37, 20);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "发送";
            this.lblText.Click += new System.EventHandler(this.CommonButtonControl_Click);
            this.lblText.MouseEnter += new System.EventHandler(this.CommonButtonControl_MouseEnter);
            // 
            // CommonButtonControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(66, 134, 245);
            this.Controls.Add(this.lblText);
            this.Name = "CommonButtonControl";
            this.Size = new System.Drawing.Size(45, 30);
            this.Click += new System.EventHandler(this.CommonButtonControl_Click);
            this.MouseEnter += new System.EventHandler(this.CommonButtonControl_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.CommonButtonControl_MouseLeave);
            this.Resize += new System.EventHandler(this.CommonButtonControl_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblText;
    }
}
