/*
 * Edits RDP settings in a user control. SetConfigObj stores the configuration record, and InitOnce
 * makes sure that record and its binary settings object exist. InitOnce then binds the six
 * checkboxes to the settings object and copies the two interval values into the numeric inputs.
 * GetConfigObj copies the intervals back and returns the record, so it needs InitOnce to have run
 * first.
 */
using System;
using Ixvivel.RdpManager.Interface.ConfigBase;
using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.Protocol.Rdp
{
    public partial class RdpConfigConfiguration : UcConfigurationBase
    {
        /// <summary>
        /// Settings object shared by the checkbox bindings and the interval copy; it stays null
        /// until InitOnce runs.
        /// </summary>
        private RdpConfigurations _config = null;

        public RdpConfigConfiguration()
        {
            InitializeComponent();
        }

        public override ConfigurationBase GetConfigObj()
        {
            _config.HyperVHostResourceRefresh = this.intHyperVResourceIntervall.Value;
            _config.HyperVAutoRefreshTime = this.intVmAutoRefresh.Value;
            // Reattaching matters when InitOnce created a new settings object, because the record
            // would otherwise keep null.
            _currentConfig.BinaryConfigurations = _config;

            return _currentConfig;
        }

        public override void SetConfigObj(ConfigurationBase confObj)
        {
            _currentConfig = confObj;
        }

        public override void InitOnce()
        {
            if (_currentConfig == null)
            {
                _currentConfig = new RdpConfiguration();
            }

            _config = (RdpConfigurations)_currentConfig.BinaryConfigurations;

            if (_config == null)
            {
                _config = new RdpConfigurations();
            }

            // Clearing first lets InitOnce run again, since adding a second binding for Checked
            // throws.
            this.chkLogoffDefault.DataBindings.Clear();
            this.chkLogoffDefault.DataBindings.Add("Checked", _config, "LogoffDefault");
            this.chkLogoffShortcut.DataBindings.Clear();
            this.chkLogoffShortcut.DataBindings.Add("Checked", _config, "LogoffByShortcut");
            this.chkShowResourceInfo.DataBindings.Clear();
            this.chkShowResourceInfo.DataBindings.Add("Checked", _config, "ShowHyperVHostResources");
            this.chkVmAutoRefresh.DataBindings.Clear();
            this.chkVmAutoRefresh.DataBindings.Add("Checked", _config, "HyperVAutoRefresh");
            this.chkAutoReconnect.DataBindings.Clear();
            this.chkAutoReconnect.DataBindings.Add("Checked", _config, "AutoReconnectOnError");
            this.chkHighDpi.DataBindings.Clear();
            this.chkHighDpi.DataBindings.Add("Checked", _config, "HighDpiSupport");
            
            // The interval inputs are not data-bound, so their values are copied in by hand,
            // replacing the designer defaults of 5 and 30.
            this.intHyperVResourceIntervall.Value = _config.HyperVHostResourceRefresh;
            this.intVmAutoRefresh.Value = _config.HyperVAutoRefreshTime;
        }

        public override Guid ConnectionType
        {
            get
            {
                // A fixed identifier that ties this control to its connection type.
                return new Guid("604B598C-A359-4CD0-81FD-96298ABB962D");
            }
        }

    }
}
