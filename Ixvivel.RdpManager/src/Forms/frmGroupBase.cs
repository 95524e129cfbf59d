/*
 * Base dialog for group profiles: derived forms supply a protocol's editor panel and the list,
 * show, save and remove steps. This form lists the protocols that have a panel, puts the chosen
 * protocol's panel into the group box and binds that protocol's profiles to the list. Choosing a
 * profile shows it in the panel with its name; Save stores the panel's profile under the typed
 * name and reloads the list with it selected; Delete asks first and then reloads. The abstract
 * members are already called from this constructor, before a derived constructor body runs, so
 * they may rely only on their arguments and Gui.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixvivel.Common.FormsEx;
using Ixvivel.RdpManager.Components;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Resources;
using Ixvivel.RdpManager.Resources.Mui;

namespace Ixvivel.RdpManager.Forms
{
    /// <summary>
    /// Shared dialog of the group settings and group credentials: per protocol that has the
    /// matching panel, its group profiles are listed, made, edited in the protocol's own panel,
    /// saved and deleted through the GuiManager.
    /// </summary>
    public abstract class frmGroupBase : FormBase
    {
        /// <summary>
        /// Set by the field initializer before the constructor body, so it is ready when the
        /// overrides run from the constructor.
        /// </summary>
        protected readonly GuiManager Gui = GuiManager.MainInstance;

        /// <summary>
        /// Panel of the chosen protocol shown in grpProfile; null when no protocol is listed, and
        /// then New and Save do nothing.
        /// </summary>
        private UserControl _editor;

        private IContainer components;
        private Label lblProtocol;
        private ComboBox cmbProtocol;
        private ListBox lstProfiles;
        private Button btnNew;
        private Button btnDelete;
        private Label lblName;
        private TextBox txtName;
        private GroupBox grpProfile;
        private Button btnSave;
        private Button btnClose;

        protected frmGroupBase(string title, string profileText)
        {
            InitializeComponent();
            Text = title;
            grpProfile.Text = profileText;
            lblProtocol.Text = MainLng.strProtocol;
            lblName.Text = MainLng.columnHeadName;
            btnNew.Text = MainLng.strNew;
            btnDelete.Text = MainLng.strDelete;
            btnSave.Text = MainLng.strSave;
            btnClose.Text = MainLng.strClose;
            btnNew.Image = Images.newPage;
            btnDelete.Image = Images.delete;
            btnSave.Image = Images.accept;
            btnClose.Image = Images.door;

            // Only protocols with a panel are listed, which LoadProtocol relies on. The data
            // source is bound before the handler is attached, so the binding's own selection does
            // not load the protocol, and LoadProtocol runs once, below.
            cmbProtocol.DataSource = Gui.GetAllConfigs().Where(item => GetEditor(item) != null).ToList();
            cmbProtocol.DisplayMember = "DescriptionName";
            cmbProtocol.SelectedIndexChanged += CmbProtocolSelectedIndexChanged;
            lstProfiles.SelectedIndexChanged += LstProfilesSelectedIndexChanged;
            LoadProtocol();
        }

        #region Profile kind

        /// <summary>
        /// The protocol's panel for this kind of profile, null when it has none.
        /// </summary>
        protected abstract UserControl GetEditor(UcItem item);

        protected abstract IList GetProfiles(Guid connectionType);

        /// <summary>
        /// Shows the profile in the panel; null starts a new one.
        /// </summary>
        protected abstract void EditProfile(UserControl editor, object profile);

        /// <summary>
        /// Saves the panel's profile as a group profile of that name; Guid.Empty on failure.
        /// </summary>
        protected abstract Guid SaveProfile(UserControl editor, string name);

        protected abstract bool RemoveProfile(object profile);

        #endregion

        #region Methods

        private void LoadProtocol()
        {
            // Removes the previous protocol's panel without disposing it.
            grpProfile.Controls.Clear();
            var item = cmbProtocol.SelectedItem as UcItem;
            if (item == null)
                return;

            _editor = GetEditor(item);
            _editor.Dock = DockStyle.Fill;
            grpProfile.Controls.Add(_editor);
            LoadProfiles(Guid.Empty);
        }

        /// <summary>
        /// Lists the group profiles of the protocol and shows the one with the given id, else the
        /// first, else a new one.
        /// </summary>
        private void LoadProfiles(Guid selectId)
        {
            // DisplayMember and ValueMember are set before binding. The binding selects the first
            // profile, and its change event shows that profile; with an id, that profile is
            // selected next, such as the one just saved rather than the first.
            var profiles = GetProfiles(((UcItem)cmbProtocol.SelectedItem).ConnectionType);
            lstProfiles.DisplayMember = "Name";
            lstProfiles.ValueMember = "Id";
            lstProfiles.DataSource = profiles;
            // An empty list leaves nothing to select, so the panel is set up for a new profile.
            if (profiles.Count == 0)
                NewProfile();
            else if (selectId != Guid.Empty)
                lstProfiles.SelectedValue = selectId;
        }

        private void NewProfile()
        {
            // Clearing fires the selection event with no item, which the handler ignores, so the
            // panel is not overwritten before EditProfile gets null.
            lstProfiles.ClearSelected();
            txtName.Text = string.Empty;
            EditProfile(_editor, null);
        }

        private void CmbProtocolSelectedIndexChanged(object sender, EventArgs e)
        {
            LoadProtocol();
        }

        private void LstProfilesSelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstProfiles.SelectedItem == null)
                return;

            txtName.Text = lstProfiles.GetItemText(lstProfiles.SelectedItem);
            EditProfile(_editor, lstProfiles.SelectedItem);
        }

        private void BtnNewClick(object sender, EventArgs e)
        {
            if (_editor != null)
                NewProfile();
        }

        private void BtnSaveClick(object sender, EventArgs e)
        {
            if (_editor == null)
                return;

            // Only an empty name is refused, and then nothing is saved.
            if (string.IsNullOrEmpty(txtName.Text))
            {
                MessageBoxEx.Show(this, MainLng.msgBoxNoGroupNameBody, MainLng.msgBoxNoGroupNameTitle,
                    MainLng.msgBoxNoGroupNameMsg, MessageBoxButtons.OK, MessageBoxExIcon.Warning);
                return;
            }

            var id = SaveProfile(_editor, txtName.Text);
            // On failure the list is left as it is and the panel keeps its entries.
            if (id == Guid.Empty)
            {
                MessageBoxEx.Show(this, MainLng.msgBoxSaveFailedBody, MainLng.msgBoxSaveFailedTitle,
                    MainLng.msgBoxSaveFailedMsg, MessageBoxButtons.OK, MessageBoxExIcon.Error);
                return;
            }
            LoadProfiles(id);
        }

        private void BtnDeleteClick(object sender, EventArgs e)
        {
            var profile = lstProfiles.SelectedItem;
            if (profile == null)
                return;

            if (MessageBoxEx.Show(this, MainLng.msgBoxDelProfileInstruction, Text, lstProfiles.GetItemText(profile),
                    MessageBoxButtons.YesNo, MessageBoxExIcon.Question) != DialogResult.Yes)
                return;

            // The list is reloaded either way, so it shows what is stored now and selects the
            // first profile.
            RemoveProfile(profile);
            LoadProfiles(Guid.Empty);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Close returns OK and is also the cancel button, so Escape closes the dialog too.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            lblProtocol = new Label();
            cmbProtocol = new ComboBox();
            lstProfiles = new ListBox();
            btnNew = new Button();
            btnDelete = new Button();
            lblName = new Label();
            txtName = new TextBox();
            grpProfile = new GroupBox();
            btnSave = new Button();
            btnClose = new Button();
            SuspendLayout();
            // 
            // lblProtocol
            // 
            lblProtocol.Location = new Point(12, 15);
            lblProtocol.Name = "lblProtocol";
            lblProtocol.Size = new Size(200, 16);
            lblProtocol.TabIndex = 0;
            // 
            // cmbProtocol
            // 
            cmbProtocol.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbProtocol.Location = new Point(12, 34);
            cmbProtocol.Name = "cmbProtocol";
            cmbProtocol.Size = new Size(200, 21);
            cmbProtocol.TabIndex = 1;
            // 
            // lstProfiles
            // 
            lstProfiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            lstProfiles.IntegralHeight = false;
            lstProfiles.Location = new Point(12, 64);
            lstProfiles.Name = "lstProfiles";
            lstProfiles.Size = new Size(200, 404);
            lstProfiles.TabIndex = 2;
            // 
            // btnNew
            // 
            btnNew.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnNew.ImageAlign = ContentAlignment.MiddleLeft;
            btnNew.Location = new Point(12, 476);
            btnNew.Name = "btnNew";
            btnNew.Size = new Size(97, 26);
            btnNew.TabIndex = 3;
            btnNew.UseVisualStyleBackColor = true;
            btnNew.Click += BtnNewClick;
            // 
            // btnDelete
            // 
            btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnDelete.ImageAlign = ContentAlignment.MiddleLeft;
            btnDelete.Location = new Point(115, 476);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(97, 26);
            btnDelete.TabIndex = 4;
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += BtnDeleteClick;
            // 
            // lblName
            // 
            lblName.Location = new Point(224, 15);
            lblName.Name = "lblName";
            lblName.Size = new Size(100, 16);
            lblName.TabIndex = 5;
            // 
            // txtName
            // 
            txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtName.Location = new Point(224, 34);
            txtName.Name = "txtName";
            txtName.Size = new Size(548, 20);
            txtName.TabIndex = 6;
            // 
            // grpProfile
            // 
            grpProfile.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grpProfile.Location = new Point(224, 60);
            grpProfile.Name = "grpProfile";
            grpProfile.Size = new Size(548, 408);
            grpProfile.TabIndex = 7;
            grpProfile.TabStop = false;
            // 
            // btnSave
            // 
            btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSave.ImageAlign = ContentAlignment.MiddleLeft;
            btnSave.Location = new Point(566, 476);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(100, 26);
            btnSave.TabIndex = 8;
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += BtnSaveClick;
            // 
            // btnClose
            // 
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.DialogResult = DialogResult.OK;
            btnClose.ImageAlign = ContentAlignment.MiddleLeft;
            btnClose.Location = new Point(672, 476);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(100, 26);
            btnClose.TabIndex = 9;
            btnClose.UseVisualStyleBackColor = true;
            // 
            // frmGroupBase
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnClose;
            ClientSize = new Size(784, 514);
            Controls.Add(lblProtocol);
            Controls.Add(cmbProtocol);
            Controls.Add(lstProfiles);
            Controls.Add(btnNew);
            Controls.Add(btnDelete);
            Controls.Add(lblName);
            Controls.Add(txtName);
            Controls.Add(grpProfile);
            Controls.Add(btnSave);
            Controls.Add(btnClose);
            MinimizeBox = false;
            Name = "frmGroupBase";
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
