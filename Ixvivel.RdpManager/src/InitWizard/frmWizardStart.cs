/*
 * First-run wizard form. The first page asks where data lives: either a PortableData folder under
 * the current directory or a per-user folder under the settings config path. The second page picks
 * a database provider and then creates a new database or restores a backup in that folder. The
 * install-mode click handlers set _modePortable and advance the wizard, and GetConfigPath reads
 * that flag. The first page therefore has to be answered before any database action. F1 opens help
 * at HelpPage.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Ixvivel.Common.FormsEx;
using Ixvivel.Common.Settings;
using SettingsBase = Ixvivel.Common.Settings.SettingsBase;
using Ixvivel.Common.SystemEx;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using Ixvivel.RdpManager.Resources.Mui;

namespace Ixvivel.RdpManager.InitWizard
{
    public partial class frmWizardStart : Form
    {
        /// <summary>
        /// Set only by the first page's buttons. That page hides and disables Next, so a click is
        /// needed to reach the database page.
        /// </summary>
        private bool _modePortable;

        public frmWizardStart()
        {
            InitializeComponent();
            InitDesign();
            KeyDown += HelpKeyDown;
            // KeyPreview lets the form see F1 even when a child control has focus.
            KeyPreview = true;
        }

        protected string HelpPage { get; set; }

        private void HelpKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                if (string.IsNullOrEmpty(HelpPage))
                    ApplicationController.OpenHelp(string.Empty);
                else
                    ApplicationController.OpenHelp(HelpPage);
            }
        }

        private void InitDesign()
        {
            wizardCtrl.TitleIcon = (Icon)Icons.rdpManager_Icon;
            btnNormalSetup.Description = MainLng.strDescNormalSetup;
            btnPortable.Description = MainLng.strDescPortableSetup;
            btnCreateNewDb.Description = MainLng.strDescNewDb;
            btnRestoreBackup.Description = MainLng.strDescRestoreBackup;
            // Portable mode needs directory creation rights in the current directory. Without them
            // the option is disabled and marked with a shield icon.
            if (!CheckWriteAccess())
            {
                btnPortable.Enabled = false;
                btnPortable.CommandLinkButtonIcon = CommandLinkButtonIcons.Shield;
                btnPortable.Description = MainLng.strInitNoPortable;
            }
            //das dropdown mit den db-providern füllen

            cmbDbProviders.DataSource = ApplicationController.GetAlleDbProviders();
            // Each item is listed by its ProviderName property.
            cmbDbProviders.DisplayMember = "ProviderName";
            //falls keine db-provider da sind kann auch keine db erstellt werden
            if (cmbDbProviders.Items.Count > 0)
                cmbDbProviders.SelectedIndex = 0;
            else
            {
                //beide buttons sperren
                btnCreateNewDb.Enabled = false;
                // With no providers, SelectedItem would be null. Disabling both buttons keeps
                // CreateNewDb from casting it.
                btnRestoreBackup.Enabled = false;
            }
            HelpPage = "rdp4Programmstart";
        }

        private static bool CheckWriteAccess()
        {
            var rights = new UserAccessRights(SettingsBase.CurrentDirectory);
            return rights.CanCreateDirectories;
        }

        private void BtnNormalSetupClick(object sender, EventArgs e)
        {
            _modePortable = false;
            wizardCtrl.NextPage();
        }

        private void BtnPortableClick(object sender, EventArgs e)
        {
            _modePortable = true;
            wizardCtrl.NextPage();
        }

        private void RestoreDb()
        {
            var pConfigPath = GetConfigPath();
            ApplicationController.Restore(pConfigPath);
        }

        private void CreateNewDb()
        {
            //das verzeichnis ermitteln
            var pConfigPath = GetConfigPath();
            //jetzt eine fileconfig mit dem angegebenen provider schreiben
            var pConfigFile = Path.Combine(pConfigPath, "fileConfig.xml");
            // The config file stores the selected provider's ProviderFileName, which the database
            // tool then reads from pConfigPath.
            var config = new FileConfig { DbProvider = ((BaseDb)cmbDbProviders.SelectedItem).ProviderFileName };
            ApplicationController.WriteFileConfig(pConfigFile, config);
            //den dbtool aufrufen
            ApplicationController.CallDbTool(ValidationActions.CreateNew, pConfigPath);
            // Only the create path sets OK and closes the form. RestoreDb sets neither.
            DialogResult = DialogResult.OK;
            Close();
        }

        private string GetConfigPath()
        {
            //das verzeichnis ermitteln und bei bedarf anlegen
            var pConfigPath = Path.Combine(SettingsBase.CurrentDirectory, "PortableData");
            // The per-user folder is the config path joined with a name derived from
            // CurrentDirectory.
            var pConfigAppdata = Path.Combine(SettingsBase.ConfigPath(), SettingsBase.GetFileNameString(SettingsBase.CurrentDirectory));
            if (_modePortable)
            {
                pConfigAppdata = pConfigPath;
            }
            if (!Directory.Exists(pConfigAppdata))
            {
                // Created on demand, so the config write, the database tool and Restore all
                // receive an existing folder.
                Directory.CreateDirectory(pConfigAppdata);
            }
            return pConfigAppdata;
        }

        private void BtnCreateNewDbClick(object sender, EventArgs e)
        {
            CreateNewDb();
        }

        private void BtnRestoreBackupClick(object sender, EventArgs e)
        {
            RestoreDb();
        }
	}
}
