/*
 * Floating dock window that stands alone as a resizable, unowned top-level window with its own
 * taskbar button. It is sized from a Size stored in the dock panel's Tag, or else 1024 by 768.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Ixvivel.RdpManager.Components
{
    public class CustomFloatWindow : FloatWindow
    {
        /// <summary>
        /// Runs last in both constructors, so it overrides any size the base set, including the
        /// bounds passed in.
        /// </summary>
        private void SetWindowSize(DockPanel dockPanel)
        {
            Size = new System.Drawing.Size(1024, 768);
            if (dockPanel.Tag != null)
            {
                try
                {
                    Size = (Size)dockPanel.Tag;
                }
                catch (Exception) { }
            }
        }

        public CustomFloatWindow(DockPanel dockPanel, DockPane pane)
            : base(dockPanel, pane)
        {
            FormBorderStyle = FormBorderStyle.Sizable;
            ShowInTaskbar = true;
            Owner = null;
            SetWindowSize(dockPanel);
        }

        public CustomFloatWindow(DockPanel dockPanel, DockPane pane, Rectangle bounds)
            : base(dockPanel, pane, bounds)
        {
            FormBorderStyle = FormBorderStyle.Sizable;
            ShowInTaskbar = true;
            Owner = null;
            SetWindowSize(dockPanel);
        }
    }
}
