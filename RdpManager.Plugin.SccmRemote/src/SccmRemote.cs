/*
 * Plugin entry point for the host application. DoInitialize builds the Menu and ToolbarButtons
 * lists, and the host reads them to show two commands. DoCommand matches those command strings and
 * opens either the configuration dialog or the client list, which is docked in the host's main
 * dock panel. ConfigPath forwards to the static SccmSettings.ConfigPath, so the path the host
 * assigns decides where settings are loaded and saved.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Ixvivel.RdpManager.Plugin.Interface;
using Ixvivel.RdpManager.Interface.AppObjects;
using RdpManager.Plugin.SccmRemote.Properties;

namespace RdpManager.Plugin.SccmRemote {
    public class SccmRemote : IPlugin {
        public void DoInitialize() {
            Menu = new List<MenuEntry>();
            ToolbarButtons = new List<MenuEntry>();
            // The same MenuEntry instance goes into both Menu and ToolbarButtons, so the menu item
            // and the toolbar button issue the identical command.
            var mnu = new MenuEntry {Command = "sccmOverview", Name = "Client suchen", Icon = Resources.sccm_rc_32};
            Menu.Add( mnu );
            ToolbarButtons.Add( mnu );
            Menu.Add( new MenuEntry {Command = "sccmConfig", Icon = Resources.wrench_16, Name = "Konfigurieren"} );
        }

        public void DoShutdownPlugin() { }

        public string   Description        => "SCCM Remote Client";
        public bool     RequireMenu         => true;
        public Image    RootMenuIcon        => Resources.sccm_rc_32;
        public string   Name                => "SCCM Remote Client";
        public string   HelpLink            => "http://plugin-vendor.example";
        public Version  RequiredMainVersion => new Version( 4, 9 );

        public IGuiManager GuiManagerMain { get; set; }
        public List<MenuEntry> Menu { get; private set; }

        public string ConfigPath {
            get => SccmSettings.ConfigPath;
            set => SccmSettings.ConfigPath = value;
        }

        /// <summary>
        /// Matching is exact and case-sensitive; an unknown command does nothing, and a null cmd
        /// throws.
        /// </summary>
        public void DoCommand(string cmd)
        {
            if (cmd.Equals("sccmConfig"))
            {
                var dlg = new frmConfig();
                dlg.Show();
            }
            else if (cmd.Equals("sccmOverview"))
            {
                var frm = new frmClients();
                // GuiManagerMain must be assigned by the host before this command runs, because
                // its MainDockPanel hosts the form.
                frm.Show( GuiManagerMain.MainDockPanel );
            }
        }

        public bool           RequireToolbar  => true;
        public List<MenuEntry> ToolbarButtons {
            get;
            private set;
        }
    }
}
