/*
 * Connects the data sync feature to the host through IPlugin and hands all real work to the
 * DsController singleton. Values set on GuiManagerMain and ConfigPath go straight to that
 * controller. DoInitialize builds the three menu entries and then initializes the controller.
 * DoCommand matches the command strings registered there to open the monitor or settings window or
 * to run an immediate file check.
 */
using System;
using System.Collections.Generic;
using Ixvivel.RdpManager.Plugin.Interface;
using System.Xml.Serialization;
using Ixvivel.RdpManager.Interface;
using Ixvivel.RdpManager.Interface.AppObjects;
using System.Windows.Forms;

namespace RdpManager.Plugin.DataSync2
{
    public class DataSyncBase : IPlugin
    {
        /// <summary>
        /// This class keeps no sync state of its own beyond the menu list; everything else lives in
        /// the instance from DsController.Instance.
        /// </summary>
        private readonly DsController _ctrl = DsController.Instance;

        public string Description
        {
            get { return "DataSync"; }
        }

        public IGuiManager GuiManagerMain
        {
            set { _ctrl.GuiManager = value; }
        }

        public string HelpLink
        {
            get { return "www.plugin-vendor.example"; }
        }

        public void DoInitialize()
        {
            // Menu is replaced on each call, so a second DoInitialize does not duplicate entries;
            // each Command string must match a test in DoCommand.
            Menu = new List<MenuEntry>();
            Menu.Add(new MenuEntry { Command = "DataSync2Settings", Icon = Properties.Resources.database_save , Name = "Einstellungen"});
            Menu.Add(new MenuEntry { Command = "DataSync2Monitor", Icon = Properties.Resources.monitor, Name = "Monitoring" });
            Menu.Add(new MenuEntry { Command = "DataSync2CheckNow", Icon = Properties.Resources.database_refresh, Name = "Jetzt prüfen" });

            _ctrl.Init();
        }

        public void DoShutdownPlugin()
        {

        }

        public bool RequireMenu
        {
            get { return true; }
        }

        public bool RequireToolbar
        {
            get { return false; }
        }

        public System.Drawing.Image RootMenuIcon
        {
            get { return Properties.Resources.database_link_2; }
        }

        public string Name
        {
            get { return "DataSync 2"; }
        }

        public Version RequiredMainVersion
        {
            get { return new Version(4, 3, 0, 0); }
        }

        public List<MenuEntry> Menu { get; private set; }

        public List<MenuEntry> ToolbarButtons { get; private set; }

        public string ConfigPath
        {
            get { return _ctrl.ConfigPath; }
            set { _ctrl.ConfigPath = value; }
        }

        public void DoCommand(string cmd)
        {
            // Commands are compared with exact, case-sensitive Equals, an unknown command does
            // nothing, and a null cmd throws; each matching window branch creates and shows a new
            // non-modal form.
            if (cmd.Equals("DataSync2Monitor"))
            {
                var monitor = new frmDsMonitor();
                monitor.Show();
            }

            if (cmd.Equals("DataSync2Settings"))
            {
                var settings = new frmDsSettings();
                settings.Show();
            }

            if (cmd.Equals("DataSync2CheckNow"))
            {
                _ctrl.CheckFiles();
            }
        }

    }
}
