using System.ComponentModel;
using System.Windows.Forms;
using AeroWizard;
using Ixvivel.Common.FormsEx;

namespace Ixvivel.RdpManager.InitWizard
{
    partial class frmWizardStart
    {
        private IContainer components;
        private WizardPage wpInstallMode;
        private CommandLinkButton btnPortable;
        private CommandLinkButton btnNormalSetup;
        private WizardPage wpDbMode;
        private ComboBox cmbDbProviders;
        private Label lblDbProvider;
        private CommandLinkButton btnRestoreBackup;
        private CommandLinkButton btnCreateNewDb;
        private WizardControl wizardCtrl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmWizardStart));
            wpInstallMode = new WizardPage();
            btnNormalSetup = new CommandLinkButton();
            btnPortable = new CommandLinkButton();
            wpDbMode = new WizardPage();
            btnCreateNewDb = new CommandLinkButton();
            btnRestoreBackup = new CommandLinkButton();
            lblDbProvider = new Label();
            cmbDbProviders = new ComboBox();
            wizardCtrl = new WizardControl();
            wpInstallMode.SuspendLayout();
            wpDbMode.SuspendLayout();
            ((ISupportInitialize)wizardCtrl).BeginInit();
            SuspendLayout();
            // 
            // wpInstallMode
            // 
            wpInstallMode.AllowBack = false;
            wpInstallMode.AllowNext = false;
            wpInstallMode.Controls.Add(btnPortable);
            wpInstallMode.Controls.Add(btnNormalSetup);
            wpInstallMode.Name = "wpInstallMode";
            wpInstallMode.NextPage = wpDbMode;
            wpInstallMode.ShowNext = false;
            resources.ApplyResources(wpInstallMode, "wpInstallMode");
            // 
            // btnNormalSetup
            // 
            btnNormalSetup.CommandLinkButtonIcon = CommandLinkButtonIcons.None;
            btnNormalSetup.Description = "Use Roming path for Data";
            resources.ApplyResources(btnNormalSetup, "btnNormalSetup");
            btnNormalSetup.Name = "btnNormalSetup";
            btnNormalSetup.UseVisualStyleBackColor = true;
            btnNormalSetup.Click += BtnNormalSetupClick;
            // 
            // btnPortable
            // 
            btnPortable.CommandLinkButtonIcon = CommandLinkButtonIcons.None;
            btnPortable.Description = "Use application path";
            resources.ApplyResources(btnPortable, "btnPortable");
            btnPortable.Name = "btnPortable";
            btnPortable.UseVisualStyleBackColor = true;
            btnPortable.Click += BtnPortableClick;
            // 
            // wpDbMode
            // 
            wpDbMode.AllowNext = false;
            wpDbMode.Controls.Add(cmbDbProviders);
            wpDbMode.Controls.Add(lblDbProvider);
            wpDbMode.Controls.Add(btnRestoreBackup);
            wpDbMode.Controls.Add(btnCreateNewDb);
            wpDbMode.Name = "wpDbMode";
            wpDbMode.ShowNext = false;
            resources.ApplyResources(wpDbMode, "wpDbMode");
            // 
            // btnCreateNewDb
            // 
            btnCreateNewDb.CommandLinkButtonIcon = CommandLinkButtonIcons.None;
            btnCreateNewDb.Description = "Create empty database";
            resources.ApplyResources(btnCreateNewDb, "btnCreateNewDb");
            btnCreateNewDb.Name = "btnCreateNewDb";
            btnCreateNewDb.UseVisualStyleBackColor = true;
            btnCreateNewDb.Click += BtnCreateNewDbClick;
            // 
            // btnRestoreBackup
            // 
            btnRestoreBackup.CommandLinkButtonIcon = CommandLinkButtonIcons.None;
            btnRestoreBackup.Description = "";
            resources.ApplyResources(btnRestoreBackup, "btnRestoreBackup");
            btnRestoreBackup.Name = "btnRestoreBackup";
            btnRestoreBackup.UseVisualStyleBackColor = true;
            btnRestoreBackup.Click += BtnRestoreBackupClick;
            // 
            // lblDbProvider
            // 
            resources.ApplyResources(lblDbProvider, "lblDbProvider");
            lblDbProvider.Name = "lblDbProvider";
            // 
            // cmbDbProviders
            // 
            cmbDbProviders.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDbProviders.FormattingEnabled = true;
            resources.ApplyResources(cmbDbProviders, "cmbDbProviders");
            cmbDbProviders.Name = "cmbDbProviders";
            // 
            // wizardCtrl
            // 
            resources.ApplyResources(wizardCtrl, "wizardCtrl");
            wizardCtrl.Name = "wizardCtrl";
            wizardCtrl.Pages.Add(wpInstallMode);
            wizardCtrl.Pages.Add(wpDbMode);
            // 
            // frmWizardStart
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(wizardCtrl);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmWizardStart";
            wpInstallMode.ResumeLayout(false);
            wpDbMode.ResumeLayout(false);
            wpDbMode.PerformLayout();
            ((ISupportInitialize)wizardCtrl).EndInit();
            ResumeLayout(false);
        }
    }
}
