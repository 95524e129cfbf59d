// Stand-in for the DockPanelSuite theme packages (VS2003Theme, VS2005Theme, VS2012LightTheme,
// VS2013BlueTheme, VS2015BlueTheme), which no package registry here serves. Written from
// DockPanelSuite 3.1.1's public API: one plain theme (solid colours and text) that supplies every
// factory ThemeBase needs; the five themes only differ in their colours.
using System.Drawing;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class VS2003Theme : PlainTheme
    {
        public VS2003Theme()
            : base(Color.FromArgb(212, 208, 200), Color.FromArgb(10, 36, 106), Color.White, Color.FromArgb(236, 233, 216), Color.Black)
        {
        }
    }

    public class VS2005Theme : PlainTheme
    {
        public VS2005Theme()
            : base(Color.FromArgb(219, 216, 209), Color.FromArgb(49, 106, 197), Color.White, Color.FromArgb(241, 239, 226), Color.Black)
        {
        }
    }

    public class VS2012LightTheme : PlainTheme
    {
        public VS2012LightTheme()
            : base(Color.FromArgb(238, 238, 242), Color.FromArgb(0, 122, 204), Color.White, Color.FromArgb(204, 206, 219), Color.Black)
        {
        }
    }

    public class VS2013BlueTheme : PlainTheme
    {
        public VS2013BlueTheme()
            : base(Color.FromArgb(41, 57, 85), Color.FromArgb(255, 242, 157), Color.Black, Color.FromArgb(77, 96, 130), Color.White)
        {
        }
    }

    public class VS2015BlueTheme : PlainTheme
    {
        public VS2015BlueTheme()
            : base(Color.FromArgb(93, 107, 153), Color.FromArgb(255, 242, 157), Color.Black, Color.FromArgb(64, 86, 141), Color.White)
        {
        }
    }

    /// <summary>
    /// Theme that sets all of DockPanelSuite's factories to the plain controls in PlainControls.cs
    /// and keeps its colours in ColorPalette, where those controls read them.
    /// </summary>
    public abstract class PlainTheme : ThemeBase
    {
        protected PlainTheme(Color back, Color active, Color activeText, Color inactive, Color inactiveText)
        {
            Factory factory = new Factory(back, active, activeText, inactive, inactiveText);
            ColorPalette = new DockPanelColorPalette(factory);
            Extender.DockPaneSplitterControlFactory = factory;
            Extender.WindowSplitterControlFactory = factory;
            Extender.DockWindowFactory = factory;
            Extender.DockPaneCaptionFactory = factory;
            Extender.DockPaneStripFactory = factory;
            Extender.AutoHideStripFactory = factory;
            Extender.AutoHideWindowFactory = factory;
            Extender.DockIndicatorFactory = factory;
            Extender.DockOutlineFactory = factory;
            Extender.PaneIndicatorFactory = factory;
            Extender.PanelIndicatorFactory = factory;
        }

        private class Factory : IPaletteFactory,
            DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IWindowSplitterControlFactory,
            DockPanelExtender.IDockWindowFactory, DockPanelExtender.IDockPaneCaptionFactory,
            DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IAutoHideStripFactory,
            DockPanelExtender.IAutoHideWindowFactory, DockPanelExtender.IDockIndicatorFactory,
            DockPanelExtender.IDockOutlineFactory, DockPanelExtender.IPaneIndicatorFactory,
            DockPanelExtender.IPanelIndicatorFactory
        {
            private readonly Color _back, _active, _activeText, _inactive, _inactiveText;

            public Factory(Color back, Color active, Color activeText, Color inactive, Color inactiveText)
            {
                _back = back;
                _active = active;
                _activeText = activeText;
                _inactive = inactive;
                _inactiveText = inactiveText;
            }

            /// <summary>
            /// Only the palette entries that the plain controls read are set here. Every other
            /// entry keeps whatever DockPanelColorPalette starts with, whereas DockPanelSuite's
            /// packaged themes fill the palette from their own colour tables.
            /// </summary>
            public void Initialize(DockPanelColorPalette palette)
            {
                palette.MainWindowActive.Background = _back;
                palette.TabSelectedActive.Background = palette.ToolWindowCaptionActive.Background = _active;
                palette.TabSelectedActive.Text = palette.ToolWindowCaptionActive.Text = _activeText;
                palette.TabSelectedInactive.Background = palette.ToolWindowCaptionInactive.Background = _inactive;
                palette.TabSelectedInactive.Text = palette.ToolWindowCaptionInactive.Text = _inactiveText;
                palette.TabUnselected.Background = palette.AutoHideStripDefault.Background = _back;
                palette.TabUnselected.Text = palette.AutoHideStripDefault.Text = _back.GetBrightness() < 0.5 ? Color.White : Color.Black;
                palette.AutoHideStripDefault.Border = palette.DockTarget.Border = _inactive;
                palette.DockTarget.Background = _inactive;
                palette.DockTarget.GlyphArrow = _active;
            }

            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane)
            {
                return new DockPane.SplitterControlBase(pane) { BackColor = _back };
            }

            public SplitterBase CreateSplitterControl(ISplitterHost host)
            {
                return new PlainSplitter(host) { BackColor = _back };
            }

            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState)
            {
                return new PlainDockWindow(dockPanel, dockState);
            }

            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane)
            {
                return new PlainPaneCaption(pane);
            }

            public DockPaneStripBase CreateDockPaneStrip(DockPane pane)
            {
                return new PlainPaneStrip(pane);
            }

            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel)
            {
                return new PlainAutoHideStrip(panel);
            }

            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel)
            {
                return new PlainAutoHideWindow(panel);
            }

            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler dockDragHandler)
            {
                return new DockPanel.DockDragHandler.DockIndicator(dockDragHandler);
            }

            public DockOutlineBase CreateDockOutline()
            {
                return new PlainDockOutline(_active);
            }

            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme)
            {
                return new PlainDockTarget(theme, DockStyle.Left, DockStyle.Right, DockStyle.Top, DockStyle.Bottom, DockStyle.Fill);
            }

            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme)
            {
                return new PlainDockTarget(theme, style);
            }
        }
    }
}
