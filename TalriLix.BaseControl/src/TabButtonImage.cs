/*
 * A TabButton that shows selection by swapping between two background images and two label colors
 * instead of the base color strip, which the constructor hides. Assigning IsSelected applies the
 * look, and lblText_Click re-applies it for the current state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalriLix.BaseControl
{
    public class TabButtonImage : TabButton
    {
        /// <summary>
        /// Public fields, so callers can replace the images; a replacement shows on the next
        /// IsSelected assignment or label click.
        /// </summary>
        public Image SelectedImageYes = TalriLix.BaseControl.Properties.Resources.tab_选中;//选中
        public Image SelectedImageNo = TalriLix.BaseControl.Properties.Resources.tab_默认;//未选择

        public TabButtonImage()
        {
            InitializeComponent();
            ColorPanel.Visible = false;
        }
        /// <summary>
        /// Starts true, matching the selected background image that InitializeComponent assigns.
        /// </summary>
        bool _isSelected = true;

        [Browsable(true), Description("设置按钮是否选中"), DefaultValue(true)]
        public override bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // True shows SelectedImageYes with white text and false shows SelectedImageNo with
                // royal-blue text; the field is stored after the look is applied.
                bool type = true;
                //选中  
                if (value)
                {
                    if (value == type)
                    {
                        this.BackgroundImage = SelectedImageYes;
                        lblText.ForeColor = Color.White;
                    }
                }
                else //未选中
                {
                    this.BackgroundImage = SelectedImageNo;
                    lblText.ForeColor = Color.RoyalBlue;
                }
                _isSelected = value;
            }
        }
        /// <summary>
        /// 点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblText_Click(object sender, EventArgs e)
        {
            if (IsSelected)//选中
            {
                this.BackgroundImage = SelectedImageYes;
                lblText.ForeColor = Color.White;
            }
            else //未选中
            {
                this.BackgroundImage = SelectedImageNo;
                lblText.ForeColor = Color.RoyalBlue;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //TabButton样式赋值
            this.ColorPanel.Location = new System.Drawing.Point(0, 22);
            this.ColorPanel.Size = new System.Drawing.Size(90, 2);
            this.lblText.AutoEllipsis = true;
            this.lblText.BackColor = System.Drawing.Color.Transparent;
            this.lblText.Size = new System.Drawing.Size(90, 22);
            this.lblText.Text = "笔录列表";
            //属性
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::TalriLix.BaseControl.Properties.Resources.tab_选中;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(4, 7, 4, 7);
            this.Name = "TabButtonImage";
            this.Size = new System.Drawing.Size(90, 24);
            base.TextLabel = "笔录列表";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
