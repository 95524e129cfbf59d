/*
 * Edits one folder record: its name, icon, text color, description, attached credentials and
 * settings, external apps run before and after, and an additional list. Both constructors run
 * InitializeComponent and then InitForm, which binds controls to a Folder object and fills each
 * tab. Each Load method builds a combo of candidates from the manager, leaving out what the folder
 * already holds, and rebinds the grid to the folder's own list. The add and delete methods change
 * that list and then call the matching Load method again. Save copies the unbound fields back,
 * requires a non-empty name and passes the folder to the manager, closing with OK only when the
 * returned Guid is not empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ixvivel.Common.FormsEx;
using Ixvivel.RdpManager.Components;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using Ixvivel.RdpManager.Resources.Mui;

namespace Ixvivel.RdpManager.Forms
{
    /// <summary>
    /// Dialog based on FormBase. _guiMgr is fixed at construction, and _folderInfo is non-null once
    /// InitForm has run; every method after InitForm relies on both.
    /// </summary>
    public class frmFolder : FormBase
    {
        private readonly IGuiManager _guiMgr;
        /// <summary>
        /// The folder being edited. It is null only while the second constructor is running and
        /// before InitForm creates the Folder.
        /// </summary>
        private Folder _folderInfo;
        /// <summary>
        /// Icon shown on btnIcon. Its Id is what Save writes to the folder's FolderIcon.
        /// </summary>
        private IconBase _folderIcon;
        /// <summary>
        /// List bound to the Additional grid. Save assigns this same object back to
        /// DefaultAdditional.
        /// </summary>
        private DefaultAdditionalList _additionalInfo;
        #region WinFormsDesigner
        private System.ComponentModel.IContainer components;
        private TextBox txtName;
        private Label lblName;
        private Button btnSave;
        private Button btnCancel;
        private TabControl tabFolder;
        private TabPage tabGeneral;
        private TabPage tabCredentials;
        private TabPage tabSettings;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView dgvCreds;
        private Button btnDelCred;
        private Button btnAddCred;
        private ComboBox cmbCredentials;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView dgvSettings;
        private Button btnDelSetting;
        private Button btnAddSetting;
        private ComboBox cmbSettings;
        private Button btnIcon;
        private Button btnColor;
        private TabPage tabStartBefore;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView dgvAppsBefore;
        private Button btnDelAppBefore;
        private Button btnAddAppBefore;
        private ComboBox cmbAppBefore;
        private TabPage tabStartAfter;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView dgvAppsAfter;
        private Button btnDelAppAfter;
        private Button btnAddAppAfter;
        private ComboBox cmbAppsAfter;
        private TabPage tabDescription;
        private Button btnCredentialsNew;
        private Button btnSettingsNew;
        private TabPage tabAdditional;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView dgvAdditional;
        private Button btnAddAdditional;
        private Button btnDelAdditional;
        /// <summary>
        /// InitializeComponent creates this inside the components container, and
        /// BindAdditionalDefault replaces it with a new BindingSource. The add and delete handlers
        /// for additional rows use whichever instance this field holds.
        /// </summary>
        private BindingSource bsAdditional;
        private RdpCommon.Controls.RtfEditor txtDescriptionCtrl;
        #endregion

        #region public methods
        /// <summary>
        /// Edits the given folder in place: the grid, combo and text bindings write straight into
        /// folderInfo, so changes made before Cancel stay on that object even though nothing is
        /// saved. The manager is taken from the folder, so it must be set before the dialog is
        /// built.
        /// </summary>
        public frmFolder(Folder folderInfo)
        {
            _folderInfo = folderInfo;
            _guiMgr = folderInfo.GuiMgr;
            // Controls must exist before InitForm binds to them and loads the grids.
            InitializeComponent();
            // The parent argument only matters when a new Folder is created, so Guid.Empty is
            // passed here.
            InitForm(Guid.Empty);
        }

       

        /// <summary>
        /// Creates a new folder under the given parent. InitForm builds the Folder object, because
        /// _folderInfo is still null when it runs.
        /// </summary>
        public frmFolder(Guid parent, IGuiManager guiMgr)
        {
            // _guiMgr must be set before InitForm, which copies it onto the new Folder and uses it
            // to load every list.
            _guiMgr = guiMgr;
            InitializeComponent();
            InitForm(parent);
        }

        // http://stackoverflow.com/questions/1335230/how-to-set-focus-to-a-control-after-form-shows
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Focus is set here rather than in the constructor because a control cannot take focus
            // before the form is shown.
            this.txtName.Focus();
        }

        #endregion

        #region privat methods
        /// <summary>
        /// Visual setup only. It reads no folder data, so InitForm can call it before _folderInfo
        /// exists.
        /// </summary>
        private void InitDesign()
        {

            // The add and delete buttons on every tab share the same two images.
            this.btnSave.Image = Resources.Images.accept;
            this.btnCancel.Image = Resources.Images.cancel;
            this.btnAddCred.Image = Resources.Images.add;
            this.btnDelCred.Image = Resources.Images.delete;
            this.btnAddSetting.Image = Resources.Images.add;
            this.btnDelSetting.Image = Resources.Images.delete;
            this.btnAddAppBefore.Image = Resources.Images.add;
            this.btnDelAppBefore.Image = Resources.Images.delete;
            this.btnAddAppAfter.Image = Resources.Images.add;
            this.btnDelAppAfter.Image = Resources.Images.delete;
            this.btnAddAdditional.Image = Resources.Images.add;
            this.btnDelAdditional.Image = Resources.Images.delete;
            this.btnColor.Image = Resources.Images.colorChoose;
            this.btnCredentialsNew.Image = Resources.Images.newPage;
            this.btnSettingsNew.Image = Resources.Images.newPage;
            this.Icon = Icons.folder;
            // Default icon; InitForm replaces it when the folder already names one, and Save
            // writes its Id back, so _folderIcon must never be null.
            _folderIcon = IconBase.FolderIcon;
            // The button shows the default icon until InitForm or ChooseIcon replaces it.
            this.btnIcon.Image = _folderIcon.Value;
            this.HelpPage = 6;
        }

        /// <summary>
        /// Called last in InitForm, after _folderInfo has been assigned, so the grid sees the
        /// folder's own DefaultAdditional list.
        /// </summary>
        private void BindAdditionalDefault()
        {
            // A new folder gets an empty list. An existing folder's list is bound directly, so
            // edits in the grid change the folder's own list.
            if (_folderInfo == null)
                _additionalInfo = new DefaultAdditionalList();
            else
                _additionalInfo = _folderInfo.DefaultAdditional;

            // The handlers BtnAddAdditionalClick and BtnDelAdditionalClick work through this
            // field, so they act on the list bound here.
            this.bsAdditional = new BindingSource();
            this.bsAdditional.DataSource = _additionalInfo;
            this.dgvAdditional.DataSource = bsAdditional;
            // The "Value" column must exist on the bound item type, or this indexer returns null
            // and the assignment throws.
            this.dgvAdditional.Columns["Value"].HeaderText = MainLng.strValue;
        }
        #endregion
        /// <summary>
        /// Order matters: InitDesign sets the default icon first, then the folder must exist before
        /// any binding or list loading reads from it.
        /// </summary>
        private void InitForm(Guid parent)
        {
            InitDesign();

            // Only the second constructor reaches here with a null folder, because the first one
            // assigns _folderInfo before InitForm runs.
            if (_folderInfo == null)
            {
                _folderInfo = new Folder();
                // The new folder carries the manager, so code that later reads its GuiMgr gets the
                // same manager as the first constructor would.
                _folderInfo.GuiMgr = _guiMgr;
                // From the first constructor, parent is Guid.Empty, but this branch is skipped
                // there.
                _folderInfo.Parent = parent;
            }

            // Binds the name two ways. Save checks txtName.Text, not the bound property, for the
            // empty-name rule.
            this.txtName.DataBindings.Add("Text", _folderInfo, "Name");

            // Icon
            if (_folderInfo.FolderIcon != Guid.Empty)
            {
                // An icon id that no longer resolves falls back to the default folder icon, so
                // Save then stores the default icon's Id instead.
                _folderIcon = _guiMgr.GetIconById(_folderInfo.FolderIcon);
                if (_folderIcon == null)
                    _folderIcon = IconBase.FolderIcon;

                this.btnIcon.Image = _folderIcon.Value;
            }

            // textColor
            btnColor.ForeColor = _folderInfo.TextColor;

            // txtDescriptionCtrl

            if (string.IsNullOrEmpty(_folderInfo.DescriptionEx))
                this.txtDescriptionCtrl.PlainText = _folderInfo.Description;
            else
                this.txtDescriptionCtrl.RtfText = _folderInfo.DescriptionEx;

            // Load Cred's
            LoadCreds();

            // Load Settings
            LoadSettings();

            // load Steup Apps before
            LoadAppsBefore();

            // Load Steup Apps after
            LoadAppsAfter();

            //tabAdditional
            BindAdditionalDefault();
        }

        /// <summary>
        /// Rebuilds both the choice list and the grid. It is called again after every add or remove
        /// so the combo only offers settings the folder does not hold.
        /// </summary>
        private void LoadSettings()
        {
            // Candidate list for the combo, built from scratch on each call.
            var settingsList = new SettingsList();
            // Example: if the folder already holds a setting of type X, every other stored setting
            // of type X is left out of the combo, even though its Id differs.
            foreach (var s in _guiMgr.GetAllSettingsFromDb(true))
            {
                // A setting is offered only when its Id is not present and no setting of the same
                // type is present; this keeps at most one setting per type. Entries without
                // BinarySettings are never offered.
                if (_folderInfo.Settings.GetById(s.Id, false) == null && _folderInfo.Settings.GetByType(s.SettingType, false) == null &&
                    s.BinarySettings != null)
                    settingsList.Add(s);
            }
            // Clearing DataSource first makes the combo and grid rebind even when the same list
            // object is assigned again.
            this.cmbSettings.DataSource = null;
            this.cmbSettings.DataSource = settingsList;
            this.cmbSettings.DisplayMember = "Name";

            // The grid is bound to the folder's Settings list itself, so the rows always match
            // what Save will store.
            var bsSettings = new BindingSource();
            bsSettings.DataSource = _folderInfo.Settings;
            this.dgvSettings.DataSource = null;
            this.dgvSettings.DataSource = bsSettings;

            // These column names must match property names of the bound items; a renamed property
            // makes the indexer return null and throws here.
            this.dgvSettings.Columns["Id"].Visible = false;
            // Only these four columns are hidden. Any other public property of the item type stays
            // visible as a column.
            this.dgvSettings.Columns["Group"].Visible = false;
            this.dgvSettings.Columns["SettingType"].Visible = false;
            this.dgvSettings.Columns["BinarySettings"].Visible = false;
        }

        private void LoadCreds()
        {
            // Same rule as settings: one credential per type, and none already attached by Id.
            var credList = new CredentialList();
            // Unlike settings, there is no BinarySettings filter here. Every credential that
            // passes the Id and type checks is offered.
            foreach (var c in _guiMgr.GetAllCredentialsFomDb(true))
            {
                // Example: once a credential of type T is attached, none of the other stored
                // credentials of type T appear in the combo.
                if (_folderInfo.Credentials.GetById(c.Id, false) == null && _folderInfo.Credentials.GetByType(c.CredentialType, false) == null)
                    credList.Add(c);
            }
            this.cmbCredentials.DataSource = null;
            this.cmbCredentials.DataSource = credList;
            this.cmbCredentials.DisplayMember = "Name";

            var bsCreds = new BindingSource();
            bsCreds.DataSource = _folderInfo.Credentials;
            this.dgvCreds.DataSource = null;
            this.dgvCreds.DataSource = bsCreds;

            // Username, Password and Domain are hidden together with the internal columns, so the
            // grid shows none of the login fields.
            this.dgvCreds.Columns["Id"].Visible = false;
            this.dgvCreds.Columns["Group"].Visible = false;
            this.dgvCreds.Columns["Username"].Visible = false;
            this.dgvCreds.Columns["Password"].Visible = false;
            this.dgvCreds.Columns["Domain"].Visible = false;
            this.dgvCreds.Columns["CredentialType"].Visible = false;
            this.dgvCreds.Columns["BinaryCredentials"].Visible = false;
        }

        private void LoadAppsBefore()
        {
            // Apps are filtered by Id only, so the same app may appear in both the before list and
            // the after list.
            var appList = new ExternalAppList();
            foreach (var c in _guiMgr.GetAllExternalAppsFomDb())
            {
                // GetById takes only the Id here, unlike the credential and setting lookups, which
                // also pass false.
                if (_folderInfo.StartAppBefore.GetById(c.Id) == null)
                    appList.Add(c);
            }
            this.cmbAppBefore.DataSource = null;
            this.cmbAppBefore.DataSource = appList;
            this.cmbAppBefore.DisplayMember = "Name";

            var bsAppsBefore = new BindingSource();
            bsAppsBefore.DataSource = _folderInfo.StartAppBefore;
            this.dgvAppsBefore.DataSource = null;
            this.dgvAppsBefore.DataSource = bsAppsBefore;

            this.dgvAppsBefore.Columns["Id"].Visible = false;
            // Name is the only relabelled column. All the other listed properties are hidden.
            this.dgvAppsBefore.Columns["Name"].HeaderText = MainLng.columnHeadName;
            this.dgvAppsBefore.Columns["Path"].Visible = false;
            this.dgvAppsBefore.Columns["Args"].Visible = false;
            this.dgvAppsBefore.Columns["UseCreds"].Visible = false;
            this.dgvAppsBefore.Columns["WorkingDir"].Visible = false;
            this.dgvAppsBefore.Columns["Integrate"].Visible = false;
            this.dgvAppsBefore.Columns["WaitForExit"].Visible = false;
            this.dgvAppsBefore.Columns["ShowInContextmenu"].Visible = false;
            this.dgvAppsBefore.Columns["MinWaitTime"].Visible = false;
            this.dgvAppsBefore.Columns["MaxWaitTime"].Visible = false;
            this.dgvAppsBefore.Columns["MaxEndWaitTime"].Visible = false;
        }

        /// <summary>
        /// Mirrors LoadAppsBefore for StartAppAfter, so changes to the column handling need to be
        /// made in both methods.
        /// </summary>
        private void LoadAppsAfter()
        {
            var appList = new ExternalAppList();
            foreach (var c in _guiMgr.GetAllExternalAppsFomDb())
            {
                // Filtering looks only at the after list. An app already in the before list can
                // still be picked here.
                if (_folderInfo.StartAppAfter.GetById(c.Id) == null)
                    appList.Add(c);
            }
            this.cmbAppsAfter.DataSource = null;
            this.cmbAppsAfter.DataSource = appList;
            this.cmbAppsAfter.DisplayMember = "Name";

            var bsAppsAfter = new BindingSource();
            bsAppsAfter.DataSource = _folderInfo.StartAppAfter;
            this.dgvAppsAfter.DataSource = null;
            this.dgvAppsAfter.DataSource = bsAppsAfter;

            this.dgvAppsAfter.Columns["Id"].Visible = false;
            this.dgvAppsAfter.Columns["Name"].HeaderText = MainLng.columnHeadName;
            this.dgvAppsAfter.Columns["Path"].Visible = false;
            this.dgvAppsAfter.Columns["Args"].Visible = false;
            this.dgvAppsAfter.Columns["UseCreds"].Visible = false;
            this.dgvAppsAfter.Columns["WorkingDir"].Visible = false;
            this.dgvAppsAfter.Columns["Integrate"].Visible = false;
            this.dgvAppsAfter.Columns["WaitForExit"].Visible = false;
            this.dgvAppsAfter.Columns["ShowInContextmenu"].Visible = false;
            this.dgvAppsAfter.Columns["MinWaitTime"].Visible = false;
            this.dgvAppsAfter.Columns["MaxWaitTime"].Visible = false;
            this.dgvAppsAfter.Columns["MaxEndWaitTime"].Visible = false;
        }
        private void Save()
        {
            // Fields that are not data bound are copied back before validation, so an empty name
            // still leaves them changed on the folder.
            _folderInfo.FolderIcon = _folderIcon.Id;
            // Both forms are stored, so InitForm can reload the RTF or fall back to the plain
            // text.
            _folderInfo.Description = txtDescriptionCtrl.PlainText;
            _folderInfo.DescriptionEx = txtDescriptionCtrl.RtfText;
            // Assigns the bound list object back, including rows added or removed in the
            // Additional grid.
            _folderInfo.DefaultAdditional = _additionalInfo;

            // The only validation is a non-empty name. On failure the dialog stays open and
            // nothing is saved.
            if (string.IsNullOrEmpty(txtName.Text))
            {
                // The warning is shown with this form as owner, and the return keeps the dialog
                // open for the user to enter a name.
                MessageBoxEx.Show(this, MainLng.msgBoxNoGroupNameBody,
                    MainLng.msgBoxNoGroupNameTitle, MainLng.msgBoxNoGroupNameMsg,
                    MessageBoxButtons.OK, MessageBoxExIcon.Warning);
                return;
            }

            // Guid.Empty from the manager means the save failed. The dialog then stays open with a
            // warning so the user can retry.
            var res = _guiMgr.SaveOrUpdateFolder(_folderInfo, true, true);
            
            if (res != Guid.Empty)
            {
                // Setting DialogResult lets the caller of ShowDialog see OK and know the folder
                // was stored.
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }
            
            // Reached only when the manager returned Guid.Empty. DialogResult is left unset, so
            // the form stays open.
            MessageBoxEx.Show(this, MainLng.msgBoxFolderFailedBody,
                MainLng.msgBoxFolderFailedTitle, MainLng.msgBoxFolderFailedMsg,
                MessageBoxButtons.OK, MessageBoxExIcon.Warning);
        }

        /// <summary>
        /// The combo is a DropDownList, so SelectedValue is null when the filtered list is empty or
        /// nothing is selected, and then nothing happens.
        /// </summary>
        private void AddCurrentCredential()
        {
            if (this.cmbCredentials.SelectedValue == null)
                return;

            // SelectedValue is the list item itself, because no ValueMember is set on the combo.
            _folderInfo.Credentials.Add((CredentialBase)this.cmbCredentials.SelectedValue);
            // Reloading takes the added credential, and any others of its type, out of the combo.
            LoadCreds();
        }

        /// <summary>
        /// Only the first selected row is removed.
        /// </summary>
        private void DeleteCurrentCredential()
        {
            // The Id cell is checked for null before unboxing, so an empty row does nothing.
            if (this.dgvCreds.SelectedRows.Count > 0 && this.dgvCreds.SelectedRows[0].Cells["Id"].Value != null)
            {
                // Credential and setting Ids are Guids, while external app Ids are ints; each cast
                // must match its list's Id type.
                Guid id = (Guid)this.dgvCreds.SelectedRows[0].Cells["Id"].Value;
                _folderInfo.Credentials.RemoveById(id);
                // After removal, the credential, and others of its type if no credential of that
                // type remains, can show up in the combo again.
                LoadCreds();
            }
        }

        private void AddCurrentSetting()
        {
            if (this.cmbSettings.SelectedValue == null)
                return;

            // After this, LoadSettings hides every other setting of the same type from the combo.
            _folderInfo.Settings.Add((SettingsBase)this.cmbSettings.SelectedValue);
            LoadSettings();
        }

        private void DeleteCurrentSetting()
        {
            if (this.dgvSettings.SelectedRows.Count > 0 && this.dgvSettings.SelectedRows[0].Cells["Id"].Value != null)
            {
                // The cast to Guid matches the settings list's Id type.
                Guid id = (Guid)this.dgvSettings.SelectedRows[0].Cells["Id"].Value;
                _folderInfo.Settings.RemoveById(id);
                LoadSettings();
            }
        }

        private void ChooseIcon()
        {
            // The picker's choice is read only when it returns OK.
            var frm = new frmIcons();
            // Cancelling the icon picker keeps the current choice.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // A picker that returns OK without a selection resets the folder to the default
                // folder icon.
                if (frm.SelectedIcon != null)
                    _folderIcon = frm.SelectedIcon;
                else
                    _folderIcon = IconBase.FolderIcon;
            }
            else
                return;

            // Reached only after OK, so the button image always matches _folderIcon.
            this.btnIcon.Image = _folderIcon.Value;
        }

        private void ChooseColor()
        {
            // A fresh dialog is created on each call, so it does not open on the folder's current
            // color.
            ColorDialog colorDialog = new ColorDialog();
            if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                btnColor.ForeColor = colorDialog.Color;
                // The color is written straight to the folder. btnColor's text color previews it
                // on the form.
                _folderInfo.TextColor = colorDialog.Color;
            }
               
        }

        private void AddCurrentAppBefore()
        {
            if (this.cmbAppBefore.SelectedValue == null)
                return;

            // This removes the app only from the before combo; LoadAppsBefore rebuilds that list.
            _folderInfo.StartAppBefore.Add((ExternalApp)this.cmbAppBefore.SelectedValue);
            LoadAppsBefore();
        }

        private void DeleteCurrentAppBefore()
        {
            if (this.dgvAppsBefore.SelectedRows.Count > 0)
            {
                // No null check on the Id cell here, unlike the credential and setting grids.
                var id = (int)this.dgvAppsBefore.SelectedRows[0].Cells["Id"].Value;
                // RemoveById takes the int Id read from the hidden Id column of the selected row.
                _folderInfo.StartAppBefore.RemoveById(id);
                LoadAppsBefore();
            }
        }

        private void AddCurrentAppAfter()
        {
            if (this.cmbAppsAfter.SelectedValue == null)
                return;

            // Adding here does not change cmbAppBefore, which filters only on StartAppBefore.
            _folderInfo.StartAppAfter.Add((ExternalApp)this.cmbAppsAfter.SelectedValue);
            LoadAppsAfter();
        }

        private void DeleteCurrentAppAfter()
        {
            if (this.dgvAppsAfter.SelectedRows.Count > 0)
            {
                var id = (int)this.dgvAppsAfter.SelectedRows[0].Cells["Id"].Value;
                // Same int Id handling as the before list, but applied to StartAppAfter.
                _folderInfo.StartAppAfter.RemoveById(id);
                LoadAppsAfter();
            }
        }

        private void BtnColorClick(object sender, EventArgs e)
        {
            ChooseColor();
        }

        private void BtnIconClick(object sender, EventArgs e)
        {
            ChooseIcon();
        }

        /// <summary>
        /// btnSave is also the form's AcceptButton, so pressing Enter runs Save as well.
        /// </summary>
        private void BtnSaveClick(object sender, EventArgs e)
        {
            Save();
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            // btnCancel is also the form's CancelButton, so Escape reaches this handler too. No
            // data is written back here.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void BtnAddCredClick(object sender, EventArgs e)
        {
            AddCurrentCredential();
        }

        private void BtnDelCredClick(object sender, EventArgs e)
        {
            DeleteCurrentCredential();
        }

        private void BtnDelSettingClick(object sender, EventArgs e)
        {
            DeleteCurrentSetting();
        }

        private void BtnAddSettingClick(object sender, EventArgs e)
        {
            AddCurrentSetting();
        }

        private void btnAddAppBefore_Click(object sender, EventArgs e)
        {
            AddCurrentAppBefore();
        }

        private void btnDelAppBefore_Click(object sender, EventArgs e)
        {
            DeleteCurrentAppBefore();
        }

        private void btnAddAppAfter_Click(object sender, EventArgs e)
        {
            AddCurrentAppAfter();
        }

        private void btnDelAppAfter_Click(object sender, EventArgs e)
        {
            DeleteCurrentAppAfter();
        }

        private void BtnAddAdditionalClick(object sender, EventArgs e)
        {
            // The new row becomes current; Mono's BindingSource doesn't move there by itself.
            this.bsAdditional.Position = this.bsAdditional.IndexOf(this.bsAdditional.AddNew());
        }

        private void BtnDelAdditionalClick(object sender, EventArgs e)
        {
            // Current is null when the list is empty, so RemoveCurrent is called only when there
            // is a row to remove.
            if (this.bsAdditional.Current != null)
                this.bsAdditional.RemoveCurrent();
        }

        /// <summary>
        /// An empty handler keeps the grid from showing its default error dialog for cells that
        /// cannot be displayed.
        /// </summary>
        private void dgvSettings_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void btnSettingsNew_Click(object sender, EventArgs e)
        {
            // Settings created in this dialog are picked up by reloading, which rereads the full
            // list from the manager.
            var frm = new frmGroupSettings();
            // ShowDialog blocks, so LoadSettings runs only after that dialog closes, whatever
            // result it returns.
            frm.ShowDialog();
            LoadSettings();
        }

        private void btnCredentialsNew_Click(object sender, EventArgs e)
        {
            var frm = new frmGroupCredentials();
            frm.ShowDialog();
            // The credential combo is rebuilt after the credentials dialog closes, using the same
            // per-type filtering as LoadCreds.
            LoadCreds();
        }







        #region WinFormsDesigner

        protected override void Dispose(bool disposing)
        {
            // Only components registered in the designer container are disposed here, before the
            // base form disposes its controls.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: it creates every control, applies localized text and layout from the
        /// form's resources, wires the Click handlers and the settings grid's DataError handler,
        /// and sets Save and Cancel as the form's Accept and Cancel buttons. The credential,
        /// settings and app grids are read-only with full-row select, while the Additional grid
        /// stays editable.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFolder));
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabFolder = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.tabCredentials = new System.Windows.Forms.TabPage();
            this.btnCredentialsNew = new System.Windows.Forms.Button();
            this.dgvCreds = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.btnDelCred = new System.Windows.Forms.Button();
            this.btnAddCred = new System.Windows.Forms.Button();
            this.cmbCredentials = new System.Windows.Forms.ComboBox();
            this.tabSettings = new System.Windows.Forms.TabPage();
            this.btnSettingsNew = new System.Windows.Forms.Button();
            this.dgvSettings = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.btnDelSetting = new System.Windows.Forms.Button();
            this.btnAddSetting = new System.Windows.Forms.Button();
            this.cmbSettings = new System.Windows.Forms.ComboBox();
            this.tabStartBefore = new System.Windows.Forms.TabPage();
            this.dgvAppsBefore = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.btnDelAppBefore = new System.Windows.Forms.Button();
            this.btnAddAppBefore = new System.Windows.Forms.Button();
            this.cmbAppBefore = new System.Windows.Forms.ComboBox();
            this.tabStartAfter = new System.Windows.Forms.TabPage();
            this.dgvAppsAfter = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.btnDelAppAfter = new System.Windows.Forms.Button();
            this.btnAddAppAfter = new System.Windows.Forms.Button();
            this.cmbAppsAfter = new System.Windows.Forms.ComboBox();
            this.tabDescription = new System.Windows.Forms.TabPage();
            this.tabAdditional = new System.Windows.Forms.TabPage();
            this.dgvAdditional = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.btnAddAdditional = new System.Windows.Forms.Button();
            this.btnDelAdditional = new System.Windows.Forms.Button();
            this.btnIcon = new System.Windows.Forms.Button();
            this.btnColor = new System.Windows.Forms.Button();
            this.bsAdditional = new System.Windows.Forms.BindingSource(this.components);
            this.txtDescriptionCtrl = new Ixvivel.RdpManager.RdpCommon.Controls.RtfEditor();
            this.tabFolder.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tabCredentials.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCreds)).BeginInit();
            this.tabSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSettings)).BeginInit();
            this.tabStartBefore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAppsBefore)).BeginInit();
            this.tabStartAfter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAppsAfter)).BeginInit();
            this.tabDescription.SuspendLayout();
            this.tabAdditional.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAdditional)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsAdditional)).BeginInit();
            this.SuspendLayout();
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // tabFolder
            // 
            resources.ApplyResources(this.tabFolder, "tabFolder");
            this.tabFolder.Controls.Add(this.tabGeneral);
            this.tabFolder.Controls.Add(this.tabCredentials);
            this.tabFolder.Controls.Add(this.tabSettings);
            this.tabFolder.Controls.Add(this.tabStartBefore);
            this.tabFolder.Controls.Add(this.tabStartAfter);
            this.tabFolder.Controls.Add(this.tabDescription);
            this.tabFolder.Controls.Add(this.tabAdditional);
            this.tabFolder.Name = "tabFolder";
            this.tabFolder.SelectedIndex = 0;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.lblName);
            this.tabGeneral.Controls.Add(this.txtName);
            resources.ApplyResources(this.tabGeneral, "tabGeneral");
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // tabCredentials
            // 
            this.tabCredentials.Controls.Add(this.btnCredentialsNew);
            this.tabCredentials.Controls.Add(this.dgvCreds);
            this.tabCredentials.Controls.Add(this.btnDelCred);
            this.tabCredentials.Controls.Add(this.btnAddCred);
            this.tabCredentials.Controls.Add(this.cmbCredentials);
            resources.ApplyResources(this.tabCredentials, "tabCredentials");
            this.tabCredentials.Name = "tabCredentials";
            this.tabCredentials.UseVisualStyleBackColor = true;
            // 
            // btnCredentialsNew
            // 
            resources.ApplyResources(this.btnCredentialsNew, "btnCredentialsNew");
            this.btnCredentialsNew.Name = "btnCredentialsNew";
            this.btnCredentialsNew.UseVisualStyleBackColor = true;
            this.btnCredentialsNew.Click += new System.EventHandler(this.btnCredentialsNew_Click);
            // 
            // dgvCreds
            // 
            this.dgvCreds.AllowUserToAddRows = false;
            this.dgvCreds.AllowUserToDeleteRows = false;
            this.dgvCreds.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvCreds, "dgvCreds");
            this.dgvCreds.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCreds.Name = "dgvCreds";
            this.dgvCreds.ReadOnly = true;
            this.dgvCreds.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // btnDelCred
            // 
            resources.ApplyResources(this.btnDelCred, "btnDelCred");
            this.btnDelCred.Name = "btnDelCred";
            this.btnDelCred.UseVisualStyleBackColor = true;
            this.btnDelCred.Click += new System.EventHandler(this.BtnDelCredClick);
            // 
            // btnAddCred
            // 
            resources.ApplyResources(this.btnAddCred, "btnAddCred");
            this.btnAddCred.Name = "btnAddCred";
            this.btnAddCred.UseVisualStyleBackColor = true;
            this.btnAddCred.Click += new System.EventHandler(this.BtnAddCredClick);
            // 
            // cmbCredentials
            // 
            resources.ApplyResources(this.cmbCredentials, "cmbCredentials");
            this.cmbCredentials.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCredentials.FormattingEnabled = true;
            this.cmbCredentials.Name = "cmbCredentials";
            // 
            // tabSettings
            // 
            this.tabSettings.Controls.Add(this.btnSettingsNew);
            this.tabSettings.Controls.Add(this.dgvSettings);
            this.tabSettings.Controls.Add(this.btnDelSetting);
            this.tabSettings.Controls.Add(this.btnAddSetting);
            this.tabSettings.Controls.Add(this.cmbSettings);
            resources.ApplyResources(this.tabSettings, "tabSettings");
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.UseVisualStyleBackColor = true;
            // 
            // btnSettingsNew
            // 
            resources.ApplyResources(this.btnSettingsNew, "btnSettingsNew");
            this.btnSettingsNew.Name = "btnSettingsNew";
            this.btnSettingsNew.UseVisualStyleBackColor = true;
            this.btnSettingsNew.Click += new System.EventHandler(this.btnSettingsNew_Click);
            // 
            // dgvSettings
            // 
            this.dgvSettings.AllowUserToAddRows = false;
            this.dgvSettings.AllowUserToDeleteRows = false;
            this.dgvSettings.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvSettings, "dgvSettings");
            this.dgvSettings.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSettings.Name = "dgvSettings";
            this.dgvSettings.ReadOnly = true;
            this.dgvSettings.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSettings.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvSettings_DataError);
            // 
            // btnDelSetting
            // 
            resources.ApplyResources(this.btnDelSetting, "btnDelSetting");
            this.btnDelSetting.Name = "btnDelSetting";
            this.btnDelSetting.UseVisualStyleBackColor = true;
            this.btnDelSetting.Click += new System.EventHandler(this.BtnDelSettingClick);
            // 
            // btnAddSetting
            // 
            resources.ApplyResources(this.btnAddSetting, "btnAddSetting");
            this.btnAddSetting.Name = "btnAddSetting";
            this.btnAddSetting.UseVisualStyleBackColor = true;
            this.btnAddSetting.Click += new System.EventHandler(this.BtnAddSettingClick);
            // 
            // cmbSettings
            // 
            resources.ApplyResources(this.cmbSettings, "cmbSettings");
            this.cmbSettings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSettings.FormattingEnabled = true;
            this.cmbSettings.Name = "cmbSettings";
            // 
            // tabStartBefore
            // 
            this.tabStartBefore.Controls.Add(this.dgvAppsBefore);
            this.tabStartBefore.Controls.Add(this.btnDelAppBefore);
            this.tabStartBefore.Controls.Add(this.btnAddAppBefore);
            this.tabStartBefore.Controls.Add(this.cmbAppBefore);
            resources.ApplyResources(this.tabStartBefore, "tabStartBefore");
            this.tabStartBefore.Name = "tabStartBefore";
            this.tabStartBefore.UseVisualStyleBackColor = true;
            // 
            // dgvAppsBefore
            // 
            this.dgvAppsBefore.AllowUserToAddRows = false;
            this.dgvAppsBefore.AllowUserToDeleteRows = false;
            this.dgvAppsBefore.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvAppsBefore, "dgvAppsBefore");
            this.dgvAppsBefore.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAppsBefore.Name = "dgvAppsBefore";
            this.dgvAppsBefore.ReadOnly = true;
            this.dgvAppsBefore.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // btnDelAppBefore
            // 
            resources.ApplyResources(this.btnDelAppBefore, "btnDelAppBefore");
            this.btnDelAppBefore.Name = "btnDelAppBefore";
            this.btnDelAppBefore.UseVisualStyleBackColor = true;
            this.btnDelAppBefore.Click += new System.EventHandler(this.btnDelAppBefore_Click);
            // 
            // btnAddAppBefore
            // 
            resources.ApplyResources(this.btnAddAppBefore, "btnAddAppBefore");
            this.btnAddAppBefore.Name = "btnAddAppBefore";
            this.btnAddAppBefore.UseVisualStyleBackColor = true;
            this.btnAddAppBefore.Click += new System.EventHandler(this.btnAddAppBefore_Click);
            // 
            // cmbAppBefore
            // 
            resources.ApplyResources(this.cmbAppBefore, "cmbAppBefore");
            this.cmbAppBefore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAppBefore.FormattingEnabled = true;
            this.cmbAppBefore.Name = "cmbAppBefore";
            // 
            // tabStartAfter
            // 
            this.tabStartAfter.Controls.Add(this.dgvAppsAfter);
            this.tabStartAfter.Controls.Add(this.btnDelAppAfter);
            this.tabStartAfter.Controls.Add(this.btnAddAppAfter);
            this.tabStartAfter.Controls.Add(this.cmbAppsAfter);
            resources.ApplyResources(this.tabStartAfter, "tabStartAfter");
            this.tabStartAfter.Name = "tabStartAfter";
            this.tabStartAfter.UseVisualStyleBackColor = true;
            // 
            // dgvAppsAfter
            // 
            this.dgvAppsAfter.AllowUserToAddRows = false;
            this.dgvAppsAfter.AllowUserToDeleteRows = false;
            this.dgvAppsAfter.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvAppsAfter, "dgvAppsAfter");
            this.dgvAppsAfter.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAppsAfter.Name = "dgvAppsAfter";
            this.dgvAppsAfter.ReadOnly = true;
            this.dgvAppsAfter.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // btnDelAppAfter
            // 
            resources.ApplyResources(this.btnDelAppAfter, "btnDelAppAfter");
            this.btnDelAppAfter.Name = "btnDelAppAfter";
            this.btnDelAppAfter.UseVisualStyleBackColor = true;
            this.btnDelAppAfter.Click += new System.EventHandler(this.btnDelAppAfter_Click);
            // 
            // btnAddAppAfter
            // 
            resources.ApplyResources(this.btnAddAppAfter, "btnAddAppAfter");
            this.btnAddAppAfter.Name = "btnAddAppAfter";
            this.btnAddAppAfter.UseVisualStyleBackColor = true;
            this.btnAddAppAfter.Click += new System.EventHandler(this.btnAddAppAfter_Click);
            // 
            // cmbAppsAfter
            // 
            resources.ApplyResources(this.cmbAppsAfter, "cmbAppsAfter");
            this.cmbAppsAfter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAppsAfter.FormattingEnabled = true;
            this.cmbAppsAfter.Name = "cmbAppsAfter";
            // 
            // tabDescription
            // 
            this.tabDescription.Controls.Add(this.txtDescriptionCtrl);
            resources.ApplyResources(this.tabDescription, "tabDescription");
            this.tabDescription.Name = "tabDescription";
            this.tabDescription.UseVisualStyleBackColor = true;
            // 
            // tabAdditional
            // 
            this.tabAdditional.Controls.Add(this.dgvAdditional);
            this.tabAdditional.Controls.Add(this.btnAddAdditional);
            this.tabAdditional.Controls.Add(this.btnDelAdditional);
            resources.ApplyResources(this.tabAdditional, "tabAdditional");
            this.tabAdditional.Name = "tabAdditional";
            this.tabAdditional.UseVisualStyleBackColor = true;
            // 
            // dgvAdditional
            // 
            this.dgvAdditional.AllowUserToAddRows = false;
            this.dgvAdditional.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvAdditional, "dgvAdditional");
            this.dgvAdditional.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAdditional.Name = "dgvAdditional";
            this.dgvAdditional.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // btnAddAdditional
            // 
            resources.ApplyResources(this.btnAddAdditional, "btnAddAdditional");
            this.btnAddAdditional.Name = "btnAddAdditional";
            this.btnAddAdditional.UseVisualStyleBackColor = true;
            this.btnAddAdditional.Click += new System.EventHandler(this.BtnAddAdditionalClick);
            // 
            // btnDelAdditional
            // 
            resources.ApplyResources(this.btnDelAdditional, "btnDelAdditional");
            this.btnDelAdditional.Name = "btnDelAdditional";
            this.btnDelAdditional.UseVisualStyleBackColor = true;
            this.btnDelAdditional.Click += new System.EventHandler(this.BtnDelAdditionalClick);
            // 
            // btnIcon
            // 
            resources.ApplyResources(this.btnIcon, "btnIcon");
            this.btnIcon.Name = "btnIcon";
            this.btnIcon.UseVisualStyleBackColor = true;
            this.btnIcon.Click += new System.EventHandler(this.BtnIconClick);
            // 
            // btnColor
            // 
            resources.ApplyResources(this.btnColor, "btnColor");
            this.btnColor.Name = "btnColor";
            this.btnColor.UseVisualStyleBackColor = true;
            this.btnColor.Click += new System.EventHandler(this.BtnColorClick);
            // 
            // txtDescriptionCtrl
            // 
            resources.ApplyResources(this.txtDescriptionCtrl, "txtDescriptionCtrl");
            this.txtDescriptionCtrl.Name = "txtDescriptionCtrl";
            this.txtDescriptionCtrl.PlainText = "";
            this.txtDescriptionCtrl.RtfText = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\nouicompat\\deflang1031{\\fonttbl{\\f0\\fnil\\fcharset0 Mic" +
    "rosoft Sans Serif;}}\r\n{\\*\\generator Riched20 10.0.18362}\\viewkind4\\uc1 \r\n\\pard\\f0\\f" +
    "s17\\par\r\n}\r\n";
            // 
            // frmFolder
            // 
            this.AcceptButton = this.btnSave;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnColor);
            this.Controls.Add(this.btnIcon);
            this.Controls.Add(this.tabFolder);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Name = "frmFolder";
            this.tabFolder.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            this.tabCredentials.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCreds)).EndInit();
            this.tabSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSettings)).EndInit();
            this.tabStartBefore.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAppsBefore)).EndInit();
            this.tabStartAfter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAppsAfter)).EndInit();
            this.tabDescription.ResumeLayout(false);
            this.tabAdditional.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAdditional)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsAdditional)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
