/*
 * Lets the user pick the protocol, group settings and group credentials for a quick connect; the
 * three Guid properties return the choices after the dialog closes. The constructor replaces an
 * ask marker with the default protocol, binds the protocol list and then loads both group lists.
 * Changing the protocol reloads both lists for the new protocol and tries again to select the
 * settings and credentials handed in. Connect and Cancel close the dialog through their
 * DialogResult.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixvivel.RdpManager.Components;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using Ixvivel.RdpManager.Resources.Mui;

namespace Ixvivel.RdpManager.Forms
{
    /// <summary>
    /// Asks for the protocol, group settings and group credentials of a quick connect when the
    /// options leave one of them to be asked. Guid.Empty stands for no settings or credentials.
    /// </summary>
    public class frmQuickConnect : FormBase
    {
        private readonly GuiManager _gui = GuiManager.MainInstance;
        /// <summary>
        /// The values handed in, kept so that each reload of the lists can select them again.
        /// </summary>
        private readonly Guid _settings;
        private readonly Guid _credentials;

        private IContainer components;
        private Label lblProtocol;
        private ComboBox cmbProtocol;
        private Label lblSettings;
        private ComboBox cmbSettings;
        private Label lblCredentials;
        private ComboBox cmbCredentials;
        private Button btnConnect;
        private Button btnCancel;

        public frmQuickConnect(Guid protocol, Guid settings, Guid credentials)
        {
            _settings = settings;
            _credentials = credentials;
            InitializeComponent();
            Text = MainLng.strQuickConnectTitle;
            lblProtocol.Text = MainLng.strProtocol;
            lblSettings.Text = MainLng.strSettings;
            lblCredentials.Text = MainLng.strCredentials;
            btnConnect.Text = MainLng.strConnect;
            btnCancel.Text = MainLng.strCancel;
            btnConnect.Image = Images.accept;
            btnCancel.Image = Images.cancel;
            Icon = Icons.rdpManager_Icon;

            // The ask marker is not a protocol itself, so the default protocol is preselected in
            // its place.
            if (protocol == new Guid(Consts.quickConnectTypeAsk))
                protocol = ApplicationController.AppCtrl.DefaultProtocol;

            cmbProtocol.DataSource = _gui.GetAvailableProtocols();
            cmbProtocol.DisplayMember = "ProtocolName";
            cmbProtocol.ValueMember = "ConnectionType";
            // The handler is attached after the first selection, so binding and selecting do not
            // trigger it; LoadGroupEntries is then called directly.
            SelectValue(cmbProtocol, protocol);
            cmbProtocol.SelectedIndexChanged += CmbProtocolSelectedIndexChanged;
            LoadGroupEntries();
        }

        public Guid Protocol
        {
            // Returns Guid.Empty when nothing is selected, for example when the protocol list is
            // empty.
            get { return cmbProtocol.SelectedValue == null ? Guid.Empty : (Guid)cmbProtocol.SelectedValue; }
        }

        public Guid Settings
        {
            get { return cmbSettings.SelectedValue == null ? Guid.Empty : (Guid)cmbSettings.SelectedValue; }
        }

        public Guid Credentials
        {
            get { return cmbCredentials.SelectedValue == null ? Guid.Empty : (Guid)cmbCredentials.SelectedValue; }
        }

        /// <summary>
        /// Fills both lists with the group entries of the chosen protocol, after a "none" entry,
        /// and selects the ones handed in where the protocol has them.
        /// </summary>
        private void LoadGroupEntries()
        {
            // The not-used entry comes first with Guid.Empty, so SelectValue falling back to index
            // 0 means no settings or no credentials.
            var settings = new List<KeyValuePair<string, Guid>> { new KeyValuePair<string, Guid>(MainLng.strNotUsed, Guid.Empty) };
            var credentials = new List<KeyValuePair<string, Guid>> { new KeyValuePair<string, Guid>(MainLng.strNotUsed, Guid.Empty) };

            // Protocol reads the current selection, so this must run only after cmbProtocol is
            // bound and selected.
            foreach (var setting in _gui.GetSettingsByType(Protocol, true))
                settings.Add(new KeyValuePair<string, Guid>(setting.Name, setting.Id));
            foreach (var credential in _gui.GetCredentialsByType(Protocol, true))
                credentials.Add(new KeyValuePair<string, Guid>(credential.Name, credential.Id));

            cmbSettings.DataSource = settings;
            cmbSettings.DisplayMember = "Key";
            cmbSettings.ValueMember = "Value";
            SelectValue(cmbSettings, _settings);

            cmbCredentials.DataSource = credentials;
            cmbCredentials.DisplayMember = "Key";
            cmbCredentials.ValueMember = "Value";
            SelectValue(cmbCredentials, _credentials);
        }

        /// <summary>
        /// Selects the entry of that value, else the first one.
        /// </summary>
        private static void SelectValue(ComboBox box, Guid value)
        {
            // A value that is not in the list leaves SelectedIndex at -1. For example, the
            // credentials handed in belong to one protocol, so after a switch to another protocol
            // the list falls back to the not-used entry.
            box.SelectedValue = value;
            if (box.SelectedIndex < 0 && box.Items.Count > 0)
                box.SelectedIndex = 0;
        }

        /// <summary>
        /// Both lists depend on the protocol, so any change of it reloads them.
        /// </summary>
        private void CmbProtocolSelectedIndexChanged(object sender, EventArgs e)
        {
            LoadGroupEntries();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton and CancelButton make Enter and Escape close the dialog with OK or Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            lblProtocol = new Label();
            cmbProtocol = new ComboBox();
            lblSettings = new Label();
            cmbSettings = new ComboBox();
            lblCredentials = new Label();
            cmbCredentials = new ComboBox();
            btnConnect = new Button();
            btnCancel = new Button();
            SuspendLayout();
            // 
            // lblProtocol
            // 
            lblProtocol.Location = new Point(12, 15);
            lblProtocol.Name = "lblProtocol";
            lblProtocol.Size = new Size(100, 16);
            lblProtocol.TabIndex = 0;
            // 
            // cmbProtocol
            // 
            cmbProtocol.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbProtocol.Location = new Point(118, 12);
            cmbProtocol.Name = "cmbProtocol";
            cmbProtocol.Size = new Size(254, 21);
            cmbProtocol.TabIndex = 1;
            // 
            // lblSettings
            // 
            lblSettings.Location = new Point(12, 45);
            lblSettings.Name = "lblSettings";
            lblSettings.Size = new Size(100, 16);
            lblSettings.TabIndex = 2;
            // 
            // cmbSettings
            // 
            cmbSettings.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSettings.Location = new Point(118, 42);
            cmbSettings.Name = "cmbSettings";
            cmbSettings.Size = new Size(254, 21);
            cmbSettings.TabIndex = 3;
            // 
            // lblCredentials
            // 
            lblCredentials.Location = new Point(12, 75);
            lblCredentials.Name = "lblCredentials";
            lblCredentials.Size = new Size(100, 16);
            lblCredentials.TabIndex = 4;
            // 
            // cmbCredentials
            // 
            cmbCredentials.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCredentials.Location = new Point(118, 72);
            cmbCredentials.Name = "cmbCredentials";
            cmbCredentials.Size = new Size(254, 21);
            cmbCredentials.TabIndex = 5;
            // 
            // btnConnect
            // 
            btnConnect.DialogResult = DialogResult.OK;
            btnConnect.ImageAlign = ContentAlignment.MiddleLeft;
            btnConnect.Location = new Point(166, 108);
            btnConnect.Name = "btnConnect";
            btnConnect.Size = new Size(100, 26);
            btnConnect.TabIndex = 6;
            btnConnect.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
            btnCancel.Location = new Point(272, 108);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(100, 26);
            btnCancel.TabIndex = 7;
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmQuickConnect
            // 
            AcceptButton = btnConnect;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(384, 146);
            Controls.Add(lblProtocol);
            Controls.Add(cmbProtocol);
            Controls.Add(lblSettings);
            Controls.Add(cmbSettings);
            Controls.Add(lblCredentials);
            Controls.Add(cmbCredentials);
            Controls.Add(btnConnect);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            Name = "frmQuickConnect";
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
        }
    }
}
