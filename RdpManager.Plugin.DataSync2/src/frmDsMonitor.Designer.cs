using RdpManager.Plugin.DataSync2.Properties;

namespace RdpManager.Plugin.DataSync2 {
    partial class frmDsMonitor {
        
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView listMessages;
        private System.Windows.Forms.ColumnHeader colTime;
        private System.Windows.Forms.ColumnHeader colMessage;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form-Designeradministrierter Code

        private void InitializeComponent()
        {
            this.listMessages = new System.Windows.Forms.ListView();
            this.colTime = new System.Windows.Forms.ColumnHeader();
            this.colMessage = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listMessages
            // 
            this.listMessages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTime,
            this.colMessage});
            this.listMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listMessages.FullRowSelect = true;
            this.listMessages.Name = "listMessages";
            this.listMessages.TabIndex = 0;
            this.listMessages.View = System.Windows.Forms.View.Details;
            // 
            // colTime
            // 
            this.colTime.Text = Resources.strColTime;
            this.colTime.Width = 130;
            // 
            // colMessage
            // 
            this.colMessage.Text = Resources.strColMessage;
            this.colMessage.Width = 600;
            // 
            // frmDsMonitor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 360);
            this.Controls.Add(this.listMessages);
            this.Name = "frmDsMonitor";
            this.Text = Resources.strMonitorTitle;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmDsMonitorFormClosed);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
