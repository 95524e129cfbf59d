/*
 * Dialog that creates a new connection (when built with a parent id) or edits an existing one
 * (when built with a ConnectionBase). Each connection type is a UcItem whose General, Setting and
 * Credential controls LoadUc places into the General tab's split panel and the Settings and
 * Credentials tabs, then resizes the form to fit them. The current type lives in _baseItem. The
 * icon, the additional-value list and the before/after app lists are kept in fields that the grids
 * and buttons change in place. Save reads all of these when it builds and stores the connection.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using Ixvivel.Common;
using Ixvivel.Common.FormsEx;
using Ixvivel.Common.NetEx;
using Ixvivel.Common.SystemEx;
using Ixvivel.RdpManager.Components;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Interface.ConfigBase;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using Ixvivel.RdpManager.Resources.Mui;

using NLog;

namespace Ixvivel.RdpManager.Forms
{
    public partial class frmSingleItem : FormBase
    {
        /// <summary>
        /// Guid of the parent for a new connection; it stays Guid.Empty in edit mode, so Save
        /// leaves an edited connection's Parent untouched.
        /// </summary>
        private readonly Guid _parent;
        private Logger _log = LogManager.GetCurrentClassLogger();
        private readonly GuiManager _gui = GuiManager.MainInstance;
        private ApplicationController _appCtrl = ApplicationController.AppCtrl;
        /// <summary>
        /// Connection type currently shown; null until InitForm or InitEditForm picks one, and
        /// LoadUc and Save do nothing while it is null.
        /// </summary>
        private UcItem _baseItem;
        /// <summary>
        /// Connection being edited, null when creating; the binding and app-list loaders use it to
        /// decide between existing and fresh lists.
        /// </summary>
        private readonly ConnectionBase _connInfo;
        /// <summary>
        /// The same list instance is bound to dgvAdditional and later assigned to the connection in
        /// Save, so grid edits need no copying.
        /// </summary>
        private  DefaultAdditionalList _additionalInfo;
        
        /// <summary>
        /// In edit mode these are the connection's own lists, so adding or removing apps changes
        /// them directly before Save assigns them back.
        /// </summary>
        private ExternalAppList _startAppsBefore;
        private ExternalAppList _startAppsAfter;

        /// <summary>
        /// Set by LoadUc to the type's default icon, by ChooseIcon, or in edit mode from the stored
        /// icon id; Save stores its Id.
        /// </summary>
        private IconBase _connectionIcon;

        // Unscaled form and splitter values taken on the first LoadUc call, so that the DPI
        // scaling below is always applied to the same starting point.
        private Size _baseSize;
        private Size _basePanel2Size;
        private int _basePanel2MinSize;
        #region Constructors

        /// <summary>
        /// Creation path: controls are built, the type list is filled and a type is loaded, and
        /// only then are button images applied.
        /// </summary>
        public frmSingleItem(Guid parent)
        {
            _parent = parent;
            InitializeComponent();
            // Must precede InitForm, because the first LoadUc call records this size as the
            // unscaled base for all later resizing.
            Size = new Size(879, 617);
            //Bug in Designer, so show tabSettings and tabCredentials and perhaps show must be hided
            tabSettings.Enabled = false;
            tabCredentials.Enabled = false;

            InitForm();
            InitDesign();
        }

        /// <summary>
        /// Edit path: images are applied before InitEditForm, so the icon InitEditForm sets on
        /// btnChooseIcon is not overwritten.
        /// </summary>
        public frmSingleItem(ConnectionBase connInfo)
        {
            _connInfo = connInfo;
            InitializeComponent();
            // Set before InitEditForm for the same reason as in the other constructor: LoadUc
            // takes this as its base size.
            Size = new Size(879, 617);

            //Bug in Designer, so show tabSettings and tabCredentials and perhaps show must be hided
            tabSettings.Enabled = false;
            tabCredentials.Enabled = false;
            InitDesign();
            InitEditForm();
        }

        #endregion


        #region Init

        /// <summary>
        /// Applies images from the resource classes to the buttons and the window icon, and sets
        /// the form's HelpPage.
        /// </summary>
        private void InitDesign()
        {
            btnSave.Image = Images.accept;
            btnCancel.Image = Images.cancel;
            btnChooseColor.Image = Images.colorChoose;
            Icon = Icons.server;
            btnAddAppBefore.Image = Images.add;
            btnDelAppBefore.Image = Images.delete;
            btnAddAppAfter.Image = Images.add;
            btnDelAppAfter.Image = Images.delete;
            btnAddAdditional.Image = Images.add;
            btnDelAdditional.Image = Images.delete;
            btnGetMac.Image = Images.network_adapter_16;
            HelpPage = 7;
        }

        /// <summary>
        /// Builds a new BindingSource over either a fresh list or the edited connection's list and
        /// binds it to the grid, replacing the designer's instance. The Value column lookup expects
        /// the list items to expose a property named Value.
        /// </summary>
        private void BindAdditionalDefault()
        {
            if (_connInfo == null)
                _additionalInfo = new DefaultAdditionalList();
            else
                _additionalInfo = _connInfo.DefaultAdditional;

            bsAdditional = new BindingSource {DataSource = _additionalInfo};
            dgvAdditional.DataSource = bsAdditional;
            dgvAdditional.Columns["Value"].HeaderText = MainLng.strValue;
        }

        /// <summary>
        /// Shows only the edited connection's own type, so the type cannot be changed while
        /// editing. The steps run in this order: the lists are bound first, the general control
        /// gets the connection object and the layout is loaded, and then the stored icon, settings
        /// and credentials are restored on top of it.
        /// </summary>
        private void InitEditForm()
        {
            BindAdditionalDefault();
            LoadAppsBefore();
            LoadAppsAfter();

            // A stored RTF description takes precedence; the plain description is used only when
            // DescriptionEx is null or empty.
            if (string.IsNullOrEmpty(_connInfo.DescriptionEx))
                txtDescriptionCtrl.PlainText = _connInfo.Description;
            else
                txtDescriptionCtrl.RtfText = _connInfo.DescriptionEx;

            _baseItem = _gui.GetConfigById(_connInfo.ConnectionType);
            _baseItem.General.SetConnectionObj(_connInfo);
            _baseItem.General.InitOnce();
            // Only one image is added here, so the list item below refers to it by index 0.
            ilConnections.Images.Add(_baseItem.General.GetDefaultIcon().Value);
            var item = new ListViewItem(_baseItem.DescriptionName, 0) { Tag = _baseItem };
            lvConnections.Items.Add(item);
            // Called directly because the single list item is never selected, so
            // SelectedIndexChanged does not load it.
            LoadUc();

            // These run after LoadUc, which sets _connectionIcon to the type's default icon;
            // assigning afterwards keeps the connection's stored icon.
            btnChooseColor.ForeColor = _connInfo.ConnColor;
            _connectionIcon = _gui.GetIconById(_connInfo.ConnIcon);
            btnChooseIcon.Image = _connectionIcon.Value;

            txtMac.Text = _connInfo.Mac;

            // The lookup is skipped for an empty id. InheritId is tested first, then group
            // settings (radio plus combo selection), then own settings passed to the setting
            // control. If no record is found, radSettInherit stays checked from the designer
            // default. The combo selection works because LoadUc has already filled cmbSettings.
            SettingsBase settings = null;
            if (!_connInfo.SettingsId.Equals(Guid.Empty))
                settings = _gui.GetSettingFromDbById(_connInfo.SettingsId);

            if (_connInfo.SettingsId.Equals(SettingsBase.InheritId))
                radSettInherit.Checked = true;
            else if (settings != null && settings.Group)
            {
                radSettGroup.Checked = true;
                cmbSettings.SelectedValue = settings.Id;
            }
            else if (settings != null)
            {
                if (_baseItem.Setting != null)
                    _baseItem.Setting.SetSettingObj(settings);
                radSettOwn.Checked = true;
            }

            // InitOnce follows SetSettingObj, the same order used for the general control above.
            if (_baseItem.Setting != null)
                _baseItem.Setting.InitOnce();

            // Credentials follow the same rules as settings: empty id means no lookup, InheritId
            // wins, then group, then own, with inherit as the designer default.
            CredentialBase credential = null;
            if (!_connInfo.CredentialsId.Equals(Guid.Empty))
                credential = _gui.GetCredentialsFromDbById(_connInfo.CredentialsId);

            if (_connInfo.CredentialsId.Equals(CredentialBase.InheritId))
                radCredInherit.Checked = true;
            else if (credential != null && credential.Group)
            {
                radCredGroup.Checked = true;
                cmbCreds.SelectedValue = credential.Id;
            }
            else if (credential != null)
            {
                if (_baseItem.Credential != null)
                    _baseItem.Credential.SetCredentialObj(credential);
                radCredOwn.Checked = true;
            }

            if (_baseItem.Credential != null)
                _baseItem.Credential.InitOnce();
        }

        /// <summary>
        /// Every type's controls are reset to a null object and initialized, and each type is added
        /// with its default icon keyed by its ConnectionType string. The application's default
        /// protocol is preselected; otherwise the first item is used.
        /// </summary>
        private void InitForm()
        {
            BindAdditionalDefault();
            LoadAppsBefore();
            LoadAppsAfter();

            foreach (UcItem item in _gui.GetAllConfigs())
            {
                item.General.SetConnectionObj(null);
                item.General.InitOnce();
                if(item.Setting != null)
                {
                    item.Setting.SetSettingObj(null);
                    item.Setting.InitOnce();
                }
                if(item.Credential != null)
                {
                    item.Credential.SetCredentialObj(null);
                    item.Credential.InitOnce();
                }
                // The image key is the ConnectionType string, and the list item below refers to
                // the image by that same key rather than by index.
                ilConnections.Images.Add(item.ConnectionType.ToString(), item.General.GetDefaultIcon().GetIcon());
                var cItem = new ListViewItem(item.General.ConnectionName, item.ConnectionType.ToString()) { Tag = item };
                lvConnections.Items.Add(cItem);
                // The application's default protocol is preselected and loaded below: the list has
                // no handle yet, so under Mono it reports no selection and SelectedIndexChanged
                // loads nothing.
                if (item.ConnectionType.Equals(_appCtrl.DefaultProtocol))
                {
                    cItem.Selected = true;
                    _baseItem = item;
                }
            }

            // When no type matches the default protocol, the first listed type is selected and
            // loaded.
            if (lvConnections.Items.Count > 0 && _baseItem == null)
            {
                lvConnections.Items[0].Selected = true;
                _baseItem = (UcItem)lvConnections.Items[0].Tag;
            }
            // Loaded explicitly, since selection during construction cannot be relied on to raise
            // SelectedIndexChanged.
            LoadUc();
        }
        #endregion

        #region Save

        /// <summary>
        /// Takes the connection object from the general control and resolves credentials and
        /// settings from whichever radio button is checked. It then copies color, icon,
        /// description, additional values, MAC and app lists onto the object and stores it. The
        /// dialog closes with OK only if Name and Target are set and the store returns a non-empty
        /// id; otherwise an error box is shown and the dialog stays open.
        /// </summary>
        private void Save()
        {
            if (_baseItem != null)
            {
                UcGeneralBase general = _baseItem.General;
                UcCredentialBase credential = _baseItem.Credential;
                UcSettingBase setting = _baseItem.Setting;
                ConnectionBase conn = general.GetConnectionObj();

                // Own credentials are stored first, and the id returned by the store becomes the
                // connection's CredentialsId.
                if (credential != null && radCredOwn.Checked)
                {
                    CredentialBase cred = credential.GetCredentialObj();
                    conn.CredentialsId = _gui.SaveOrUpdateCredential(cred, true);
                }
                if (radCredInherit.Checked)
                    conn.CredentialsId = CredentialBase.InheritId;
                // The radio buttons are exclusive, so only one branch assigns. A group choice with
                // no combo selection leaves CredentialsId as it was. SelectedValue holds the Id,
                // since ValueMember is "Id".
                if (radCredGroup.Checked && cmbCreds.SelectedValue != null)
                    conn.CredentialsId = new Guid(cmbCreds.SelectedValue.ToString());

                // Settings are resolved exactly like credentials: own is stored and its id taken,
                // inherit uses InheritId, and group uses the combo's Id.
                if (setting != null && radSettOwn.Checked)
                {
                    var sett = setting.GetSettingObj();
                    conn.SettingsId = _gui.SaveOrUpdateSetting(sett, true);
                }
                if (radSettInherit.Checked)
                    conn.SettingsId = SettingsBase.InheritId;
                if (radSettGroup.Checked && cmbSettings.SelectedValue != null)
                    conn.SettingsId = new Guid(cmbSettings.SelectedValue.ToString());

                conn.ConnIcon = new Guid(Consts.IconConnectionDefault);
                conn.ConnColor = btnChooseColor.ForeColor;
                conn.Description = txtDescriptionCtrl.PlainText;
                conn.DescriptionEx = txtDescriptionCtrl.RtfText;
                conn.DefaultAdditional = _additionalInfo;
                // The stored icon is the id of _connectionIcon, replacing the value assigned
                // above.
                conn.ConnIcon = _connectionIcon.Id;
                conn.Mac = txtMac.Text;
                conn.StartAppBefore = _startAppsBefore;
                conn.StartAppAfter = _startAppsAfter;
                conn.ConMgr = ConnectionManager.Instance;

                // Only a new connection gets a parent; in edit mode _parent is Guid.Empty.
                if (_parent != Guid.Empty)
                    conn.Parent = _parent;

                if (string.IsNullOrEmpty(conn.Name) || string.IsNullOrEmpty(conn.Target))
                    MessageBoxEx.Show(this, MainLng.msgBoxNoGroupNameBody,
                                    MainLng.msgBoxNoGroupNameTitle,
                                    MainLng.msgBoxNoGroupNameMsg,
                                    MessageBoxButtons.OK,
                                    MessageBoxExIcon.Error);
                else if (_gui.SaveOrUpdateConnection(conn, true, true) != Guid.Empty)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                    MessageBoxEx.Show(this, MainLng.msgBoxSaveFailedBody,
                                      MainLng.msgBoxSaveFailedTitle,
                                      MainLng.msgBoxSaveFailedMsg,
                                      MessageBoxButtons.OK,
                                      MessageBoxExIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// Moves the current type's controls into the dialog, rebinds the settings and credentials
        /// combos to entries of that type, and tracks the largest minimum width and height among
        /// the hosted controls. It then sizes the form from the unscaled base, DPI-scaled. Each
        /// call starts from the recorded base size, so switching to a smaller type shrinks the form
        /// back.
        /// </summary>
        private void LoadUc()
        {
            if (_baseItem == null)
                return;

            // Controls.Clear only detaches the previous type's controls; they stay owned by their
            // UcItem for reuse when that type is reselected.
            connSplit.Panel1.Controls.Clear();
            // This also removes lblNoSettings and lblNoCredentials, which nothing here adds back.
            tabCredentials.Controls.Clear();
            tabSettings.Controls.Clear();


            _baseItem.General.Dock = DockStyle.Fill;
            _baseItem.General.InitOnVisible();


            // Ensure a minimum vertical size larger than designers minimum
            int minHeight = _baseItem.General.MinimumSize.Height;
            int minWidth = _baseItem.General.MinimumSize.Width;
            connSplit.Panel1.Controls.Add(_baseItem.General);
            // When the type has a default icon, it replaces the current icon and is written to the
            // store every time a type is loaded.
            if(_baseItem.General.GetDefaultIcon() != null && _baseItem.General.GetDefaultIcon().Value != null)
            {                
                btnChooseIcon.Image = _baseItem.General.GetDefaultIcon().Value;
                _connectionIcon = _baseItem.General.GetDefaultIcon();
                _gui.SaveOrUpdateIcon(_connectionIcon, true);
            }

            // Types without a setting control get a disabled settings group, and the tab stays
            // empty.
            grpSettings.Enabled = _baseItem.Setting != null;

            if (_baseItem.Setting != null)
            {
                _baseItem.Setting.Dock = DockStyle.Fill;
                _baseItem.Setting.InitOnVisible();
                tabSettings.Controls.Add(_baseItem.Setting);
                // DataSource is cleared first so the combo drops the previous type's list before
                // binding the new one.
                cmbSettings.DataSource = null;
                cmbSettings.DataSource = _gui.GetSettingsByType(_baseItem.General.ConnectionType, true);
                cmbSettings.DisplayMember = "Name";
                cmbSettings.ValueMember = "Id";

                if (_baseItem.Setting.MinimumSize.Height > minHeight)
                    minHeight = _baseItem.Setting.MinimumSize.Height;
                if (_baseItem.Setting.MinimumSize.Width > minWidth)
                {
                    minWidth = _baseItem.Setting.MinimumSize.Width;
                }
                    
            }


            grpCredentials.Enabled = _baseItem.Credential != null;
            if (_baseItem.Credential != null)
            {
                _baseItem.Credential.Dock = DockStyle.Fill;
                _baseItem.Credential.InitOnVisible();
                tabCredentials.Controls.Add(_baseItem.Credential);
                cmbCreds.DataSource = null;
                cmbCreds.DataSource = _gui.GetCredentialsByType(_baseItem.General.ConnectionType, true);
                cmbCreds.DisplayMember = "Name";
                cmbCreds.ValueMember = "Id";

                if (_baseItem.Credential.MinimumSize.Height > minHeight)
                    minHeight = _baseItem.Credential.MinimumSize.Height;
                if (_baseItem.Credential.MinimumSize.Width > minWidth)
                    minWidth = _baseItem.Credential.MinimumSize.Width;
            }

            // On the first call Size is the 879 by 617 set in the constructor, and that becomes
            // the base.
            if (_baseSize.IsEmpty)
            {
                _baseSize = Size;
                _basePanel2Size = connSplit.Panel2.Size;
                _basePanel2MinSize = connSplit.Panel2MinSize;
            }

            // MinSize-Height for split
            Size size = new Size(_baseSize.Width, _baseSize.Height);
            // A width is only raised, never lowered below the base. A minimum width of 900 exceeds
            // 879 and gives 900 + 125 + 135 = 1160.
            if (minWidth > 0)
            {
                if (minWidth > _baseSize.Width)
                {
                    Debug.WriteLine("minWidth:" + minWidth);
                    size.Width = minWidth + 125 + 135;
                }
            }
            if (minHeight > 0)
            {
                if (minHeight > _baseSize.Height)
                {
                    Debug.WriteLine("minHeight:" + minHeight);
                    // A height that is too small is replaced by the tallest minimum plus 136
                    // pixels for the surrounding controls, so a minimum of 620 gives 756. These
                    // values are derived from the unscaled size the form had on the first call.
                    size.Height = minHeight + 136;
                }
            }
            
            // set panel2min size
            int oldHeight = size.Height;

            // scale for dpi
            size = OperatingSystemEx.ScaleDpi(CurrentAutoScaleDimensions, size);

            // Half of the DPI growth in height is handed to Panel2's minimum size, then halved
            // again. With size.Height going from 617 to 771 at 125% scale, Panel2MinSize is its
            // original value plus (771 - 617) / 4 = 38 pixels, with integer division.
            connSplit.Panel2MinSize = _basePanel2MinSize + (size.Height - oldHeight)/4;

            // Panel2 is scaled from its recorded unscaled size, so repeated calls do not compound
            // the scaling.
            connSplit.Panel2.Size = OperatingSystemEx.ScaleDpi(CurrentAutoScaleDimensions, _basePanel2Size);

            // Assigned last, after the splitter limits are set for the new height.
            Size = size;

            
        }

        /// <summary>
        /// Cancelling the icon dialog returns without change. Confirming with no icon chosen falls
        /// back to the type's default icon. The choice is stored only by Save.
        /// </summary>
        private void ChooseIcon()
        {
            var frmSymbol = new frmIcons();
            if (frmSymbol.ShowDialog() == DialogResult.OK)
            {
                _connectionIcon = frmSymbol.SelectedIcon;
                if (frmSymbol.SelectedIcon == null)
                    _connectionIcon = _baseItem.General.GetDefaultIcon();
            }
            else
                return;
            btnChooseIcon.Image = _connectionIcon.Value;
        }

        /// <summary>
        /// In edit mode the connection's own list is reused; when creating, one list is made on the
        /// first call and kept across reloads. The combo lists only apps from the store that are
        /// not already in the list. The grid shows just the Name column. Add and delete call this
        /// again so both views are rebuilt.
        /// </summary>
        private void LoadAppsBefore()
        {
            if (_connInfo != null)
                _startAppsBefore = _connInfo.StartAppBefore;
            else
            {
                if (_startAppsBefore == null)
                    _startAppsBefore = new ExternalAppList();
            }

            ExternalAppList apps = new ExternalAppList();
            foreach (ExternalApp app in _gui.GetAllExternalAppsFomDb())
            {
                if (_startAppsBefore.GetById(app.Id) == null)
                    apps.Add(app);
            }

            cmbAppBefore.DataSource = null;
            cmbAppBefore.DataSource = apps;
            cmbAppBefore.DisplayMember = "Name";

            BindingSource bsAppsBefore = new BindingSource();
            bsAppsBefore.DataSource = _startAppsBefore;

            dgvAppsBefore.DataSource = null;
            dgvAppsBefore.DataSource = bsAppsBefore;

            // Columns are looked up by property name, so ExternalApp must expose each of these
            // names or the lookup returns null.
            dgvAppsBefore.Columns["Id"].Visible = false;
            dgvAppsBefore.Columns["Name"].HeaderText = MainLng.columnHeadName;
            dgvAppsBefore.Columns["Path"].Visible = false;
            dgvAppsBefore.Columns["Args"].Visible = false;
            dgvAppsBefore.Columns["UseCreds"].Visible = false;
            dgvAppsBefore.Columns["WorkingDir"].Visible = false;
            dgvAppsBefore.Columns["Integrate"].Visible = false;
            dgvAppsBefore.Columns["WaitForExit"].Visible = false;
            dgvAppsBefore.Columns["ShowInContextmenu"].Visible = false;
            dgvAppsBefore.Columns["MinWaitTime"].Visible = false;
            dgvAppsBefore.Columns["MaxWaitTime"].Visible = false;
            dgvAppsBefore.Columns["MaxEndWaitTime"].Visible = false;
        }

        /// <summary>
        /// Mirror of LoadAppsBefore for the apps run after the connection, using cmbAppsAfter and
        /// dgvAppsAfter.
        /// </summary>
        private void LoadAppsAfter()
        {
            if (_connInfo != null)
                _startAppsAfter = _connInfo.StartAppAfter;
            else
            {
                if (_startAppsAfter == null)
                    _startAppsAfter = new ExternalAppList();
            }

            ExternalAppList apps = new ExternalAppList();
            foreach (ExternalApp app in _gui.GetAllExternalAppsFomDb())
            {
                if (_startAppsAfter.GetById(app.Id) == null)
                    apps.Add(app);
            }

            cmbAppsAfter.DataSource = null;
            cmbAppsAfter.DataSource = apps;
            cmbAppsAfter.DisplayMember = "Name";

            BindingSource bsAppsAfter = new BindingSource();
            bsAppsAfter.DataSource = _startAppsAfter;

            dgvAppsAfter.DataSource = null;
            dgvAppsAfter.DataSource = bsAppsAfter;

            dgvAppsAfter.Columns["Id"].Visible = false;
            dgvAppsAfter.Columns["Name"].HeaderText = MainLng.columnHeadName;
            dgvAppsAfter.Columns["Path"].Visible = false;
            dgvAppsAfter.Columns["Args"].Visible = false;
            dgvAppsAfter.Columns["UseCreds"].Visible = false;
            dgvAppsAfter.Columns["WorkingDir"].Visible = false;
            dgvAppsAfter.Columns["Integrate"].Visible = false;
            dgvAppsAfter.Columns["WaitForExit"].Visible = false;
            dgvAppsAfter.Columns["ShowInContextmenu"].Visible = false;
            dgvAppsAfter.Columns["MinWaitTime"].Visible = false;
            dgvAppsAfter.Columns["MaxWaitTime"].Visible = false;
            dgvAppsAfter.Columns["MaxEndWaitTime"].Visible = false;
        }

        /// <summary>
        /// With no ValueMember set, SelectedValue is the ExternalApp item itself, so it can be cast
        /// and added directly.
        /// </summary>
        private void AddCurrentAppBefore()
        {
            if (cmbAppBefore.SelectedValue == null)
                return;

            _startAppsBefore.Add((ExternalApp)cmbAppBefore.SelectedValue);
            LoadAppsBefore();
        }

        /// <summary>
        /// Reads the hidden Id column of the first selected row as an int and removes that app; the
        /// reload returns it to the combo.
        /// </summary>
        private void DeleteCurrentAppBefore()
        {
            if (dgvAppsBefore.SelectedRows.Count > 0)
            {
                int id = (int)dgvAppsBefore.SelectedRows[0].Cells["Id"].Value;
                _startAppsBefore.RemoveById(id);
                LoadAppsBefore();
            }
        }

        private void AddCurrentAppAfter()
        {
            if (cmbAppsAfter.SelectedValue == null)
                return;

            _startAppsAfter.Add((ExternalApp)cmbAppsAfter.SelectedValue);
            LoadAppsAfter();
        }

        private void DeleteCurrentAppAfter()
        {
            if (dgvAppsAfter.SelectedRows.Count > 0)
            {
                int id = (int)dgvAppsAfter.SelectedRows[0].Cells["Id"].Value;
                _startAppsAfter.RemoveById(id);
                LoadAppsAfter();
            }
        }

        /// <summary>
        /// Changing the selection can raise this event for the deselection as well; that event has
        /// no selected item and is ignored.
        /// </summary>
        private void LvConnectionsSelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvConnections.SelectedItems.Count > 0)
            {
                _baseItem = (UcItem)lvConnections.SelectedItems[0].Tag;
                LoadUc();
            }
        }
        private void BtnChooseIconClick(object sender, EventArgs e)
        {
            ChooseIcon();
        }

        private void BtnSaveClick(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// The chosen color is kept in the button's ForeColor, which is where Save and InitEditForm
        /// read and write it.
        /// </summary>
        private void BtnChooseColorClick(object sender, EventArgs e)
        {
            if (dlgChooseColor.ShowDialog() == DialogResult.OK)
                btnChooseColor.ForeColor = dlgChooseColor.Color;
        }

        private void BtnAddAdditionalClick(object sender, EventArgs e)
        {
            // AddNew appends a row to the bound list, so the grid and _additionalInfo stay in
            // step; the new row becomes current (Mono's BindingSource doesn't move there).
            bsAdditional.Position = bsAdditional.IndexOf(bsAdditional.AddNew());
        }

        /// <summary>
        /// RemoveCurrent deletes the row from _additionalInfo through the binding; the check avoids
        /// calling it on an empty list.
        /// </summary>
        private void BtnDelAdditionalClick(object sender, EventArgs e)
        {
            if (bsAdditional.Current != null)
                bsAdditional.RemoveCurrent();
        }

        /// <summary>
        /// Shared by all three settings radios and run for both the unchecked and the checked one.
        /// The combo is enabled only for a group choice, and the Settings tab only for own
        /// settings.
        /// </summary>
        private void RadSettGroupCheckedChanged(object sender, EventArgs e)
        {
            cmbSettings.Enabled = radSettGroup.Checked;
            tabSettings.Enabled = radSettOwn.Checked;
        }

        /// <summary>
        /// Same rule for credentials: the combo is enabled only for a group choice, and the
        /// Credentials tab only for own credentials.
        /// </summary>
        private void RadCredGroupCheckedChanged(object sender, EventArgs e)
        {
            cmbCreds.Enabled = radCredGroup.Checked;
            tabCredentials.Enabled = radCredOwn.Checked;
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

        /// <summary>
        /// Resolves the MAC for the target typed in the current general control; an empty target
        /// does nothing. On failure txtMac keeps its text while the error is shown and logged. The
        /// value is stored only when Save runs.
        /// </summary>
        private void btnGetMac_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_baseItem.General.GetTarget()))
            {
                try
                {
                    txtMac.Text = Network.GetMacByIpOrName(_baseItem.General.GetTarget());
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format(MainLng.msgBoxMacDetectFailedBody, ex.Message),
                        MainLng.msgBoxMacDetectFailedTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _log.Error(ex, "Get MAC failed");
                }
            }
        }
    }
}
