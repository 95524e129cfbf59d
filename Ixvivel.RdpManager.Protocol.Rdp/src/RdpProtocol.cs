/*
 * Holds the RDP protocol's settings, per-connection data and extra per-connection data.
 * RdpConfiguration wraps an RdpConfigurations object whose constructor sets the defaults.
 * RdpConnection turns its Additional data into bytes and back through Helper. Every time
 * Additional is assigned, CheckHyperVDashboard adds or removes a "Hyper-V Dashboard" entry in the
 * tree context menu, following RdpAdditional.IsHyperVHost. The requirement check creates ActiveX
 * RDP client controls to read a client version, and the requirement texts report that version.
 */
using System;
using System.Windows.Forms;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using Mui = Ixvivel.RdpManager.Resources.Mui;
using Ixvivel.RdpManager.Protocol.Rdp.HyperV;
using Ixvivel.RdpManager.Interface.AppObjects;
using AxMSTSCLib;

namespace Ixvivel.RdpManager.Protocol.Rdp
{
    /// <summary>
    /// The constructor attaches a fresh RdpConfigurations as the binary settings, so they start
    /// with the defaults below.
    /// </summary>
    public class RdpConfiguration : ConfigurationBase
    {
        public RdpConfiguration()
        {
            BinaryConfigurations = new RdpConfigurations();
        }

        /// <summary>
        /// The same Guid literal is returned by RdpConnection.ConnectionType.
        /// </summary>
        public override Guid ConfigurationType
        {
            get
            {
                return new Guid("{604B598C-A359-4cd0-81FD-96298ABB962D}");
            }
        }
    }

    [Serializable]
    public class RdpConfigurations : BinaryConfigurationBase
    {
        /// <summary>
        /// LogoffDefault is not set here, so it starts as false.
        /// </summary>
        public RdpConfigurations()
        {
            // initialize default values
            HyperVHostResourceRefresh = 10;
            ShowHyperVHostResources = true;
            HyperVAutoRefresh = false;
            HyperVAutoRefreshTime = 30;
            LogoffByShortcut = false;

            AutoReconnectOnError = true;
            HighDpiSupport = false;
        }

        public bool LogoffDefault { get; set; }
        public bool LogoffByShortcut { get; set; }

        public bool ShowHyperVHostResources { get; set; }
        public int HyperVHostResourceRefresh { get; set; }
        public bool HyperVAutoRefresh { get; set; }
        public int HyperVAutoRefreshTime { get; set; }

        public bool AutoReconnectOnError { get; set; }
        public bool HighDpiSupport { get; set; }
    }

    [Serializable]
    public class RdpConnection : ConnectionBase
    {
        /// <summary>
        /// Typed view of _additional that CheckHyperVDashboard reads; after that method has run it
        /// is never null.
        /// </summary>
        RdpAdditional _rdpAdditional;
        ConnectionAdditionalBase _additional;
        /// <summary>
        /// Excluded from serialization, so after deserialization it stays null until
        /// TreeContextMenu is assigned again, and CheckHyperVDashboard skips the menu work until
        /// then.
        /// </summary>
        [NonSerialized] ContextMenuStrip _treeContextMenu;
        Version _rdpVersion;

        public RdpConnection() : base(true, false)
        {
        }
        /// <summary>
        /// Pairs with SetBinAdditional, which turns these bytes back into a
        /// ConnectionAdditionalBase.
        /// </summary>
        public override byte[] GetBinAdditional()
        {
            return Helper.GetByteArray(Additional);
        }
        public override void SetBinAdditional(byte[] buffer)
        {
            Additional = (ConnectionAdditionalBase)Helper.GetClassFromByteArray(buffer);
            CheckHyperVDashboard();
        }
        /// <summary>
        /// If Additional is another subclass, the "as" cast gives null and a new RdpAdditional is
        /// used; its IsHyperVHost is false, so the entry is removed. If Additional is null, the
        /// earlier _rdpAdditional is kept.
        /// </summary>
        void CheckHyperVDashboard()
        {
            if (Additional!=null) _rdpAdditional = Additional as RdpAdditional;
            if (_rdpAdditional == null) _rdpAdditional = new RdpAdditional();

            if (_treeContextMenu!=null)  //check for empty _treeContextMenu
            {
                // The menu is changed only when it has more than four items. A menu with exactly
                // four items is left as it is.
                if (_treeContextMenu.Items.Count > 4)   //check for new _treeContextMenu
                {
                    // create context menu entry if IsHyperVHost = true
                    if (_rdpAdditional.IsHyperVHost == true)
                    {
                        var menuStd = new ToolStripMenuItem("Hyper-V Dashboard", Images.server_stanchion_16, OnHyperVDashboard);
                        menuStd.Name = "HyperVDashboard";
                        // The entry is found by Name, so repeated calls never add a second copy.
                        // It is inserted at index 3.
                        if (!_treeContextMenu.Items.ContainsKey("HyperVDashboard")) _treeContextMenu.Items.Insert(3, menuStd);
                    }
                    else
                        // delete context menu entry if IsHyperVHost = false
                        if (_treeContextMenu.Items.ContainsKey("HyperVDashboard")) _treeContextMenu.Items.RemoveByKey("HyperVDashboard");
                }
            }
        }


