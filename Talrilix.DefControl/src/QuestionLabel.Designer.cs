namespace Talrilix.DefControl
{
    partial class QuestionLabel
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
            this.imgQuestion = new System.Windows.Forms.PictureBox();
            this.lblContent = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.imgQuestion)).BeginInit();
            this.SuspendLayout();
            // 
            // imgQuestion
            // 
            this.imgQuestion.BackColor = System.Drawing.Color.Transparent;
            this.imgQuestion.Image = global::Talrilix.DefControl.Properties.Resources.icon_question;
            this.imgQuestion.Location = new System.Drawing.Point(0, 7);
            this.imgQuestion.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.imgQuestion.Name = "imgQuestion";
            this.imgQuestion.Size = new System.Drawing.Size(16, 16);
            this.imgQuestion.TabIndex = 0;
            this.imgQuestion.TabStop = false;
            // 
            // lblContent
            // 
            this.lblContent.AutoSize = true;
            this.lblContent.ForeColor = System.Drawing.Color.DimGray;
            this.lblContent.Location = new System.Drawing.Point(20, 7);
            this.lblContent.Name = "lblContent";
            this.lblContent.Size = new System.Drawing.Size(32, 17);
            this.lblContent.TabIndex = 1;
            this.lblContent.Text = "内容";
            // 
            // QuestionLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblContent);
            this.Controls.Add(this.imgQuestion);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "QuestionLabel";
            this.Size = new System.Drawing.Size(500, 30);
            ((System.ComponentModel.ISupportInitialize)(this.imgQuestion)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox imgQuestion;
        private System.Windows.Forms.Label lblContent;
    }
}
