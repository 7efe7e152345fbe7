namespace TalriLix.BaseUI
{
    partial class TopTabPan
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.floutpnl = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // floutpnl
            // 
            this.floutpnl.BackColor = System.Drawing.Color.Transparent;
            this.floutpnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.floutpnl.Location = new System.Drawing.Point(0, 0);
            this.floutpnl.Name = "floutpnl";
            this.floutpnl.Size = new System.Drawing.Size(596, 33);
            this.floutpnl.TabIndex = 1;
            // 
            // TopTabPan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.floutpnl);
            this.Name = "TopTabPan";
            this.Size = new System.Drawing.Size(596, 33);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel floutpnl;
    }
}
