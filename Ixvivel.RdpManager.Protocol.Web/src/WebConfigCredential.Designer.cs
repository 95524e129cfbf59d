using Ixvivel.RdpManager.Interface;
using Ixvivel.RdpManager.Interface.ConfigBase;
using System.Windows.Forms;


namespace Ixvivel.RdpManager.Protocol.Web {
  partial class WebConfigCredential {
    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebConfigCredential));
      this.lblCredUser = new System.Windows.Forms.Label();
      this.lblCredPass = new System.Windows.Forms.Label();
      this.txtUser = new System.Windows.Forms.TextBox();
      this.chkAutoEnter = new System.Windows.Forms.CheckBox();
      this.txtUserId = new System.Windows.Forms.TextBox();
      this.txtPassId = new System.Windows.Forms.TextBox();
      this.lblUserId = new System.Windows.Forms.Label();
      this.lblPassId = new System.Windows.Forms.Label();
      this.lblIdHelp = new System.Windows.Forms.LinkLabel();
      this.txtPassword = new Ixvivel.RdpManager.Interface.AppObjects.PasswordBox();
      this.cmbAuthMode = new System.Windows.Forms.ComboBox();
      this.lblAuthMode = new System.Windows.Forms.Label();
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
      // txtUser
      // 
      resources.ApplyResources(this.txtUser, "txtUser");
      this.txtUser.Name = "txtUser";
      // 
      // chkAutoEnter
      // 
      resources.ApplyResources(this.chkAutoEnter, "chkAutoEnter");
      this.chkAutoEnter.Name = "chkAutoEnter";
      this.chkAutoEnter.UseVisualStyleBackColor = true;
      // 
      // txtUserId
      // 
      resources.ApplyResources(this.txtUserId, "txtUserId");
      this.txtUserId.Name = "txtUserId";
      // 
      // txtPassId
      // 
      resources.ApplyResources(this.txtPassId, "txtPassId");
      this.txtPassId.Name = "txtPassId";
      // 
      // lblUserId
      // 
      resources.ApplyResources(this.lblUserId, "lblUserId");
      this.lblUserId.Name = "lblUserId";
      // 
      // lblPassId
      // 
      resources.ApplyResources(this.lblPassId, "lblPassId");
      this.lblPassId.Name = "lblPassId";
      // 
      // lblIdHelp
      // 
      resources.ApplyResources(this.lblIdHelp, "lblIdHelp");
      this.lblIdHelp.Name = "lblIdHelp";
      this.lblIdHelp.TabStop = true;
      this.lblIdHelp.LinkClicked += lblIdHelp_LinkClicked;
      // 
      // txtPassword
      // 
      resources.ApplyResources(this.txtPassword, "txtPassword");
      this.txtPassword.BackColor = System.Drawing.Color.Transparent;
      this.txtPassword.Name = "txtPassword";
      this.txtPassword.Password = null;
      // 
      // cmbAuthMode
      // 
      this.cmbAuthMode.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cmbAuthMode.FormattingEnabled = true;
      resources.ApplyResources(this.cmbAuthMode, "cmbAuthMode");
      this.cmbAuthMode.Name = "cmbAuthMode";
      // 
      // lblAuthMode
      // 
      resources.ApplyResources(this.lblAuthMode, "lblAuthMode");
      this.lblAuthMode.Name = "lblAuthMode";
      // 
      // WebConfigCredential
      // 
      resources.ApplyResources(this, "$this");
        this.Controls.Add(this.lblAuthMode);
        this.Controls.Add(this.cmbAuthMode);
        this.Controls.Add(this.txtPassword);
        this.Controls.Add(this.lblIdHelp);
        this.Controls.Add(this.lblPassId);
        this.Controls.Add(this.lblUserId);
        this.Controls.Add(this.txtPassId);
        this.Controls.Add(this.txtUserId);
        this.Controls.Add(this.chkAutoEnter);
      this.Controls.Add(this.txtUser);
      this.Controls.Add(this.lblCredPass);
      this.Controls.Add(this.lblCredUser);
      this.MinimumSize = new System.Drawing.Size(414, 254);
      this.Name = "WebConfigCredential";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

   #endregion

    private System.Windows.Forms.Label lblCredUser;
    private System.Windows.Forms.Label lblCredPass;
    private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.CheckBox chkAutoEnter;
        private System.Windows.Forms.TextBox txtUserId;
        private System.Windows.Forms.TextBox txtPassId;
        private System.Windows.Forms.Label lblUserId;
        private System.Windows.Forms.Label lblPassId;
        /// <summary>
        /// Its click opens a help page in the browser.
        /// </summary>
        private System.Windows.Forms.LinkLabel lblIdHelp;
        /// <summary>
        /// Not data-bound. InitOnce copies the password in, and GetCredentialObj copies it back.
        /// </summary>
        private Ixvivel.RdpManager.Interface.AppObjects.PasswordBox txtPassword;
    /// <summary>
    /// A drop-down list filled with AuthenticationModes values in InitOnce. The selection is
    /// unboxed to that enum when saving.
    /// </summary>
    private ComboBox cmbAuthMode;
    private Label lblAuthMode;
  }
}
