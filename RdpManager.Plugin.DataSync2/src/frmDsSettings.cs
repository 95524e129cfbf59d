/*
 * Copies the controller's settings into the controls, giving the client a fresh id if it has none,
 * and writes edited values back on save. Saving persists them, then calls UpdateGlobalSettings
 * only when a shared path is set, and closes.
 */
using System;
using System.Windows.Forms;
using RdpManager.Plugin.DataSync2.Properties;

namespace RdpManager.Plugin.DataSync2
{
    /// <summary>
    /// Edits this client's DsSettings; saving also registers the client as a subscriber in the
    /// shared folder.
    /// </summary>
    public partial class frmDsSettings : Form
    {
        /// <summary>
        /// Settings is a class, so Init and BtnSaveClick change the controller's own object
        /// directly.
        /// </summary>
        private readonly DsController _ctrl = DsController.Instance;

        public frmDsSettings()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            Icon = Resources.group_linkIco;
            btnSave.Image = Resources.accept;

            var settings = _ctrl.Settings;
            // A client without an id would match every package written by another unset client.
            if (settings.ClientId.Equals(Guid.Empty))
                settings.ClientId = Guid.NewGuid();

            txtClientId.Text = settings.ClientId.ToString();
            txtClientName.Text = settings.ClientName;
            txtSharedPath.Text = settings.SharedPath;
            // The control allows 1 to 1440, so a stored interval outside that range makes this
            // assignment throw.
            numCheckInterval.Value = settings.CheckInterval;
            chkMonitoringOnStartup.Checked = settings.MonitoringOnStartup;
            // This reflects the path stored when the form opened, not one typed or browsed since.
            btnGlobalSettings.Enabled = !string.IsNullOrEmpty(settings.SharedPath);
        }

        private void BtnBrowseClick(object sender, EventArgs e)
        {
            using (var dlg = new FolderBrowserDialog { SelectedPath = txtSharedPath.Text })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    txtSharedPath.Text = dlg.SelectedPath;
            }
        }

        private void BtnGlobalSettingsClick(object sender, EventArgs e)
        {
            new frmDsGlobalSettings().Show();
        }

        private void BtnSaveClick(object sender, EventArgs e)
        {
            var settings = _ctrl.Settings;
            settings.ClientName = txtClientName.Text;
            settings.SharedPath = txtSharedPath.Text;
            settings.CheckInterval = (int)numCheckInterval.Value;
            settings.MonitoringOnStartup = chkMonitoringOnStartup.Checked;
            // The key box is never filled from settings, so leaving it blank keeps the stored key.
            if (!string.IsNullOrEmpty(txtEncryptionKey.Text))
                settings.SetEncryptionKey(txtEncryptionKey.Text);

            _ctrl.SaveSettings();
            // Runs after SaveSettings; with an empty path only the local settings are written.
            if (!string.IsNullOrEmpty(settings.SharedPath))
                _ctrl.UpdateGlobalSettings();
            Close();
        }
    }
}
