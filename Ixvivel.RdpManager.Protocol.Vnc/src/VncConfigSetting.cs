/*
 * Edits the VNC settings of a connection entry in a WinForms user control. InitOnce takes the
 * VncSettings payload from the base class's _currentSetting, creating either one when it is
 * missing, fills the combos with enum values and copies the same payload fields into both the
 * TightVNC and the UltraVNC tab. The viewer combo decides which of those two tabs CheckTabPages
 * shows, and also which tab's controls GetSettingObj writes back, so InitOnce must run before
 * GetSettingObj. The checkbox and button handlers only toggle Enabled on sliders and path boxes,
 * or fill a path box from a file dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.Protocol.Vnc
{
    /// <summary>
    /// Settings panel for VNC connections. One VncSettings object holds the values for whichever
    /// viewer is chosen, and the TightVNC and UltraVNC tabs both show those same fields.
    /// </summary>
    internal class VncConfigSetting : Ixvivel.RdpManager.Interface.ConfigBase.UcSettingBase
    {
        private TabControl tabCtrlSettings;
        private TabPage tabTight;
        private TabPage tabUltra;
        /// <summary>
        /// Viewer choice. After InitOnce its items are VncType enum values, which GetSettingObj and
        /// CheckTabPages cast back to the enum.
        /// </summary>
        private ComboBox cmbVncType;
        private Label lblVncType;
        private CheckBox chkTightCustomFile;
        private ComboBox cmbTightLocalCursor;
        private ComboBox cmbTightCursor;
        private ComboBox cmbTightEncoding;
        private Label lblTightLocalCursor;
        private Label lblTightMouseCursor;
        private Label lblTightEncoding;
        /// <summary>
        /// Designer range is 0..9. Its Enabled state follows chkTightCompression through the
        /// CheckedChanged handler.
        /// </summary>
        private TrackBar trackTightCompression;
        private TrackBar trackTightJpeg;
        private CheckBox chkTightCompression;
        private CheckBox chkTightJpgQuality;
        private CheckBox chkTightViewOnly;
        private CheckBox chkTight8Bit;
        private CheckBox chkTightSwapMouse;
        private CheckBox chkTightSharedSession;
        private CheckBox chkTightDisableClipboard;
        private NumericUpDown numTightPort;
        private Label lblTightPort;
        private CheckBox chkUltraToolbar;
        private CheckBox chkUltraVncFile;
        private ComboBox cmbUltraColors;
        private ComboBox cmbUltraCursor;
        private ComboBox cmbUltraEncoding;
        private Label lblUltraColors;
        private Label lblUltraCursor;
        private Label lblUltraEncoding;
        private TrackBar trackUltraCompress;
        private TrackBar trackUltraQuality;
        private CheckBox chkUltraCompression;
        private CheckBox chkUltraJpeg;
        private CheckBox chkUltraViewOnly;
        private CheckBox chkUltraDirectX;
        private CheckBox chkUltraSwapMouse;
        private CheckBox chkUltraShared;
        private CheckBox chkUltraDisClipboard;
        private NumericUpDown numUltraPort;
        private Label lblUltraPort;
        /// <summary>
        /// Path of a custom viewer file. Its side button opens a file dialog, and
        /// chkTightCustomFile enables or disables it.
        /// </summary>
        private DevComponents.DotNetBar.Controls.TextBoxX txtTightVncFile;
        private DevComponents.DotNetBar.Controls.TextBoxX txtUltraVncFile;
        private CheckBox chkAutoScale;
        /// <summary>
        /// Stays in the tab control for either viewer, because CheckTabPages removes and inserts
        /// only the two viewer tabs.
        /// </summary>
        private TabPage tabCommon;
        private DevComponents.Editors.IntegerInput iMinWaitTime;
        private DevComponents.DotNetBar.LabelX lblWaitTime;
        /// <summary>
        /// Payload shared by both viewer tabs. InitOnce either takes it from
        /// _currentSetting.BinarySettings or attaches a new one there, and GetSettingObj writes the
        /// controls back into it.
        /// </summary>
        private VncSettings _settings;

        public override Guid ConnectionType
        {
            // Fixed identifier for this connection type. Each call builds a new but equal Guid.
            get { return new Guid("{BEC8FD2B-680F-446D-9CF9-DED005C41F8E}"); }
        }

        /// <summary>
        /// Only builds the controls. The combos stay empty and the fields keep designer defaults
        /// until InitOnce loads the stored values.
        /// </summary>
        public VncConfigSetting()
        {
            InitializeComponent();

            InitDesign();
        }

        private void InitDesign()
        {
        }

        /// <summary>
        /// _settings is assigned only in InitOnce, so calling this first dereferences a null
        /// payload.
        /// </summary>
        public override SettingsBase GetSettingObj()
        {
            // The wait time sits on the common tab, so it is saved whichever viewer is chosen.
            _settings.MinWaitTime = iMinWaitTime.Value;
            // The cast only works while cmbVncType is bound to the VncType enum values, which
            // InitOnce does.
            if ((VncSettingsBase.VncType)cmbVncType.SelectedItem == VncSettingsBase.VncType.TightVnc)
            {
                _settings.Client = VncSettingsBase.VncType.TightVnc;
                // NumericUpDown.Value is a decimal. The designer range of 1..65535 keeps the cast
                // to int within range.
                _settings.Port = (int) numTightPort.Value;
                _settings.DisableClipboard = chkTightDisableClipboard.Checked;
                _settings.Shared = chkTightSharedSession.Checked;
                _settings.SwapMouseButtons = chkTightSwapMouse.Checked;
                // Quality256 is written only in this branch, so when UltraVNC is saved it keeps
                // its stored value.
                _settings.Quality256 = chkTight8Bit.Checked;
                _settings.ViewOnly = chkTightViewOnly.Checked;
                _settings.CustomQuality = chkTightJpgQuality.Checked;
                // Quality and Compression are written even when their custom checkboxes are off,
                // so the slider positions are kept for the next edit.
                _settings.Quality = trackTightJpeg.Value;
                _settings.CustomCompression = chkTightCompression.Checked;
                _settings.Compression = trackTightCompression.Value;
                // SelectedItem is unboxed to the enum, so each combo needs a selected item from
                // its enum list at this point.
                _settings.TightVncEncoding = (VncSettingsBase.TightVncEncodings)cmbTightEncoding.SelectedItem;
                _settings.CursorTrackingMode = (VncSettingsBase.CursorTracking)cmbTightLocalCursor.SelectedItem;
                _settings.CursorType = (VncSettingsBase.CursorTypes)cmbTightCursor.SelectedItem;
                // The path text is saved whether or not the custom file option is checked.
                _settings.UseOwnFile = chkTightCustomFile.Checked;
                _settings.OwnFilePath = txtTightVncFile.Text;
            }
            else
            {
                // Any selection other than TightVnc lands in this branch and is saved as UltraVnc.
                _settings.Client = VncSettingsBase.VncType.UltraVnc;
                _settings.Port = (int)numUltraPort.Value;
                _settings.DisableClipboard = chkUltraDisClipboard.Checked;
                _settings.Shared = chkUltraShared.Checked;
                _settings.SwapMouseButtons = chkUltraSwapMouse.Checked;
                // UltraUseDirectX, UltraShowToolbar, UltraColors and AutoScaling are written only
                // in this branch. When TightVNC is saved they keep their stored values.
                _settings.UltraUseDirectX = chkUltraDirectX.Checked;
                _settings.ViewOnly = chkUltraViewOnly.Checked;
                _settings.CustomQuality = chkUltraJpeg.Checked;
                _settings.UltraShowToolbar = chkUltraToolbar.Checked;
                _settings.Quality = trackUltraQuality.Value;
                _settings.CustomCompression = chkUltraCompression.Checked;
                _settings.Compression = trackUltraCompress.Value;
                _settings.UltraVncEncoding = (VncSettingsBase.UltraVncEncodings)cmbUltraEncoding.SelectedItem;
                _settings.UltraColors = (VncSettingsBase.UltraColorOptions)cmbUltraColors.SelectedItem;
                _settings.CursorType = (VncSettingsBase.CursorTypes)cmbUltraCursor.SelectedItem;
                _settings.UseOwnFile = chkUltraVncFile.Checked;
                _settings.OwnFilePath = txtUltraVncFile.Text;
                _settings.AutoScaling = chkAutoScale.Checked;
            }
            // The controls were written into _settings, the same object InitOnce stored in
            // _currentSetting.BinarySettings, so returning _currentSetting carries the edits.
            return _currentSetting;
        }

        public override void InitOnVisible()
        {
        }

        /// <summary>
        /// Creates a settings object when none exists yet, then copies the stored values into both
        /// tabs.
        /// </summary>
        public override void InitOnce()
        {
            // A stored object handed over by the base class is kept. A blank VncSettingsBase is
            // made only when there is none.
            if (_currentSetting == null)
            {
                _currentSetting = new VncSettingsBase();
            }

            // A direct cast is used, so a BinarySettings object of another type throws
            // InvalidCastException here.
            _settings = (VncSettings)_currentSetting.BinarySettings;
            // With no binary settings, a new payload is made, and the controls load its defaults.
            if (_settings == null)
            {
                // The chained assignment stores one new payload both on _currentSetting and in
                // _settings, so later edits to _settings reach the object GetSettingObj returns.
                _currentSetting.BinarySettings = _settings = new VncSettings();
            }

            // Binding the list raises SelectedIndexChanged, which runs CheckTabPages. The
            // SelectedItem assignment then switches the tabs to the stored client.
            cmbVncType.DataSource = Enum.GetValues(typeof(VncSettingsBase.VncType));
            cmbVncType.SelectedItem = _settings.Client;

            // The enum lists must be bound before the SelectedItem assignments below, because
            // SelectedItem only selects a value that is already in the list.
            cmbTightEncoding.DataSource = Enum.GetValues(typeof (VncSettingsBase.TightVncEncodings));
            cmbTightLocalCursor.DataSource = Enum.GetValues(typeof (VncSettingsBase.CursorTracking));
            cmbTightCursor.DataSource = Enum.GetValues(typeof (VncSettingsBase.CursorTypes));
            cmbUltraEncoding.DataSource = Enum.GetValues(typeof (VncSettingsBase.UltraVncEncodings));
            cmbUltraCursor.DataSource = Enum.GetValues(typeof (VncSettingsBase.CursorTypes));
            cmbUltraColors.DataSource = Enum.GetValues(typeof (VncSettingsBase.UltraColorOptions));

            // IntegerInput is limited to 1..60 in the designer.
            iMinWaitTime.Value = _settings.MinWaitTime;

            // NumericUpDown throws ArgumentOutOfRangeException for a value outside 1..65535, so a
            // stored port of 0 fails here.
            numTightPort.Value = _settings.Port;
            chkTightDisableClipboard.Checked = _settings.DisableClipboard;
            chkTightSharedSession.Checked = _settings.Shared;
            chkTightSwapMouse.Checked = _settings.SwapMouseButtons;
            chkTight8Bit.Checked = _settings.Quality256;
            chkTightViewOnly.Checked = _settings.ViewOnly;
            // Setting Checked raises CheckedChanged only when the value actually changes. So the
            // handlers that enable the sliders and path boxes run here only for stored values of
            // true.
            chkTightJpgQuality.Checked = _settings.CustomQuality;
            // TrackBar.Value throws when the value is outside Minimum..Maximum. Compression allows
            // 0..9, and quality uses the control's default range unless the resources change it.
            trackTightJpeg.Value = _settings.Quality;
            chkTightCompression.Checked = _settings.CustomCompression;
            trackTightCompression.Value = _settings.Compression;
            cmbTightEncoding.SelectedItem = _settings.TightVncEncoding;
            cmbTightLocalCursor.SelectedItem = _settings.CursorTrackingMode;
            cmbTightCursor.SelectedItem = _settings.CursorType;
            chkTightCustomFile.Checked = _settings.UseOwnFile;
            txtTightVncFile.Text = _settings.OwnFilePath;

            // Both tabs load from the same fields, so switching viewers in the combo keeps the
            // shared values such as port and clipboard.
            numUltraPort.Value = _settings.Port;
            chkUltraDisClipboard.Checked = _settings.DisableClipboard;
            chkUltraShared.Checked = _settings.Shared;
            chkUltraSwapMouse.Checked = _settings.SwapMouseButtons;
            chkUltraDirectX.Checked = _settings.UltraUseDirectX;
            chkUltraViewOnly.Checked = _settings.ViewOnly;
            chkUltraJpeg.Checked = _settings.CustomQuality;
            chkUltraToolbar.Checked = _settings.UltraShowToolbar;
            trackUltraQuality.Value = _settings.Quality;
            chkUltraCompression.Checked = _settings.CustomCompression;
            trackUltraCompress.Value = _settings.Compression;
            cmbUltraEncoding.SelectedItem = _settings.UltraVncEncoding;
            cmbUltraColors.SelectedItem = _settings.UltraColors;
            // Both cursor combos load CursorType. On save, only the combo on the chosen viewer's
            // tab is written back.
            cmbUltraCursor.SelectedItem = _settings.CursorType;
            chkUltraVncFile.Checked = _settings.UseOwnFile;
            txtUltraVncFile.Text = _settings.OwnFilePath;

            // AutoScaling has a control only on the UltraVNC tab, so it is loaded here once.
            chkAutoScale.Checked = _settings.AutoScaling;
        }

        #region Component Designer generated code
        /// <summary>
        /// Creates every control, applies layout and text from the class resources, and wires the
        /// event handlers. The SuspendLayout and BeginInit calls at the start pair with the
        /// ResumeLayout and EndInit calls at the end, so each control applies its properties
        /// together.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VncConfigSetting));
            tabCtrlSettings = new TabControl();
            tabTight = new TabPage();
            txtTightVncFile = new DevComponents.DotNetBar.Controls.TextBoxX();
            chkTightCustomFile = new CheckBox();
            cmbTightLocalCursor = new ComboBox();
            cmbTightCursor = new ComboBox();
            cmbTightEncoding = new ComboBox();
            lblTightLocalCursor = new Label();
            lblTightMouseCursor = new Label();
            lblTightEncoding = new Label();
            trackTightCompression = new TrackBar();
            trackTightJpeg = new TrackBar();
            chkTightCompression = new CheckBox();
            chkTightJpgQuality = new CheckBox();
            chkTightViewOnly = new CheckBox();
            chkTight8Bit = new CheckBox();
            chkTightSwapMouse = new CheckBox();
            chkTightSharedSession = new CheckBox();
            chkTightDisableClipboard = new CheckBox();
            numTightPort = new NumericUpDown();
            lblTightPort = new Label();
            tabUltra = new TabPage();
            chkAutoScale = new CheckBox();
            txtUltraVncFile = new DevComponents.DotNetBar.Controls.TextBoxX();
            chkUltraToolbar = new CheckBox();
            chkUltraVncFile = new CheckBox();
            cmbUltraColors = new ComboBox();
            cmbUltraCursor = new ComboBox();
            cmbUltraEncoding = new ComboBox();
            lblUltraColors = new Label();
            lblUltraCursor = new Label();
            lblUltraEncoding = new Label();
            trackUltraCompress = new TrackBar();
            trackUltraQuality = new TrackBar();
            chkUltraCompression = new CheckBox();
            chkUltraJpeg = new CheckBox();
            chkUltraViewOnly = new CheckBox();
            chkUltraDirectX = new CheckBox();
            chkUltraSwapMouse = new CheckBox();
            chkUltraShared = new CheckBox();
            chkUltraDisClipboard = new CheckBox();
            numUltraPort = new NumericUpDown();
            lblUltraPort = new Label();
            tabCommon = new TabPage();
            iMinWaitTime = new DevComponents.Editors.IntegerInput();
            lblWaitTime = new DevComponents.DotNetBar.LabelX();
            cmbVncType = new ComboBox();
            lblVncType = new Label();
            tabCtrlSettings.SuspendLayout();
            tabTight.SuspendLayout();
            ((ISupportInitialize)trackTightCompression).BeginInit();
            ((ISupportInitialize)trackTightJpeg).BeginInit();
            ((ISupportInitialize)numTightPort).BeginInit();
            tabUltra.SuspendLayout();
            ((ISupportInitialize)trackUltraCompress).BeginInit();
            ((ISupportInitialize)trackUltraQuality).BeginInit();
            ((ISupportInitialize)numUltraPort).BeginInit();
            tabCommon.SuspendLayout();
            ((ISupportInitialize)iMinWaitTime).BeginInit();
            SuspendLayout();
            // 
            // tabCtrlSettings
            // 
            resources.ApplyResources(tabCtrlSettings, "tabCtrlSettings");
            tabCtrlSettings.Controls.Add(tabTight);
            tabCtrlSettings.Controls.Add(tabUltra);
            tabCtrlSettings.Controls.Add(tabCommon);
            tabCtrlSettings.Name = "tabCtrlSettings";
            tabCtrlSettings.SelectedIndex = 0;
            // 
            // tabTight
            // 
            tabTight.Controls.Add(txtTightVncFile);
            tabTight.Controls.Add(chkTightCustomFile);
            tabTight.Controls.Add(cmbTightLocalCursor);
            tabTight.Controls.Add(cmbTightCursor);
            tabTight.Controls.Add(cmbTightEncoding);
            tabTight.Controls.Add(lblTightLocalCursor);
            tabTight.Controls.Add(lblTightMouseCursor);
            tabTight.Controls.Add(lblTightEncoding);
            tabTight.Controls.Add(trackTightCompression);
            tabTight.Controls.Add(trackTightJpeg);
            tabTight.Controls.Add(chkTightCompression);
            tabTight.Controls.Add(chkTightJpgQuality);
            tabTight.Controls.Add(chkTightViewOnly);
            tabTight.Controls.Add(chkTight8Bit);
            tabTight.Controls.Add(chkTightSwapMouse);
            tabTight.Controls.Add(chkTightSharedSession);
            tabTight.Controls.Add(chkTightDisableClipboard);
            tabTight.Controls.Add(numTightPort);
            tabTight.Controls.Add(lblTightPort);
            resources.ApplyResources(tabTight, "tabTight");
            tabTight.Name = "tabTight";
            tabTight.UseVisualStyleBackColor = true;
            // 
            // txtTightVncFile
            // 
            resources.ApplyResources(txtTightVncFile, "txtTightVncFile");
            txtTightVncFile.Border.Class = "TextBoxBorder";
            txtTightVncFile.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            txtTightVncFile.ButtonCustom.Visible = true;
            txtTightVncFile.Name = "txtTightVncFile";
            txtTightVncFile.PreventEnterBeep = true;
            txtTightVncFile.ButtonCustomClick += new EventHandler(txtTightVncFile_ButtonCustomClick);
            // 
            // chkTightCustomFile
            // 
            resources.ApplyResources(chkTightCustomFile, "chkTightCustomFile");
            chkTightCustomFile.Name = "chkTightCustomFile";
            chkTightCustomFile.UseVisualStyleBackColor = true;
            chkTightCustomFile.CheckedChanged += new EventHandler(chkTightCustomFile_CheckedChanged);
            // 
            // cmbTightLocalCursor
            // 
            cmbTightLocalCursor.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTightLocalCursor.FormattingEnabled = true;
            resources.ApplyResources(cmbTightLocalCursor, "cmbTightLocalCursor");
            cmbTightLocalCursor.Name = "cmbTightLocalCursor";
            // 
            // cmbTightCursor
            // 
            cmbTightCursor.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTightCursor.FormattingEnabled = true;
            resources.ApplyResources(cmbTightCursor, "cmbTightCursor");
            cmbTightCursor.Name = "cmbTightCursor";
            // 
            // cmbTightEncoding
            // 
            cmbTightEncoding.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTightEncoding.FormattingEnabled = true;
            resources.ApplyResources(cmbTightEncoding, "cmbTightEncoding");
            cmbTightEncoding.Name = "cmbTightEncoding";
            // 
            // lblTightLocalCursor
            // 
            resources.ApplyResources(lblTightLocalCursor, "lblTightLocalCursor");
            lblTightLocalCursor.Name = "lblTightLocalCursor";
            // 
            // lblTightMouseCursor
            // 
            resources.ApplyResources(lblTightMouseCursor, "lblTightMouseCursor");
            lblTightMouseCursor.Name = "lblTightMouseCursor";
            // 
            // lblTightEncoding
            // 
            resources.ApplyResources(lblTightEncoding, "lblTightEncoding");
            lblTightEncoding.Name = "lblTightEncoding";
            // 
            // trackTightCompression
            // 
            trackTightCompression.BackColor = Color.White;
            resources.ApplyResources(trackTightCompression, "trackTightCompression");
            trackTightCompression.Maximum = 9;
            trackTightCompression.Name = "trackTightCompression";
            // 
            // trackTightJpeg
            // 
            trackTightJpeg.BackColor = Color.White;
            resources.ApplyResources(trackTightJpeg, "trackTightJpeg");
            trackTightJpeg.Name = "trackTightJpeg";
            // 
            // chkTightCompression
            // 
            resources.ApplyResources(chkTightCompression, "chkTightCompression");
            chkTightCompression.Name = "chkTightCompression";
            chkTightCompression.UseVisualStyleBackColor = true;
            chkTightCompression.CheckedChanged += new EventHandler(chkTightCompression_CheckedChanged);
            // 
            // chkTightJpgQuality
            // 
            resources.ApplyResources(chkTightJpgQuality, "chkTightJpgQuality");
            chkTightJpgQuality.Name = "chkTightJpgQuality";
            chkTightJpgQuality.UseVisualStyleBackColor = true;
            chkTightJpgQuality.CheckedChanged += new EventHandler(chkTightJpgQuality_CheckedChanged);
            // 
            // chkTightViewOnly
            // 
            resources.ApplyResources(chkTightViewOnly, "chkTightViewOnly");
            chkTightViewOnly.Name = "chkTightViewOnly";
            chkTightViewOnly.UseVisualStyleBackColor = true;
            // 
            // chkTight8Bit
            // 
            resources.ApplyResources(chkTight8Bit, "chkTight8Bit");
            chkTight8Bit.Name = "chkTight8Bit";
            chkTight8Bit.UseVisualStyleBackColor = true;
            // 
            // chkTightSwapMouse
            // 
            resources.ApplyResources(chkTightSwapMouse, "chkTightSwapMouse");
            chkTightSwapMouse.Name = "chkTightSwapMouse";
            chkTightSwapMouse.UseVisualStyleBackColor = true;
            // 
            // chkTightSharedSession
            // 
            resources.ApplyResources(chkTightSharedSession, "chkTightSharedSession");
            chkTightSharedSession.Name = "chkTightSharedSession";
            chkTightSharedSession.UseVisualStyleBackColor = true;
            // 
            // chkTightDisableClipboard
            // 
            resources.ApplyResources(chkTightDisableClipboard, "chkTightDisableClipboard");
            chkTightDisableClipboard.Name = "chkTightDisableClipboard";
            chkTightDisableClipboard.UseVisualStyleBackColor = true;
            // 
            // numTightPort
            // 
            resources.ApplyResources(numTightPort, "numTightPort");
            numTightPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            numTightPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numTightPort.Name = "numTightPort";
            numTightPort.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblTightPort
            // 
            resources.ApplyResources(lblTightPort, "lblTightPort");
            lblTightPort.Name = "lblTightPort";
            // 
            // tabUltra
            // 
            tabUltra.Controls.Add(chkAutoScale);
            tabUltra.Controls.Add(txtUltraVncFile);
            tabUltra.Controls.Add(chkUltraToolbar);
            tabUltra.Controls.Add(chkUltraVncFile);
            tabUltra.Controls.Add(cmbUltraColors);
            tabUltra.Controls.Add(cmbUltraCursor);
            tabUltra.Controls.Add(cmbUltraEncoding);
            tabUltra.Controls.Add(lblUltraColors);
            tabUltra.Controls.Add(lblUltraCursor);
            tabUltra.Controls.Add(lblUltraEncoding);
            tabUltra.Controls.Add(trackUltraCompress);
            tabUltra.Controls.Add(trackUltraQuality);
            tabUltra.Controls.Add(chkUltraCompression);
            tabUltra.Controls.Add(chkUltraJpeg);
            tabUltra.Controls.Add(chkUltraViewOnly);
            tabUltra.Controls.Add(chkUltraDirectX);
            tabUltra.Controls.Add(chkUltraSwapMouse);
            tabUltra.Controls.Add(chkUltraShared);
            tabUltra.Controls.Add(chkUltraDisClipboard);
            tabUltra.Controls.Add(numUltraPort);
            tabUltra.Controls.Add(lblUltraPort);
            resources.ApplyResources(tabUltra, "tabUltra");
            tabUltra.Name = "tabUltra";
            tabUltra.UseVisualStyleBackColor = true;
            // 
            // chkAutoScale
            // 
            resources.ApplyResources(chkAutoScale, "chkAutoScale");
            chkAutoScale.Name = "chkAutoScale";
            chkAutoScale.UseVisualStyleBackColor = true;
            // 
            // txtUltraVncFile
            // 
            resources.ApplyResources(txtUltraVncFile, "txtUltraVncFile");
            txtUltraVncFile.Border.Class = "TextBoxBorder";
            txtUltraVncFile.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            txtUltraVncFile.ButtonCustom.Visible = true;
            txtUltraVncFile.Name = "txtUltraVncFile";
            txtUltraVncFile.PreventEnterBeep = true;
            txtUltraVncFile.ButtonCustomClick += new EventHandler(txtUltraVncFile_ButtonCustomClick);
            // 
            // chkUltraToolbar
            // 
            resources.ApplyResources(chkUltraToolbar, "chkUltraToolbar");
            chkUltraToolbar.Name = "chkUltraToolbar";
            chkUltraToolbar.UseVisualStyleBackColor = true;
            // 
            // chkUltraVncFile
            // 
            resources.ApplyResources(chkUltraVncFile, "chkUltraVncFile");
            chkUltraVncFile.Name = "chkUltraVncFile";
            chkUltraVncFile.UseVisualStyleBackColor = true;
            chkUltraVncFile.CheckedChanged += new EventHandler(chkUltraVncFile_CheckedChanged);
            // 
            // cmbUltraColors
            // 
            cmbUltraColors.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbUltraColors.FormattingEnabled = true;
            resources.ApplyResources(cmbUltraColors, "cmbUltraColors");
            cmbUltraColors.Name = "cmbUltraColors";
            // 
            // cmbUltraCursor
            // 
            cmbUltraCursor.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbUltraCursor.FormattingEnabled = true;
            resources.ApplyResources(cmbUltraCursor, "cmbUltraCursor");
            cmbUltraCursor.Name = "cmbUltraCursor";
            // 
            // cmbUltraEncoding
            // 
            cmbUltraEncoding.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbUltraEncoding.FormattingEnabled = true;
            resources.ApplyResources(cmbUltraEncoding, "cmbUltraEncoding");
            cmbUltraEncoding.Name = "cmbUltraEncoding";
            // 
            // lblUltraColors
            // 
            resources.ApplyResources(lblUltraColors, "lblUltraColors");
            lblUltraColors.Name = "lblUltraColors";
            // 
            // lblUltraCursor
            // 
            resources.ApplyResources(lblUltraCursor, "lblUltraCursor");
            lblUltraCursor.Name = "lblUltraCursor";
            // 
            // lblUltraEncoding
            // 
            resources.ApplyResources(lblUltraEncoding, "lblUltraEncoding");
            lblUltraEncoding.Name = "lblUltraEncoding";
            // 
            // trackUltraCompress
            // 
            trackUltraCompress.BackColor = Color.White;
            resources.ApplyResources(trackUltraCompress, "trackUltraCompress");
            trackUltraCompress.Maximum = 9;
            trackUltraCompress.Name = "trackUltraCompress";
            // 
            // trackUltraQuality
            // 
            trackUltraQuality.BackColor = Color.White;
            resources.ApplyResources(trackUltraQuality, "trackUltraQuality");
            trackUltraQuality.Name = "trackUltraQuality";
            // 
            // chkUltraCompression
            // 
            resources.ApplyResources(chkUltraCompression, "chkUltraCompression");
            chkUltraCompression.Name = "chkUltraCompression";
            chkUltraCompression.UseVisualStyleBackColor = true;
            // 
            // chkUltraJpeg
            // 
            resources.ApplyResources(chkUltraJpeg, "chkUltraJpeg");
            chkUltraJpeg.Name = "chkUltraJpeg";
            chkUltraJpeg.UseVisualStyleBackColor = true;
            // 
            // chkUltraViewOnly
            // 
            resources.ApplyResources(chkUltraViewOnly, "chkUltraViewOnly");
            chkUltraViewOnly.Name = "chkUltraViewOnly";
            chkUltraViewOnly.UseVisualStyleBackColor = true;
            // 
            // chkUltraDirectX
            // 
            resources.ApplyResources(chkUltraDirectX, "chkUltraDirectX");
            chkUltraDirectX.Name = "chkUltraDirectX";
            chkUltraDirectX.UseVisualStyleBackColor = true;
            // 
            // chkUltraSwapMouse
            // 
            resources.ApplyResources(chkUltraSwapMouse, "chkUltraSwapMouse");
            chkUltraSwapMouse.Name = "chkUltraSwapMouse";
            chkUltraSwapMouse.UseVisualStyleBackColor = true;
            // 
            // chkUltraShared
            // 
            resources.ApplyResources(chkUltraShared, "chkUltraShared");
            chkUltraShared.Name = "chkUltraShared";
            chkUltraShared.UseVisualStyleBackColor = true;
            // 
            // chkUltraDisClipboard
            // 
            resources.ApplyResources(chkUltraDisClipboard, "chkUltraDisClipboard");
            chkUltraDisClipboard.Name = "chkUltraDisClipboard";
            chkUltraDisClipboard.UseVisualStyleBackColor = true;
            // 
            // numUltraPort
            // 
            resources.ApplyResources(numUltraPort, "numUltraPort");
            numUltraPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            numUltraPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numUltraPort.Name = "numUltraPort";
            numUltraPort.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblUltraPort
            // 
            resources.ApplyResources(lblUltraPort, "lblUltraPort");
            lblUltraPort.Name = "lblUltraPort";
            // 
            // tabCommon
            // 
            tabCommon.Controls.Add(iMinWaitTime);
            tabCommon.Controls.Add(lblWaitTime);
            resources.ApplyResources(tabCommon, "tabCommon");
            tabCommon.Name = "tabCommon";
            tabCommon.UseVisualStyleBackColor = true;
            // 
            // iMinWaitTime
            // 
            iMinWaitTime.BackgroundStyle.Class = "DateTimeInputBackground";
            iMinWaitTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            iMinWaitTime.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(iMinWaitTime, "iMinWaitTime");
            iMinWaitTime.MaxValue = 60;
            iMinWaitTime.MinValue = 1;
            iMinWaitTime.Name = "iMinWaitTime";
            iMinWaitTime.ShowUpDown = true;
            iMinWaitTime.Value = 1;
            // 
            // lblWaitTime
            // 
            resources.ApplyResources(lblWaitTime, "lblWaitTime");
            lblWaitTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblWaitTime.Name = "lblWaitTime";
            // 
            // cmbVncType
            // 
            resources.ApplyResources(cmbVncType, "cmbVncType");
            cmbVncType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbVncType.FormattingEnabled = true;
            cmbVncType.Items.AddRange(new object[] {
                resources.GetString("cmbVncType.Items"),
                resources.GetString("cmbVncType.Items1")});
            cmbVncType.Name = "cmbVncType";
            cmbVncType.SelectedIndexChanged += new EventHandler(cmbVncType_SelectedIndexChanged);
            // 
            // lblVncType
            // 
            resources.ApplyResources(lblVncType, "lblVncType");
            lblVncType.Name = "lblVncType";
            // 
            // VncConfigSetting
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(lblVncType);
            Controls.Add(cmbVncType);
            Controls.Add(tabCtrlSettings);
            Name = "VncConfigSetting";
            VisibleChanged += new EventHandler(VncConfigSetting_VisibleChanged);
            tabCtrlSettings.ResumeLayout(false);
            tabTight.ResumeLayout(false);
            tabTight.PerformLayout();
            ((ISupportInitialize)trackTightCompression).EndInit();
            ((ISupportInitialize)trackTightJpeg).EndInit();
            ((ISupportInitialize)numTightPort).EndInit();
            tabUltra.ResumeLayout(false);
            tabUltra.PerformLayout();
            ((ISupportInitialize)trackUltraCompress).EndInit();
            ((ISupportInitialize)trackUltraQuality).EndInit();
            ((ISupportInitialize)numUltraPort).EndInit();
            tabCommon.ResumeLayout(false);
            tabCommon.PerformLayout();
            ((ISupportInitialize)iMinWaitTime).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        #region Methodes
        /// <summary>
        /// Runs for user choices and also for the programmatic binding and selection that InitOnce
        /// performs.
        /// </summary>
        private void cmbVncType_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckTabPages();
        }

        /// <summary>
        /// Shows only the tab for the chosen viewer next to the common tab. The chosen tab is
        /// inserted at index 0, so it comes first.
        /// </summary>
        private void CheckTabPages()
        {
            // SelectedItem is null before InitOnce binds the list, and events can arrive that
            // early.
            if (cmbVncType.SelectedItem == null)
            {
                return;
            }

            // The cast relies on the list holding VncType values. A selection matching neither
            // branch leaves the tabs unchanged.
            if ((VncSettingsBase.VncType)cmbVncType.SelectedItem == VncSettingsBase.VncType.TightVnc)
            {
                tabCtrlSettings.SelectedTab = tabTight;
                // Removing a page that is not in the collection does nothing, so this is safe to
                // repeat. The Contains check keeps the page from being inserted twice.
                tabCtrlSettings.TabPages.Remove(tabUltra);
                if (!tabCtrlSettings.TabPages.Contains(tabTight))
                {
                    tabCtrlSettings.TabPages.Insert(0,tabTight);
                }
            }
            else if ((VncSettingsBase.VncType)cmbVncType.SelectedItem == VncSettingsBase.VncType.UltraVnc)
            {
                // Mirrors the TightVNC branch: the UltraVNC tab becomes current, the TightVNC tab
                // is taken out, and the UltraVNC tab is put first if it is missing.
                tabCtrlSettings.SelectedTab = tabUltra;
                tabCtrlSettings.TabPages.Remove(tabTight);
                if (!tabCtrlSettings.TabPages.Contains(tabUltra))
                {
                    tabCtrlSettings.TabPages.Insert(0, tabUltra);
                }
            }
        }
        #endregion

        #region GUIActions
        /// <summary>
        /// The slider is editable only while the custom value is switched on.
        /// </summary>
        private void chkTightJpgQuality_CheckedChanged(object sender, EventArgs e)
        {
            trackTightJpeg.Enabled = chkTightJpgQuality.Checked;
        }

        private void chkTightCompression_CheckedChanged(object sender, EventArgs e)
        {
            // Same enable rule as the JPEG slider, applied to the compression slider.
            trackTightCompression.Enabled = chkTightCompression.Checked;
        }

        private void chkTightCustomFile_CheckedChanged(object sender, EventArgs e)
        {
            // The path box can be edited only while the custom file option is checked.
            txtTightVncFile.Enabled = chkTightCustomFile.Checked;
        }

        private void txtTightVncFile_ButtonCustomClick(object sender, EventArgs e)
        {
            // The filter holds description/pattern pairs separated by '|'. The path is only put in
            // the text box when the dialog ends with OK.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "VNC Dateien (*.vnc)|*.vnc|Alle Dateien (*.*)|*.*";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                txtTightVncFile.Text = openFileDialog.FileName;
            }
        }

        private void txtUltraVncFile_ButtonCustomClick(object sender, EventArgs e)
        {
            // Same dialog and filter as the TightVNC button, but the chosen path goes to the
            // UltraVNC path box.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "VNC Dateien (*.vnc)|*.vnc|Alle Dateien (*.*)|*.*";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                txtUltraVncFile.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Only the path box is tied to a checkbox on this tab. No handler links the UltraVNC
        /// sliders' Enabled state to chkUltraJpeg or chkUltraCompression.
        /// </summary>
        private void chkUltraVncFile_CheckedChanged(object sender, EventArgs e)
        {
            txtUltraVncFile.Enabled = chkUltraVncFile.Checked;
        }

        /// <summary>
        /// Repeats the tab check each time visibility changes, so the tabs match the combo when the
        /// panel is shown again.
        /// </summary>
        private void VncConfigSetting_VisibleChanged(object sender, EventArgs e)
        {
            CheckTabPages();
        }

        #endregion
    }
}
