/*
 * Builds a plugin menu with one configuration entry plus one toolbar button per configured
 * external application, and starts the matching application when a command arrives. DoInitialize
 * must run before Menu and ToolbarButtons are read, since both stay null until then. Commands are
 * plain strings: "externalLinkConfig" opens the settings tab, and any other command is compared
 * against each App's Id as text. ConfigPath forwards to the static LinkSettings.ConfigPath, which
 * every load and save of the application list reads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Plugin.Interface;
using RdpManager.Plugin.ExternalLink.Properties;

namespace RdpManager.Plugin.ExternalLink
{
    public class ExternalLink : IPlugin
    {
        public string Description
        {
            get { return "Externe Verknüpfungen"; }
        }

        public IGuiManager GuiManagerMain { get; set; }

        public string HelpLink
        {
            get { return "http://ixvivel.de"; }
        }

        /// <summary>
        /// Creates both lists anew, so a repeated call replaces earlier entries instead of
        /// appending to them.
        /// </summary>
        public void DoInitialize()
        {
            Menu = new List<MenuEntry>();
            ToolbarButtons = new List<MenuEntry>();

            //Konfiguration

            MenuEntry tempMenu = new MenuEntry();
            tempMenu.Command = "externalLinkConfig";
            tempMenu.Name = "Konfigurieren";
            tempMenu.Icon = Resources.setting_tools_16;
            Menu.Add(tempMenu);

            // Buttons follow ascending Position, e.g. Positions 2, 0, 1 give the order 0, 1, 2;
            // OrderBy is stable, so equal Positions keep their order from the file.
            foreach (var App in LinkSettings.LoadConfig().Apps.OrderBy(o => o.Position).ToList())
            {
                MenuEntry temp = new MenuEntry();

                // The Guid text becomes the command string that DoCommand later compares against
                // each App's Id.
                temp.Command = App.Id.ToString();
                temp.Name = App.Name;
                // A missing or unreadable App.Path makes ExtractAssociatedIcon throw; such an entry
                // is skipped and the remaining buttons are still built.
                try
                {
                    temp.Icon = Icon.ExtractAssociatedIcon(App.Path).ToBitmap();
                }
                catch (Exception)
                {
                    continue;
                }

                ToolbarButtons.Add(temp);
            }
        }

        public void DoShutdownPlugin()
        {
        }

        public bool RequireMenu
        {
            get { return true; }
        }

        public Image RootMenuIcon
        {
            get { return Resources.application_link; }
        }

        public string Name
        {
            get { return "Externe Verknüpfungen"; }
        }

        public Version RequiredMainVersion
        {
            get { return new Version(4, 9); }
        }

        public List<MenuEntry> Menu { get; private set; }

        /// <summary>
        /// Setting this changes the static path shared by all LinkSettings loads and saves, so it
        /// has to be set before DoInitialize for the stored list to be found.
        /// </summary>
        public string ConfigPath
        {
            get { return LinkSettings.ConfigPath; }
            set { LinkSettings.ConfigPath = value; }
        }

        public void DoCommand(string cmd)
        {
            // A Guid in text form can never equal this literal, so the configuration command
            // cannot collide with an App command.
            if (cmd.Equals("externalLinkConfig"))
            {
                new TabSettings().Show(GuiManagerMain.MainDockPanel);
            }
            else
            {
                // The list is reloaded from disk on each command, so edits saved since
                // initialization apply to launches.
                foreach (var App in LinkSettings.LoadConfig().Apps)
                {
                    // The loop does not stop at the first match, so every App carrying this Id is
                    // started; ordinarily only one does, since each new App gets its own Guid.
                    if (App.Id.ToString().Equals(cmd))
                    {
                        Process.Start(new ProcessStartInfo(App.Path, App.Args) { WorkingDirectory = App.WorkingDir });
                    }
                }
            }
        }

        public bool RequireToolbar
        {
            get { return true; }
        }

        public List<MenuEntry> ToolbarButtons { get; private set; }
    }
}
