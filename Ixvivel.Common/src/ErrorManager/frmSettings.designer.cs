using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ixvivel.Common.ErrorManager
{
    partial class frmSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSettings));
			this.grpProxy = new System.Windows.Forms.GroupBox();
			this.txtProxyPasssword = new System.Windows.Forms.TextBox();
			this.txtProxyUser = new System.Windows.Forms.TextBox();
			this.txtProxyPort = new System.Windows.Forms.TextBox();
			this.txtProxyServer = new System.Windows.Forms.TextBox();
			this.lblProxyPass = new System.Windows.Forms.Label();
			this.lblProxyUser = new System.Windows.Forms.Label();
			this.lblProxyPort = new System.Windows.Forms.Label();
			this.lblProxyServer = new System.Windows.Forms.Label();
			this.radProxySettings = new System.Windows.Forms.RadioButton();
			this.radProxyAuto = new System.Windows.Forms.RadioButton();
			this.btnClose = new System.Windows.Forms.Button();
			this.grpProxy.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpProxy
			// 
			resources.ApplyResources(this.grpProxy, "grpProxy");
			this.grpProxy.Controls.Add(this.txtProxyPasssword);
			this.grpProxy.Controls.Add(this.txtProxyUser);
			this.grpProxy.Controls.Add(this.txtProxyPort);
			this.grpProxy.Controls.Add(this.txtProxyServer);
			this.grpProxy.Controls.Add(this.lblProxyPass);
			this.grpProxy.Controls.Add(this.lblProxyUser);
			this.grpProxy.Controls.Add(this.lblProxyPort);
			this.grpProxy.Controls.Add(this.lblProxyServer);
			this.grpProxy.Controls.Add(this.radProxySettings);
			this.grpProxy.Controls.Add(this.radProxyAuto);
			this.grpProxy.Name = "grpProxy";
			this.grpProxy.TabStop = false;
			// 
			// txtProxyPasssword
			// 
			resources.ApplyResources(this.txtProxyPasssword, "txtProxyPasssword");
			this.txtProxyPasssword.Name = "txtProxyPasssword";
			this.txtProxyPasssword.UseSystemPasswordChar = true;
			// 
			// txtProxyUser
			// 
			resources.ApplyResources(this.txtProxyUser, "txtProxyUser");
			this.txtProxyUser.Name = "txtProxyUser";
			// 
			// txtProxyPort
			// 
			resources.ApplyResources(this.txtProxyPort, "txtProxyPort");
			this.txtProxyPort.Name = "txtProxyPort";
			// 
			// txtProxyServer
			// 
			resources.ApplyResources(this.txtProxyServer, "txtProxyServer");
			this.txtProxyServer.Name = "txtProxyServer";
			// 
			// lblProxyPass
			// 
			resources.ApplyResources(this.lblProxyPass, "lblProxyPass");
			this.lblProxyPass.Name = "lblProxyPass";
			// 
			// lblProxyUser
			// 
			resources.ApplyResources(this.lblProxyUser, "lblProxyUser");
			this.lblProxyUser.Name = "lblProxyUser";
			// 
			// lblProxyPort
			// 
			resources.ApplyResources(this.lblProxyPort, "lblProxyPort");
			this.lblProxyPort.Name = "lblProxyPort";
			// 
			// lblProxyServer
			// 
			resources.ApplyResources(this.lblProxyServer, "lblProxyServer");
			this.lblProxyServer.Name = "lblProxyServer";
			// 
			// radProxySettings
			// 
			resources.ApplyResources(this.radProxySettings, "radProxySettings");
			this.radProxySettings.Name = "radProxySettings";
			this.radProxySettings.UseVisualStyleBackColor = true;
			this.radProxySettings.CheckedChanged += new System.EventHandler(this.RadProxySettingsCheckedChanged);
			// 
			// radProxyAuto
			// 
			resources.ApplyResources(this.radProxyAuto, "radProxyAuto");
			this.radProxyAuto.Checked = true;
			this.radProxyAuto.Name = "radProxyAuto";
			this.radProxyAuto.TabStop = true;
			this.radProxyAuto.UseVisualStyleBackColor = true;
			// 
			// btnClose
			// 
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.Name = "btnClose";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
			// 
			// frmSettings
			// 
			this.AcceptButton = this.btnClose;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.grpProxy);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSettings";
			this.grpProxy.ResumeLayout(false);
			this.grpProxy.PerformLayout();
			this.ResumeLayout(false);

        }
        #endregion

		private GroupBox grpProxy;
		private TextBox txtProxyPasssword;
		private TextBox txtProxyUser;
		private TextBox txtProxyPort;
		private TextBox txtProxyServer;
		private Label lblProxyPass;
		private Label lblProxyUser;
		private Label lblProxyPort;
		private Label lblProxyServer;
		private RadioButton radProxySettings;
		private RadioButton radProxyAuto;
		private Button btnClose;

	}
}
