using System;
using System.Collections.Generic;
using System.Drawing;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Plugin.Interface;
using RdpManager.Plugin.AdImport.Properties;

namespace RdpManager.Plugin.AdImport
{
    /// <summary>
    /// Values of the wizard's last pages, handed to the import worker.
    /// </summary>
    internal class WorkerArgs
    {
        public Guid ConnType { get; set; }
        public Guid Folder { get; set; }
        public bool GetIp { get; set; }
        public string AdName { get; set; }
        public bool UseFqdn { get; set; }
    }

    /// <summary>
    /// Plugin with one menu command that opens the Active Directory import wizard.
    /// </summary>
    public class AdImport : IPlugin
    {
        public string Description
        {
            get { return Resources.strPluginDescription; }
        }

        /// <summary>
        /// Readable as well, because the wizard works through it.
        /// </summary>
        public IGuiManager GuiManagerMain { get; set; }

        public string HelpLink
        {
            get { return "http://vendor.example"; }
        }

        public void DoInitialize()
        {
            Menu = new List<MenuEntry>();
            Menu.Add(new MenuEntry
            {
                Command = "adImportStart",
                Name = Resources.strStartWizard,
                Icon = RootMenuIcon
            });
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

        public Image RootMenuIcon
        {
            get { return Resources.Ico_book_addresses.ToBitmap(); }
        }

        public string Name
        {
            get { return Resources.strPluginName; }
        }

        public Version RequiredMainVersion
        {
            get { return new Version(4, 6); }
        }

        public List<MenuEntry> Menu { get; private set; }

        /// <summary>
        /// Stays null, as RequireToolbar is false.
        /// </summary>
        public List<MenuEntry> ToolbarButtons { get; private set; }

        public string ConfigPath { get; set; }

        public void DoCommand(string cmd)
        {
            if (cmd.Equals("adImportStart"))
            {
                new frmImportWizard(this).Show();
            }
        }
    }
}
