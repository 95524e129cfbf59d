/*
 * Declares what a plugin exposes to the host: descriptive metadata, menu and toolbar entries, a
 * settable GUI manager and config path, initialize and shutdown calls, and a string-command entry
 * point.
 */
using System.Collections.Generic;
using System.Drawing;
using Ixvivel.RdpManager.Interface.AppObjects;

namespace Ixvivel.RdpManager.Plugin.Interface {
    public interface IPlugin {
        string Description { get; }
        /// <summary>
        /// Write-only, so a plugin can be handed a GUI manager but exposes none back.
        /// </summary>
        IGuiManager GuiManagerMain { set; }
        string HelpLink { get; }
        void DoInitialize ();
        void DoShutdownPlugin ();
        bool RequireMenu { get; }
        bool RequireToolbar { get; }
        Image RootMenuIcon { get; }
        string Name { get; }
        System.Version RequiredMainVersion { get; }

        List<MenuEntry> Menu { get; }
        List<MenuEntry> ToolbarButtons { get; }
        string ConfigPath { get; set; }
        void DoCommand ( string cmd );
    }
}
