/*
 * Shows the application's settings in a tabbed dialog and writes the user's choices back. The
 * constructor builds the controls, sets their images and then runs LoadData, which copies each
 * value from the ApplicationController into its control and subscribes the remaining handlers. On
 * Save, SaveData copies the control values back onto the controller, writes the external-app edits
 * through GuiManager and finally calls SettingsToDb. A few handlers change the controller right
 * away, so those changes stay even if the dialog is cancelled: the design palette, the proxy mode,
 * the tree font and the proxy credentials. The quick-connect type combo drives the contents of the
 * settings and credentials combos, and two collections record grid edits until they are written on
 * Save.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Management;
using System.Windows.Forms;
using Ixvivel.Common;
using Ixvivel.Common.FormsEx;
using Ixvivel.Common.SecurityEx;
using Ixvivel.Common.SystemEx;
using Ixvivel.RdpManager.Class;
using Ixvivel.RdpManager.Components;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using Ixvivel.RdpManager.Resources.Mui;
using NLog;

namespace Ixvivel.RdpManager.Forms
{
    /// <summary>
    /// Options dialog. It reads the settings from ApplicationController on open and writes them
    /// back and to the database on Save. Some controls change the controller immediately.
    /// </summary>
    public class frmOptions : FormBase
    {
        #region Fields

        /// <summary>
        /// Taken from ApplicationController.AppCtrl when the form is built. Every read in LoadData
        /// and every write in SaveData and in the live handlers goes through this reference.
        /// </summary>
        private readonly ApplicationController _appCtrl = ApplicationController.AppCtrl;
        /// <summary>
        /// Supplies the protocol list, the quick-connect settings and credentials for each type,
        /// and database access for external apps. It also shows the info balloon after saving.
        /// </summary>
        private readonly GuiManager _guiMgr = GuiManager.MainInstance;
        // External apps edited or added in the grid, and those removed from it; both are written
        // on Save.
        private readonly HashSet<ExternalApp> _changedExternalApps = new HashSet<ExternalApp>();
        /// <summary>
        /// Holds only apps that had a nonzero Id when removed. Rows added and then removed before
        /// saving are dropped from the grid without any database call.
        /// </summary>
        private readonly List<ExternalApp> _removedExternalApps = new List<ExternalApp>();

        #endregion

        #region Constructor

        /// <summary>
        /// LoadData must run after InitializeComponent because it fills controls that
        /// InitializeComponent creates.
        /// </summary>
        public frmOptions()
        {
            InitializeComponent();
            // InitDesign only assigns images and the help page and reads no settings, so it can
            // run before LoadData.
            InitDesign();
            LoadData();
        }

        #endregion

        #region Methods

        private void InitDesign()
        {
            // The list is built in code, so its images and their order are fixed here and do not
            // come from the resource file.
            var imgList = new ImageList();
            imgList.Images.Add(Images.tabGeneral);
            imgList.Images.Add(Images.tabDesign);
            imgList.Images.Add(Images.tabExternal);
            imgList.Images.Add(Images.tabNetwork);
            imgList.Images.Add(Images.tabAdvanced);
            imgList.Images.Add(Images.server);
            imgList.Images.Add(Images.picture_save_16);
            // The image order fixes the indexes assigned below: 0 general, 1 design, 2 external
            // applications, 3 network, 4 advanced, 5 server, 6 screenshot.
            optionsTab.ImageList = imgList;
            tabGeneral.ImageIndex = 0;
            tabDesign.ImageIndex = 1;
            tabExternalApps.ImageIndex = 2;
            tabNetwork.ImageIndex = 3;
            tabAdvanced.ImageIndex = 4;
            tabConnections.ImageIndex = 5;
            tabScreenshot.ImageIndex = 6;
            // The button images are set in code and replace whatever the resource file assigned in
            // InitializeComponent.
            btnSave.Image = Images.accept;
            btnCancel.Image = Images.cancel;
            btnProxyCredentials.Image = Images.key;
            btnTreeFontDefault.Image = Images.font_delete_16;
            // Shows the elevation shield on the association button, whose action is started
            // through StartFileAssociation.
            Uac.SetUacShield(ref btnFileAssociation);
            HelpPage = 11;
        }

        /// <summary>
        /// Copies the settings into the controls in the same tab grouping SaveData uses. Setting
        /// Checked or SelectedItem here can already raise handlers wired in InitializeComponent,
        /// such as the auto-backup, proxy, auto-lock and design handlers.
        /// </summary>
        private void LoadData()
        {
            // General
            chkOverviewForm.Checked = _appCtrl.ShowOverviewOnStart;
            chkShowOverviewInTree.Checked = _appCtrl.ShowOverviewInTree;
            
            chkSearchHotkey.Checked = _appCtrl.UseSearchHotkey;
            chkWarnOnClose.Checked = _appCtrl.WarningOnClose;
            chkRequirementsCheck.Checked = _appCtrl.ShowRequirementsCheck;
            chkShowTrayIcon.Checked = _appCtrl.UseTrayIcon;
            chkMinimizeToTray.Checked = _appCtrl.MinimizeToTray;
            chkUseClassicSearch.Checked = _appCtrl.UseClassicSearch;
            chkSearchDesc.Checked = _appCtrl.SearchDescription;
            chkSearchAdditional.Checked = _appCtrl.SearchAdditionData;
            chkAllowEditOpenCon.Checked = _appCtrl.AllowEditOpenConn;

            // Setting Checked to true raises ChkAutoBackupCheckedChanged, which also enables the
            // browse button. When the value stays false no event fires, and the browse button
            // keeps the state InitializeComponent gave it.
            chkAutoBackup.Checked = _appCtrl.AutoBackup;
            // NumericUpDown.Value throws ArgumentOutOfRangeException for a value outside the
            // control's Minimum and Maximum, so the stored count must fit the configured range.
            numBackupCount.Value = _appCtrl.AutoBackupFileCount;
            txtBackupPath.Text = _appCtrl.AutoBackupPath;
            // The initial enabled state follows the stored AutoBackup flag. Afterwards
            // ChkAutoBackupCheckedChanged keeps it in step.
            numBackupCount.Enabled = _appCtrl.AutoBackup;
            txtBackupPath.Enabled = _appCtrl.AutoBackup;

            // Design
            cmbDesign.DataSource = Enum.GetValues(typeof(ComponentFactory.Krypton.Toolkit.PaletteModeManager));
            // Enum.GetValues yields boxed enum values, and the combo finds the item with Equals,
            // so the stored enum value matches the item that has the same value.
            cmbDesign.SelectedItem = _appCtrl.Design;

            // Dock
            cmbDockPanelDesign.DataSource = Enum.GetValues(typeof(DockPanelDesign));
            cmbDockPanelDesign.SelectedItem = _appCtrl.DockDesign;

            // Language
            cmbLanguages.DataSource = LanguageList.SupportedLanguages;
            // The items are CultureInfo objects, the same type SaveData casts SelectedItem back
            // to.
            cmbLanguages.DisplayMember = "DisplayName";

            // A stored language is reselected if it is in the supported list. Without one, the
            // first supported language is shown, and an empty list leaves nothing selected.
            if (_appCtrl.Language != null)
            {
                // The stored culture is found through CultureInfo.Equals, so an equal culture
                // matches even when it is a different object.
                cmbLanguages.SelectedItem = _appCtrl.Language;
            }
            else if (cmbLanguages.Items.Count > 0)
            {
                cmbLanguages.SelectedIndex = 0;
            }

            chkShowStateStrip.Checked = _appCtrl.ShowStatusStrip;
            chkShowToolbar.Checked = _appCtrl.ShowToolbar;

            // Fills the font text box from the current TreeFont, which the font buttons later
            // change directly on the controller.
            TreeFontSummary();
            chkDPIAware.Checked = _appCtrl.DPIAware;
            chkUseTreeOverlay.Checked = _appCtrl.UseTreeIconOverlay;
            chkAllowEndUserDocking.Checked = _appCtrl.AllowEndUserDocking;
            chkShowConnInTitle.Checked = _appCtrl.ShowActiveConnInTitle;

            // Connections
            cmbRestartConnections.DataSource = Enum.GetValues(typeof(UserQuestion));
            cmbRestartConnections.SelectedItem = _appCtrl.StartOpenConnections;
            // numReconnectTime has a Minimum of 10, so a stored ReconnectTime below 10 makes this
            // assignment throw.
            numReconnectTime.Value = _appCtrl.ReconnectTime;

            // Ie Version       
            var maxIeVersion = IeBrowserEmulation.GetMaxIeVersion();
            // Only emulation versions up to the highest one GetMaxIeVersion reports are offered.
            // This relies on the enum values being ordered by version.
            foreach (IeBrowserEmulation.BrowserEmulationVersion ieVersion in Enum.GetValues(typeof(IeBrowserEmulation.BrowserEmulationVersion)))
            {
                if (ieVersion <= maxIeVersion)
                {
                    // Items are added one by one instead of through a DataSource, so SelectedItem
                    // matches boxed enum values, just as the enum-bound combos do.
                    cmbIeVersion.Items.Add(ieVersion);
                }
            }
            // If the current emulation version is not among the listed items, nothing is selected.
            cmbIeVersion.SelectedItem = IeBrowserEmulation.GetBrowserEmulationVersion();

            cmbTreeSortMode.DataSource = Enum.GetValues(typeof(SortingMode));
            // SaveData casts this combo's SelectedItem without a null check, so this selection
            // needs to succeed for the later save to work.
            cmbTreeSortMode.SelectedItem = _appCtrl.TreeSortingMode;

            chkShowConnectionError.Checked = _appCtrl.ShowConnectionError;
            chkAllowMultiConnection.Checked = _appCtrl.AllowMultiConnections;

            // ConnectionType is the value member, so SelectedValue is the protocol's Guid, the
            // same type stored in DefaultProtocol.
            cmbDefaultProtcol.DataSource = _guiMgr.GetAvailableProtocols();
            cmbDefaultProtcol.DisplayMember = "ProtocolName";
            cmbDefaultProtcol.ValueMember = "ConnectionType";

            // When no available protocol has the stored Guid, nothing is selected. SaveData then
            // sees a null SelectedValue and keeps the previous DefaultProtocol.
            cmbDefaultProtcol.SelectedValue = _appCtrl.DefaultProtocol;

            // The "ask" entry always comes first, followed by one entry per available protocol
            // keyed by its ConnectionType.
            var typesDataSource =
                new List<KeyValuePair<string, Guid>>
                {
                    new KeyValuePair<string, Guid>(MainLng.strQcAskBeforeConnect,
                        new Guid(Consts.quickConnectTypeAsk))
                };

            // Each protocol contributes one entry after the fixed one. With two protocols the list
            // has three entries, indexes 0 to 2.
            foreach (var connection in _guiMgr.GetAvailableProtocols())
            {
                typesDataSource.Add(new KeyValuePair<string, Guid>(connection.ProtocolName,
                    connection.ConnectionType));
            }
            cmbQcType.DataSource = typesDataSource;
            cmbQcType.DisplayMember = "Key";
            cmbQcType.ValueMember = "Value";
            // The handler named for SelectedIndexChanged is attached to SelectedValueChanged, so
            // it runs whenever the selected Guid changes.
            cmbQcType.SelectedValueChanged += cmbQcType_SelectedIndexChanged;

            // The handler is subscribed only after the DataSource is bound, so binding alone does
            // not fill the settings and credentials lists. This assignment is what normally
            // triggers the fill. If the stored type is already the selected first entry, the value
            // does not change and no event fires. The two dependent combos then keep their
            // designer state.
            cmbQcType.SelectedValue = _appCtrl.QuickConnectType;
            // QuickConnectLabel is plain text and is copied back unchanged in SaveData.
            txtQcLabel.Text = _appCtrl.QuickConnectLabel;

            chkRestoreFolderState.Checked = _appCtrl.RestoreFolderState;
            chkShowTargetInTree.Checked = _appCtrl.ShowTargetInTree;
            chkWarnLogoff.Checked = _appCtrl.WarnLogoff;
            chkUseIpv4.Checked = _appCtrl.PingIpv4;
            // numTabSwap has a Minimum of 10, so a stored TabSwapTime below that range throws
            // here.
            numTabSwap.Value = _appCtrl.TabSwapTime;
            cmbTabPrefix.DataSource = Enum.GetValues(typeof(TabPrefix));
            // SaveData casts this selection back to TabPrefix without a null check.
            cmbTabPrefix.SelectedItem = _appCtrl.TabNamePrefix;

            // Network
            chkAutoUpdate.Checked = _appCtrl.AutoUpdate;
            chkNewsCheck.Checked = _appCtrl.NewsCheck;
            // Only the text is copied here. Unlike the port, the server name reaches the
            // controller only in SaveData.
            txtProxyServer.Text = _appCtrl.ProxyServer;
            // The port is data-bound straight to the controller property, so edits reach _appCtrl
            // without SaveData. Closing with Cancel does not undo them.
            txtProxyPort.DataBindings.Add("Text", _appCtrl, "ProxyPort");
            // radProxyAuto starts checked, so only a true UseProxy changes this button. It then
            // raises RadProxyConfigCheckedChanged, which enables both proxy boxes and writes the
            // same value back. Checking this button unchecks radProxyAuto because they share the
            // group box.
            radProxyConfig.Checked = _appCtrl.UseProxy;

            // Advanced
            numLogOverrideTime.Value = _appCtrl.LogOverrideTime;
            cmbEncryptionType.DataSource = _appCtrl.GetDbSupportetEncryptions();
            // Each item is matched against the stored EncryptionType with Equals. SaveData
            // compares against this stored value to decide whether ChangeAppEncryption runs.
            cmbEncryptionType.SelectedItem = _appCtrl.EncryptionType;
            // chkChangeAppPw.Checked is not set during loading, so the password boxes keep their
            // initial enabled state until the user toggles the box.
            chkChangeAppPw.CheckedChanged += ChkChangeAppPwCheckedChanged;
            // Both boxes share one handler, which runs on every keystroke and compares the two
            // full texts.
            txtAppPw1.TextChanged += TxtAppPwTextChanged;
            txtAppPw2.TextChanged += TxtAppPwTextChanged;
            // Sets the association label before the button handler exists, so the label shows the
            // current state as soon as the dialog opens.
            CheckFileAssociation();
            // This Click handler is attached here rather than in InitializeComponent, so the
            // button does nothing before LoadData has run.
            btnFileAssociation.Click += BtnFileAssociationClick;
            chkUseLockscreen.Checked = _appCtrl.UseLockScreen;
            // Setting this to true raises chkAutoLock_CheckedChanged and enables the idle-time
            // box. A false value leaves its initial state.
            chkAutoLock.Checked = _appCtrl.AutoIdleLock;
            // numAutoLockIdleTime has a Minimum of 1, so a stored idle time of 0 throws here.
            numAutoLockIdleTime.Value = _appCtrl.AutoLockIdleTime;
            
            // The option to disable showing passwords is offered only when an app password exists
            // and the option is not already disabled.
            if (String.IsNullOrEmpty(_appCtrl.AppPassword) || _appCtrl.CheckShowPwDisabled())
            {
                // Once hidden, the box is never checked, so SaveData does not call DisableShowPw
                // for it.
                chkDisableShowPw.Visible = false;
            }

            txtScreenshotPath.Text = _appCtrl.ScreenshotPath;
            txtScreenshotName.Text = _appCtrl.ScreenshotName;

            // External applications
            LoadExternalApps();
        }

        /// <summary>
        /// The grid edits the apps read from the database.
        /// </summary>
        private void LoadExternalApps()
        {
            // Replacing the DataSource shows the database's current list, and the grid follows
            // through its binding to bsExternalApps. Called from LoadData and again after every
            // save.
            bsExternalApps.DataSource = _guiMgr.GetAllExternalAppsFomDb();
            // Clearing both collections after each load means only edits made after that load are
            // written.
            _changedExternalApps.Clear();
            _removedExternalApps.Clear();
        }

        /// <summary>
        /// Removed apps are deleted, new and edited ones saved. The insert does not hand the new
        /// Id back, so the list is read again.
        /// </summary>
        private void SaveExternalApps()
        {
            // Commits a cell still being edited. Its CellValueChanged then adds the app to
            // _changedExternalApps before the loops run, so the last typed value is not left out.
            dgvExternalApps.EndEdit();
            // Removals run before saves. An app removed from the grid was already taken out of
            // _changedExternalApps, so it is never saved back.
            foreach (var app in _removedExternalApps)
            {
                _guiMgr.RemoveExternalApp(app, false, true);
            }
            foreach (var app in _changedExternalApps)
            {
                // Holds new apps added with the New button as well as edited ones, since both go
                // into the same set.
                _guiMgr.SaveOrUpdateExternalApp(app, true);
            }
            // Reloading also empties both collections, so saving again does not write the same
            // apps a second time.
            LoadExternalApps();
        }

        /// <summary>
        /// Called by BtnSaveClick and btnResetWindows_Click. It assigns every property first, then
        /// runs the steps with side effects: the IE emulation write, the encryption and password
        /// changes, the external apps, the database write and the balloon.
        /// </summary>
        private void SaveData()
        {
            // General
            _appCtrl.ShowOverviewOnStart = chkOverviewForm.Checked;
            _appCtrl.ShowOverviewInTree = chkShowOverviewInTree.Checked;
            _appCtrl.UseSearchHotkey = chkSearchHotkey.Checked;
            _appCtrl.WarningOnClose = chkWarnOnClose.Checked;
            _appCtrl.ShowRequirementsCheck = chkRequirementsCheck.Checked;
            _appCtrl.UseTrayIcon = chkShowTrayIcon.Checked;
            _appCtrl.MinimizeToTray = chkMinimizeToTray.Checked;
            _appCtrl.UseClassicSearch = chkUseClassicSearch.Checked;
            _appCtrl.SearchDescription = chkSearchDesc.Checked;
            _appCtrl.SearchAdditionData = chkSearchAdditional.Checked;
            _appCtrl.AllowEditOpenConn = chkAllowEditOpenCon.Checked;
            // The decimal-to-int cast drops any fraction, for example 3.0 becomes 3.
            _appCtrl.AutoBackupFileCount = (int) numBackupCount.Value;
            _appCtrl.AutoBackup = chkAutoBackup.Checked;
            _appCtrl.AutoBackupPath = txtBackupPath.Text;

            // A null selection keeps the controller's current value. This holds for every combo
            // guarded the same way below.
            if (cmbDesign.SelectedItem != null)
            {
                _appCtrl.Design = (ComponentFactory.Krypton.Toolkit.PaletteModeManager)cmbDesign.SelectedItem;
            }

            if (cmbDockPanelDesign.SelectedItem != null)
            {
                _appCtrl.DockDesign = (DockPanelDesign)cmbDockPanelDesign.SelectedItem;
            }

            if (cmbLanguages.SelectedItem != null)
            {
                _appCtrl.Language = (CultureInfo)cmbLanguages.SelectedItem;
            }

            _appCtrl.ShowStatusStrip = chkShowStateStrip.Checked;
            _appCtrl.ShowToolbar = chkShowToolbar.Checked;
            _appCtrl.DPIAware = chkDPIAware.Checked;
            _appCtrl.UseTreeIconOverlay = chkUseTreeOverlay.Checked;
            _appCtrl.AllowEndUserDocking = chkAllowEndUserDocking.Checked;
            _appCtrl.ShowActiveConnInTitle = chkShowConnInTitle.Checked;

            if (cmbRestartConnections.SelectedItem != null)
            {
                _appCtrl.StartOpenConnections = (UserQuestion)cmbRestartConnections.SelectedItem;
            }

            // The cast drops any fraction. The control's Minimum of 10 keeps the value at 10 or
            // more.
            _appCtrl.ReconnectTime = (int)numReconnectTime.Value;

            // The nullable cast gives null when nothing is selected, for example when the current
            // emulation version was not among the listed items. The condition below then skips the
            // write.
            var newIeVersion = cmbIeVersion.SelectedItem as IeBrowserEmulation.BrowserEmulationVersion?;
            // Writes the emulation version only when it differs from the current one. A failed
            // write shows a warning, but the remaining settings are still saved.
            if (newIeVersion != null && newIeVersion != IeBrowserEmulation.GetBrowserEmulationVersion() && !IeBrowserEmulation.SetBrowserEmulationVersion(newIeVersion.Value))
            {
                MessageBoxEx.Show(this,
                    MainLng.msgBodyIeCompatibilityFailedInstruction,
                    MainLng.msgTitleIeCompatibilityFailed,
                    MainLng.msgBodyIeCompatibilityFailed,
                    MessageBoxButtons.OK,
                    MessageBoxExIcon.Warning);
            }

            // A null SelectedItem cannot be cast to the enum and throws here, so a sort mode must
            // be selected when SaveData runs.
            _appCtrl.TreeSortingMode = (SortingMode)cmbTreeSortMode.SelectedItem;

            _appCtrl.ShowConnectionError = chkShowConnectionError.Checked;
            _appCtrl.AllowMultiConnections = chkAllowMultiConnection.Checked;

            // A SelectedValue that matches no protocol reads as null, so the earlier
            // DefaultProtocol stays in place.
            if (cmbDefaultProtcol.SelectedValue != null)
            {
                _appCtrl.DefaultProtocol = (Guid)cmbDefaultProtcol.SelectedValue;
            }
            // The type, settings and credentials are written independently, so a combo that has
            // nothing selected keeps only its own stored value.
            if (cmbQcType.SelectedValue != null)
            {
                _appCtrl.QuickConnectType = (Guid)cmbQcType.SelectedValue;
            }
            // If the settings combo was never filled, it has no binding and SelectedValue is null,
            // so the stored QuickConnectSettings is kept.
            if (cmbQcSettings.SelectedValue != null)
            {
                _appCtrl.QuickConnectSettings = (Guid)cmbQcSettings.SelectedValue;
            }
            if (cmbQcCredentials.SelectedValue != null)
            {
                _appCtrl.QuickConnectCredentials = (Guid)cmbQcCredentials.SelectedValue;
            }
            _appCtrl.QuickConnectLabel = txtQcLabel.Text;

            _appCtrl.RestoreFolderState = chkRestoreFolderState.Checked;
            _appCtrl.ShowTargetInTree = chkShowTargetInTree.Checked;
            _appCtrl.WarnLogoff = chkWarnLogoff.Checked;
            _appCtrl.PingIpv4 = chkUseIpv4.Checked;
            _appCtrl.TabSwapTime = (int)numTabSwap.Value;
            // Like TreeSortingMode, this cast needs a selected item.
            _appCtrl.TabNamePrefix = (TabPrefix)cmbTabPrefix.SelectedItem;

            // Network
            _appCtrl.AutoUpdate = chkAutoUpdate.Checked;
            _appCtrl.NewsCheck = chkNewsCheck.Checked;
            _appCtrl.ProxyServer = txtProxyServer.Text;
            // This repeats the value RadProxyConfigCheckedChanged already wrote when the radio
            // button changed.
            _appCtrl.UseProxy = radProxyConfig.Checked;

            // Advanced
            _appCtrl.LogOverrideTime = (int)numLogOverrideTime.Value;
            // ChangeAppEncryption runs only when the chosen type differs from the current one. It
            // runs after EncryptionType is set, so it works with the new type.
            if (cmbEncryptionType.SelectedItem != null && (EncryptionTypes)cmbEncryptionType.SelectedItem != _appCtrl.EncryptionType)
            {
                _appCtrl.EncryptionType = (EncryptionTypes)cmbEncryptionType.SelectedItem;
                _appCtrl.ChangeAppEncryption();
            }
            // The new password is taken from the first box only. TxtAppPwTextChanged keeps Save
            // disabled while the two boxes differ, so both hold the same text here.
            if (chkChangeAppPw.Checked)
            {
                _appCtrl.ChangeAppPw(txtAppPw1.Text);
            }

            _appCtrl.UseLockScreen = chkUseLockscreen.Checked;
            _appCtrl.AutoIdleLock = chkAutoLock.Checked;
            // The decimal is turned into text and parsed back. With an integral value such as 15,
            // "15" parses to 15.
            _appCtrl.AutoLockIdleTime = int.Parse(numAutoLockIdleTime.Value.ToString());

            // Checked can only be true here after the user answered Yes in
            // chkDisableShowPw_CheckedChanged, because answering No unchecks the box again.
            if (chkDisableShowPw.Checked)
            {
                _appCtrl.DisableShowPw();
            }

            // Screenshot folder and name pattern are stored as typed, including any variables
            // inserted from the menu.
            _appCtrl.ScreenshotPath = txtScreenshotPath.Text;
            _appCtrl.ScreenshotName = txtScreenshotName.Text;

            // External apps are written through GuiManager directly, apart from SettingsToDb, and
            // before it.
            SaveExternalApps();

            // Persists only after every property above has been assigned. Values set on the
            // controller earlier by the live handlers are included.
            _appCtrl.SettingsToDb();

            // Inform user about reboot requirement
            _guiMgr.ShowInfoBalloon(MainLng.strOptionsReboot, null, null, "RDP-Manager");
        }

        /// <summary>
        /// Runs at load time and after a successful association call. The label text and colour
        /// reflect only what IsAssociated returns at that moment.
        /// </summary>
        private void CheckFileAssociation()
        {
            if (_appCtrl.IsAssociated())
            {
                lblFileAssociationState.Text = MainLng.strFileAssociationFound;
                lblFileAssociationState.ForeColor = Color.ForestGreen;
            }
            else
            {
                lblFileAssociationState.Text = MainLng.strFileAssociationNotFound;
                lblFileAssociationState.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// A null TreeFont means the default font. Otherwise the summary shows name, point size,
        /// bold and italic.
        /// </summary>
        private void TreeFontSummary()
        {
            if (_appCtrl.TreeFont == null)
            {
                txtTreeFont.Text = MainLng.strDefault;
            }
            else
            {
                // The four arguments are the name, the size in points and the two style flags.
                // Booleans format as True or False, so a 9-point bold font passes (name, 9, True,
                // False), and the resource string decides where each one appears.
                txtTreeFont.Text = String.Format(MainLng.strTreeFontSummary,
                    _appCtrl.TreeFont.Name,
                    _appCtrl.TreeFont.SizeInPoints,
                    _appCtrl.TreeFont.Bold,
                    _appCtrl.TreeFont.Italic);
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// AcceptButton is this button, so Enter also saves unless TxtAppPwTextChanged has disabled
        /// Save. SaveData, including any warning box it shows, finishes before Close runs.
        /// </summary>
        private void BtnSaveClick(object sender, EventArgs e)
        {
            SaveData();
            Close();
        }
        /// <summary>
        /// Unchecking disables the boxes but keeps their text and colour. Save stays disabled if
        /// the boxes still differ, because only TxtAppPwTextChanged sets btnSave.Enabled.
        /// </summary>
        private void ChkChangeAppPwCheckedChanged(object sender, EventArgs e)
        {
            txtAppPw1.Enabled = chkChangeAppPw.Checked;
            txtAppPw2.Enabled = chkChangeAppPw.Checked;
        }
        /// <summary>
        /// Two equal texts, including both empty, turn the boxes green and enable Save. Any
        /// difference disables Save for the whole dialog, not just the password part.
        /// </summary>
        private void TxtAppPwTextChanged(object sender, EventArgs e)
        {
            // String.Equals compares ordinally and is case-sensitive, so "abc" and "ABC" count as
            // different and disable Save.
            if (txtAppPw1.Text.Equals(txtAppPw2.Text))
            {
                txtAppPw1.BackColor = Color.ForestGreen;
                txtAppPw2.BackColor = Color.ForestGreen;
                btnSave.Enabled = true;
            }
            else
            {
                txtAppPw1.BackColor = Color.Red;
                txtAppPw2.BackColor = Color.Red;
                btnSave.Enabled = false;
            }
        }
        /// <summary>
        /// The cast needs a non-null selection, and SelectedIndexChanged is raised after binding,
        /// when an item is selected.
        /// </summary>
        private void CmbDesignSelectedIndexChanged(object sender, EventArgs e)
        {
            // The palette is applied live while browsing. Binding the DataSource and selecting the
            // stored design in LoadData also run this handler. Cancel does not restore an earlier
            // palette here.
            _appCtrl._kryptonManager.GlobalPaletteMode = (ComponentFactory.Krypton.Toolkit.PaletteModeManager)cmbDesign.SelectedItem;
        }
        /// <summary>
        /// The file association is changed by StartFileAssociation, not by this form. This handler
        /// only reads its return code and shows the result.
        /// </summary>
        private void BtnFileAssociationClick(object sender, EventArgs e)
        {
            var returnCode = _appCtrl.StartFileAssociation();
            // Any non-negative return code counts as success and refreshes the status label. A
            // negative one shows an error and leaves the label as it was.
            if (returnCode >= 0)
            {
                CheckFileAssociation();
            }
            else
            {
                MessageBoxEx.Show(this, MainLng.msgBoxFileAssociationFailedBody, MainLng.strFileAssociation,
                    MainLng.msgBoxFileAssociationFailedMsg, MessageBoxButtons.OK, MessageBoxExIcon.Error);
            }
        }
        /// <summary>
        /// This handler is the only code that sets btnChooseBackupPath.Enabled. LoadData sets the
        /// other two controls directly but not the browse button.
        /// </summary>
        private void ChkAutoBackupCheckedChanged(object sender, EventArgs e)
        {
            txtBackupPath.Enabled = chkAutoBackup.Checked;
            numBackupCount.Enabled = chkAutoBackup.Checked;
            btnChooseBackupPath.Enabled = chkAutoBackup.Checked;
        }
        private void BtnChooseBackupPathClick(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves the backup path text unchanged.
            var folderBrowser = new FolderBrowserDialog();
            if (folderBrowser.ShowDialog() == DialogResult.OK)
            {
                txtBackupPath.Text = folderBrowser.SelectedPath;
            }
        }
        /// <summary>
        /// Also runs during LoadData when a stored UseProxy of true checks the button, which
        /// enables both proxy boxes.
        /// </summary>
        private void RadProxyConfigCheckedChanged(object sender, EventArgs e)
        {
            txtProxyServer.Enabled = radProxyConfig.Checked;
            txtProxyPort.Enabled = radProxyConfig.Checked;
            // UseProxy is written to the controller as soon as the radio button changes, not only
            // on save. The later write in SaveData repeats the same value.
            _appCtrl.UseProxy = radProxyConfig.Checked;
        }
        #endregion

        private void btnResetWindows_Click(object sender, EventArgs e)
        {
            // Saves first so the current choices reach the database before ResetGui runs. After
            // Yes the dialog closes, and the main window ends the program.
            SaveData();
            // If ResetGui returns false, the dialog stays open, but the settings have already been
            // saved.
            if (ApplicationController.ResetGui())
                Close();
        }

        private void btnTreeFont_Click_1(object sender, EventArgs e)
        {
            // Cancelling the font dialog leaves TreeFont and the summary unchanged.
            var fontDialog = new FontDialog();
            if (fontDialog.ShowDialog() == DialogResult.OK)
            {
                // TreeFont goes to the controller immediately, before Save. The same holds for the
                // reset to null below.
                _appCtrl.TreeFont = fontDialog.Font;
                TreeFontSummary();
            }
        }

        private void btnTreeFontDefault_Click(object sender, EventArgs e)
        {
            // A null TreeFont is what TreeFontSummary shows as the default text.
            _appCtrl.TreeFont = null;
            TreeFontSummary();
        }

        private void txtScreenshotPath_ButtonCustomClick(object sender, EventArgs e)
        {
            // Same pattern as the backup folder: only OK replaces the path text.
            var folderBrowser = new FolderBrowserDialog();
            if (folderBrowser.ShowDialog() == DialogResult.OK)
            {
                txtScreenshotPath.Text = folderBrowser.SelectedPath;
            }
        }

        private void btnScreenshot_InsertVar_Click(object sender, EventArgs e)
        {
            // The as-cast returns null when the sender is not a menu item, and then nothing is
            // appended.
            var variable = (sender as DevComponents.DotNetBar.ButtonItem);
            if (variable != null)
            {
                // The variable text from the item's Tag is appended at the end of the name, not at
                // the caret. An item without a Tag appends nothing.
                txtScreenshotName.Text += variable.Tag?.ToString();
            }
        }

        /// <summary>
        /// Any concrete protocol enables both dependent combos and reloads them for that protocol.
        /// The "ask" entry disables them and leaves their last contents in place. SaveData still
        /// reads their SelectedValue either way.
        /// </summary>
        private void cmbQcType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is null while nothing is selected, for example during binding or with
            // an empty list. The dependent combos are then left untouched.
            if (cmbQcType.SelectedValue == null)
            {
                return;
            }

            // Compares the upper-cased text of the Guid with the constant. This matches only if
            // Consts.quickConnectTypeAsk is written in upper case, because Guid.ToString yields
            // lower-case hex.
            if (cmbQcType.SelectedValue.ToString().ToUpper().Equals(Consts.quickConnectTypeAsk))
            {
                cmbQcSettings.Enabled = false;
                cmbQcCredentials.Enabled = false;
            }
            else
            {
                cmbQcSettings.Enabled = true;
                // Both loaders read cmbQcType.SelectedValue, so they must run only after a
                // concrete type has been chosen, which this branch ensures.
                LoadQcSettings();
                cmbQcCredentials.Enabled = true;
                LoadQcCredentials();
            }
        }

        /// <summary>
        /// The two fixed entries always come first, followed by the settings for the selected type.
        /// The stored QuickConnectSettings is reselected if it is in the list. Otherwise the combo
        /// falls back to its default selection.
        /// </summary>
        private void LoadQcSettings()
        {
            // The two fixed entries carry constant Guids, so a stored choice of "ask" or the
            // literal-labelled entry is found again whatever type is selected.
            var settingsDataSource =
                new List<KeyValuePair<string, Guid>>
                {
                    new KeyValuePair<string, Guid>(MainLng.strQcAskBeforeConnect,
                        new Guid(Consts.quickConnectSettingsAsk)),
                    new KeyValuePair<string, Guid>("Nicht verwenden", new Guid(Consts.quickConnectSettingsNo))
                };

            // Each returned setting adds one entry. With three settings the list holds five
            // entries, and the stored Guid is matched against all of them.
            var settings = _guiMgr.GetSettingsByType((Guid) cmbQcType.SelectedValue, true);
            foreach (var set in settings)
            {
                settingsDataSource.Add(new KeyValuePair<string, Guid>(set.Name, set.Id));
            }
            // Rebinding replaces the previous type's entries, so switching types never mixes
            // lists.
            cmbQcSettings.DataSource = settingsDataSource;
            cmbQcSettings.DisplayMember = "Key";
            cmbQcSettings.ValueMember = "Value";

            // Matching is by Guid. For a list [ask, literal, A, B] where B has the stored Id,
            // index 3 is selected.
            cmbQcSettings.SelectedValue = _appCtrl.QuickConnectSettings;
        }

        /// <summary>
        /// Same layout as LoadQcSettings: two fixed entries, then the credentials for the selected
        /// type, then reselection of the stored value.
        /// </summary>
        private void LoadQcCredentials()
        {
            // Built like the settings list but with the credentials constants, so the two combos
            // keep separate stored values.
            var credsDataSource =
                new List<KeyValuePair<string, Guid>>
                {
                    new KeyValuePair<string, Guid>(MainLng.strQcAskBeforeConnect,
                        new Guid(Consts.quickConnectCredentialsAsk)),
                    new KeyValuePair<string, Guid>("Nicht verwenden", new Guid(Consts.quickConnectCredentialsNo))
                };

            // Each credential becomes one entry keyed by its Id, after the two fixed ones.
            var creds = _guiMgr.GetCredentialsByType((Guid) cmbQcType.SelectedValue, true);
            foreach (var cred in creds)
            {
                credsDataSource.Add(new KeyValuePair<string, Guid>(cred.Name, cred.Id));
            }
            cmbQcCredentials.DataSource = credsDataSource;
            cmbQcCredentials.DisplayMember = "Key";
            cmbQcCredentials.ValueMember = "Value";

            // Reselects the stored credentials by Guid, the same way LoadQcSettings does for
            // settings.
            cmbQcCredentials.SelectedValue = _appCtrl.QuickConnectCredentials;
        }

        /// <summary>
        /// BindingSource.Add does not move to the added item (nor does AddNew under Mono), so the
        /// position is set here.
        /// </summary>
        private void btnNewExternalApp_Click(object sender, EventArgs e)
        {
            var app = new ExternalApp();
            bsExternalApps.Add(app);
            bsExternalApps.Position = bsExternalApps.IndexOf(app);
            // Adding the app here ensures it is inserted on Save even if none of its cells is
            // edited.
            _changedExternalApps.Add(app);
        }

        /// <summary>
        /// An app not yet saved (Id 0) is only dropped from the grid.
        /// </summary>
        private void btnRemoveExternalApp_Click(object sender, EventArgs e)
        {
            // Current is null when the grid is empty, and then nothing happens.
            var app = bsExternalApps.Current as ExternalApp;
            if (app == null)
            {
                return;
            }

            bsExternalApps.RemoveCurrent();
            // Removing the app from the changed set keeps SaveExternalApps from saving a deleted
            // app again.
            _changedExternalApps.Remove(app);
            if (app.Id != 0)
            {
                _removedExternalApps.Add(app);
            }
        }

        private void dgvExternalApps_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for header cells, which are skipped. Adding to the HashSet twice has
            // no effect, so repeated edits of one row save it once.
            var app = e.RowIndex < 0 ? null : dgvExternalApps.Rows[e.RowIndex].DataBoundItem as ExternalApp;
            if (app != null)
            {
                _changedExternalApps.Add(app);
            }
        }

        private void chkAutoLock_CheckedChanged(object sender, EventArgs e)
        {
            // Only the enabled state changes. SaveData still writes the idle time whether or not
            // auto-lock is on.
            numAutoLockIdleTime.Enabled = chkAutoLock.Checked;
        }

        private void btnProxyCredentials_Click(object sender, EventArgs e)
        {
            var dlg = new CredentialsDialog(MainLng.strProxyCredsTarget, MainLng.strProxyCredsCaption,
                MainLng.strProxyCredsMessage);
            // Turns off the dialog's own save option, so the values come back only through
            // Password and Name.
            dlg.SaveDisplayed = false;
            if (dlg.Show() == DialogResult.OK)
            {
                // Proxy password and user are stored on the controller right after the dialog
                // returns OK, independent of Save or Cancel.
                _appCtrl.SetProxyPass(dlg.Password);
                _appCtrl.ProxyUser = dlg.Name;
            }
        }

        /// <summary>
        /// Asks for confirmation. Answering No unchecks the box, which raises this handler again.
        /// Checked is then false, so it returns without asking again.
        /// </summary>
        private void chkDisableShowPw_CheckedChanged(object sender, EventArgs e)
        {
            // Only a change to checked asks for confirmation. Unchecking passes through without a
            // dialog.
            if (chkDisableShowPw.Checked)
            {
                if (MessageBoxEx.Show(this, MainLng.msgDisableClearPwMsg, MainLng.msgDisableClearPwHead, MainLng.msgDisableClearPwBody, MessageBoxButtons.YesNo, MessageBoxExIcon.Warning) == DialogResult.No)
                {
                    chkDisableShowPw.Checked = false;
                }
            }
        }

        #region Designer

        /// <summary>
        /// Container for non-control components. Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TabControl optionsTab;
        private TabPage tabGeneral;
        private TabPage tabDesign;
        private Button btnSave;
        private ComboBox cmbDesign;
        private Label lblDesign;
        private Button btnCancel;
        private CheckBox chkShowStateStrip;
        private CheckBox chkShowToolbar;
        private OpenFileDialog openExtApp;
        private CheckBox chkWarnOnClose;
        private GroupBox grpAutoBackup;
        private Button btnChooseBackupPath;
        private TextBox txtBackupPath;
        private Label lblBackupPath;
        private Label lblAutoBackupCount;
        private NumericUpDown numBackupCount;
        private CheckBox chkAutoBackup;
        private Label lblLanguage;
        private ComboBox cmbLanguages;
        private TabPage tabNetwork;
        private GroupBox grpProxy;
        private Label lblProxyPort;
        private Label lblProxyServer;
        private TextBox txtProxyPort;
        private TextBox txtProxyServer;
        private RadioButton radProxyConfig;
        private RadioButton radProxyAuto;
        private CheckBox chkRequirementsCheck;
        private TabPage tabAdvanced;
        private CheckBox chkSearchHotkey;
        private CheckBox chkMinimizeToTray;
        private CheckBox chkShowTrayIcon;
        private CheckBox chkShowOverviewInTree;
        private CheckBox chkOverviewForm;
        private CheckBox chkNewsCheck;
        private CheckBox chkAutoUpdate;
        private Label lblFileAssociationState;
        private Button btnFileAssociation;
        private Label lblLogOverrideTime;
        private NumericUpDown numLogOverrideTime;
        private GroupBox grpPassword;
        private Label lblEncryptionType;
        private ComboBox cmbEncryptionType;
        private CheckBox chkChangeAppPw;
        private TextBox txtAppPw2;
        private TextBox txtAppPw1;
        private TabPage tabConnections;
        private CheckBox chkShowConnectionError;
        private Label lblReconnectTime;
        private NumericUpDown numReconnectTime;
        private Label lblRestartConnections;
        private ComboBox cmbRestartConnections;
        private ComboBox cmbDefaultProtcol;
        private Label lblDefaultProtocol;
        private CheckBox chkAllowMultiConnection;
        private ComboBox cmbQcCredentials;
        private ComboBox cmbQcSettings;
        private ComboBox cmbQcType;
        private Label lblQcCredentials;
        private Label lblQcSettings;
        private Label lblQcType;
        private GroupBox grpQuickConnect;
        private TextBox txtQcLabel;
        private Label lblQcLabel;
        private ComboBox cmbTreeSortMode;
        private Label lblConnectionSortMode;
        private CheckBox chkRestoreFolderState;
        private CheckBox chkUseLockscreen;
        private Label lblAutoLockIdleTime;
        private NumericUpDown numAutoLockIdleTime;
        private CheckBox chkAutoLock;
        private CheckBox chkShowTargetInTree;
        private Button btnProxyCredentials;
        private Label lblRestartRequired;
        private CheckBox chkDisableShowPw;
        private CheckBox chkWarnLogoff;
        private ComboBox cmbIeVersion;
        private Label lblIeVersion;
        private Button btnResetWindows;
        private Label lblDockDesign;
        private ComboBox cmbDockPanelDesign;
        private CheckBox chkUseClassicSearch;
        private Button btnTreeFont;
        private TextBox txtTreeFont;
        private Label lblTreeSize;
        private Button btnTreeFontDefault;
        private TabPage tabScreenshot;
        private DevComponents.DotNetBar.LabelX lblScreenshotName;
        private DevComponents.DotNetBar.LabelX lblScreenshotFolder;
        private DevComponents.DotNetBar.Controls.TextBoxX txtScreenshotName;
        private DevComponents.DotNetBar.Controls.TextBoxX txtScreenshotPath;
        private DevComponents.DotNetBar.ButtonX btnAddScreenshotVar;
        private DevComponents.DotNetBar.ButtonItem btnSS_ConnName;
        private DevComponents.DotNetBar.ButtonItem btnSS_Day;
        private DevComponents.DotNetBar.ButtonItem btnSS_Month;
        private DevComponents.DotNetBar.ButtonItem btnSS_Year;
        private DevComponents.DotNetBar.ButtonItem btnSS_Hour;
        private DevComponents.DotNetBar.ButtonItem btnSS_Minute;
        private DevComponents.DotNetBar.ButtonItem btnSS_Second;
        private CheckBox chkDPIAware;
        private CheckBox chkUseTreeOverlay;
        private CheckBox chkUseIpv4;
        private CheckBox chkAllowEndUserDocking;
        private CheckBox chkSearchDesc;
        private Label lblTabSwap;
        private NumericUpDown numTabSwap;
        private Label lblTabPrefix;
        private ComboBox cmbTabPrefix;
        private CheckBox chkSearchAdditional;
        private CheckBox chkAllowEditOpenCon;
        private CheckBox chkShowConnInTitle;
        private TabPage tabExternalApps;
        private DataGridView dgvExternalApps;
        private BindingSource bsExternalApps;
        private Button btnNewExternalApp;
        private Button btnRemoveExternalApp;
        private DataGridViewTextBoxColumn colExtAppName;
        private DataGridViewTextBoxColumn colExtAppPath;
        private DataGridViewTextBoxColumn colExtAppArgs;
        private DataGridViewTextBoxColumn colExtAppWorkingDir;
        private DataGridViewCheckBoxColumn colExtAppUseCreds;
        private DataGridViewCheckBoxColumn colExtAppIntegrate;
        private DataGridViewTextBoxColumn colExtAppMinWaitTime;
        private DataGridViewTextBoxColumn colExtAppMaxWaitTime;
        private DataGridViewCheckBoxColumn colExtAppWaitForExit;
        private DataGridViewTextBoxColumn colExtAppMaxEndWaitTime;
        private DataGridViewCheckBoxColumn colExtAppShowInContextmenu;

        /// <summary>
        /// Disposes the component container when disposing is true. base.Dispose then releases the
        /// form and the controls it contains.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, applies the localized resources by control name and wires most
        /// event handlers. Layout is suspended during setup and resumed at the end. The
        /// external-apps tab is built with fixed positions and MainLng texts instead of resources.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
            openExtApp = new OpenFileDialog();
            btnSave = new Button();
            btnCancel = new Button();
            optionsTab = new TabControl();
            tabGeneral = new TabPage();
            chkAllowEditOpenCon = new CheckBox();
            chkSearchAdditional = new CheckBox();
            chkSearchDesc = new CheckBox();
            chkUseClassicSearch = new CheckBox();
            chkRequirementsCheck = new CheckBox();
            chkWarnOnClose = new CheckBox();
            chkSearchHotkey = new CheckBox();
            chkMinimizeToTray = new CheckBox();
            chkShowTrayIcon = new CheckBox();
            chkShowOverviewInTree = new CheckBox();
            chkOverviewForm = new CheckBox();
            grpAutoBackup = new GroupBox();
            btnChooseBackupPath = new Button();
            txtBackupPath = new TextBox();
            lblBackupPath = new Label();
            lblAutoBackupCount = new Label();
            numBackupCount = new NumericUpDown();
            chkAutoBackup = new CheckBox();
            tabDesign = new TabPage();
            chkShowConnInTitle = new CheckBox();
            chkAllowEndUserDocking = new CheckBox();
            chkUseTreeOverlay = new CheckBox();
            chkDPIAware = new CheckBox();
            btnTreeFontDefault = new Button();
            btnTreeFont = new Button();
            txtTreeFont = new TextBox();
            lblTreeSize = new Label();
            lblDockDesign = new Label();
            cmbDockPanelDesign = new ComboBox();
            lblLanguage = new Label();
            cmbLanguages = new ComboBox();
            chkShowStateStrip = new CheckBox();
            chkShowToolbar = new CheckBox();
            lblDesign = new Label();
            cmbDesign = new ComboBox();
            tabConnections = new TabPage();
            lblTabPrefix = new Label();
            cmbTabPrefix = new ComboBox();
            lblTabSwap = new Label();
            numTabSwap = new NumericUpDown();
            chkUseIpv4 = new CheckBox();
            cmbIeVersion = new ComboBox();
            lblIeVersion = new Label();
            chkWarnLogoff = new CheckBox();
            chkShowTargetInTree = new CheckBox();
            chkRestoreFolderState = new CheckBox();
            cmbTreeSortMode = new ComboBox();
            lblConnectionSortMode = new Label();
            grpQuickConnect = new GroupBox();
            txtQcLabel = new TextBox();
            lblQcLabel = new Label();
            lblQcType = new Label();
            lblQcSettings = new Label();
            cmbQcCredentials = new ComboBox();
            lblQcCredentials = new Label();
            cmbQcSettings = new ComboBox();
            cmbQcType = new ComboBox();
            chkAllowMultiConnection = new CheckBox();
            cmbDefaultProtcol = new ComboBox();
            lblDefaultProtocol = new Label();
            chkShowConnectionError = new CheckBox();
            lblReconnectTime = new Label();
            numReconnectTime = new NumericUpDown();
            lblRestartConnections = new Label();
            cmbRestartConnections = new ComboBox();
            tabExternalApps = new TabPage();
            dgvExternalApps = new DataGridView();
            bsExternalApps = new BindingSource();
            btnNewExternalApp = new Button();
            btnRemoveExternalApp = new Button();
            colExtAppName = new DataGridViewTextBoxColumn();
            colExtAppPath = new DataGridViewTextBoxColumn();
            colExtAppArgs = new DataGridViewTextBoxColumn();
            colExtAppWorkingDir = new DataGridViewTextBoxColumn();
            colExtAppUseCreds = new DataGridViewCheckBoxColumn();
            colExtAppIntegrate = new DataGridViewCheckBoxColumn();
            colExtAppMinWaitTime = new DataGridViewTextBoxColumn();
            colExtAppMaxWaitTime = new DataGridViewTextBoxColumn();
            colExtAppWaitForExit = new DataGridViewCheckBoxColumn();
            colExtAppMaxEndWaitTime = new DataGridViewTextBoxColumn();
            colExtAppShowInContextmenu = new DataGridViewCheckBoxColumn();
            tabNetwork = new TabPage();
            chkNewsCheck = new CheckBox();
            chkAutoUpdate = new CheckBox();
            grpProxy = new GroupBox();
            btnProxyCredentials = new Button();
            lblProxyPort = new Label();
            lblProxyServer = new Label();
            txtProxyPort = new TextBox();
            txtProxyServer = new TextBox();
            radProxyConfig = new RadioButton();
            radProxyAuto = new RadioButton();
            tabAdvanced = new TabPage();
            btnResetWindows = new Button();
            lblFileAssociationState = new Label();
            btnFileAssociation = new Button();
            lblLogOverrideTime = new Label();
            numLogOverrideTime = new NumericUpDown();
            grpPassword = new GroupBox();
            chkDisableShowPw = new CheckBox();
            lblAutoLockIdleTime = new Label();
            numAutoLockIdleTime = new NumericUpDown();
            chkAutoLock = new CheckBox();
            chkUseLockscreen = new CheckBox();
            lblEncryptionType = new Label();
            cmbEncryptionType = new ComboBox();
            chkChangeAppPw = new CheckBox();
            txtAppPw2 = new TextBox();
            txtAppPw1 = new TextBox();
            tabScreenshot = new TabPage();
            btnAddScreenshotVar = new DevComponents.DotNetBar.ButtonX();
            btnSS_ConnName = new DevComponents.DotNetBar.ButtonItem();
            btnSS_Day = new DevComponents.DotNetBar.ButtonItem();
            btnSS_Month = new DevComponents.DotNetBar.ButtonItem();
            btnSS_Year = new DevComponents.DotNetBar.ButtonItem();
            btnSS_Hour = new DevComponents.DotNetBar.ButtonItem();
            btnSS_Minute = new DevComponents.DotNetBar.ButtonItem();
            btnSS_Second = new DevComponents.DotNetBar.ButtonItem();
            lblScreenshotName = new DevComponents.DotNetBar.LabelX();
            lblScreenshotFolder = new DevComponents.DotNetBar.LabelX();
            txtScreenshotName = new DevComponents.DotNetBar.Controls.TextBoxX();
            txtScreenshotPath = new DevComponents.DotNetBar.Controls.TextBoxX();
            lblRestartRequired = new Label();
            optionsTab.SuspendLayout();
            tabGeneral.SuspendLayout();
            grpAutoBackup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numBackupCount).BeginInit();
            tabDesign.SuspendLayout();
            tabConnections.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numTabSwap).BeginInit();
            grpQuickConnect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numReconnectTime).BeginInit();
            tabExternalApps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvExternalApps).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bsExternalApps).BeginInit();
            tabNetwork.SuspendLayout();
            grpProxy.SuspendLayout();
            tabAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numLogOverrideTime).BeginInit();
            grpPassword.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numAutoLockIdleTime).BeginInit();
            tabScreenshot.SuspendLayout();
            SuspendLayout();
            // 
            // openExtApp
            // 
            resources.ApplyResources(openExtApp, "openExtApp");
            // 
            // btnSave
            // 
            resources.ApplyResources(btnSave, "btnSave");
            btnSave.Name = "btnSave";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += BtnSaveClick;
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // optionsTab
            // 
            resources.ApplyResources(optionsTab, "optionsTab");
            optionsTab.Controls.Add(tabGeneral);
            optionsTab.Controls.Add(tabDesign);
            optionsTab.Controls.Add(tabConnections);
            optionsTab.Controls.Add(tabExternalApps);
            optionsTab.Controls.Add(tabNetwork);
            optionsTab.Controls.Add(tabAdvanced);
            optionsTab.Controls.Add(tabScreenshot);
            optionsTab.Name = "optionsTab";
            optionsTab.SelectedIndex = 0;
            // 
            // tabGeneral
            // 
            resources.ApplyResources(tabGeneral, "tabGeneral");
            tabGeneral.Controls.Add(chkAllowEditOpenCon);
            tabGeneral.Controls.Add(chkSearchAdditional);
            tabGeneral.Controls.Add(chkSearchDesc);
            tabGeneral.Controls.Add(chkUseClassicSearch);
            tabGeneral.Controls.Add(chkRequirementsCheck);
            tabGeneral.Controls.Add(chkWarnOnClose);
            tabGeneral.Controls.Add(chkSearchHotkey);
            tabGeneral.Controls.Add(chkMinimizeToTray);
            tabGeneral.Controls.Add(chkShowTrayIcon);
            tabGeneral.Controls.Add(chkShowOverviewInTree);
            tabGeneral.Controls.Add(chkOverviewForm);
            tabGeneral.Controls.Add(grpAutoBackup);
            tabGeneral.Name = "tabGeneral";
            tabGeneral.UseVisualStyleBackColor = true;
            // 
            // chkAllowEditOpenCon
            // 
            resources.ApplyResources(chkAllowEditOpenCon, "chkAllowEditOpenCon");
            chkAllowEditOpenCon.Name = "chkAllowEditOpenCon";
            chkAllowEditOpenCon.UseVisualStyleBackColor = true;
            // 
            // chkSearchAdditional
            // 
            resources.ApplyResources(chkSearchAdditional, "chkSearchAdditional");
            chkSearchAdditional.Name = "chkSearchAdditional";
            chkSearchAdditional.UseVisualStyleBackColor = true;
            // 
            // chkSearchDesc
            // 
            resources.ApplyResources(chkSearchDesc, "chkSearchDesc");
            chkSearchDesc.Name = "chkSearchDesc";
            chkSearchDesc.UseVisualStyleBackColor = true;
            // 
            // chkUseClassicSearch
            // 
            resources.ApplyResources(chkUseClassicSearch, "chkUseClassicSearch");
            chkUseClassicSearch.Name = "chkUseClassicSearch";
            chkUseClassicSearch.UseVisualStyleBackColor = true;
            // 
            // chkRequirementsCheck
            // 
            resources.ApplyResources(chkRequirementsCheck, "chkRequirementsCheck");
            chkRequirementsCheck.Name = "chkRequirementsCheck";
            chkRequirementsCheck.UseVisualStyleBackColor = true;
            // 
            // chkWarnOnClose
            // 
            resources.ApplyResources(chkWarnOnClose, "chkWarnOnClose");
            chkWarnOnClose.Name = "chkWarnOnClose";
            chkWarnOnClose.UseVisualStyleBackColor = true;
            // 
            // chkSearchHotkey
            // 
            resources.ApplyResources(chkSearchHotkey, "chkSearchHotkey");
            chkSearchHotkey.Name = "chkSearchHotkey";
            chkSearchHotkey.UseVisualStyleBackColor = true;
            // 
            // chkMinimizeToTray
            // 
            resources.ApplyResources(chkMinimizeToTray, "chkMinimizeToTray");
            chkMinimizeToTray.Name = "chkMinimizeToTray";
            chkMinimizeToTray.UseVisualStyleBackColor = true;
            // 
            // chkShowTrayIcon
            // 
            resources.ApplyResources(chkShowTrayIcon, "chkShowTrayIcon");
            chkShowTrayIcon.Name = "chkShowTrayIcon";
            chkShowTrayIcon.UseVisualStyleBackColor = true;
            // 
            // chkShowOverviewInTree
            // 
            resources.ApplyResources(chkShowOverviewInTree, "chkShowOverviewInTree");
            chkShowOverviewInTree.Name = "chkShowOverviewInTree";
            chkShowOverviewInTree.UseVisualStyleBackColor = true;
            // 
            // chkOverviewForm
            // 
            resources.ApplyResources(chkOverviewForm, "chkOverviewForm");
            chkOverviewForm.Name = "chkOverviewForm";
            chkOverviewForm.UseVisualStyleBackColor = true;
            // 
            // grpAutoBackup
            // 
            resources.ApplyResources(grpAutoBackup, "grpAutoBackup");
            grpAutoBackup.Controls.Add(btnChooseBackupPath);
            grpAutoBackup.Controls.Add(txtBackupPath);
            grpAutoBackup.Controls.Add(lblBackupPath);
            grpAutoBackup.Controls.Add(lblAutoBackupCount);
            grpAutoBackup.Controls.Add(numBackupCount);
            grpAutoBackup.Controls.Add(chkAutoBackup);
            grpAutoBackup.Name = "grpAutoBackup";
            grpAutoBackup.TabStop = false;
            // 
            // btnChooseBackupPath
            // 
            resources.ApplyResources(btnChooseBackupPath, "btnChooseBackupPath");
            btnChooseBackupPath.Name = "btnChooseBackupPath";
            btnChooseBackupPath.UseVisualStyleBackColor = true;
            btnChooseBackupPath.Click += BtnChooseBackupPathClick;
            // 
            // txtBackupPath
            // 
            resources.ApplyResources(txtBackupPath, "txtBackupPath");
            txtBackupPath.Name = "txtBackupPath";
            // 
            // lblBackupPath
            // 
            resources.ApplyResources(lblBackupPath, "lblBackupPath");
            lblBackupPath.Name = "lblBackupPath";
            // 
            // lblAutoBackupCount
            // 
            resources.ApplyResources(lblAutoBackupCount, "lblAutoBackupCount");
            lblAutoBackupCount.Name = "lblAutoBackupCount";
            // 
            // numBackupCount
            // 
            resources.ApplyResources(numBackupCount, "numBackupCount");
            numBackupCount.Minimum = new decimal(new int[] { 1, 0, 0, -2147483648 });
            numBackupCount.Name = "numBackupCount";
            // 
            // chkAutoBackup
            // 
            resources.ApplyResources(chkAutoBackup, "chkAutoBackup");
            chkAutoBackup.Name = "chkAutoBackup";
            chkAutoBackup.UseVisualStyleBackColor = true;
            chkAutoBackup.CheckedChanged += ChkAutoBackupCheckedChanged;
            // 
            // tabDesign
            // 
            resources.ApplyResources(tabDesign, "tabDesign");
            tabDesign.Controls.Add(chkShowConnInTitle);
            tabDesign.Controls.Add(chkAllowEndUserDocking);
            tabDesign.Controls.Add(chkUseTreeOverlay);
            tabDesign.Controls.Add(chkDPIAware);
            tabDesign.Controls.Add(btnTreeFontDefault);
            tabDesign.Controls.Add(btnTreeFont);
            tabDesign.Controls.Add(txtTreeFont);
            tabDesign.Controls.Add(lblTreeSize);
            tabDesign.Controls.Add(lblDockDesign);
            tabDesign.Controls.Add(cmbDockPanelDesign);
            tabDesign.Controls.Add(lblLanguage);
            tabDesign.Controls.Add(cmbLanguages);
            tabDesign.Controls.Add(chkShowStateStrip);
            tabDesign.Controls.Add(chkShowToolbar);
            tabDesign.Controls.Add(lblDesign);
            tabDesign.Controls.Add(cmbDesign);
            tabDesign.Name = "tabDesign";
            tabDesign.UseVisualStyleBackColor = true;
            // 
            // chkShowConnInTitle
            // 
            resources.ApplyResources(chkShowConnInTitle, "chkShowConnInTitle");
            chkShowConnInTitle.Name = "chkShowConnInTitle";
            chkShowConnInTitle.UseVisualStyleBackColor = true;
            // 
            // chkAllowEndUserDocking
            // 
            resources.ApplyResources(chkAllowEndUserDocking, "chkAllowEndUserDocking");
            chkAllowEndUserDocking.Name = "chkAllowEndUserDocking";
            chkAllowEndUserDocking.UseVisualStyleBackColor = true;
            // 
            // chkUseTreeOverlay
            // 
            resources.ApplyResources(chkUseTreeOverlay, "chkUseTreeOverlay");
            chkUseTreeOverlay.Name = "chkUseTreeOverlay";
            chkUseTreeOverlay.UseVisualStyleBackColor = true;
            // 
            // chkDPIAware
            // 
            resources.ApplyResources(chkDPIAware, "chkDPIAware");
            chkDPIAware.Name = "chkDPIAware";
            chkDPIAware.UseVisualStyleBackColor = true;
            // 
            // btnTreeFontDefault
            // 
            resources.ApplyResources(btnTreeFontDefault, "btnTreeFontDefault");
            btnTreeFontDefault.Name = "btnTreeFontDefault";
            btnTreeFontDefault.UseVisualStyleBackColor = true;
            btnTreeFontDefault.Click += btnTreeFontDefault_Click;
            // 
            // btnTreeFont
            // 
            resources.ApplyResources(btnTreeFont, "btnTreeFont");
            btnTreeFont.Name = "btnTreeFont";
            btnTreeFont.UseVisualStyleBackColor = true;
            btnTreeFont.Click += btnTreeFont_Click_1;
            // 
            // txtTreeFont
            // 
            resources.ApplyResources(txtTreeFont, "txtTreeFont");
            txtTreeFont.Name = "txtTreeFont";
            // 
            // lblTreeSize
            // 
            resources.ApplyResources(lblTreeSize, "lblTreeSize");
            lblTreeSize.Name = "lblTreeSize";
            // 
            // lblDockDesign
            // 
            resources.ApplyResources(lblDockDesign, "lblDockDesign");
            lblDockDesign.Name = "lblDockDesign";
            // 
            // cmbDockPanelDesign
            // 
            resources.ApplyResources(cmbDockPanelDesign, "cmbDockPanelDesign");
            cmbDockPanelDesign.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDockPanelDesign.FormattingEnabled = true;
            cmbDockPanelDesign.Name = "cmbDockPanelDesign";
            // 
            // lblLanguage
            // 
            resources.ApplyResources(lblLanguage, "lblLanguage");
            lblLanguage.Name = "lblLanguage";
            // 
            // cmbLanguages
            // 
            resources.ApplyResources(cmbLanguages, "cmbLanguages");
            cmbLanguages.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbLanguages.FormattingEnabled = true;
            cmbLanguages.Name = "cmbLanguages";
            // 
            // chkShowStateStrip
            // 
            resources.ApplyResources(chkShowStateStrip, "chkShowStateStrip");
            chkShowStateStrip.Name = "chkShowStateStrip";
            chkShowStateStrip.UseVisualStyleBackColor = true;
            // 
            // chkShowToolbar
            // 
            resources.ApplyResources(chkShowToolbar, "chkShowToolbar");
            chkShowToolbar.Name = "chkShowToolbar";
            chkShowToolbar.UseVisualStyleBackColor = true;
            // 
            // lblDesign
            // 
            resources.ApplyResources(lblDesign, "lblDesign");
            lblDesign.Name = "lblDesign";
            // 
            // cmbDesign
            // 
            resources.ApplyResources(cmbDesign, "cmbDesign");
            cmbDesign.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDesign.FormattingEnabled = true;
            cmbDesign.Name = "cmbDesign";
            cmbDesign.SelectedIndexChanged += CmbDesignSelectedIndexChanged;
            // 
            // tabConnections
            // 
            resources.ApplyResources(tabConnections, "tabConnections");
            tabConnections.Controls.Add(lblTabPrefix);
            tabConnections.Controls.Add(cmbTabPrefix);
            tabConnections.Controls.Add(lblTabSwap);
            tabConnections.Controls.Add(numTabSwap);
            tabConnections.Controls.Add(chkUseIpv4);
            tabConnections.Controls.Add(cmbIeVersion);
            tabConnections.Controls.Add(lblIeVersion);
            tabConnections.Controls.Add(chkWarnLogoff);
            tabConnections.Controls.Add(chkShowTargetInTree);
            tabConnections.Controls.Add(chkRestoreFolderState);
            tabConnections.Controls.Add(cmbTreeSortMode);
            tabConnections.Controls.Add(lblConnectionSortMode);
            tabConnections.Controls.Add(grpQuickConnect);
            tabConnections.Controls.Add(chkAllowMultiConnection);
            tabConnections.Controls.Add(cmbDefaultProtcol);
            tabConnections.Controls.Add(lblDefaultProtocol);
            tabConnections.Controls.Add(chkShowConnectionError);
            tabConnections.Controls.Add(lblReconnectTime);
            tabConnections.Controls.Add(numReconnectTime);
            tabConnections.Controls.Add(lblRestartConnections);
            tabConnections.Controls.Add(cmbRestartConnections);
            tabConnections.Name = "tabConnections";
            tabConnections.UseVisualStyleBackColor = true;
            // 
            // lblTabPrefix
            // 
            resources.ApplyResources(lblTabPrefix, "lblTabPrefix");
            lblTabPrefix.Name = "lblTabPrefix";
            // 
            // cmbTabPrefix
            // 
            resources.ApplyResources(cmbTabPrefix, "cmbTabPrefix");
            cmbTabPrefix.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTabPrefix.FormattingEnabled = true;
            cmbTabPrefix.Name = "cmbTabPrefix";
            // 
            // lblTabSwap
            // 
            resources.ApplyResources(lblTabSwap, "lblTabSwap");
            lblTabSwap.Name = "lblTabSwap";
            // 
            // numTabSwap
            // 
            resources.ApplyResources(numTabSwap, "numTabSwap");
            numTabSwap.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            numTabSwap.Name = "numTabSwap";
            numTabSwap.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // chkUseIpv4
            // 
            resources.ApplyResources(chkUseIpv4, "chkUseIpv4");
            chkUseIpv4.Name = "chkUseIpv4";
            chkUseIpv4.UseVisualStyleBackColor = true;
            // 
            // cmbIeVersion
            // 
            resources.ApplyResources(cmbIeVersion, "cmbIeVersion");
            cmbIeVersion.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbIeVersion.FormattingEnabled = true;
            cmbIeVersion.Name = "cmbIeVersion";
            // 
            // lblIeVersion
            // 
            resources.ApplyResources(lblIeVersion, "lblIeVersion");
            lblIeVersion.Name = "lblIeVersion";
            // 
            // chkWarnLogoff
            // 
            resources.ApplyResources(chkWarnLogoff, "chkWarnLogoff");
            chkWarnLogoff.Name = "chkWarnLogoff";
            chkWarnLogoff.UseVisualStyleBackColor = true;
            // 
            // chkShowTargetInTree
            // 
            resources.ApplyResources(chkShowTargetInTree, "chkShowTargetInTree");
            chkShowTargetInTree.Name = "chkShowTargetInTree";
            chkShowTargetInTree.UseVisualStyleBackColor = true;
            // 
            // chkRestoreFolderState
            // 
            resources.ApplyResources(chkRestoreFolderState, "chkRestoreFolderState");
            chkRestoreFolderState.Name = "chkRestoreFolderState";
            chkRestoreFolderState.UseVisualStyleBackColor = true;
            // 
            // cmbTreeSortMode
            // 
            resources.ApplyResources(cmbTreeSortMode, "cmbTreeSortMode");
            cmbTreeSortMode.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTreeSortMode.FormattingEnabled = true;
            cmbTreeSortMode.Name = "cmbTreeSortMode";
            // 
            // lblConnectionSortMode
            // 
            resources.ApplyResources(lblConnectionSortMode, "lblConnectionSortMode");
            lblConnectionSortMode.Name = "lblConnectionSortMode";
            // 
            // grpQuickConnect
            // 
            resources.ApplyResources(grpQuickConnect, "grpQuickConnect");
            grpQuickConnect.Controls.Add(txtQcLabel);
            grpQuickConnect.Controls.Add(lblQcLabel);
            grpQuickConnect.Controls.Add(lblQcType);
            grpQuickConnect.Controls.Add(lblQcSettings);
            grpQuickConnect.Controls.Add(cmbQcCredentials);
            grpQuickConnect.Controls.Add(lblQcCredentials);
            grpQuickConnect.Controls.Add(cmbQcSettings);
            grpQuickConnect.Controls.Add(cmbQcType);
            grpQuickConnect.Name = "grpQuickConnect";
            grpQuickConnect.TabStop = false;
            // 
            // txtQcLabel
            // 
            resources.ApplyResources(txtQcLabel, "txtQcLabel");
            txtQcLabel.Name = "txtQcLabel";
            // 
            // lblQcLabel
            // 
            resources.ApplyResources(lblQcLabel, "lblQcLabel");
            lblQcLabel.Name = "lblQcLabel";
            // 
            // lblQcType
            // 
            resources.ApplyResources(lblQcType, "lblQcType");
            lblQcType.Name = "lblQcType";
            // 
            // lblQcSettings
            // 
            resources.ApplyResources(lblQcSettings, "lblQcSettings");
            lblQcSettings.Name = "lblQcSettings";
            // 
            // cmbQcCredentials
            // 
            resources.ApplyResources(cmbQcCredentials, "cmbQcCredentials");
            cmbQcCredentials.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbQcCredentials.FormattingEnabled = true;
            cmbQcCredentials.Name = "cmbQcCredentials";
            // 
            // lblQcCredentials
            // 
            resources.ApplyResources(lblQcCredentials, "lblQcCredentials");
            lblQcCredentials.Name = "lblQcCredentials";
            // 
            // cmbQcSettings
            // 
            resources.ApplyResources(cmbQcSettings, "cmbQcSettings");
            cmbQcSettings.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbQcSettings.FormattingEnabled = true;
            cmbQcSettings.Name = "cmbQcSettings";
            // 
            // cmbQcType
            // 
            resources.ApplyResources(cmbQcType, "cmbQcType");
            cmbQcType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbQcType.FormattingEnabled = true;
            cmbQcType.Name = "cmbQcType";
            // 
            // chkAllowMultiConnection
            // 
            resources.ApplyResources(chkAllowMultiConnection, "chkAllowMultiConnection");
            chkAllowMultiConnection.Name = "chkAllowMultiConnection";
            chkAllowMultiConnection.UseVisualStyleBackColor = true;
            // 
            // cmbDefaultProtcol
            // 
            resources.ApplyResources(cmbDefaultProtcol, "cmbDefaultProtcol");
            cmbDefaultProtcol.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDefaultProtcol.FormattingEnabled = true;
            cmbDefaultProtcol.Name = "cmbDefaultProtcol";
            // 
            // lblDefaultProtocol
            // 
            resources.ApplyResources(lblDefaultProtocol, "lblDefaultProtocol");
            lblDefaultProtocol.Name = "lblDefaultProtocol";
            // 
            // chkShowConnectionError
            // 
            resources.ApplyResources(chkShowConnectionError, "chkShowConnectionError");
            chkShowConnectionError.Name = "chkShowConnectionError";
            chkShowConnectionError.UseVisualStyleBackColor = true;
            // 
            // lblReconnectTime
            // 
            resources.ApplyResources(lblReconnectTime, "lblReconnectTime");
            lblReconnectTime.Name = "lblReconnectTime";
            // 
            // numReconnectTime
            // 
            resources.ApplyResources(numReconnectTime, "numReconnectTime");
            numReconnectTime.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            numReconnectTime.Name = "numReconnectTime";
            numReconnectTime.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // lblRestartConnections
            // 
            resources.ApplyResources(lblRestartConnections, "lblRestartConnections");
            lblRestartConnections.Name = "lblRestartConnections";
            // 
            // cmbRestartConnections
            // 
            resources.ApplyResources(cmbRestartConnections, "cmbRestartConnections");
            cmbRestartConnections.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbRestartConnections.FormattingEnabled = true;
            cmbRestartConnections.Name = "cmbRestartConnections";
            // 
            // tabNetwork
            // 
            resources.ApplyResources(tabNetwork, "tabNetwork");
            tabNetwork.Controls.Add(chkNewsCheck);
            tabNetwork.Controls.Add(chkAutoUpdate);
            tabNetwork.Controls.Add(grpProxy);
            tabNetwork.Name = "tabNetwork";
            tabNetwork.UseVisualStyleBackColor = true;
            // 
            // chkNewsCheck
            // 
            resources.ApplyResources(chkNewsCheck, "chkNewsCheck");
            chkNewsCheck.Name = "chkNewsCheck";
            chkNewsCheck.UseVisualStyleBackColor = true;
            // 
            // chkAutoUpdate
            // 
            resources.ApplyResources(chkAutoUpdate, "chkAutoUpdate");
            chkAutoUpdate.Name = "chkAutoUpdate";
            chkAutoUpdate.UseVisualStyleBackColor = true;
            // 
            // grpProxy
            // 
            resources.ApplyResources(grpProxy, "grpProxy");
            grpProxy.Controls.Add(btnProxyCredentials);
            grpProxy.Controls.Add(lblProxyPort);
            grpProxy.Controls.Add(lblProxyServer);
            grpProxy.Controls.Add(txtProxyPort);
            grpProxy.Controls.Add(txtProxyServer);
            grpProxy.Controls.Add(radProxyConfig);
            grpProxy.Controls.Add(radProxyAuto);
            grpProxy.Name = "grpProxy";
            grpProxy.TabStop = false;
            // 
            // btnProxyCredentials
            // 
            resources.ApplyResources(btnProxyCredentials, "btnProxyCredentials");
            btnProxyCredentials.Name = "btnProxyCredentials";
            btnProxyCredentials.UseVisualStyleBackColor = true;
            btnProxyCredentials.Click += btnProxyCredentials_Click;
            // 
            // lblProxyPort
            // 
            resources.ApplyResources(lblProxyPort, "lblProxyPort");
            lblProxyPort.Name = "lblProxyPort";
            // 
            // lblProxyServer
            // 
            resources.ApplyResources(lblProxyServer, "lblProxyServer");
            lblProxyServer.Name = "lblProxyServer";
            // 
            // txtProxyPort
            // 
            resources.ApplyResources(txtProxyPort, "txtProxyPort");
            txtProxyPort.Name = "txtProxyPort";
            // 
            // txtProxyServer
            // 
            resources.ApplyResources(txtProxyServer, "txtProxyServer");
            txtProxyServer.Name = "txtProxyServer";
            // 
            // radProxyConfig
            // 
            resources.ApplyResources(radProxyConfig, "radProxyConfig");
            radProxyConfig.Name = "radProxyConfig";
            radProxyConfig.UseVisualStyleBackColor = true;
            radProxyConfig.CheckedChanged += RadProxyConfigCheckedChanged;
            // 
            // radProxyAuto
            // 
            resources.ApplyResources(radProxyAuto, "radProxyAuto");
            radProxyAuto.Checked = true;
            radProxyAuto.Name = "radProxyAuto";
            radProxyAuto.TabStop = true;
            radProxyAuto.UseVisualStyleBackColor = true;
            // 
            // tabExternalApps
            // 
            tabExternalApps.Controls.Add(dgvExternalApps);
            tabExternalApps.Controls.Add(btnNewExternalApp);
            tabExternalApps.Controls.Add(btnRemoveExternalApp);
            tabExternalApps.Location = new Point(4, 22);
            tabExternalApps.Name = "tabExternalApps";
            tabExternalApps.Size = new Size(548, 415);
            tabExternalApps.Text = MainLng.strExternalApps;
            tabExternalApps.UseVisualStyleBackColor = true;
            // 
            // dgvExternalApps
            // 
            dgvExternalApps.AllowUserToAddRows = false;
            dgvExternalApps.AllowUserToDeleteRows = false;
            dgvExternalApps.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvExternalApps.AutoGenerateColumns = false;
            dgvExternalApps.Columns.AddRange(new DataGridViewColumn[]
            {
                colExtAppName,
                colExtAppPath,
                colExtAppArgs,
                colExtAppWorkingDir,
                colExtAppUseCreds,
                colExtAppIntegrate,
                colExtAppMinWaitTime,
                colExtAppMaxWaitTime,
                colExtAppWaitForExit,
                colExtAppMaxEndWaitTime,
                colExtAppShowInContextmenu
            });
            dgvExternalApps.DataSource = bsExternalApps;
            dgvExternalApps.Location = new Point(8, 8);
            dgvExternalApps.Name = "dgvExternalApps";
            dgvExternalApps.Size = new Size(532, 368);
            dgvExternalApps.TabIndex = 0;
            dgvExternalApps.CellValueChanged += dgvExternalApps_CellValueChanged;
            // 
            // colExtAppName
            // 
            colExtAppName.DataPropertyName = "Name";
            colExtAppName.HeaderText = MainLng.columnHeadName;
            colExtAppName.Name = "colExtAppName";
            // 
            // colExtAppPath
            // 
            colExtAppPath.DataPropertyName = "Path";
            colExtAppPath.HeaderText = MainLng.columnHeadPath;
            colExtAppPath.Name = "colExtAppPath";
            // 
            // colExtAppArgs
            // 
            colExtAppArgs.DataPropertyName = "Args";
            colExtAppArgs.HeaderText = MainLng.columnHeadArgs;
            colExtAppArgs.Name = "colExtAppArgs";
            // 
            // colExtAppWorkingDir
            // 
            colExtAppWorkingDir.DataPropertyName = "WorkingDir";
            colExtAppWorkingDir.HeaderText = MainLng.columnHeadWorkingDir;
            colExtAppWorkingDir.Name = "colExtAppWorkingDir";
            // 
            // colExtAppUseCreds
            // 
            colExtAppUseCreds.DataPropertyName = "UseCreds";
            colExtAppUseCreds.HeaderText = MainLng.columnHeadUseCreds;
            colExtAppUseCreds.Name = "colExtAppUseCreds";
            // 
            // colExtAppIntegrate
            // 
            colExtAppIntegrate.DataPropertyName = "Integrate";
            colExtAppIntegrate.HeaderText = MainLng.columnHeadIntegrate;
            colExtAppIntegrate.Name = "colExtAppIntegrate";
            // 
            // colExtAppMinWaitTime
            // 
            colExtAppMinWaitTime.DataPropertyName = "MinWaitTime";
            colExtAppMinWaitTime.HeaderText = MainLng.columnHeadMinWaitTime;
            colExtAppMinWaitTime.Name = "colExtAppMinWaitTime";
            // 
            // colExtAppMaxWaitTime
            // 
            colExtAppMaxWaitTime.DataPropertyName = "MaxWaitTime";
            colExtAppMaxWaitTime.HeaderText = MainLng.columnHeadMaxWaitTime;
            colExtAppMaxWaitTime.Name = "colExtAppMaxWaitTime";
            // 
            // colExtAppWaitForExit
            // 
            colExtAppWaitForExit.DataPropertyName = "WaitForExit";
            colExtAppWaitForExit.HeaderText = MainLng.columnHeadWaitForExit;
            colExtAppWaitForExit.Name = "colExtAppWaitForExit";
            // 
            // colExtAppMaxEndWaitTime
            // 
            colExtAppMaxEndWaitTime.DataPropertyName = "MaxEndWaitTime";
            colExtAppMaxEndWaitTime.HeaderText = MainLng.columnHeadMaxEndWaitTime;
            colExtAppMaxEndWaitTime.Name = "colExtAppMaxEndWaitTime";
            // 
            // colExtAppShowInContextmenu
            // 
            colExtAppShowInContextmenu.DataPropertyName = "ShowInContextmenu";
            colExtAppShowInContextmenu.HeaderText = MainLng.columnHeadShowInContextmenu;
            colExtAppShowInContextmenu.Name = "colExtAppShowInContextmenu";
            // 
            // btnNewExternalApp
            // 
            btnNewExternalApp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnNewExternalApp.Location = new Point(8, 382);
            btnNewExternalApp.Name = "btnNewExternalApp";
            btnNewExternalApp.Size = new Size(100, 25);
            btnNewExternalApp.TabIndex = 1;
            btnNewExternalApp.Text = MainLng.strNew;
            btnNewExternalApp.UseVisualStyleBackColor = true;
            btnNewExternalApp.Click += btnNewExternalApp_Click;
            // 
            // btnRemoveExternalApp
            // 
            btnRemoveExternalApp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnRemoveExternalApp.Location = new Point(114, 382);
            btnRemoveExternalApp.Name = "btnRemoveExternalApp";
            btnRemoveExternalApp.Size = new Size(100, 25);
            btnRemoveExternalApp.TabIndex = 2;
            btnRemoveExternalApp.Text = MainLng.strDelete;
            btnRemoveExternalApp.UseVisualStyleBackColor = true;
            btnRemoveExternalApp.Click += btnRemoveExternalApp_Click;
            // 
            // tabAdvanced
            // 
            resources.ApplyResources(tabAdvanced, "tabAdvanced");
            tabAdvanced.Controls.Add(btnResetWindows);
            tabAdvanced.Controls.Add(lblFileAssociationState);
            tabAdvanced.Controls.Add(btnFileAssociation);
            tabAdvanced.Controls.Add(lblLogOverrideTime);
            tabAdvanced.Controls.Add(numLogOverrideTime);
            tabAdvanced.Controls.Add(grpPassword);
            tabAdvanced.Name = "tabAdvanced";
            tabAdvanced.UseVisualStyleBackColor = true;
            // 
            // btnResetWindows
            // 
            resources.ApplyResources(btnResetWindows, "btnResetWindows");
            btnResetWindows.Name = "btnResetWindows";
            btnResetWindows.UseVisualStyleBackColor = true;
            btnResetWindows.Click += btnResetWindows_Click;
            // 
            // lblFileAssociationState
            // 
            resources.ApplyResources(lblFileAssociationState, "lblFileAssociationState");
            lblFileAssociationState.Name = "lblFileAssociationState";
            // 
            // btnFileAssociation
            // 
            resources.ApplyResources(btnFileAssociation, "btnFileAssociation");
            btnFileAssociation.Name = "btnFileAssociation";
            btnFileAssociation.UseVisualStyleBackColor = true;
            // 
            // lblLogOverrideTime
            // 
            resources.ApplyResources(lblLogOverrideTime, "lblLogOverrideTime");
            lblLogOverrideTime.Name = "lblLogOverrideTime";
            // 
            // numLogOverrideTime
            // 
            resources.ApplyResources(numLogOverrideTime, "numLogOverrideTime");
            numLogOverrideTime.Name = "numLogOverrideTime";
            numLogOverrideTime.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // grpPassword
            // 
            resources.ApplyResources(grpPassword, "grpPassword");
            grpPassword.Controls.Add(chkDisableShowPw);
            grpPassword.Controls.Add(lblAutoLockIdleTime);
            grpPassword.Controls.Add(numAutoLockIdleTime);
            grpPassword.Controls.Add(chkAutoLock);
            grpPassword.Controls.Add(chkUseLockscreen);
            grpPassword.Controls.Add(lblEncryptionType);
            grpPassword.Controls.Add(cmbEncryptionType);
            grpPassword.Controls.Add(chkChangeAppPw);
            grpPassword.Controls.Add(txtAppPw2);
            grpPassword.Controls.Add(txtAppPw1);
            grpPassword.Name = "grpPassword";
            grpPassword.TabStop = false;
            // 
            // chkDisableShowPw
            // 
            resources.ApplyResources(chkDisableShowPw, "chkDisableShowPw");
            chkDisableShowPw.Name = "chkDisableShowPw";
            chkDisableShowPw.UseVisualStyleBackColor = true;
            chkDisableShowPw.CheckedChanged += chkDisableShowPw_CheckedChanged;
            // 
            // lblAutoLockIdleTime
            // 
            resources.ApplyResources(lblAutoLockIdleTime, "lblAutoLockIdleTime");
            lblAutoLockIdleTime.Name = "lblAutoLockIdleTime";
            // 
            // numAutoLockIdleTime
            // 
            resources.ApplyResources(numAutoLockIdleTime, "numAutoLockIdleTime");
            numAutoLockIdleTime.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numAutoLockIdleTime.Name = "numAutoLockIdleTime";
            numAutoLockIdleTime.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // chkAutoLock
            // 
            resources.ApplyResources(chkAutoLock, "chkAutoLock");
            chkAutoLock.Name = "chkAutoLock";
            chkAutoLock.UseVisualStyleBackColor = true;
            chkAutoLock.CheckedChanged += chkAutoLock_CheckedChanged;
            // 
            // chkUseLockscreen
            // 
            resources.ApplyResources(chkUseLockscreen, "chkUseLockscreen");
            chkUseLockscreen.Name = "chkUseLockscreen";
            chkUseLockscreen.UseVisualStyleBackColor = true;
            // 
            // lblEncryptionType
            // 
            resources.ApplyResources(lblEncryptionType, "lblEncryptionType");
            lblEncryptionType.Name = "lblEncryptionType";
            // 
            // cmbEncryptionType
            // 
            resources.ApplyResources(cmbEncryptionType, "cmbEncryptionType");
            cmbEncryptionType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbEncryptionType.FormattingEnabled = true;
            cmbEncryptionType.Name = "cmbEncryptionType";
            // 
            // chkChangeAppPw
            // 
            resources.ApplyResources(chkChangeAppPw, "chkChangeAppPw");
            chkChangeAppPw.Name = "chkChangeAppPw";
            chkChangeAppPw.UseVisualStyleBackColor = true;
            // 
            // txtAppPw2
            // 
            resources.ApplyResources(txtAppPw2, "txtAppPw2");
            txtAppPw2.Name = "txtAppPw2";
            txtAppPw2.UseSystemPasswordChar = true;
            // 
            // txtAppPw1
            // 
            resources.ApplyResources(txtAppPw1, "txtAppPw1");
            txtAppPw1.Name = "txtAppPw1";
            txtAppPw1.UseSystemPasswordChar = true;
            // 
            // tabScreenshot
            // 
            resources.ApplyResources(tabScreenshot, "tabScreenshot");
            tabScreenshot.Controls.Add(btnAddScreenshotVar);
            tabScreenshot.Controls.Add(lblScreenshotName);
            tabScreenshot.Controls.Add(lblScreenshotFolder);
            tabScreenshot.Controls.Add(txtScreenshotName);
            tabScreenshot.Controls.Add(txtScreenshotPath);
            tabScreenshot.Name = "tabScreenshot";
            tabScreenshot.UseVisualStyleBackColor = true;
            // 
            // btnAddScreenshotVar
            // 
            resources.ApplyResources(btnAddScreenshotVar, "btnAddScreenshotVar");
            btnAddScreenshotVar.AccessibleRole = AccessibleRole.PushButton;
            btnAddScreenshotVar.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            btnAddScreenshotVar.Name = "btnAddScreenshotVar";
            btnAddScreenshotVar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            btnAddScreenshotVar.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[]
            {
                btnSS_ConnName,
                btnSS_Day,
                btnSS_Month,
                btnSS_Year,
                btnSS_Hour,
                btnSS_Minute,
                btnSS_Second
            });
            // 
            // btnSS_ConnName
            // 
            resources.ApplyResources(btnSS_ConnName, "btnSS_ConnName");
            btnSS_ConnName.GlobalItem = false;
            btnSS_ConnName.Name = "btnSS_ConnName";
            btnSS_ConnName.Click += btnScreenshot_InsertVar_Click;
            // 
            // btnSS_Day
            // 
            resources.ApplyResources(btnSS_Day, "btnSS_Day");
            btnSS_Day.GlobalItem = false;
            btnSS_Day.Name = "btnSS_Day";
            btnSS_Day.Click += btnScreenshot_InsertVar_Click;
            // 
            // btnSS_Month
            // 
            resources.ApplyResources(btnSS_Month, "btnSS_Month");
            btnSS_Month.GlobalItem = false;
            btnSS_Month.Name = "btnSS_Month";
            btnSS_Month.Click += btnScreenshot_InsertVar_Click;
            // 
            // btnSS_Year
            // 
            resources.ApplyResources(btnSS_Year, "btnSS_Year");
            btnSS_Year.GlobalItem = false;
            btnSS_Year.Name = "btnSS_Year";
            btnSS_Year.Click += btnScreenshot_InsertVar_Click;
            // 
            // btnSS_Hour
            // 
            resources.ApplyResources(btnSS_Hour, "btnSS_Hour");
            btnSS_Hour.GlobalItem = false;
            btnSS_Hour.Name = "btnSS_Hour";
            btnSS_Hour.Click += btnScreenshot_InsertVar_Click;
            // 
            // btnSS_Minute
            // 
            resources.ApplyResources(btnSS_Minute, "btnSS_Minute");
            btnSS_Minute.GlobalItem = false;
            btnSS_Minute.Name = "btnSS_Minute";
            btnSS_Minute.Click += btnScreenshot_InsertVar_Click;
            // 
            // btnSS_Second
            // 
            resources.ApplyResources(btnSS_Second, "btnSS_Second");
            btnSS_Second.GlobalItem = false;
            btnSS_Second.Name = "btnSS_Second";
            btnSS_Second.Click += btnScreenshot_InsertVar_Click;
            // 
            // lblScreenshotName
            // 
            resources.ApplyResources(lblScreenshotName, "lblScreenshotName");
            lblScreenshotName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblScreenshotName.Name = "lblScreenshotName";
            // 
            // lblScreenshotFolder
            // 
            resources.ApplyResources(lblScreenshotFolder, "lblScreenshotFolder");
            lblScreenshotFolder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblScreenshotFolder.Name = "lblScreenshotFolder";
            // 
            // txtScreenshotName
            // 
            resources.ApplyResources(txtScreenshotName, "txtScreenshotName");
            txtScreenshotName.Border.Class = "TextBoxBorder";
            txtScreenshotName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            txtScreenshotName.ButtonCustom.DisplayPosition = (int)resources.GetObject("txtScreenshotName.ButtonCustom.DisplayPosition");
            txtScreenshotName.ButtonCustom.Image = (Image)resources.GetObject("txtScreenshotName.ButtonCustom.Image");
            txtScreenshotName.ButtonCustom.Text = resources.GetString("txtScreenshotName.ButtonCustom.Text");
            txtScreenshotName.ButtonCustom.Tooltip = resources.GetString("txtScreenshotName.ButtonCustom.Tooltip");
            txtScreenshotName.ButtonCustom2.DisplayPosition = (int)resources.GetObject("txtScreenshotName.ButtonCustom2.DisplayPosition");
            txtScreenshotName.ButtonCustom2.Image = (Image)resources.GetObject("txtScreenshotName.ButtonCustom2.Image");
            txtScreenshotName.ButtonCustom2.Text = resources.GetString("txtScreenshotName.ButtonCustom2.Text");
            txtScreenshotName.ButtonCustom2.Tooltip = resources.GetString("txtScreenshotName.ButtonCustom2.Tooltip");
            txtScreenshotName.Name = "txtScreenshotName";
            txtScreenshotName.PreventEnterBeep = true;
            // 
            // txtScreenshotPath
            // 
            resources.ApplyResources(txtScreenshotPath, "txtScreenshotPath");
            txtScreenshotPath.Border.Class = "TextBoxBorder";
            txtScreenshotPath.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            txtScreenshotPath.ButtonCustom.DisplayPosition = (int)resources.GetObject("txtScreenshotPath.ButtonCustom.DisplayPosition");
            txtScreenshotPath.ButtonCustom.Image = (Image)resources.GetObject("txtScreenshotPath.ButtonCustom.Image");
            txtScreenshotPath.ButtonCustom.Text = resources.GetString("txtScreenshotPath.ButtonCustom.Text");
            txtScreenshotPath.ButtonCustom.Tooltip = resources.GetString("txtScreenshotPath.ButtonCustom.Tooltip");
            txtScreenshotPath.ButtonCustom.Visible = true;
            txtScreenshotPath.ButtonCustom2.DisplayPosition = (int)resources.GetObject("txtScreenshotPath.ButtonCustom2.DisplayPosition");
            txtScreenshotPath.ButtonCustom2.Image = (Image)resources.GetObject("txtScreenshotPath.ButtonCustom2.Image");
            txtScreenshotPath.ButtonCustom2.Text = resources.GetString("txtScreenshotPath.ButtonCustom2.Text");
            txtScreenshotPath.ButtonCustom2.Tooltip = resources.GetString("txtScreenshotPath.ButtonCustom2.Tooltip");
            txtScreenshotPath.Name = "txtScreenshotPath";
            txtScreenshotPath.PreventEnterBeep = true;
            txtScreenshotPath.ButtonCustomClick += txtScreenshotPath_ButtonCustomClick;
            // 
            // lblRestartRequired
            // 
            resources.ApplyResources(lblRestartRequired, "lblRestartRequired");
            lblRestartRequired.Name = "lblRestartRequired";
            // 
            // frmOptions
            // 
            AcceptButton = btnSave;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(lblRestartRequired);
            Controls.Add(btnCancel);
            Controls.Add(btnSave);
            Controls.Add(optionsTab);
            Name = "frmOptions";
            optionsTab.ResumeLayout(false);
            tabGeneral.ResumeLayout(false);
            tabGeneral.PerformLayout();
            grpAutoBackup.ResumeLayout(false);
            grpAutoBackup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numBackupCount).EndInit();
            tabDesign.ResumeLayout(false);
            tabDesign.PerformLayout();
            tabConnections.ResumeLayout(false);
            tabConnections.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numTabSwap).EndInit();
            grpQuickConnect.ResumeLayout(false);
            grpQuickConnect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numReconnectTime).EndInit();
            tabExternalApps.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvExternalApps).EndInit();
            ((System.ComponentModel.ISupportInitialize)bsExternalApps).EndInit();
            tabNetwork.ResumeLayout(false);
            tabNetwork.PerformLayout();
            grpProxy.ResumeLayout(false);
            grpProxy.PerformLayout();
            tabAdvanced.ResumeLayout(false);
            tabAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numLogOverrideTime).EndInit();
            grpPassword.ResumeLayout(false);
            grpPassword.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numAutoLockIdleTime).EndInit();
            tabScreenshot.ResumeLayout(false);
            tabScreenshot.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
