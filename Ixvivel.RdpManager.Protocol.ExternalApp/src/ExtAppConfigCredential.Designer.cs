using System;
using System.Drawing;
using System.Windows.Forms;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Interface.ConfigBase;
using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.Protocol.ExternalApp
{
	public class ExtAppConfigCredential : UcCredentialBase
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private TextBox txtUsername;
		private Label lblUsername;
		private Label lblPassword;
		private PasswordBox txtPassword;

		public ExtAppConfigCredential()
		{
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();
		}

	    public override Guid ConnectionType { get { return new Guid("{ACC5553A-3334-40FF-AD95-1AE7D4F931A5}"); } }

		public override CredentialBase GetCredentialObj()
		{
			CurrentCredentials.Password = txtPassword.Password;
			return CurrentCredentials;
		}

		public override void InitOnce()
		{
			if (CurrentCredentials == null)
				CurrentCredentials = new ExtAppCredential();

			txtUsername.DataBindings.Clear();
			txtUsername.DataBindings.Add("Text", CurrentCredentials, "Username");
			txtPassword.Password = CurrentCredentials.Password;
		}

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtAppConfigCredential));
			this.txtUsername = new System.Windows.Forms.TextBox();
			this.lblUsername = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new Ixvivel.RdpManager.Interface.AppObjects.PasswordBox();
			this.SuspendLayout();
			// 
			// txtUsername
			// 
			resources.ApplyResources(this.txtUsername, "txtUsername");
			this.txtUsername.Name = "txtUsername";
			// 
			// lblUsername
			// 
			resources.ApplyResources(this.lblUsername, "lblUsername");
			this.lblUsername.Name = "lblUsername";
			// 
			// lblPassword
			// 
			resources.ApplyResources(this.lblPassword, "lblPassword");
			this.lblPassword.Name = "lblPassword";
			// 
			// txtPassword
			// 
			resources.ApplyResources(this.txtPassword, "txtPassword");
			this.txtPassword.BackColor = System.Drawing.Color.Transparent;
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Password = null;
			// 
			// ExtAppConfigCredential
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.lblUsername);
			this.Controls.Add(this.txtUsername);
			this.MinimumSize = new System.Drawing.Size(498, 107);
			this.Name = "ExtAppConfigCredential";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
        #endregion
    }
}
