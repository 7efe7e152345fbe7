using System.Drawing;

namespace Talrilix.DefControl
{
    /// <summary>
    /// 生日的控件输入
    /// </summary>
    partial class BirthdayInput
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this._maskedTextBox = new System.Windows.Forms.MaskedTextBox();
            this.SuspendLayout();
            // 
            // _maskedTextBox
            // 
            this._maskedTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._maskedTextBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this._maskedTextBox.Location = new System.Drawing.Point(0, 0);
            this._maskedTextBox.Mask = "0000-00-00";
            this._maskedTextBox.Name = "_maskedTextBox";
            this._maskedTextBox.PromptChar = ' ';
            this._maskedTextBox.Size = new System.Drawing.Size(96, 23);
            this._maskedTextBox.TabIndex = 0;
            this._maskedTextBox.ValidatingType = typeof(System.DateTime);
            // 
            // BirthdayInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this._maskedTextBox);
            this.MaximumSize = new System.Drawing.Size(1000, 23);
            this.MinimumSize = new System.Drawing.Size(0, 21);
            this.Name = "BirthdayInput";
            this.Size = new System.Drawing.Size(96, 23);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MaskedTextBox _maskedTextBox;
    }
}