        #region Hyper-V Dashboard

        void OnHyperVDashboard(object sender, EventArgs e)
        {
            var hyperVDashboard = new HyperVDashboard();
            // The ActionList getter builds a new RdpActions on each access, and this cast picks
            // its HyperVDashboard action.
            ConMgr.StartAction(this, ((RdpActions)ActionList).HyperVDashboard);
        }

        // property that should be set to true if you are connecting to a hyper-v-guest
        public bool IsHyperVGuest { get; set; }
        public string HyperVGuestId { get; set; }
        #endregion


        public override string ProtocolName { get { return Mui.Protocol.rdpStrProtocolName; } }
        public override bool SessionManagementSupport { get { return true; } }
        public override Guid Id { get; set; }
        public override string Name { get; set; }
        public override bool SupportsLogoff { get { return true; } }
        public override string Target { get; set; }
        public override Guid ConnIcon { get; set; }
        public override System.Drawing.Color ConnColor { get; set; }
        public override Guid Parent { get; set; }
        public override Guid SettingsId { get; set; }
        public override Guid CredentialsId { get; set; }
        public override DateTime LastConnection { get; set; }
        public override TimeSpan LastConTime { get; set; }
        public override TimeSpan ConTime { get; set; }
        public override string LastUser { get; set; }
        /// <summary>
        /// Because the setter syncs the menu, SetBinAdditional also refreshes the menu when it
        /// assigns the data it has turned back from bytes.
        /// </summary>
        public override ConnectionAdditionalBase Additional { get { return _additional; } set { _additional = value; CheckHyperVDashboard(); } }
        public override Guid ConnectionType
        {
            get
            {
                return new Guid("{604B598C-A359-4cd0-81FD-96298ABB962D}");
            }
        }
        /// <summary>
        /// A new action list is created on every read, so callers do not share an instance.
        /// </summary>
        public override ActionListBase ActionList
        {
            get
            {
                return new RdpActions();
            }
        }
        /// <summary>
        /// Assigning the menu does not sync the Hyper-V entry. The entry appears only on the next
        /// assignment of Additional.
        /// </summary>
        public override ContextMenuStrip TreeContextMenu { get { return _treeContextMenu; } set { _treeContextMenu = value; } }

        /// <summary>
        /// Passes only when the major version is above 5. For example, 6.1 passes, while 5.2 or the
        /// 0.0 fallback fails.
        /// </summary>
        public override bool CheckProtocolRequirements()
        {
            GetMaxRdpVersion();
            return (_rdpVersion.Major > 5);
        }

        private void GetMaxRdpVersion()
        {
            // The 0.0 fallback stays if no control can be created.
            _rdpVersion = new Version(0, 0);
            try
            {
                // Each block creates one client control class. A failure is swallowed, and each
                // success replaces the value, so the result comes from the last class in this
                // order that loads.
                var axClient8 = new AxMsRdpClient8NotSafeForScripting();
                axClient8.CreateControl();
                _rdpVersion = new Version(axClient8.Version);
            }
            catch (Exception) { }

            try
            {
                var axClient7 = new AxMsRdpClient7NotSafeForScripting();
                axClient7.CreateControl();
                _rdpVersion = new Version(axClient7.Version);
            }
            catch (Exception) { }

            try
            {
                var axClient6 = new AxMsRdpClient6NotSafeForScripting();
                axClient6.CreateControl();
                _rdpVersion = new Version(axClient6.Version);
            }
            catch (Exception) { }

            try
            {
                var axClient5 = new AxMsRdpClient5NotSafeForScripting();
                axClient5.CreateControl();
                _rdpVersion = new Version(axClient5.Version);
            }
            catch (Exception) { }

            try
            {
                var axClient4 = new AxMsRdpClient4NotSafeForScripting();
                axClient4.CreateControl();
                _rdpVersion = new Version(axClient4.Version);
            }
            catch (Exception) { }
        }

        protected override string RequirementsNotFoundText
        {
            get
            {
                // If neither requirement text has yet caused a probe, the first read runs the
                // probe so the string can include a version.
                if (_rdpVersion == null) CheckProtocolRequirements();
                return string.Format(Mui.Protocol.rdpStrClient6NotFound, _rdpVersion);
            }
        }
        protected override string RequirementsFoundText
        {
            get
            {
                if (_rdpVersion == null) CheckProtocolRequirements();
                return string.Format(Mui.Protocol.rdpStrClient6Found, _rdpVersion);
            }
        }
        protected override string RequirementsHelpLink
        {
            get
            {
                return "https://support.example/index.php/faq-reader-65/items/rdp-client-in-version-6-oder-hoeher-wurde-nicht-gefunden.html";
            }
        }
    }

    /// <summary>
    /// Carried inside the connection's Additional bytes, and read by CheckHyperVDashboard to decide
    /// whether the dashboard entry is shown.
    /// </summary>
    [Serializable]
    public class RdpAdditional : ConnectionAdditionalBase
    {
        public bool IsHyperVHost { get; set; }
    }
}
