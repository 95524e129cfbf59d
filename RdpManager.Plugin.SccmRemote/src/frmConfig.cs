/*
 * Dialog that edits SccmSettings. The constructor loads the settings and copies each value into a
 * control, putting the decrypted password into both password boxes. btnSave_Click writes the
 * controls back, encrypts the password, saves and closes the dialog. The compare validator
 * attached to the confirmation box in the designer must pass before anything is written.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RdpManager.Plugin.SccmRemote.Properties;

namespace RdpManager.Plugin.SccmRemote {
    public partial class frmConfig : OfficeForm {
        private SccmSettings _settings;

        public frmConfig() {
            InitializeComponent();
            _settings = SccmSettings.LoadConfig();
            txtDatabase.Text = _settings.DatabaseName;
            txtDbServer.Text = _settings.DatabaseServer;
            txtDbUser.Text = _settings.DatabaseUser;
            // When this sets Checked to true, it fires chkDbTrusted_CheckedChanged, which disables
            // the user and password boxes; the two lines below then still fill the disabled
            // password boxes.
            chkDbTrusted.Checked = _settings.DatabaseTrusted;
            txtSccmClientPath.Text = _settings.SccmRemoteClient;
            txtDbPass1.Text = _settings.GetDbPassword();
            txtDbPass2.Text = _settings.GetDbPassword();
            chkUseNetbios.Checked = _settings.UseNetbios;

            Icon = Resources.wrench;
            btnSave.Image = Resources.accept_16;
        }

        private void btnSave_Click(object sender, EventArgs e) {
            // The validator compares txtDbPass2 with txtDbPass1; on a mismatch the form stays open
            // and the settings are left untouched.
            if (!passValidator.Validate()) {
                return;
            }
            _settings.DatabaseName = txtDatabase.Text;
            _settings.DatabaseServer = txtDbServer.Text;
            _settings.DatabaseUser = txtDbUser.Text;
            _settings.DatabaseTrusted = chkDbTrusted.Checked;
            _settings.SccmRemoteClient = txtSccmClientPath.Text;
            // Only the first box is read, since validation has already required both boxes to
            // match.
            _settings.SetDbPassword(txtDbPass1.Text);
            _settings.UseNetbios = chkUseNetbios.Checked;
            // The result is ignored; SaveConfig has already shown any error, and the form closes
            // either way.
            _settings.SaveConfig();
            Close();
        }

        private void txtSccmClientPath_ButtonCustomClick(object sender, EventArgs e) {
            var dlgOpen = new OpenFileDialog {Filter = "SCCM Remote Viewer|CmRcViewer.exe|Alle Progamme (*.exe)|*.exe"};
            if (dlgOpen.ShowDialog() == DialogResult.OK) {
                txtSccmClientPath.Text = dlgOpen.FileName;
            }
        }

        private void chkDbTrusted_CheckedChanged(object sender, EventArgs e) {
            // Boxes are cleared only when switching to Windows authentication; unchecking
            // re-enables them empty.
            if (chkDbTrusted.Checked) {
                txtDbPass2.Text = string.Empty;
                txtDbPass1.Text = string.Empty;
            }
            txtDbPass2.Enabled = !chkDbTrusted.Checked;
            txtDbPass1.Enabled = !chkDbTrusted.Checked;
            txtDbUser.Enabled = !chkDbTrusted.Checked;
        }
    }
}
