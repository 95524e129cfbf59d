using System.ComponentModel;
using System.Windows.Forms;

namespace Ixvivel.RdpManager.DbManager.Forms
{
    partial class frmMain
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            lstMessages = new ListBox();
            SuspendLayout();
            // 
            // lstMessages
            // 
            lstMessages.Dock = DockStyle.Fill;
            lstMessages.HorizontalScrollbar = true;
            lstMessages.IntegralHeight = false;
            lstMessages.Name = "lstMessages";
            lstMessages.TabIndex = 0;
            // 
            // frmMain
            // 
            ClientSize = new System.Drawing.Size(640, 400);
            Controls.Add(lstMessages);
            Name = "frmMain";
            StartPosition = FormStartPosition.CenterScreen;
            Shown += new System.EventHandler(frmMain_Shown);
            ResumeLayout(false);
        }
        #endregion

        private ListBox lstMessages;
    }
}
