namespace RdpManager.Plugin.AdImport
{
    partial class frmImportWizard
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportWizard));
            this.wzdMain = new AeroWizard.WizardControl();
            this.wzGetInfo = new AeroWizard.WizardPage();
            this.lblPassword = new System.Windows.Forms.Label();
            this.chkCurrentCreds = new System.Windows.Forms.CheckBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.txtAd = new System.Windows.Forms.TextBox();
            this.lblDomain = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.wzChooseOu = new AeroWizard.WizardPage();
            this.tvOu = new System.Windows.Forms.TreeView();
            this.wpChoosePc = new AeroWizard.WizardPage();
            this.btnSelectAllPcs = new System.Windows.Forms.Button();
            this.choosePcList = new System.Windows.Forms.CheckedListBox();
            this.wzPageStartImport = new AeroWizard.WizardPage();
            this.chkUseFqdn = new System.Windows.Forms.CheckBox();
            this.chkIpAsTarget = new System.Windows.Forms.CheckBox();
            this.listTargets = new System.Windows.Forms.ListBox();
            this.lblTargets = new System.Windows.Forms.Label();
            this.lblFolder = new System.Windows.Forms.Label();
            this.cmbFolders = new System.Windows.Forms.ComboBox();
            this.lblConnType = new System.Windows.Forms.Label();
            this.cmbConnectionType = new System.Windows.Forms.ComboBox();
            this.wzImport = new AeroWizard.WizardPage();
            this.importLog = new System.Windows.Forms.ListBox();
            this.importProgress = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.wzdMain)).BeginInit();
            this.wzGetInfo.SuspendLayout();
            this.wzChooseOu.SuspendLayout();
            this.wpChoosePc.SuspendLayout();
            this.wzPageStartImport.SuspendLayout();
            this.wzImport.SuspendLayout();
            this.SuspendLayout();
            // 
            // wzdMain
            // 
            resources.ApplyResources(this.wzdMain, "wzdMain");
            this.wzdMain.Name = "wzdMain";
            this.wzdMain.Pages.Add(this.wzGetInfo);
            this.wzdMain.Pages.Add(this.wzChooseOu);
            this.wzdMain.Pages.Add(this.wpChoosePc);
            this.wzdMain.Pages.Add(this.wzPageStartImport);
            this.wzdMain.Pages.Add(this.wzImport);
            this.wzdMain.Cancelling += new System.ComponentModel.CancelEventHandler(this.WzdMainCancelling);
            this.wzdMain.Finished += new System.EventHandler(this.WzdMainFinished);
            // 
            // wzGetInfo
            // 
            resources.ApplyResources(this.wzGetInfo, "wzGetInfo");
            this.wzGetInfo.AllowBack = false;
            this.wzGetInfo.Controls.Add(this.lblPassword);
            this.wzGetInfo.Controls.Add(this.chkCurrentCreds);
            this.wzGetInfo.Controls.Add(this.lblUser);
            this.wzGetInfo.Controls.Add(this.txtAd);
            this.wzGetInfo.Controls.Add(this.lblDomain);
            this.wzGetInfo.Controls.Add(this.txtUser);
            this.wzGetInfo.Controls.Add(this.txtPassword);
            this.wzGetInfo.Name = "wzGetInfo";
            this.wzGetInfo.NextPage = this.wzChooseOu;
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // chkCurrentCreds
            // 
            resources.ApplyResources(this.chkCurrentCreds, "chkCurrentCreds");
            this.chkCurrentCreds.Checked = true;
            this.chkCurrentCreds.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCurrentCreds.Name = "chkCurrentCreds";
            this.chkCurrentCreds.UseVisualStyleBackColor = true;
            this.chkCurrentCreds.CheckedChanged += new System.EventHandler(this.ChkCurrentCredsCheckedChanged);
            // 
            // lblUser
            // 
            resources.ApplyResources(this.lblUser, "lblUser");
            this.lblUser.Name = "lblUser";
            // 
            // txtAd
            // 
            resources.ApplyResources(this.txtAd, "txtAd");
            this.txtAd.Name = "txtAd";
            // 
            // lblDomain
            // 
            resources.ApplyResources(this.lblDomain, "lblDomain");
            this.lblDomain.Name = "lblDomain";
            // 
            // txtUser
            // 
            resources.ApplyResources(this.txtUser, "txtUser");
            this.txtUser.Name = "txtUser";
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // wzChooseOu
            // 
            resources.ApplyResources(this.wzChooseOu, "wzChooseOu");
            this.wzChooseOu.Controls.Add(this.tvOu);
            this.wzChooseOu.Name = "wzChooseOu";
            this.wzChooseOu.Initialize += new System.EventHandler<AeroWizard.WizardPageInitEventArgs>(this.WzChooseOuInitialize);
            // 
            // tvOu
            // 
            resources.ApplyResources(this.tvOu, "tvOu");
            this.tvOu.Name = "tvOu";
            // 
            // wpChoosePc
            // 
            resources.ApplyResources(this.wpChoosePc, "wpChoosePc");
            this.wpChoosePc.Controls.Add(this.btnSelectAllPcs);
            this.wpChoosePc.Controls.Add(this.choosePcList);
            this.wpChoosePc.Name = "wpChoosePc";
            // 
            // btnSelectAllPcs
            // 
            resources.ApplyResources(this.btnSelectAllPcs, "btnSelectAllPcs");
            this.btnSelectAllPcs.Name = "btnSelectAllPcs";
            this.btnSelectAllPcs.UseVisualStyleBackColor = true;
            this.btnSelectAllPcs.Click += new System.EventHandler(this.BtnSelectAllPcsClick);
            // 
            // choosePcList
            // 
            resources.ApplyResources(this.choosePcList, "choosePcList");
            this.choosePcList.CheckOnClick = true;
            this.choosePcList.FormattingEnabled = true;
            this.choosePcList.Name = "choosePcList";
            // 
            // wzPageStartImport
            // 
            resources.ApplyResources(this.wzPageStartImport, "wzPageStartImport");
            this.wzPageStartImport.Controls.Add(this.chkUseFqdn);
            this.wzPageStartImport.Controls.Add(this.chkIpAsTarget);
            this.wzPageStartImport.Controls.Add(this.listTargets);
            this.wzPageStartImport.Controls.Add(this.lblTargets);
            this.wzPageStartImport.Controls.Add(this.lblFolder);
            this.wzPageStartImport.Controls.Add(this.cmbFolders);
            this.wzPageStartImport.Controls.Add(this.lblConnType);
            this.wzPageStartImport.Controls.Add(this.cmbConnectionType);
            this.wzPageStartImport.Name = "wzPageStartImport";
            // 
            // chkUseFqdn
            // 
            resources.ApplyResources(this.chkUseFqdn, "chkUseFqdn");
            this.chkUseFqdn.Name = "chkUseFqdn";
            this.chkUseFqdn.UseVisualStyleBackColor = true;
            this.chkUseFqdn.CheckedChanged += new System.EventHandler(this.chkUseFqdn_CheckedChanged);
            // 
            // chkIpAsTarget
            // 
            resources.ApplyResources(this.chkIpAsTarget, "chkIpAsTarget");
            this.chkIpAsTarget.Name = "chkIpAsTarget";
            this.chkIpAsTarget.UseVisualStyleBackColor = true;
            this.chkIpAsTarget.CheckedChanged += new System.EventHandler(this.chkIpAsTarget_CheckedChanged);
            // 
            // listTargets
            // 
            resources.ApplyResources(this.listTargets, "listTargets");
            this.listTargets.FormattingEnabled = true;
            this.listTargets.Name = "listTargets";
            // 
            // lblTargets
            // 
            resources.ApplyResources(this.lblTargets, "lblTargets");
            this.lblTargets.Name = "lblTargets";
            // 
            // lblFolder
            // 
            resources.ApplyResources(this.lblFolder, "lblFolder");
            this.lblFolder.Name = "lblFolder";
            // 
            // cmbFolders
            // 
            resources.ApplyResources(this.cmbFolders, "cmbFolders");
            this.cmbFolders.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFolders.FormattingEnabled = true;
            this.cmbFolders.Name = "cmbFolders";
            // 
            // lblConnType
            // 
            resources.ApplyResources(this.lblConnType, "lblConnType");
            this.lblConnType.Name = "lblConnType";
            // 
            // cmbConnectionType
            // 
            resources.ApplyResources(this.cmbConnectionType, "cmbConnectionType");
            this.cmbConnectionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConnectionType.FormattingEnabled = true;
            this.cmbConnectionType.Name = "cmbConnectionType";
            // 
            // wzImport
            // 
            resources.ApplyResources(this.wzImport, "wzImport");
            this.wzImport.Controls.Add(this.importLog);
            this.wzImport.Controls.Add(this.importProgress);
            this.wzImport.IsFinishPage = true;
            this.wzImport.Name = "wzImport";
            // 
            // importLog
            // 
            resources.ApplyResources(this.importLog, "importLog");
            this.importLog.FormattingEnabled = true;
            this.importLog.Name = "importLog";
            // 
            // importProgress
            // 
            resources.ApplyResources(this.importProgress, "importProgress");
            this.importProgress.Name = "importProgress";
            // 
            // frmImportWizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wzdMain);
            this.Name = "frmImportWizard";
            ((System.ComponentModel.ISupportInitialize)(this.wzdMain)).EndInit();
            this.wzGetInfo.ResumeLayout(false);
            this.wzGetInfo.PerformLayout();
            this.wzChooseOu.ResumeLayout(false);
            this.wpChoosePc.ResumeLayout(false);
            this.wzPageStartImport.ResumeLayout(false);
            this.wzPageStartImport.PerformLayout();
            this.wzImport.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private AeroWizard.WizardControl wzdMain;
        private AeroWizard.WizardPage wzGetInfo;
        private System.Windows.Forms.CheckBox chkCurrentCreds;
        private System.Windows.Forms.TextBox txtAd;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Label lblDomain;
        private AeroWizard.WizardPage wzChooseOu;
        private System.Windows.Forms.TreeView tvOu;
        private AeroWizard.WizardPage wpChoosePc;
        private System.Windows.Forms.CheckedListBox choosePcList;
        private System.Windows.Forms.Button btnSelectAllPcs;
        private AeroWizard.WizardPage wzPageStartImport;
        private System.Windows.Forms.ListBox listTargets;
        private System.Windows.Forms.Label lblTargets;
        private System.Windows.Forms.Label lblFolder;
        private System.Windows.Forms.ComboBox cmbFolders;
        private System.Windows.Forms.Label lblConnType;
        private System.Windows.Forms.ComboBox cmbConnectionType;
        private AeroWizard.WizardPage wzImport;
        private System.Windows.Forms.ListBox importLog;
        private System.Windows.Forms.ProgressBar importProgress;
        private System.Windows.Forms.CheckBox chkIpAsTarget;
        private System.Windows.Forms.CheckBox chkUseFqdn;
    }
}
