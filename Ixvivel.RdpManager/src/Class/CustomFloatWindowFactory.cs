/*
 * Gives the dock panel a CustomFloatWindow whenever a pane is floated, with or without given
 * bounds, so floated panes become resizable taskbar windows instead of the library's default float
 * window.
 */
using System.Drawing;
using System.Windows.Forms;
using Ixvivel.RdpManager.Components;
using WeifenLuo.WinFormsUI.Docking;
using static WeifenLuo.WinFormsUI.Docking.DockPanelExtender;

namespace Ixvivel.RdpManager.Class
{
    /// <summary>
    /// Use windowsforms window insted of WeifenluoFloatWindow per default
    /// </summary>
    public class CustomFloatWindowFactory : IFloatWindowFactory
    {
        public FloatWindow CreateFloatWindow(DockPanel dockPanel, DockPane pane)
        {
            return new CustomFloatWindow(dockPanel, pane);
        }


        public FloatWindow CreateFloatWindow(DockPanel dockPanel, DockPane pane, Rectangle bounds)
        {
            return new CustomFloatWindow(dockPanel, pane, bounds);
        }
    }
}
