/*
 * Discovers plugin assemblies in the application directory and marks a plugin active when the
 * database knows its file. It initializes the active ones and builds menu items and toolbar
 * buttons that route clicks back to the plugin. DbManager must be set before StartPluginManager,
 * because discovery queries it for every plugin type found. Each PluginContainer in
 * AvaiablePlugins pairs one plugin instance with its file name, hash, version and database id, and
 * UpdateDbEntries writes the Active flags back. Generated items carry the plugin name in Name and
 * the command in Tag, which PluginCommand reads to dispatch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Ixvivel.Common.FormsEx;
using Ixvivel.Common.Settings;
using SettingsBase = Ixvivel.Common.Settings.SettingsBase;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Plugin.Interface;
using Ixvivel.RdpManager.Resources.Mui;
using NLog;

namespace Ixvivel.RdpManager.Controller
{
    internal static class PluginManager
    {
        private static Logger _log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Set by StartPluginManager and handed to every active plugin in LoadPlugins.
        /// </summary>
        private static string _configPath;

        /// <summary>
        /// Has no public getter and is used by GetPlugins and UpdateDbEntries, so it must be
        /// assigned before either runs.
        /// </summary>
        internal static BaseDb DbManager { private get; set; }
        internal static PluginList AvaiablePlugins { get; set; }

        public static void StartPluginManager(string configPath)
        {
            _configPath = configPath;
            // Discovery has to run first, because LoadPlugins only walks the list that GetPlugins
            // fills.
            GetPlugins();
            LoadPlugins();
        }

        internal static void UpdateDbEntries()
        {
            // Active plugins get a record saved or updated by file name and inactive ones have
            // theirs removed, which decides the Active flag on the next discovery.
            foreach (var plugin in AvaiablePlugins)
                if (plugin.Active)
                    DbManager.SaveOrUpdatePlugin(plugin.FileName);
                else
                    DbManager.RemovePlugin(plugin.FileName);
        }

        private static void GetPlugins()
        {
            AvaiablePlugins = new PluginList();
            var pluginPath = new DirectoryInfo(SettingsBase.CurrentDirectory);
            // Only files matching RdpManager.Plugin.*.dll directly in the current directory are
            // considered.
            var plugins = pluginPath.GetFiles(@"RdpManager.Plugin.*.dll");
            foreach (var plugin in plugins)
            {
                Assembly asm;
                Type[] types;
                // A file that fails to load, or whose types cannot be listed, is logged and
                // skipped while the remaining files are still processed.
                try
                {
                    asm = Assembly.LoadFile(plugin.FullName);
                    types = asm.GetTypes();
                }
                catch (Exception ex)
                {
                    _log.Error(ex, "Loading Plugin failed | {0}", plugin.Name);
                    continue;
                }
                foreach (var module in types)
                {
                    // Every concrete type that implements IPlugin becomes its own container, so
                    // one file can yield several plugins that share a file name and hash.
                    if (module.GetInterface("IPlugin") == null || module.IsAbstract) continue;
                    var p = (IPlugin)Activator.CreateInstance(module);
                    var container = new PluginContainer
                    {
                        Plugin = p,
                        FileName = plugin.Name,
                        Hash = Ixvivel.Common.SecurityEx.SecurityHash.File2Md5(plugin.FullName),
                        Version = asm.GetName().Version.ToString()
                    };
                    
                    // A database id above zero means the file is registered, and that alone makes
                    // the plugin active. Because the lookup is by file name, all plugins from one
                    // file get the same id and state.
                    container.Id = DbManager.GetPluginByName(container.FileName);
                    container.Active = container.Id > 0;
                    AvaiablePlugins.Add(container); 
                }
            }
        }

        /// <summary>
        /// Each active plugin receives the main GUI and the config path before DoInitialize runs. A
        /// failure in one plugin is logged and shown in a message box without stopping the others.
        /// </summary>
        internal static void LoadPlugins()
        {
            foreach (var module in AvaiablePlugins)
            {
                if (module.Active)
                {
                    try 
                    {
                        module.Plugin.GuiManagerMain = GuiManager.MainInstance;
                        module.Plugin.ConfigPath = _configPath;
                        module.Plugin.DoInitialize();
                    }
                    catch (Exception ex)
                    {
                        _log.Error(ex, "Loading Plugin failed | {0}", module.Name);
                        MessageBoxEx.Show("Fehler beim laden des Plugins", 
                            module.Name, 
                            ex.Message, 
                            MessageBoxButtons.OK, 
                            MessageBoxExIcon.HandyTool);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the plugin wants no menu. Otherwise it returns a root item with one
        /// child per menu entry, each wired to PluginCommand.
        /// </summary>
        internal static ToolStripMenuItem GeneratePluginMenu(PluginContainer pluginInfo)
        {
            if (!pluginInfo.Plugin.RequireMenu)
                return null;
            var pluginMenu = new ToolStripMenuItem {Text = pluginInfo.Name, Image = pluginInfo.Plugin.RootMenuIcon};
            if (pluginInfo.Plugin.Menu != null)
                foreach (var entry in pluginInfo.Plugin.Menu)
                {
                    var item = new ToolStripMenuItem(entry.Name)
                    {
                        Name = pluginInfo.Name,
                        Image = entry.Icon,
                        Tag = entry.Command
                    };
                    item.Click += PluginCommand;
                    pluginMenu.DropDownItems.Add(item);
                }
            return pluginMenu;
        }

        /// <summary>
        /// Unlike the menu builder, this returns an empty list rather than null when no toolbar is
        /// wanted.
        /// </summary>
        internal static List<ToolStripButton> GeneratePluginToolbar(PluginContainer pluginInfo)
        {
            var pluginButtons = new List<ToolStripButton>();
            if (!pluginInfo.Plugin.RequireToolbar)
                return pluginButtons;
            if (pluginInfo.Plugin.ToolbarButtons != null)
                foreach (var button in pluginInfo.Plugin.ToolbarButtons)
                {
                    var b = new ToolStripButton(button.Name)
                    {
                        Name = pluginInfo.Name,
                        Image = button.Icon,
                        Tag = button.Command
                    };
                    b.Click += PluginCommand;
                    pluginButtons.Add(b);
                }
            return pluginButtons;
        }

        /// <summary>
        /// This is the shared click handler. The sender is taken as a menu item, or otherwise cast
        /// to a toolbar button; its Tag holds the command and its Name holds the plugin name used
        /// to find the container.
        /// </summary>
        private static void PluginCommand(object sender, EventArgs e)
        {
            string pluginName = string.Empty;
            try
            {
                string command;
                string pluginId;
                var item = sender as ToolStripMenuItem;
                if (item != null)
                {
                    command = item.Tag.ToString();
                    pluginId = item.Name;
                }
                else
                {
                    var b = (ToolStripButton)sender;
                    command = b.Tag.ToString();
                    pluginId = b.Name;
                }

                // Every active container whose Name matches receives the command, so two plugins
                // with the same name would both run it.
                foreach (var module in AvaiablePlugins)
                {
                    if (module.Name.Equals(pluginId) && module.Active)
                    {
                        pluginName = module.Name;
                        module.Plugin.DoCommand(command);
                    }
                }
            }
            catch (Exception ex)
            {
                if (String.IsNullOrEmpty(pluginName)) pluginName = String.Empty;
                // Any exception, including one thrown by the plugin's DoCommand, is shown with the
                // plugin name if the plugin was found before the failure.
                MessageBoxEx.Show(MainLng.msgBoxPluginErrorBody, 
                    String.Format(MainLng.msgBoxPluginErrorTitle, pluginName),
                    String.Format(MainLng.msgBoxPluginErrorMsg, ex.Message),
                    MessageBoxButtons.OK,
                    MessageBoxExIcon.HandyTool);
            }
        }
    }

    /// <summary>
    /// Wraps one discovered plugin. Name, Description and HelpString read through to the plugin and
    /// give an empty string when no plugin is set.
    /// </summary>
    internal class PluginContainer
    {
        public int Id { get; set; }
        public string Name { get { return (Plugin == null) ? String.Empty : Plugin.Name; } }
        public string Description { get { return (Plugin == null) ? String.Empty : Plugin.Description; } }
        public string FileName { get; set; }
        public IPlugin Plugin { get; set; }
        public string Version { get; set; }
        public bool Active { get; set; }
        public string Hash { get; set; }
        public string HelpString { get { return (Plugin == null) ? String.Empty : Plugin.HelpLink; } }
    }

    internal class PluginList : List<PluginContainer>
    {
    }
}
