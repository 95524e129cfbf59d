using System.Windows.Forms;
using Ixvivel.RdpManager.Resources;
using Ixvivel.RdpManager.Resources.Mui;

namespace Ixvivel.RdpManager.BackupRestore.Forms
{
    public partial class frmBackupComment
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblComment = new System.Windows.Forms.Label();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblComment
            // 
            this.lblComment.AutoSize = true;
            this.lblComment.Location = new System.Drawing.Point(12, 12);
            this.lblComment.Name = "lblComment";
            this.lblComment.TabIndex = 0;
            this.lblComment.Text = string.Format(Tools.BackupRestoreStrBackupComment, string.Empty);
            // 
            // txtComment
            // 
            this.txtComment.Location = new System.Drawing.Point(12, 32);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(336, 80);
            this.txtComment.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(268, 120);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 28);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = Tools.BackupRestoreBtnOk;
            // 
            // frmBackupComment
            // 
            this.AcceptButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(360, 160);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBackupComment";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Consts.strRdpManagerTitle;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Label lblComment;
        private TextBox txtComment;
        private Button btnOk;
    }
}
