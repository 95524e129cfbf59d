/*
 * Registers one menu entry whose command string is "rdpImportStart" in DoInitialize, and DoCommand
 * opens the import wizard when the host passes that same string back. Menu stays null until
 * DoInitialize runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Plugin.Interface;
using Ixvivel.RdpManager.Protocol.Rdp;
using RdpManager.Plugin.RdpImport.Properties;
using Version = System.Version;

namespace RdpManager.Plugin.RdpImport
{
    internal class WorkerArgs
    {
        public Guid Folder { get; set; }
        public bool ImportSettings { get; set; }
    }

    public class RdpImport : IPlugin
    {
        #region Public Properties

        public string Description =>
            "RDP Import";

        public List<MenuEntry> Menu { get; private set; }

        public string Name =>
            "RDP Datei Import (*.rdp)";

        public IGuiManager GuiManagerMain { get; set; }
        public string HelpLink => "http://vendor.example";

        public void DoInitialize()
        {
            // A new list is created on each call, so calling DoInitialize again replaces the
            // entries rather than adding to them.
            this.Menu = new List<MenuEntry>();

            // This Command value must match the string DoCommand checks, or choosing the entry
            // does nothing.
            var mOpenRdpFiles = new MenuEntry
            {
                Command = "rdpImportStart",
                Name = "Assistent starten",
                Icon = Resources.server_go
            };
            this.Menu.Add(mOpenRdpFiles);
        }

        public void DoShutdownPlugin()
        {
        }

        public bool RequireMenu => true;

        public Image RootMenuIcon => Resources.server_go;

        public Version RequiredMainVersion => new Version(4, 6);

        public string ConfigPath { get; set; }
        
        public void DoCommand(string cmd)
        {
            // The comparison is case-sensitive, and any other command is ignored.
            if (cmd.Equals("rdpImportStart"))
            {
                var f = new frmImportWzd(this);
                // Show is non-modal, so DoCommand returns at once and each repeated command opens
                // another wizard window.
                f.Show();
            }
        }

        public bool RequireToolbar => false;
        public List<MenuEntry> ToolbarButtons { get; private set; }

        #endregion Public Properties
    }
}
