namespace RdpManager.Plugin.SccmRemote {
    partial class frmConfig {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfig));
            this.btnSave = new DevComponents.DotNetBar.ButtonX();
            this.lblDatabaseServer = new DevComponents.DotNetBar.LabelX();
            this.txtDbServer = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtDatabase = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtDbUser = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtDbPass1 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtDbPass2 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtSccmClientPath = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.chkDbTrusted = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblDbName = new DevComponents.DotNetBar.LabelX();
            this.lblDbUser = new DevComponents.DotNetBar.LabelX();
            this.lblDbPass2 = new DevComponents.DotNetBar.LabelX();
            this.lblDbPass1 = new DevComponents.DotNetBar.LabelX();
            this.lblSccmClientPath = new DevComponents.DotNetBar.LabelX();
            this.passValidator = new DevComponents.DotNetBar.Validator.SuperValidator();
            this.comparePass = new DevComponents.DotNetBar.Validator.CompareValidator();
            this.passErr = new System.Windows.Forms.ErrorProvider(this.components);
            this.passHighlight = new DevComponents.DotNetBar.Validator.Highlighter();
            this.chkUseNetbios = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.passErr)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnSave.Location = new System.Drawing.Point(439, 348);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(79, 23);
            this.btnSave.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Speichern";
            this.btnSave.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblDatabaseServer
            // 
            this.lblDatabaseServer.AutoSize = true;
            // 
            // 
            // 
            this.lblDatabaseServer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDatabaseServer.Location = new System.Drawing.Point(12, 12);
            this.lblDatabaseServer.Name = "lblDatabaseServer";
            this.lblDatabaseServer.Size = new System.Drawing.Size(86, 15);
            this.lblDatabaseServer.TabIndex = 1;
            this.lblDatabaseServer.Text = "Datenbankserver";
            // 
            // txtDbServer
            // 
            this.txtDbServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtDbServer.Border.Class = "TextBoxBorder";
            this.txtDbServer.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtDbServer.Location = new System.Drawing.Point(12, 33);
            this.txtDbServer.Name = "txtDbServer";
            this.txtDbServer.PreventEnterBeep = true;
            this.txtDbServer.Size = new System.Drawing.Size(506, 20);
            this.txtDbServer.TabIndex = 2;
            // 
            // txtDatabase
            // 
            this.txtDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtDatabase.Border.Class = "TextBoxBorder";
            this.txtDatabase.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtDatabase.Location = new System.Drawing.Point(12, 80);
            this.txtDatabase.Name = "txtDatabase";
            this.txtDatabase.PreventEnterBeep = true;
            this.txtDatabase.Size = new System.Drawing.Size(506, 20);
            this.txtDatabase.TabIndex = 3;
            // 
            // txtDbUser
            // 
            this.txtDbUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtDbUser.Border.Class = "TextBoxBorder";
            this.txtDbUser.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtDbUser.Location = new System.Drawing.Point(12, 127);
            this.txtDbUser.Name = "txtDbUser";
            this.txtDbUser.PreventEnterBeep = true;
            this.txtDbUser.Size = new System.Drawing.Size(506, 20);
            this.txtDbUser.TabIndex = 4;
            // 
            // txtDbPass1
            // 
            this.txtDbPass1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtDbPass1.Border.Class = "TextBoxBorder";
            this.txtDbPass1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtDbPass1.Location = new System.Drawing.Point(12, 174);
            this.txtDbPass1.Name = "txtDbPass1";
            this.txtDbPass1.PreventEnterBeep = true;
            this.txtDbPass1.Size = new System.Drawing.Size(506, 20);
            this.txtDbPass1.TabIndex = 5;
            this.txtDbPass1.UseSystemPasswordChar = true;
            // 
            // txtDbPass2
            // 
            this.txtDbPass2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtDbPass2.Border.Class = "TextBoxBorder";
            this.txtDbPass2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.passValidator.SetValidator1(this.txtDbPass2, this.comparePass);
            this.txtDbPass2.Location = new System.Drawing.Point(12, 221);
            this.txtDbPass2.Name = "txtDbPass2";
            this.txtDbPass2.PreventEnterBeep = true;
            this.txtDbPass2.Size = new System.Drawing.Size(506, 20);
            this.txtDbPass2.TabIndex = 6;
            this.txtDbPass2.UseSystemPasswordChar = true;
            // 
            // txtSccmClientPath
            // 
            this.txtSccmClientPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtSccmClientPath.Border.Class = "TextBoxBorder";
            this.txtSccmClientPath.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtSccmClientPath.ButtonCustom.Text = "...";
            this.txtSccmClientPath.ButtonCustom.Tooltip = "Pfad wählen";
            this.txtSccmClientPath.ButtonCustom.Visible = true;
            this.txtSccmClientPath.Location = new System.Drawing.Point(12, 300);
            this.txtSccmClientPath.Name = "txtSccmClientPath";
            this.txtSccmClientPath.PreventEnterBeep = true;
            this.txtSccmClientPath.Size = new System.Drawing.Size(506, 20);
            this.txtSccmClientPath.TabIndex = 7;
            this.txtSccmClientPath.ButtonCustomClick += new System.EventHandler(this.txtSccmClientPath_ButtonCustomClick);
            // 
            // chkDbTrusted
            // 
            this.chkDbTrusted.AutoSize = true;
            // 
            // 
            // 
            this.chkDbTrusted.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkDbTrusted.Location = new System.Drawing.Point(12, 247);
            this.chkDbTrusted.Name = "chkDbTrusted";
            this.chkDbTrusted.Size = new System.Drawing.Size(209, 15);
            this.chkDbTrusted.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkDbTrusted.TabIndex = 8;
            this.chkDbTrusted.Text = "Datenbank-Windows Authentifizierung";
            this.chkDbTrusted.CheckedChanged += new System.EventHandler(this.chkDbTrusted_CheckedChanged);
            // 
            // lblDbName
            // 
            this.lblDbName.AutoSize = true;
            // 
            // 
            // 
            this.lblDbName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDbName.Location = new System.Drawing.Point(12, 59);
            this.lblDbName.Name = "lblDbName";
            this.lblDbName.Size = new System.Drawing.Size(56, 15);
            this.lblDbName.TabIndex = 9;
            this.lblDbName.Text = "Datenbank";
            // 
            // lblDbUser
            // 
            this.lblDbUser.AutoSize = true;
            // 
            // 
            // 
            this.lblDbUser.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDbUser.Location = new System.Drawing.Point(12, 106);
            this.lblDbUser.Name = "lblDbUser";
            this.lblDbUser.Size = new System.Drawing.Size(103, 15);
            this.lblDbUser.TabIndex = 10;
            this.lblDbUser.Text = "Datenbank-Benutzer";
            // 
            // lblDbPass2
            // 
            this.lblDbPass2.AutoSize = true;
            // 
            // 
            // 
            this.lblDbPass2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDbPass2.Location = new System.Drawing.Point(12, 200);
            this.lblDbPass2.Name = "lblDbPass2";
            this.lblDbPass2.Size = new System.Drawing.Size(61, 15);
            this.lblDbPass2.TabIndex = 11;
            this.lblDbPass2.Text = "Bestätigung";
            // 
            // lblDbPass1
            // 
            this.lblDbPass1.AutoSize = true;
            // 
            // 
            // 
            this.lblDbPass1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDbPass1.Location = new System.Drawing.Point(12, 153);
            this.lblDbPass1.Name = "lblDbPass1";
            this.lblDbPass1.Size = new System.Drawing.Size(106, 15);
            this.lblDbPass1.TabIndex = 12;
            this.lblDbPass1.Text = "Datenbank-Kennwort";
            // 
            // lblSccmClientPath
            // 
            this.lblSccmClientPath.AutoSize = true;
            // 
            // 
            // 
            this.lblSccmClientPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSccmClientPath.Location = new System.Drawing.Point(12, 279);
            this.lblSccmClientPath.Name = "lblSccmClientPath";
            this.lblSccmClientPath.Size = new System.Drawing.Size(107, 15);
            this.lblSccmClientPath.TabIndex = 13;
            this.lblSccmClientPath.Text = "SCCM Remote Client";
            // 
            // passValidator
            // 
            this.passValidator.ContainerControl = this;
            this.passValidator.ErrorProvider = this.passErr;
            this.passValidator.Highlighter = this.passHighlight;
            this.passValidator.LicenseKey = "DOTNETBAR-LICENSE-KEY-PLACEHOLDER";
            // 
            // comparePass
            // 
            this.comparePass.ControlToCompare = this.txtDbPass1;
            this.comparePass.ControlToCompareValuePropertyName = "Text";
            this.comparePass.ErrorMessage = "Kennwörter stimmen nicht überein";
            this.comparePass.HighlightColor = DevComponents.DotNetBar.Validator.eHighlightColor.Red;
            // 
            // passErr
            // 
            this.passErr.ContainerControl = this;
            this.passErr.Icon = ((System.Drawing.Icon)(resources.GetObject("passErr.Icon")));
            // 
            // passHighlight
            // 
            this.passHighlight.ContainerControl = this;
            this.passHighlight.LicenseKey = "DOTNETBAR-LICENSE-KEY-PLACEHOLDER";
            // 
            // chkUseNetbios
            // 
            this.chkUseNetbios.AutoSize = true;
            // 
            // 
            // 
            this.chkUseNetbios.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkUseNetbios.Location = new System.Drawing.Point(12, 326);
            this.chkUseNetbios.Name = "chkUseNetbios";
            this.chkUseNetbios.Size = new System.Drawing.Size(207, 15);
            this.chkUseNetbios.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkUseNetbios.TabIndex = 14;
            this.chkUseNetbios.Text = "Netbios Name statt FQDN verwenden";
            // 
            // frmConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(530, 383);
            this.Controls.Add(this.chkUseNetbios);
            this.Controls.Add(this.lblSccmClientPath);
            this.Controls.Add(this.lblDbPass1);
            this.Controls.Add(this.lblDbPass2);
            this.Controls.Add(this.lblDbUser);
            this.Controls.Add(this.lblDbName);
            this.Controls.Add(this.chkDbTrusted);
            this.Controls.Add(this.txtSccmClientPath);
            this.Controls.Add(this.txtDbPass2);
            this.Controls.Add(this.txtDbPass1);
            this.Controls.Add(this.txtDbUser);
            this.Controls.Add(this.txtDatabase);
            this.Controls.Add(this.txtDbServer);
            this.Controls.Add(this.lblDatabaseServer);
            this.Controls.Add(this.btnSave);
            this.DoubleBuffered = true;
            this.EnableGlass = false;
            this.MaximizeBox = false;
            this.Name = "frmConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SCCM Plugin";
            ((System.ComponentModel.ISupportInitialize)(this.passErr)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.ButtonX btnSave;
        private DevComponents.DotNetBar.LabelX lblDatabaseServer;
        private DevComponents.DotNetBar.Controls.TextBoxX txtDbServer;
        private DevComponents.DotNetBar.Controls.TextBoxX txtDatabase;
        private DevComponents.DotNetBar.Controls.TextBoxX txtDbUser;
        private DevComponents.DotNetBar.Controls.TextBoxX txtDbPass1;
        private DevComponents.DotNetBar.Controls.TextBoxX txtDbPass2;
        private DevComponents.DotNetBar.Controls.TextBoxX txtSccmClientPath;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkDbTrusted;
        private DevComponents.DotNetBar.LabelX lblDbName;
        private DevComponents.DotNetBar.LabelX lblDbUser;
        private DevComponents.DotNetBar.LabelX lblDbPass2;
        private DevComponents.DotNetBar.LabelX lblDbPass1;
        private DevComponents.DotNetBar.LabelX lblSccmClientPath;
        private DevComponents.DotNetBar.Validator.SuperValidator passValidator;
        private System.Windows.Forms.ErrorProvider passErr;
        private DevComponents.DotNetBar.Validator.Highlighter passHighlight;
        private DevComponents.DotNetBar.Validator.CompareValidator comparePass;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkUseNetbios;
    }
}
