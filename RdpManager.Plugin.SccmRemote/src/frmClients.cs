/*
 * Queries the SCCM site database for systems whose NetBIOS name contains the search text, lists
 * each one with its full name and an online icon, and starts the configured remote-control program
 * on the selected entry. SearchClients reloads the settings and fills the list, storing each row's
 * online flag in its item Tag. ConnectClient then relies on both, so it can only act on items that
 * a search has produced.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;
using Ixvivel.Common.FormsEx;
using RdpManager.Plugin.SccmRemote.Properties;
using WeifenLuo.WinFormsUI.Docking;

namespace RdpManager.Plugin.SccmRemote {
    /// <summary>
    /// Searches the SCCM site database for clients by name, shows whether they are online and
    /// starts the configured remote-control viewer on the chosen one.
    /// </summary>
    public partial class frmClients : DockContent {
        /// <summary>
        /// The LEFT JOIN keeps systems that have no v_CombinedDeviceResources row; their CNIsOnline
        /// comes back NULL and is shown as offline.
        /// </summary>
        private const string ClientQuery =
            "SELECT s.Netbios_Name0, s.Full_Domain_Name0, c.CNIsOnline FROM v_R_System s " +
            "LEFT JOIN v_CombinedDeviceResources c ON c.MachineID = s.ResourceID " +
            "WHERE s.Netbios_Name0 LIKE @name ORDER BY s.Netbios_Name0";

        /// <summary>
        /// Null until the first search; ConnectClient can use it because the list has no items
        /// before SearchClients has set it.
        /// </summary>
        private SccmSettings _settings;

        public frmClients() {
            InitializeComponent();
            Icon = Resources.sccm_rc;
            // Order matters: index 0 is the offline icon and 1 the online one, matching online ? 1
            // : 0 when rows are added.
            imgStatus.Images.Add(Resources.status_offline_16);
            imgStatus.Images.Add(Resources.status_online_16);
            btnConnect.Image = Resources.accept_16;
        }

        /// <summary>
        /// With withPassword false the password is left out, so the string can be shown in message
        /// boxes; with integrated security neither a user nor a password is set.
        /// </summary>
        private string GetConnectString(bool withPassword) {
            var builder = new SqlConnectionStringBuilder {
                DataSource = _settings.DatabaseServer ?? string.Empty,
                InitialCatalog = _settings.DatabaseName ?? string.Empty,
                IntegratedSecurity = _settings.DatabaseTrusted
            };
            if (!_settings.DatabaseTrusted) {
                builder.UserID = _settings.DatabaseUser ?? string.Empty;
                if (withPassword) {
                    builder.Password = _settings.GetDbPassword();
                }
            }
            return builder.ConnectionString;
        }

        private void SearchClients() {
            // Loaded for every search, so a configuration saved meanwhile is used.
            _settings = SccmSettings.LoadConfig();
            listClients.Items.Clear();
            if (string.IsNullOrEmpty(_settings.DatabaseServer) || string.IsNullOrEmpty(_settings.DatabaseName)) {
                MessageBoxEx.Show(string.Format(Resources.msgBoxConfigRequired_Instruction, GetConnectString(false)), Resources.msgBoxConfigRequired_Title, Resources.msgBoxConfigRequired_Content, MessageBoxButtons.OK, MessageBoxExIcon.Warning);
                return;
            }
            try {
                using (var connection = new SqlConnection(GetConnectString(true)))
                using (var command = new SqlCommand(ClientQuery, connection)) {
                    // The surrounding % makes a contains match: "pc" finds "XPC01", and an empty
                    // box lists every system; a % or _ typed by the user also acts as a wildcard.
                    command.Parameters.AddWithValue("@name", "%" + txtSearch.Text + "%");
                    connection.Open();
                    using (var reader = command.ExecuteReader()) {
                        while (reader.Read()) {
                            var online = !reader.IsDBNull(2) && Convert.ToBoolean(reader.GetValue(2));
                            var name = reader.GetString(0);
                            var item = listClients.Items.Add(name, online ? 1 : 0);
                            // NetBIOS name plus domain, e.g. "PC01" and "corp.example" give
                            // "PC01.corp.example"; with no domain this is the bare name.
                            item.SubItems.Add(reader.IsDBNull(1) ? name : name + "." + reader.GetString(1));
                            item.Tag = online;
                        }
                    }
                }
            }
            catch (SqlException ex) {
                MessageBoxEx.Show(string.Format(Resources.msgBoxSqlError_Instruction, ex.Number, ex.Message), Resources.strSccmClient, GetConnectString(false), MessageBoxButtons.OK, MessageBoxExIcon.Error);
            }
        }

        private void ConnectClient() {
            if (listClients.SelectedItems.Count == 0) {
                return;
            }
            var item = listClients.SelectedItems[0];
            // Tag holds the online flag set in SearchClients, so offline clients are refused here.
            if (!(bool) item.Tag) {
                MessageBoxEx.Show(string.Format(Resources.msgBoxClientNotFound_Instruction, item.Text), Resources.strSccmClient, Resources.msgBoxClientNotFound_Content, MessageBoxButtons.OK, MessageBoxExIcon.Warning);
                return;
            }
            // The program gets a single argument: the NetBIOS name when UseNetbios is set, else
            // the full name from the second column.
            Process.Start(_settings.SccmRemoteClient, _settings.UseNetbios ? item.Text : item.SubItems[1].Text);
        }

        private void btnSearch_Click(object sender, EventArgs e) {
            SearchClients();
        }

        private void btnConnect_Click(object sender, EventArgs e) {
            ConnectClient();
        }

        private void listClients_DoubleClick(object sender, EventArgs e) {
            ConnectClient();
        }
    }
}
