/*
 * Edits the RDP-specific part of a connection profile on a Windows Forms page with two tabs.
 * InitOnce takes the RdpSettings out of the profile into _settings. It fills the combo boxes from
 * enums and the keyboard layout list, binds checkboxes and text boxes to the settings' properties,
 * and sets the gateway radio buttons from GwType. While the page is open, event handlers lock
 * dependent controls and settle the conflict between Console and the start-up app, writing
 * straight into _settings. GetSettingObj then copies the combos and the gateway radio group back,
 * attaches _settings to the profile and returns it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Ixvivel.Common.FormsEx;
using Ixvivel.RdpManager.Interface.ConfigBase;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using Mui = Ixvivel.RdpManager.Resources.Mui;

namespace Ixvivel.RdpManager.Protocol.Rdp {
    /// <summary>
    /// Settings page for RDP connection profiles. InitOnce must run before GetSettingObj, because
    /// GetSettingObj writes into _currentSetting.
    /// </summary>
    internal class RdpConfigSetting : UcSettingBase {
        #region Properties

        private CheckBox chkShowWinOnMove;
        private GroupBox grpView;
        private Label lblResolution;
        private Label lblColor;
        private Label lblType;
        private ComboBox cmbType;
        private CheckBox chkFontSmothing;
        private ComboBox cmbColorDepth;
        private CheckBox chkMenuAndWindowAnimations;
        private ComboBox cmbResolution;
        private CheckBox chkSmoothResolution;
        private CheckBox chkVisualDesign;
        private CheckBox chkBitmapCache;
        private CheckBox chkBackgroundPicture;
        private GroupBox grpOptions;
        private Button btnDrives;
        private Label lblPort;
        private Label lblSound;
        private TextBox txtPort;
        private Label lblShortcuts;
        private CheckBox chkPrinters;
        private CheckBox chkSmartcard;
        private ComboBox cmbShortcuts;
        private CheckBox chkClipboard;
        private CheckBox chkConsole;
        private ComboBox cmbSound;
        private GroupBox grpGateway;
        private CheckBox chkGwBypassLocal;
        private CheckBox chkGwOwnCreds;
        private Label lblGwDomain;
        private Label lblGwPass;
        private Label lblGwUser;
        private TextBox txtGwDomain;
        private TextBox txtGwPassword;
        private TextBox txtGwUser;
        private TextBox txtGwServer;
        private Label lblGwServer;
        private RadioButton radGwSet;
        private RadioButton radGwNoGw;
        private RadioButton radGwAuto;
        private CheckBox chkDisableSSP;
        private CheckBox chkAutoQuality;
        private TabControl tabRdpSettings;
        private TabPage tabDefault;
        private TabPage tabExtendet;
        private GroupBox grpConnectApp;
        private Button btnChooseConApp;
        private TextBox txtConnAppPath;
        private Label lblConnAppPath;
        private TextBox txtConnAppWorkingDir;
        private CheckBox chkUseConnApp;
        private Label lblConnAppWorkingDir;
        private CheckBox chkRedirectPnP;
        private CheckBox chkRedirectPorts;
        private CheckBox chkDisableCompress;
        private GroupBox grpServerAuth;
        private ComboBox cmbServerAuth;
        private PictureBox picServerAuth;
        private CheckBox chkAudioCapture;
        private GroupBox grpKeyboardLayout;
        private PictureBox picKeyboard;
        private ComboBox cmbKeyboardLayout;
        private Label lblKeyboardHint;
        /// <summary>
        /// The one settings object that the bindings, the event handlers, the drives dialog and
        /// GetSettingObj all work on. Each InitOnce call replaces it, which is why every binding
        /// there is rebuilt against the new instance.
        /// </summary>
        private RdpSettings _settings;

        /// <summary>
        /// Fixed id that ties this panel to the RDP connection type. Changing it would detach
        /// existing profiles.
        /// </summary>
        public override Guid ConnectionType => new Guid("604B598C-A359-4CD0-81FD-96298ABB962D");

        #endregion

        #region Constructor
        public RdpConfigSetting() {
            InitializeComponent();
            // InitDesign runs second because the buttons and picture boxes it touches are created
            // in InitializeComponent, and their fields are null before that.
            InitDesign();
        }


        /// <summary>
        /// Sets icons from the shared Images resource class on top of the designer layout.
        /// </summary>
        private void InitDesign() {
            btnDrives.Image = Images.drive;
            btnChooseConApp.Image = Images.folder;
            picServerAuth.Image = Images.ssl_certificates_32;
            picKeyboard.Image = Images.keyboard_32;
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Builds the settings object from the controls that have no data binding: the combos and
        /// the gateway radio group.
        /// </summary>
        public override SettingsBase GetSettingObj() {
            // _settings is null only when InitOnce has not run, and an empty RdpSettings is then
            // filled from the controls alone.
            if (_settings == null)
                _settings = new RdpSettings();

            // Only selected items are copied, so a combo with no selection keeps the value already
            // held in _settings.
            if (cmbColorDepth.SelectedItem != null)
                _settings.ColorDepth = (RdpColorDepth) cmbColorDepth.SelectedItem;
            if (cmbSound.SelectedItem != null)
                _settings.Sound = (RdpSoundMode) cmbSound.SelectedItem;
            if (cmbShortcuts.SelectedItem != null)
                _settings.Shortcuts = (RdpShortcutMode) cmbShortcuts.SelectedItem;
            if (cmbType.SelectedItem != null)
                _settings.WindowType = (RdpWindowStartType) cmbType.SelectedItem;
            if (cmbServerAuth.SelectedItem != null)
                _settings.ServerAuthentication = (RdpServerAuth) cmbServerAuth.SelectedItem;
            // Uses SelectedValue, the "Key" member, because the items are key/value pairs.
            // SelectedItem would be the whole pair, not the layout string.
            if (cmbKeyboardLayout.SelectedItem != null)
                _settings.KeyboardLayout = (string) cmbKeyboardLayout.SelectedValue;

            // SelectedIndex is -1 when the user typed a resolution, so the typed text is stored
            // instead of a list item.
            if (cmbResolution.SelectedIndex > -1)
                _settings.WindowResolution = cmbResolution.SelectedItem.ToString();
            else
                _settings.WindowResolution = cmbResolution.Text;

            #region Gateway transport Type

            //GwMode und GwBypassLocal
            if (radGwNoGw.Checked && !chkGwBypassLocal.Checked)
                _settings.GwType = RdpGatewayType.TSC_PROXY_MODE_NONE_DIRECT;
            // The five checks below map the gateway radio and bypass checkbox onto one GwType. If
            // no radio button is checked, GwType keeps its previous value. Direct gateway
            // (radGwSet) ignores the bypass box.
            if (radGwSet.Checked)
                _settings.GwType = RdpGatewayType.TSC_PROXY_MODE_DIRECT;
            // Example: radGwAuto ticked with bypass ticked gives TSC_PROXY_MODE_DETECT, and with
            // bypass unticked the next check gives TSC_PROXY_MODE_DEFAULT. The radio buttons share
            // grpGateway, so at most one is checked and at most one of these assignments runs.
            if (radGwAuto.Checked && chkGwBypassLocal.Checked)
                _settings.GwType = RdpGatewayType.TSC_PROXY_MODE_DETECT;
            if (radGwAuto.Checked && !chkGwBypassLocal.Checked)
                _settings.GwType = RdpGatewayType.TSC_PROXY_MODE_DEFAULT;
            if (radGwNoGw.Checked && chkGwBypassLocal.Checked)
                _settings.GwType = RdpGatewayType.TSC_PROXY_MODE_NONE_DETECT;

            #endregion

            // GwBypass is saved as its own flag as well as folded into GwType. InitOnce reads it
            // back after its switch, so both must be written here.
            _settings.GwBypass = chkGwBypassLocal.Checked;

            // The controls write into _settings through data bindings. This only attaches that
            // same object to the profile being returned.
            _currentSetting.BinarySettings = _settings;

            // _currentSetting is the base-class profile that InitOnce loaded or created, and the
            // caller gets that same instance back.
            return _currentSetting;
        }

        /// <summary>
        /// Nothing is reloaded when the page becomes visible, because InitOnce fills every control.
        /// </summary>
        public override void InitOnVisible() {
        }

        /// <summary>
        /// Loads the profile's RdpSettings, or a new one if none is stored, into the controls.
        /// Calling it again rebinds cleanly because every binding is cleared before it is added.
        /// </summary>
        public override void InitOnce() {
            // A page opened without a profile works on a new RdpSettingsBase, which GetSettingObj
            // later returns.
            if (_currentSetting == null)
                _currentSetting = new RdpSettingsBase();



            // A BinarySettings that is not an RdpSettings throws here. A null one falls through to
            // a fresh object.
            _settings = (RdpSettings)_currentSetting.BinarySettings;
            if (_settings == null)
                _settings = new RdpSettings();

            #region Combo Data Sources

            // _settings must already be assigned here. Setting DataSource selects the first enum
            // value and raises SelectedIndexChanged, whose handler may write
            // _settings.RemoteAudioCapture.
            cmbSound.DataSource = Enum.GetValues(typeof(RdpSoundMode));
            // The stored enum is found because the boxed value equals the matching array element.
            // A value not in the enum leaves the first item selected.
            cmbSound.SelectedItem = _settings.Sound;

            cmbShortcuts.DataSource = Enum.GetValues(typeof(RdpShortcutMode));
            cmbShortcuts.SelectedItem = _settings.Shortcuts;

            cmbColorDepth.DataSource = Enum.GetValues(typeof(RdpColorDepth));
            cmbColorDepth.SelectedItem = _settings.ColorDepth;

            cmbType.DataSource = Enum.GetValues(typeof(RdpWindowStartType));
            cmbType.SelectedItem = _settings.WindowType;

            cmbServerAuth.DataSource = Enum.GetValues(typeof (RdpServerAuth));
            cmbServerAuth.SelectedItem = _settings.ServerAuthentication;

            cmbKeyboardLayout.DataSource = RdpSettings.GetKeyboardLayouts();
            cmbKeyboardLayout.DisplayMember = "Value";
            // With ValueMember set to Key, SelectedValue here and in GetSettingObj is the Key
            // string, so a stored layout is matched by its Key.
            cmbKeyboardLayout.ValueMember = "Key";
            // Without a stored layout, the combo keeps whatever item data binding selected first.
            if (!String.IsNullOrEmpty(_settings.KeyboardLayout))
                cmbKeyboardLayout.SelectedValue = _settings.KeyboardLayout;

            // The resolution combo is editable. A stored value that is not one of its items still
            // shows up as free text instead of being lost.
            cmbResolution.SelectedItem = _settings.WindowResolution;
            if (cmbResolution.SelectedItem == null)
                cmbResolution.Text = _settings.WindowResolution;

            #endregion

            #region csBindings

            // Clearing first stops a second InitOnce call from throwing on a duplicate binding of
            // the same property, and unties the control from the previous _settings object.
            chkShowWinOnMove.DataBindings.Clear();
            // These bindings use the default update mode, so a change made in a control reaches
            // _settings when that control is validated.
            chkShowWinOnMove.DataBindings.Add("Checked", _settings, "ShowWindowContentsWhileDragging");
            
            chkVisualDesign.DataBindings.Clear();
            chkVisualDesign.DataBindings.Add("Checked", _settings, "VisualStyles");
            
            chkSmoothResolution.DataBindings.Clear();
            chkSmoothResolution.DataBindings.Add("Checked", _settings, "SmoothResolution");
            
            chkSmartcard.DataBindings.Clear();
            chkSmartcard.DataBindings.Add("Checked", _settings, "Smartcards");
            
            chkPrinters.DataBindings.Clear();
            chkPrinters.DataBindings.Add("Checked", _settings, "Printer");
            
            chkMenuAndWindowAnimations.DataBindings.Clear();
            chkMenuAndWindowAnimations.DataBindings.Add("Checked", _settings, "MenuAndWindowAnimation");
            
            chkConsole.DataBindings.Clear();
            chkConsole.DataBindings.Add("Checked", _settings, "Console");
            
            chkRedirectPnP.DataBindings.Clear();
            chkRedirectPnP.DataBindings.Add("Checked", _settings, "RedirectPnP");

            chkAudioCapture.DataBindings.Clear();
            chkAudioCapture.DataBindings.Add("Checked", _settings, "RemoteAudioCapture");

            chkRedirectPorts.DataBindings.Clear();
            chkRedirectPorts.DataBindings.Add("Checked", _settings, "RedirectPorts");
            
            chkClipboard.DataBindings.Clear();
            chkClipboard.DataBindings.Add("Checked", _settings, "Clipboard");
            
            chkBitmapCache.DataBindings.Clear();
            chkBitmapCache.DataBindings.Add("Checked", _settings, "BitmapCaching");
            
            chkBackgroundPicture.DataBindings.Clear();
            chkBackgroundPicture.DataBindings.Add("Checked", _settings, "BackgroundPicture");
            
            txtPort.DataBindings.Clear();
            txtPort.DataBindings.Add("Text", _settings, "RdpPort");
            
            txtGwServer.DataBindings.Clear();
            txtGwServer.DataBindings.Add("Text", _settings, "GwServer");
            
            chkGwOwnCreds.DataBindings.Clear();
            // Loading a value that differs from the checkbox's current state raises
            // chkGwOwnCreds_CheckedChanged, which decides whether the three credential boxes are
            // enabled.
            chkGwOwnCreds.DataBindings.Add("Checked", _settings, "UseOwnGwCreds");
            
            chkDisableSSP.DataBindings.Clear();
            chkDisableSSP.DataBindings.Add("Checked", _settings, "DisableSsp");
            
            txtGwUser.DataBindings.Clear();
            txtGwUser.DataBindings.Add("Text", _settings, "GwUser");
            
            txtGwPassword.DataBindings.Clear();
            txtGwPassword.DataBindings.Add("Text", _settings, "GwPassword");
            
            txtGwDomain.DataBindings.Clear();
            txtGwDomain.DataBindings.Add("Text", _settings, "GwDomain");
            
            chkAutoQuality.DataBindings.Clear();
            // A loaded value that changes the checkbox raises chkAutoQuality_CheckedChanged, which
            // locks or unlocks the six visual checkboxes.
            chkAutoQuality.DataBindings.Add("Checked", _settings, "AutoQuality");
            
            chkFontSmothing.DataBindings.Clear();
            chkFontSmothing.DataBindings.Add("Checked", _settings, "FontSmoothing");

            chkDisableCompress.DataBindings.Clear();
            chkDisableCompress.DataBindings.Add("Checked", _settings, "DisableCompression");

            #endregion

            #region Gateway Types

            // Reverses the mapping in GetSettingObj. A GwType outside these five cases leaves the
            // radio buttons as the designer set them.
            switch (_settings.GwType) {
                case RdpGatewayType.TSC_PROXY_MODE_NONE_DIRECT:
                    // Checking one radio button unchecks the others in grpGateway, so each case
                    // only sets the button it wants.
                    radGwNoGw.Checked = true;
                    chkGwBypassLocal.Checked = false;
                    break;
                case RdpGatewayType.TSC_PROXY_MODE_DIRECT:
                    radGwSet.Checked = true;
                    chkGwBypassLocal.Checked = false;
                    break;
                case RdpGatewayType.TSC_PROXY_MODE_DETECT:
                    radGwAuto.Checked = true;
                    chkGwBypassLocal.Checked = true;
                    break;
                case RdpGatewayType.TSC_PROXY_MODE_DEFAULT:
                    radGwAuto.Checked = true;
                    chkGwBypassLocal.Checked = false;
                    break;
                case RdpGatewayType.TSC_PROXY_MODE_NONE_DETECT:
                    radGwNoGw.Checked = true;
                    chkGwBypassLocal.Checked = true;
                    break;
            }

            // Applied after the switch, so the stored GwBypass flag wins over the bypass value
            // implied by GwType whenever the two disagree.
            chkGwBypassLocal.Checked = _settings.GwBypass;

            #endregion

            #region Run app on connect

            txtConnAppPath.DataBindings.Clear();
            txtConnAppPath.DataBindings.Add("Text", _settings, "RunAppOnConnectPath");

            txtConnAppWorkingDir.DataBindings.Clear();
            txtConnAppWorkingDir.DataBindings.Add("Text", _settings, "RunAppOnConnectWorkingDir");

            chkUseConnApp.DataBindings.Clear();
            // If the bound value changes the checkbox, chkUseConnApp_CheckedChanged already runs
            // EnableDisableConnApp. The explicit call below covers the case where the value
            // matches and no event fires.
            chkUseConnApp.DataBindings.Add("Checked", _settings, "RunAppOnConnect");

            // Called once at load to set the enabled state of the app fields. If the stored
            // profile has both Console and RunAppOnConnect set, the conflict warning appears at
            // this point and Console is cleared.
            EnableDisableConnApp();

            #endregion
        }

        /// <summary>
        /// Capture is switched off and locked while sound plays on the remote computer. The bound
        /// property is also set directly so the value is cleared even though the checkbox is
        /// disabled.
        /// </summary>
        private void CmbSound_SelectedIndexChanged(object sender, EventArgs e) {
            // SelectedItem is null while the data source is being assigned in InitOnce.
            if (cmbSound.SelectedItem == null)
                return;

            // Example: switching to PlayOnRemoteComputer clears and disables capture, whatever it
            // was before.
            if ((RdpSoundMode)cmbSound.SelectedItem ==RdpSoundMode.PlayOnRemoteComputer) {
                chkAudioCapture.Enabled = false;
                chkAudioCapture.Checked = false;
                _settings.RemoteAudioCapture = false;
            }
            else {
                // Switching away re-enables the box but leaves it unticked, so capture has to be
                // chosen again.
                chkAudioCapture.Enabled = true;
            }
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RdpConfigSetting));
            this.chkShowWinOnMove = new System.Windows.Forms.CheckBox();
            this.grpView = new System.Windows.Forms.GroupBox();
            this.chkDisableCompress = new System.Windows.Forms.CheckBox();
            this.chkAutoQuality = new System.Windows.Forms.CheckBox();
            this.lblResolution = new System.Windows.Forms.Label();
            this.lblColor = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.chkFontSmothing = new System.Windows.Forms.CheckBox();
            this.cmbColorDepth = new System.Windows.Forms.ComboBox();
            this.chkMenuAndWindowAnimations = new System.Windows.Forms.CheckBox();
            this.cmbResolution = new System.Windows.Forms.ComboBox();
            this.chkSmoothResolution = new System.Windows.Forms.CheckBox();
            this.chkVisualDesign = new System.Windows.Forms.CheckBox();
            this.chkBitmapCache = new System.Windows.Forms.CheckBox();
            this.chkBackgroundPicture = new System.Windows.Forms.CheckBox();
            this.grpOptions = new System.Windows.Forms.GroupBox();
            this.chkAudioCapture = new System.Windows.Forms.CheckBox();
            this.chkRedirectPnP = new System.Windows.Forms.CheckBox();
            this.chkRedirectPorts = new System.Windows.Forms.CheckBox();
            this.chkDisableSSP = new System.Windows.Forms.CheckBox();
            this.btnDrives = new System.Windows.Forms.Button();
            this.lblPort = new System.Windows.Forms.Label();
            this.lblSound = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.lblShortcuts = new System.Windows.Forms.Label();
            this.chkPrinters = new System.Windows.Forms.CheckBox();
            this.chkSmartcard = new System.Windows.Forms.CheckBox();
            this.cmbShortcuts = new System.Windows.Forms.ComboBox();
            this.chkClipboard = new System.Windows.Forms.CheckBox();
            this.chkConsole = new System.Windows.Forms.CheckBox();
            this.cmbSound = new System.Windows.Forms.ComboBox();
            this.grpGateway = new System.Windows.Forms.GroupBox();
            this.chkGwBypassLocal = new System.Windows.Forms.CheckBox();
            this.chkGwOwnCreds = new System.Windows.Forms.CheckBox();
            this.lblGwDomain = new System.Windows.Forms.Label();
            this.lblGwPass = new System.Windows.Forms.Label();
            this.lblGwUser = new System.Windows.Forms.Label();
            this.txtGwDomain = new System.Windows.Forms.TextBox();
            this.txtGwPassword = new System.Windows.Forms.TextBox();
            this.txtGwUser = new System.Windows.Forms.TextBox();
            this.txtGwServer = new System.Windows.Forms.TextBox();
            this.lblGwServer = new System.Windows.Forms.Label();
            this.radGwSet = new System.Windows.Forms.RadioButton();
            this.radGwNoGw = new System.Windows.Forms.RadioButton();
            this.radGwAuto = new System.Windows.Forms.RadioButton();
            this.tabRdpSettings = new System.Windows.Forms.TabControl();
            this.tabDefault = new System.Windows.Forms.TabPage();
            this.tabExtendet = new System.Windows.Forms.TabPage();
            this.grpKeyboardLayout = new System.Windows.Forms.GroupBox();
            this.picKeyboard = new System.Windows.Forms.PictureBox();
            this.cmbKeyboardLayout = new System.Windows.Forms.ComboBox();
            this.grpServerAuth = new System.Windows.Forms.GroupBox();
            this.picServerAuth = new System.Windows.Forms.PictureBox();
            this.cmbServerAuth = new System.Windows.Forms.ComboBox();
            this.grpConnectApp = new System.Windows.Forms.GroupBox();
            this.btnChooseConApp = new System.Windows.Forms.Button();
            this.txtConnAppPath = new System.Windows.Forms.TextBox();
            this.lblConnAppPath = new System.Windows.Forms.Label();
            this.txtConnAppWorkingDir = new System.Windows.Forms.TextBox();
            this.chkUseConnApp = new System.Windows.Forms.CheckBox();
            this.lblConnAppWorkingDir = new System.Windows.Forms.Label();
            this.lblKeyboardHint = new System.Windows.Forms.Label();
            this.grpView.SuspendLayout();
            this.grpOptions.SuspendLayout();
            this.grpGateway.SuspendLayout();
            this.tabRdpSettings.SuspendLayout();
            this.tabDefault.SuspendLayout();
            this.tabExtendet.SuspendLayout();
            this.grpKeyboardLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picKeyboard)).BeginInit();
            this.grpServerAuth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picServerAuth)).BeginInit();
            this.grpConnectApp.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkShowWinOnMove
            // 
            resources.ApplyResources(this.chkShowWinOnMove, "chkShowWinOnMove");
            this.chkShowWinOnMove.Name = "chkShowWinOnMove";
            this.chkShowWinOnMove.UseVisualStyleBackColor = true;
            // 
            // grpView
            // 
            this.grpView.Controls.Add(this.chkDisableCompress);
            this.grpView.Controls.Add(this.chkAutoQuality);
            this.grpView.Controls.Add(this.lblResolution);
            this.grpView.Controls.Add(this.lblColor);
            this.grpView.Controls.Add(this.lblType);
            this.grpView.Controls.Add(this.cmbType);
            this.grpView.Controls.Add(this.chkFontSmothing);
            this.grpView.Controls.Add(this.cmbColorDepth);
            this.grpView.Controls.Add(this.chkMenuAndWindowAnimations);
            this.grpView.Controls.Add(this.cmbResolution);
            this.grpView.Controls.Add(this.chkSmoothResolution);
            this.grpView.Controls.Add(this.chkShowWinOnMove);
            this.grpView.Controls.Add(this.chkVisualDesign);
            this.grpView.Controls.Add(this.chkBitmapCache);
            this.grpView.Controls.Add(this.chkBackgroundPicture);
            resources.ApplyResources(this.grpView, "grpView");
            this.grpView.Name = "grpView";
            this.grpView.TabStop = false;
            // 
            // chkDisableCompress
            // 
            resources.ApplyResources(this.chkDisableCompress, "chkDisableCompress");
            this.chkDisableCompress.Name = "chkDisableCompress";
            this.chkDisableCompress.UseVisualStyleBackColor = true;
            // 
            // chkAutoQuality
            // 
            resources.ApplyResources(this.chkAutoQuality, "chkAutoQuality");
            this.chkAutoQuality.Name = "chkAutoQuality";
            this.chkAutoQuality.UseVisualStyleBackColor = true;
            this.chkAutoQuality.CheckedChanged += new System.EventHandler(this.chkAutoQuality_CheckedChanged);
            // 
            // lblResolution
            // 
            resources.ApplyResources(this.lblResolution, "lblResolution");
            this.lblResolution.Name = "lblResolution";
            // 
            // lblColor
            // 
            resources.ApplyResources(this.lblColor, "lblColor");
            this.lblColor.Name = "lblColor";
            // 
            // lblType
            // 
            resources.ApplyResources(this.lblType, "lblType");
            this.lblType.Name = "lblType";
            // 
            // cmbType
            // 
            resources.ApplyResources(this.cmbType, "cmbType");
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Name = "cmbType";
            // 
            // chkFontSmothing
            // 
            resources.ApplyResources(this.chkFontSmothing, "chkFontSmothing");
            this.chkFontSmothing.Name = "chkFontSmothing";
            this.chkFontSmothing.UseVisualStyleBackColor = true;
            // 
            // cmbColorDepth
            // 
            resources.ApplyResources(this.cmbColorDepth, "cmbColorDepth");
            this.cmbColorDepth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColorDepth.FormattingEnabled = true;
            this.cmbColorDepth.Name = "cmbColorDepth";
            // 
            // chkMenuAndWindowAnimations
            // 
            resources.ApplyResources(this.chkMenuAndWindowAnimations, "chkMenuAndWindowAnimations");
            this.chkMenuAndWindowAnimations.Name = "chkMenuAndWindowAnimations";
            this.chkMenuAndWindowAnimations.UseVisualStyleBackColor = true;
            // 
            // cmbResolution
            // 
            resources.ApplyResources(this.cmbResolution, "cmbResolution");
            this.cmbResolution.FormattingEnabled = true;
            this.cmbResolution.Items.AddRange(new object[] {
            resources.GetString("cmbResolution.Items"),
            resources.GetString("cmbResolution.Items1"),
            resources.GetString("cmbResolution.Items2"),
            resources.GetString("cmbResolution.Items3"),
            resources.GetString("cmbResolution.Items4")});
            this.cmbResolution.Name = "cmbResolution";
            // 
            // chkSmoothResolution
            // 
            resources.ApplyResources(this.chkSmoothResolution, "chkSmoothResolution");
            this.chkSmoothResolution.Name = "chkSmoothResolution";
            this.chkSmoothResolution.UseVisualStyleBackColor = true;
            // 
            // chkVisualDesign
            // 
            resources.ApplyResources(this.chkVisualDesign, "chkVisualDesign");
            this.chkVisualDesign.Name = "chkVisualDesign";
            this.chkVisualDesign.UseVisualStyleBackColor = true;
            // 
            // chkBitmapCache
            // 
            resources.ApplyResources(this.chkBitmapCache, "chkBitmapCache");
            this.chkBitmapCache.Name = "chkBitmapCache";
            this.chkBitmapCache.UseVisualStyleBackColor = true;
            // 
            // chkBackgroundPicture
            // 
            resources.ApplyResources(this.chkBackgroundPicture, "chkBackgroundPicture");
            this.chkBackgroundPicture.Name = "chkBackgroundPicture";
            this.chkBackgroundPicture.UseVisualStyleBackColor = true;
            // 
            // grpOptions
            // 
            this.grpOptions.Controls.Add(this.chkAudioCapture);
            this.grpOptions.Controls.Add(this.chkRedirectPnP);
            this.grpOptions.Controls.Add(this.chkRedirectPorts);
            this.grpOptions.Controls.Add(this.chkDisableSSP);
            this.grpOptions.Controls.Add(this.btnDrives);
            this.grpOptions.Controls.Add(this.lblPort);
            this.grpOptions.Controls.Add(this.lblSound);
            this.grpOptions.Controls.Add(this.txtPort);
            this.grpOptions.Controls.Add(this.lblShortcuts);
            this.grpOptions.Controls.Add(this.chkPrinters);
            this.grpOptions.Controls.Add(this.chkSmartcard);
            this.grpOptions.Controls.Add(this.cmbShortcuts);
            this.grpOptions.Controls.Add(this.chkClipboard);
            this.grpOptions.Controls.Add(this.chkConsole);
            this.grpOptions.Controls.Add(this.cmbSound);
            resources.ApplyResources(this.grpOptions, "grpOptions");
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.TabStop = false;
            // 
            // chkAudioCapture
            // 
            resources.ApplyResources(this.chkAudioCapture, "chkAudioCapture");
            this.chkAudioCapture.Name = "chkAudioCapture";
            this.chkAudioCapture.UseVisualStyleBackColor = true;
            // 
            // chkRedirectPnP
            // 
            resources.ApplyResources(this.chkRedirectPnP, "chkRedirectPnP");
            this.chkRedirectPnP.Name = "chkRedirectPnP";
            this.chkRedirectPnP.UseVisualStyleBackColor = true;
            // 
            // chkRedirectPorts
            // 
            resources.ApplyResources(this.chkRedirectPorts, "chkRedirectPorts");
            this.chkRedirectPorts.Name = "chkRedirectPorts";
            this.chkRedirectPorts.UseVisualStyleBackColor = true;
            // 
            // chkDisableSSP
            // 
            resources.ApplyResources(this.chkDisableSSP, "chkDisableSSP");
            this.chkDisableSSP.Name = "chkDisableSSP";
            this.chkDisableSSP.UseVisualStyleBackColor = true;
            // 
            // btnDrives
            // 
            resources.ApplyResources(this.btnDrives, "btnDrives");
            this.btnDrives.Name = "btnDrives";
            this.btnDrives.UseVisualStyleBackColor = true;
            this.btnDrives.Click += new System.EventHandler(this.btnDrives_Click);
            // 
            // lblPort
            // 
            resources.ApplyResources(this.lblPort, "lblPort");
            this.lblPort.Name = "lblPort";
            // 
            // lblSound
            // 
            resources.ApplyResources(this.lblSound, "lblSound");
            this.lblSound.Name = "lblSound";
            // 
            // txtPort
            // 
            resources.ApplyResources(this.txtPort, "txtPort");
            this.txtPort.Name = "txtPort";
            // 
            // lblShortcuts
            // 
            resources.ApplyResources(this.lblShortcuts, "lblShortcuts");
            this.lblShortcuts.Name = "lblShortcuts";
            // 
            // chkPrinters
            // 
            resources.ApplyResources(this.chkPrinters, "chkPrinters");
            this.chkPrinters.Name = "chkPrinters";
            this.chkPrinters.UseVisualStyleBackColor = true;
            // 
            // chkSmartcard
            // 
            resources.ApplyResources(this.chkSmartcard, "chkSmartcard");
            this.chkSmartcard.Name = "chkSmartcard";
            this.chkSmartcard.UseVisualStyleBackColor = true;
            // 
            // cmbShortcuts
            // 
            resources.ApplyResources(this.cmbShortcuts, "cmbShortcuts");
            this.cmbShortcuts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShortcuts.FormattingEnabled = true;
            this.cmbShortcuts.Name = "cmbShortcuts";
            // 
            // chkClipboard
            // 
            resources.ApplyResources(this.chkClipboard, "chkClipboard");
            this.chkClipboard.Name = "chkClipboard";
            this.chkClipboard.UseVisualStyleBackColor = true;
            // 
            // chkConsole
            // 
            resources.ApplyResources(this.chkConsole, "chkConsole");
            this.chkConsole.Name = "chkConsole";
            this.chkConsole.UseVisualStyleBackColor = true;
            this.chkConsole.CheckedChanged += new System.EventHandler(this.chkConsole_CheckedChanged);
            // 
            // cmbSound
            // 
            resources.ApplyResources(this.cmbSound, "cmbSound");
            this.cmbSound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSound.FormattingEnabled = true;
            this.cmbSound.Name = "cmbSound";
            this.cmbSound.SelectedIndexChanged += new System.EventHandler(this.CmbSound_SelectedIndexChanged);
            // 
            // grpGateway
            // 
            this.grpGateway.Controls.Add(this.chkGwBypassLocal);
            this.grpGateway.Controls.Add(this.chkGwOwnCreds);
            this.grpGateway.Controls.Add(this.lblGwDomain);
            this.grpGateway.Controls.Add(this.lblGwPass);
            this.grpGateway.Controls.Add(this.lblGwUser);
            this.grpGateway.Controls.Add(this.txtGwDomain);
            this.grpGateway.Controls.Add(this.txtGwPassword);
            this.grpGateway.Controls.Add(this.txtGwUser);
            this.grpGateway.Controls.Add(this.txtGwServer);
            this.grpGateway.Controls.Add(this.lblGwServer);
            this.grpGateway.Controls.Add(this.radGwSet);
            this.grpGateway.Controls.Add(this.radGwNoGw);
            this.grpGateway.Controls.Add(this.radGwAuto);
            resources.ApplyResources(this.grpGateway, "grpGateway");
            this.grpGateway.Name = "grpGateway";
            this.grpGateway.TabStop = false;
            // 
            // chkGwBypassLocal
            // 
            resources.ApplyResources(this.chkGwBypassLocal, "chkGwBypassLocal");
            this.chkGwBypassLocal.Name = "chkGwBypassLocal";
            this.chkGwBypassLocal.UseVisualStyleBackColor = true;
            // 
            // chkGwOwnCreds
            // 
            resources.ApplyResources(this.chkGwOwnCreds, "chkGwOwnCreds");
            this.chkGwOwnCreds.Name = "chkGwOwnCreds";
            this.chkGwOwnCreds.UseVisualStyleBackColor = true;
            this.chkGwOwnCreds.CheckedChanged += new System.EventHandler(this.chkGwOwnCreds_CheckedChanged);
            // 
            // lblGwDomain
            // 
            resources.ApplyResources(this.lblGwDomain, "lblGwDomain");
            this.lblGwDomain.Name = "lblGwDomain";
            // 
            // lblGwPass
            // 
            resources.ApplyResources(this.lblGwPass, "lblGwPass");
            this.lblGwPass.Name = "lblGwPass";
            // 
            // lblGwUser
            // 
            resources.ApplyResources(this.lblGwUser, "lblGwUser");
            this.lblGwUser.Name = "lblGwUser";
            // 
            // txtGwDomain
            // 
            resources.ApplyResources(this.txtGwDomain, "txtGwDomain");
            this.txtGwDomain.Name = "txtGwDomain";
            // 
            // txtGwPassword
            // 
            resources.ApplyResources(this.txtGwPassword, "txtGwPassword");
            this.txtGwPassword.Name = "txtGwPassword";
            this.txtGwPassword.UseSystemPasswordChar = true;
            // 
            // txtGwUser
            // 
            resources.ApplyResources(this.txtGwUser, "txtGwUser");
            this.txtGwUser.Name = "txtGwUser";
            // 
            // txtGwServer
            // 
            resources.ApplyResources(this.txtGwServer, "txtGwServer");
            this.txtGwServer.Name = "txtGwServer";
            // 
            // lblGwServer
            // 
            resources.ApplyResources(this.lblGwServer, "lblGwServer");
            this.lblGwServer.Name = "lblGwServer";
            // 
            // radGwSet
            // 
            resources.ApplyResources(this.radGwSet, "radGwSet");
            this.radGwSet.Name = "radGwSet";
            this.radGwSet.TabStop = true;
            this.radGwSet.UseVisualStyleBackColor = true;
            // 
            // radGwNoGw
            // 
            resources.ApplyResources(this.radGwNoGw, "radGwNoGw");
            this.radGwNoGw.Name = "radGwNoGw";
            this.radGwNoGw.TabStop = true;
            this.radGwNoGw.UseVisualStyleBackColor = true;
            // 
            // radGwAuto
            // 
            resources.ApplyResources(this.radGwAuto, "radGwAuto");
            this.radGwAuto.Name = "radGwAuto";
            this.radGwAuto.TabStop = true;
            this.radGwAuto.UseVisualStyleBackColor = true;
            // 
            // tabRdpSettings
            // 
            this.tabRdpSettings.Controls.Add(this.tabDefault);
            this.tabRdpSettings.Controls.Add(this.tabExtendet);
            resources.ApplyResources(this.tabRdpSettings, "tabRdpSettings");
            this.tabRdpSettings.Name = "tabRdpSettings";
            this.tabRdpSettings.SelectedIndex = 0;
            // 
            // tabDefault
            // 
            this.tabDefault.Controls.Add(this.grpView);
            this.tabDefault.Controls.Add(this.grpOptions);
            resources.ApplyResources(this.tabDefault, "tabDefault");
            this.tabDefault.Name = "tabDefault";
            this.tabDefault.UseVisualStyleBackColor = true;
            // 
            // tabExtendet
            // 
            this.tabExtendet.Controls.Add(this.grpKeyboardLayout);
            this.tabExtendet.Controls.Add(this.grpServerAuth);
            this.tabExtendet.Controls.Add(this.grpConnectApp);
            this.tabExtendet.Controls.Add(this.grpGateway);
            resources.ApplyResources(this.tabExtendet, "tabExtendet");
            this.tabExtendet.Name = "tabExtendet";
            this.tabExtendet.UseVisualStyleBackColor = true;
            // 
            // grpKeyboardLayout
            // 
            this.grpKeyboardLayout.Controls.Add(this.lblKeyboardHint);
            this.grpKeyboardLayout.Controls.Add(this.picKeyboard);
            this.grpKeyboardLayout.Controls.Add(this.cmbKeyboardLayout);
            resources.ApplyResources(this.grpKeyboardLayout, "grpKeyboardLayout");
            this.grpKeyboardLayout.Name = "grpKeyboardLayout";
            this.grpKeyboardLayout.TabStop = false;
            // 
            // picKeyboard
            // 
            resources.ApplyResources(this.picKeyboard, "picKeyboard");
            this.picKeyboard.Name = "picKeyboard";
            this.picKeyboard.TabStop = false;
            // 
            // cmbKeyboardLayout
            // 
            resources.ApplyResources(this.cmbKeyboardLayout, "cmbKeyboardLayout");
            this.cmbKeyboardLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKeyboardLayout.FormattingEnabled = true;
            this.cmbKeyboardLayout.Name = "cmbKeyboardLayout";
            // 
            // grpServerAuth
            // 
            this.grpServerAuth.Controls.Add(this.picServerAuth);
            this.grpServerAuth.Controls.Add(this.cmbServerAuth);
            resources.ApplyResources(this.grpServerAuth, "grpServerAuth");
            this.grpServerAuth.Name = "grpServerAuth";
            this.grpServerAuth.TabStop = false;
            // 
            // picServerAuth
            // 
            resources.ApplyResources(this.picServerAuth, "picServerAuth");
            this.picServerAuth.Name = "picServerAuth";
            this.picServerAuth.TabStop = false;
            // 
            // cmbServerAuth
            // 
            resources.ApplyResources(this.cmbServerAuth, "cmbServerAuth");
            this.cmbServerAuth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServerAuth.FormattingEnabled = true;
            this.cmbServerAuth.Name = "cmbServerAuth";
            // 
            // grpConnectApp
            // 
            this.grpConnectApp.Controls.Add(this.btnChooseConApp);
            this.grpConnectApp.Controls.Add(this.txtConnAppPath);
            this.grpConnectApp.Controls.Add(this.lblConnAppPath);
            this.grpConnectApp.Controls.Add(this.txtConnAppWorkingDir);
            this.grpConnectApp.Controls.Add(this.chkUseConnApp);
            this.grpConnectApp.Controls.Add(this.lblConnAppWorkingDir);
            resources.ApplyResources(this.grpConnectApp, "grpConnectApp");
            this.grpConnectApp.Name = "grpConnectApp";
            this.grpConnectApp.TabStop = false;
            // 
            // btnChooseConApp
            // 
            resources.ApplyResources(this.btnChooseConApp, "btnChooseConApp");
            this.btnChooseConApp.Name = "btnChooseConApp";
            this.btnChooseConApp.UseVisualStyleBackColor = true;
            this.btnChooseConApp.Click += new System.EventHandler(this.btnChooseConApp_Click);
            // 
            // txtConnAppPath
            // 
            resources.ApplyResources(this.txtConnAppPath, "txtConnAppPath");
            this.txtConnAppPath.Name = "txtConnAppPath";
            // 
            // lblConnAppPath
            // 
            resources.ApplyResources(this.lblConnAppPath, "lblConnAppPath");
            this.lblConnAppPath.Name = "lblConnAppPath";
            // 
            // txtConnAppWorkingDir
            // 
            resources.ApplyResources(this.txtConnAppWorkingDir, "txtConnAppWorkingDir");
            this.txtConnAppWorkingDir.Name = "txtConnAppWorkingDir";
            // 
            // chkUseConnApp
            // 
            resources.ApplyResources(this.chkUseConnApp, "chkUseConnApp");
            this.chkUseConnApp.Name = "chkUseConnApp";
            this.chkUseConnApp.UseVisualStyleBackColor = true;
            this.chkUseConnApp.CheckedChanged += new System.EventHandler(this.chkUseConnApp_CheckedChanged);
            // 
            // lblConnAppWorkingDir
            // 
            resources.ApplyResources(this.lblConnAppWorkingDir, "lblConnAppWorkingDir");
            this.lblConnAppWorkingDir.Name = "lblConnAppWorkingDir";
            // 
            // lblKeyboardHint
            // 
            resources.ApplyResources(this.lblKeyboardHint, "lblKeyboardHint");
            this.lblKeyboardHint.Name = "lblKeyboardHint";
            // 
            // RdpConfigSetting
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabRdpSettings);
            this.Name = "RdpConfigSetting";
            this.grpView.ResumeLayout(false);
            this.grpView.PerformLayout();
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            this.grpGateway.ResumeLayout(false);
            this.grpGateway.PerformLayout();
            this.tabRdpSettings.ResumeLayout(false);
            this.tabDefault.ResumeLayout(false);
            this.tabExtendet.ResumeLayout(false);
            this.grpKeyboardLayout.ResumeLayout(false);
            this.grpKeyboardLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picKeyboard)).EndInit();
            this.grpServerAuth.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picServerAuth)).EndInit();
            this.grpConnectApp.ResumeLayout(false);
            this.grpConnectApp.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Events

        /// <summary>
        /// Opens the drive redirection dialog over the shared _settings object. ShowDialog is
        /// modal, so the page waits until the dialog is closed.
        /// </summary>
        private void btnDrives_Click(object sender, EventArgs e)
        {
            // The dialog gets _settings by reference and may change the drive redirection in
            // place. The result of the dialog is not checked.
            RdpDrives drvs = new RdpDrives(ref _settings);
            drvs.ShowDialog();
        }

        /// <summary>
        /// The gateway user, password and domain fields can only be edited when the connection uses
        /// its own gateway credentials.
        /// </summary>
        private void chkGwOwnCreds_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the boxes blocks editing only. The stored user, password and domain are
            // not cleared.
            txtGwUser.Enabled = chkGwOwnCreds.Checked;
            txtGwPassword.Enabled = chkGwOwnCreds.Checked;
            txtGwDomain.Enabled = chkGwOwnCreds.Checked;
        }

        /// <summary>
        /// Automatic quality hands these visual options to the connection, so they are locked while
        /// it is on. Their stored values are kept as they are.
        /// </summary>
        private void chkAutoQuality_CheckedChanged(object sender, EventArgs e)
        {
            // Each line inverts AutoQuality: ticked disables all six checkboxes, and unticked
            // enables them again.
            chkShowWinOnMove.Enabled = !chkAutoQuality.Checked;
            chkBitmapCache.Enabled =  !chkAutoQuality.Checked;
            chkBackgroundPicture.Enabled = !chkAutoQuality.Checked;
            chkVisualDesign.Enabled = !chkAutoQuality.Checked;
            chkMenuAndWindowAnimations.Enabled = !chkAutoQuality.Checked;
            chkFontSmothing.Enabled = !chkAutoQuality.Checked;
        }

        /// <summary>
        /// Fires on every change of the checkbox, including those made by chkConsole_CheckedChanged
        /// and by the binding, so the app fields follow the checkbox after each change.
        /// </summary>
        private void chkUseConnApp_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableConnApp();
        }

        /// <summary>
        /// Console mode and a start-up app exclude each other. When they collide here, the app
        /// setting wins and Console is cleared.
        /// </summary>
        private void EnableDisableConnApp() {
            // Example: with Console already ticked, ticking the start-up app shows the warning,
            // and then Console is unticked while the app stays on.
            if (chkUseConnApp.Checked && chkConsole.Checked) {
                MessageBoxEx.Show(Mui.Protocol.rdpMsgHeadSettingConflict, Mui.Protocol.rdpMsgMessageConsoleConflict,
                    Mui.Protocol.rdpMsgBodyConsoleConflict, MessageBoxButtons.OK, MessageBoxExIcon.Warning);

                // The model and the checkbox are both reset, so the value is right whether or not
                // the binding pushes the change back.
                _settings.Console = false;
                // This raises chkConsole_CheckedChanged, but Console is now false, so no second
                // warning follows.
                chkConsole.Checked = false;
            }

            // Runs whether or not a conflict was found, so unticking the app disables the path,
            // the working directory and the browse button.
            txtConnAppPath.Enabled = chkUseConnApp.Checked;
            txtConnAppWorkingDir.Enabled = chkUseConnApp.Checked;
            btnChooseConApp.Enabled = chkUseConnApp.Checked;
        }

        /// <summary>
        /// Picking a program also sets the working directory to that program's folder, overwriting
        /// any directory typed earlier.
        /// </summary>
        private void btnChooseConApp_Click(object sender, EventArgs e) {
            // Cancelling the dialog leaves the path and the working directory unchanged.
            var dlg = new OpenFileDialog();
            dlg.Filter = Mui.Protocol.rdpFileFilterExe;
            if (dlg.ShowDialog() == DialogResult.OK) {
                // Example: choosing C:\Tools\app.exe stores that full path and C:\Tools as the
                // working directory.
                var fi = new FileInfo(dlg.FileName);
                txtConnAppPath.Text = fi.FullName;
                // Both the text box and _settings are written, so the model holds the choice
                // without waiting for the binding to carry the new text back on validation.
                _settings.RunAppOnConnectPath = fi.FullName;

                txtConnAppWorkingDir.Text = fi.DirectoryName;
                _settings.RunAppOnConnectWorkingDir = fi.DirectoryName;
            }
        }

        /// <summary>
        /// The mirror of EnableDisableConnApp: when Console is ticked during a conflict, the
        /// start-up app is the one turned off.
        /// </summary>
        private void chkConsole_CheckedChanged(object sender, EventArgs e) {
            // Example: with the start-up app ticked, ticking Console shows the warning and turns
            // the app off, leaving Console on.
            if (chkUseConnApp.Checked && chkConsole.Checked) {
                MessageBoxEx.Show(Mui.Protocol.rdpMsgBodyAppStartConflict, Mui.Protocol.rdpMsgHeadSettingConflict,
                    Mui.Protocol.rdpMsgMessageAppStartConflict, MessageBoxButtons.OK, MessageBoxExIcon.Warning);

                // The model is cleared directly, as in EnableDisableConnApp, so RunAppOnConnect is
                // false even before the binding runs.
                _settings.RunAppOnConnect = false;
                // Raises chkUseConnApp_CheckedChanged, which re-runs EnableDisableConnApp and
                // disables the app path fields.
                chkUseConnApp.Checked = false;
            }
        }
        #endregion
    }
}
