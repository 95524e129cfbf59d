/*
 * Settings page for web connections. InitOnce loads the WebSettings kept in the current setting's
 * BinarySettings, or creates new ones, and copies their values into the checkboxes and combo
 * boxes. GetSettingObj writes the control values back into that same object and returns the
 * setting. InitOnce must run before GetSettingObj, because _settings is only assigned there.
 */
namespace Ixvivel.RdpManager.Protocol.Web {
    using Ixvivel.RdpManager.Resources;
    using Ixvivel.RdpManager.Interface.ConfigBase;
    using Ixvivel.RdpManager.Interface.DbObjects;
    using System;
    using System.Windows.Forms;

    public partial class WebConfigSetting : UcSettingBase {
        /// <summary>
        /// After InitOnce this is the same object as _currentSetting.BinarySettings, so the edits
        /// reach the returned setting.
        /// </summary>
        private WebSettings _settings;

        public WebConfigSetting() {
            InitializeComponent();
        }

        public override Guid ConnectionType {
            get {
                return new Guid("8FC21DE3-EA31-4125-97F7-E191BA32EE9B");
            }
        }

        public override SettingsBase GetSettingObj() {
            _settings.UseChromiumEngine = chkUseChromium.Checked;
            // The selected items are the boxed enum values that InitOnce loaded, so they unbox
            // directly.
            _settings.WindowsStart = (WindowStartType)cmbWindowMode.SelectedItem;
            _settings.PopupMode = (PopupModes)cmbPopupMode.SelectedItem;
            _settings.IgnoreSslError = chkIgnoreSsl.Checked;
            _currentSetting.BinarySettings = _settings;
            return _currentSetting;
        }

        public override void InitOnce() {
            if(_currentSetting == null) {
                _currentSetting = new WebSettingsBase();
            }
            if(_currentSetting.BinarySettings != null) {
                // as yields null when the binary object has another type, and the next block then
                // replaces it with defaults.
                _settings = _currentSetting.BinarySettings as WebSettings;
            }

            if(_settings == null) {
                _settings = new WebSettings();
                _currentSetting.BinarySettings = _settings;
            }

            // DataSource is set before SelectedItem so that the stored enum value can be matched
            // among the items.
            cmbWindowMode.DataSource = Enum.GetValues(typeof(WindowStartType));
            cmbWindowMode.SelectedItem = _settings.WindowsStart;

            cmbPopupMode.DataSource = Enum.GetValues(typeof(PopupModes));
            cmbPopupMode.SelectedItem = _settings.PopupMode;

            chkUseChromium.Checked = _settings.UseChromiumEngine;
            chkIgnoreSsl.Checked = _settings.IgnoreSslError;
        }

        private void chkUseChromium_CheckedChanged(object sender, EventArgs e) {
            // Popup mode can only be edited while Chromium is unchecked. Setting Checked in
            // InitOnce raises this event when the value changes, so the combo box follows the
            // loaded setting.
            cmbPopupMode.Enabled = !chkUseChromium.Checked;
        }
    }
}
