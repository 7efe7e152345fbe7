using System;
namespace Talrilix.IM.UI
{
    partial class ContactsControl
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
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnl_body = new System.Windows.Forms.Panel();
            this.picChat = new System.Windows.Forms.PictureBox();
            this.llblName = new System.Windows.Forms.LinkLabel();
            this.pnl_body.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picChat)).BeginInit();
            this.SuspendLayout();
            //
            // pnl_body
            //
            this.pnl_body.BackColor = System.Drawing.Color.White;
            this.pnl_body.Controls.Add(this.picChat);
            this.pnl_body.Controls.Add(this.llblName);
            this.pnl_body.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_body.Location = new System.Drawing.Point(0, 0);
            this.pnl_body.Name = "pnl_body";
            this.pnl_body.Size = new System.Drawing.Size(217, 36);
            this.pnl_body.TabIndex = 0;
            this.pnl_body.MouseEnter += new System.EventHandler(this.ContactsControl_MouseEnter);
            this.pnl_body.MouseLeave += new System.EventHandler(this.ContactsControl_MouseLeave);
            //
            // picChat
            //
            this.picChat.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picChat.Image = global::Talrilix.IM.Properties.Resources.chat_user_normal;
            this.picChat.Location = new System.Drawing.Point(2, 0);
            this.picChat.Name = "picChat";
            this.picChat.Size = new System.Drawing.Size(36, 36);
            this.picChat.TabIndex = 2;
            this.picChat.TabStop = false;
            this.picChat.MouseEnter += new System.EventHandler(this.ContactsControl_MouseEnter);
            this.picChat.MouseLeave += new System.EventHandler(this.ContactsControl_MouseLeave);
            //
            // llblName
            //
            this.llblName.ActiveLinkColor = System.Drawing.Color.Black;
            this.llblName.BackColor = System.Drawing.Color.Transparent;
            this.llblName.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.llblName.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.llblName.LinkColor = System.Drawing.Color.Black;
            this.llblName.Location = new System.Drawing.Point(42, 11);
            this.llblName.Name = "llblName";
            this.llblName.Size = new System.Drawing.Size(172, 20);
            this.llblName.TabIndex = 1;
            this.llblName.TabStop = true;
            this.llblName.Text = "linkLabel1";
            this.llblName.VisitedLinkColor = System.Drawing.Color.White;
            this.llblName.MouseEnter += new System.EventHandler(this.ContactsControl_MouseEnter);
            this.llblName.MouseLeave += new System.EventHandler(this.ContactsControl_MouseLeave);
            //
            // ContactsControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnl_body);
            this.Name = "ContactsControl";
            this.Size = new System.Drawing.Size(217, 36);
            this.MouseEnter += new System.EventHandler(this.ContactsControl_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.ContactsControl_MouseLeave);
            this.pnl_body.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picChat)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnl_body;
        private System.Windows.Forms.LinkLabel llblName;
        private System.Windows.Forms.PictureBox picChat;
    }
}
