using System.Windows.Forms;
using Ixvivel.RdpManager.Interface.AppObjects;

namespace Ixvivel.RdpManager.Protocol.Rdp
{
    public partial class RdpConfigCredential
    {

        private Label lblCredUser;
        private Label lblCredPass;
        private Label lblCredDomain;
        private TextBox txtUser;
        private PasswordBox txtPassword;
        private TextBox txtDomain;

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(RdpConfigCredential));
            this.lblCredUser = new System.Windows.Forms.Label();
            this.lblCredPass = new System.Windows.Forms.Label();
            this.lblCredDomain = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.txtDomain = new System.Windows.Forms.TextBox();
            this.txtPassword = new PasswordBox();
            this.SuspendLayout();
            // 
            // lblCredUser
            // 
            resources.ApplyResources(this.lblCredUser, "lblCredUser");
            this.lblCredUser.Name = "lblCredUser";
            // 
            // lblCredPass
            // 
            resources.ApplyResources(this.lblCredPass, "lblCredPass");
            this.lblCredPass.Name = "lblCredPass";
            // 
            // lblCredDomain
            // 
            resources.ApplyResources(this.lblCredDomain, "lblCredDomain");
            this.lblCredDomain.Name = "lblCredDomain";
            // 
            // txtUser
            // 
            resources.ApplyResources(this.txtUser, "txtUser");
            this.txtUser.Name = "txtUser";
            // 
            // txtDomain
            // 
            resources.ApplyResources(this.txtDomain, "txtDomain");
            this.txtDomain.Name = "txtDomain";
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.BackColor = System.Drawing.Color.Transparent;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Password = null;
            // 
            // RdpConfigCredential
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtDomain);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.lblCredDomain);
            this.Controls.Add(this.lblCredPass);
            this.Controls.Add(this.lblCredUser);
            this.MinimumSize = new System.Drawing.Size(335, 147);
            this.Name = "RdpConfigCredential";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
