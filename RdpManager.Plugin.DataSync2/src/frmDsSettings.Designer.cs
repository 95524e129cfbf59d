using RdpManager.Plugin.DataSync2.Properties;

namespace RdpManager.Plugin.DataSync2 {
    partial class frmDsSettings {
        
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblClientId;
        private System.Windows.Forms.TextBox txtClientId;
        private System.Windows.Forms.Label lblClientName;
        private System.Windows.Forms.TextBox txtClientName;
        private System.Windows.Forms.Label lblSharedPath;
        private System.Windows.Forms.TextBox txtSharedPath;
        private System.Windows.Forms.Label lblCheckInterval;
        private System.Windows.Forms.NumericUpDown numCheckInterval;
        private System.Windows.Forms.Label lblEncryptionKey;
        private System.Windows.Forms.TextBox txtEncryptionKey;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.CheckBox chkMonitoringOnStartup;
        private System.Windows.Forms.Button btnGlobalSettings;
        private System.Windows.Forms.Button btnSave;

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
            this.lblClientId = new System.Windows.Forms.Label();
            this.txtClientId = new System.Windows.Forms.TextBox();
            this.lblClientName = new System.Windows.Forms.Label();
            this.txtClientName = new System.Windows.Forms.TextBox();
            this.lblSharedPath = new System.Windows.Forms.Label();
            this.txtSharedPath = new System.Windows.Forms.TextBox();
            this.lblCheckInterval = new System.Windows.Forms.Label();
            this.numCheckInterval = new System.Windows.Forms.NumericUpDown();
            this.lblEncryptionKey = new System.Windows.Forms.Label();
            this.txtEncryptionKey = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.chkMonitoringOnStartup = new System.Windows.Forms.CheckBox();
            this.btnGlobalSettings = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numCheckInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // lblClientId
            // 
            this.lblClientId.Location = new System.Drawing.Point(12, 12);
            this.lblClientId.Name = "lblClientId";
            this.lblClientId.Size = new System.Drawing.Size(200, 20);
            this.lblClientId.TabIndex = 0;
            this.lblClientId.Text = Resources.strClientId;
            this.lblClientId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtClientId
            // 
            this.txtClientId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtClientId.Location = new System.Drawing.Point(218, 12);
            this.txtClientId.Name = "txtClientId";
            this.txtClientId.Size = new System.Drawing.Size(300, 20);
            this.txtClientId.TabIndex = 1;
            this.txtClientId.ReadOnly = true;
            // 
            // lblClientName
            // 
            this.lblClientName.Location = new System.Drawing.Point(12, 38);
            this.lblClientName.Name = "lblClientName";
            this.lblClientName.Size = new System.Drawing.Size(200, 20);
            this.lblClientName.TabIndex = 2;
            this.lblClientName.Text = Resources.strClientName;
            this.lblClientName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtClientName
            // 
            this.txtClientName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtClientName.Location = new System.Drawing.Point(218, 38);
            this.txtClientName.Name = "txtClientName";
            this.txtClientName.Size = new System.Drawing.Size(300, 20);
            this.txtClientName.TabIndex = 3;
            // 
            // lblSharedPath
            // 
            this.lblSharedPath.Location = new System.Drawing.Point(12, 64);
            this.lblSharedPath.Name = "lblSharedPath";
            this.lblSharedPath.Size = new System.Drawing.Size(200, 20);
            this.lblSharedPath.TabIndex = 4;
            this.lblSharedPath.Text = Resources.strSharedPath;
            this.lblSharedPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSharedPath
            // 
            this.txtSharedPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSharedPath.Location = new System.Drawing.Point(218, 64);
            this.txtSharedPath.Name = "txtSharedPath";
            this.txtSharedPath.Size = new System.Drawing.Size(270, 20);
            this.txtSharedPath.TabIndex = 5;
            // 
            // lblCheckInterval
            // 
            this.lblCheckInterval.Location = new System.Drawing.Point(12, 90);
            this.lblCheckInterval.Name = "lblCheckInterval";
            this.lblCheckInterval.Size = new System.Drawing.Size(200, 20);
            this.lblCheckInterval.TabIndex = 6;
            this.lblCheckInterval.Text = Resources.strCheckInterval;
            this.lblCheckInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numCheckInterval
            // 
            this.numCheckInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numCheckInterval.Location = new System.Drawing.Point(218, 90);
            this.numCheckInterval.Name = "numCheckInterval";
            this.numCheckInterval.Size = new System.Drawing.Size(300, 20);
            this.numCheckInterval.TabIndex = 7;
            this.numCheckInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCheckInterval.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            // 
            // lblEncryptionKey
            // 
            this.lblEncryptionKey.Location = new System.Drawing.Point(12, 116);
            this.lblEncryptionKey.Name = "lblEncryptionKey";
            this.lblEncryptionKey.Size = new System.Drawing.Size(200, 20);
            this.lblEncryptionKey.TabIndex = 8;
            this.lblEncryptionKey.Text = Resources.strEncryptionKey;
            this.lblEncryptionKey.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtEncryptionKey
            // 
            this.txtEncryptionKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEncryptionKey.Location = new System.Drawing.Point(218, 116);
            this.txtEncryptionKey.Name = "txtEncryptionKey";
            this.txtEncryptionKey.Size = new System.Drawing.Size(300, 20);
            this.txtEncryptionKey.TabIndex = 9;
            this.txtEncryptionKey.UseSystemPasswordChar = true;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.Location = new System.Drawing.Point(492, 63);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(26, 22);
            this.btnBrowse.TabIndex = 10;
            this.btnBrowse.Text = Resources.strBrowse;
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.BtnBrowseClick);
            // 
            // chkMonitoringOnStartup
            // 
            this.chkMonitoringOnStartup.AutoSize = true;
            this.chkMonitoringOnStartup.Location = new System.Drawing.Point(218, 142);
            this.chkMonitoringOnStartup.Name = "chkMonitoringOnStartup";
            this.chkMonitoringOnStartup.TabIndex = 11;
            this.chkMonitoringOnStartup.Text = Resources.strMonitoringOnStartup;
            this.chkMonitoringOnStartup.UseVisualStyleBackColor = true;
            // 
            // btnGlobalSettings
            // 
            this.btnGlobalSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnGlobalSettings.Location = new System.Drawing.Point(12, 175);
            this.btnGlobalSettings.Name = "btnGlobalSettings";
            this.btnGlobalSettings.Size = new System.Drawing.Size(150, 23);
            this.btnGlobalSettings.TabIndex = 12;
            this.btnGlobalSettings.Text = Resources.strGlobalSettings;
            this.btnGlobalSettings.UseVisualStyleBackColor = true;
            this.btnGlobalSettings.Click += new System.EventHandler(this.BtnGlobalSettingsClick);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(418, 175);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 23);
            this.btnSave.TabIndex = 13;
            this.btnSave.Text = Resources.strSave;
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
            // 
            // frmDsSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(530, 210);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnGlobalSettings);
            this.Controls.Add(this.chkMonitoringOnStartup);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.lblClientId);
            this.Controls.Add(this.txtClientId);
            this.Controls.Add(this.lblClientName);
            this.Controls.Add(this.txtClientName);
            this.Controls.Add(this.lblSharedPath);
            this.Controls.Add(this.txtSharedPath);
            this.Controls.Add(this.lblCheckInterval);
            this.Controls.Add(this.numCheckInterval);
            this.Controls.Add(this.lblEncryptionKey);
            this.Controls.Add(this.txtEncryptionKey);
            this.MaximizeBox = false;
            this.Name = "frmDsSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Resources.strSettingsTitle;
            ((System.ComponentModel.ISupportInitialize)(this.numCheckInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
