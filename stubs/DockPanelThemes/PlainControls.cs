// Stand-in for the DockPanelSuite theme packages (see PlainTheme.cs): the plain controls a theme
// supplies, written from DockPanelSuite 3.1.1's public API. Solid colours from the theme's
// ColorPalette and text; no images.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>Splitter of a dock window or of the auto-hide window; a drag resizes its host.</summary>
    internal class PlainSplitter : SplitterBase
    {
        private readonly ISplitterHost _host;

        public PlainSplitter(ISplitterHost host)
        {
            _host = host;
        }

        protected override int SplitterSize
        {
            get
            {
                Measures measures = _host.DockPanel.Theme.Measures;
                return _host.IsDockWindow ? measures.SplitterSize : measures.AutoHideSplitterSize;
            }
        }

        protected override void StartDrag()
        {
            _host.DockPanel.BeginDrag((ISplitterDragSource)_host, Parent.RectangleToScreen(Bounds));
        }
    }

    internal class PlainDockWindow : DockWindow
    {
        public PlainDockWindow(DockPanel dockPanel, DockState dockState)
            : base(dockPanel, dockState)
        {
        }
    }

    /// <summary>Window that slides out of the auto-hide strip: its splitter on the inner side, the pane in the rest.</summary>
    internal class PlainAutoHideWindow : DockPanel.AutoHideWindowControl
    {
        public PlainAutoHideWindow(DockPanel dockPanel)
            : base(dockPanel)
        {
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            switch (DockState)
            {
                case DockState.DockLeftAutoHide:
                    m_splitter.Dock = DockStyle.Right;
                    break;
                case DockState.DockRightAutoHide:
                    m_splitter.Dock = DockStyle.Left;
                    break;
                case DockState.DockTopAutoHide:
                    m_splitter.Dock = DockStyle.Bottom;
                    break;
                case DockState.DockBottomAutoHide:
                    m_splitter.Dock = DockStyle.Top;
                    break;
            }
            base.OnLayout(levent);
            // The base class leaves the pane at its first size (1x1).
            if (ActivePane != null)
                ActivePane.Bounds = DisplayingRectangle;
        }
    }

    /// <summary>Caption of a tool window pane: its text, an auto-hide button and a close button.</summary>
    internal class PlainPaneCaption : DockPaneCaptionBase
    {
        public PlainPaneCaption(DockPane pane)
            : base(pane)
        {
        }

        private Rectangle CloseBounds => new Rectangle(Width - Height, 0, Height, Height);

        private Rectangle AutoHideBounds => new Rectangle(Width - 2 * Height, 0, Height, Height);

        private bool CanClose => DockPane.ActiveContent != null && DockPane.ActiveContent.DockHandler.CloseButton
                                 && DockPane.ActiveContent.DockHandler.CloseButtonVisible;

        private bool CanAutoHide => DockPane.DockState != DockState.Float
                                    && DockPane.IsDockStateValid(DockHelper.ToggleAutoHideState(DockPane.DockState));

        protected override int MeasureHeight()
        {
            return Font.Height + 6;
        }

        protected override void OnRefreshChanges()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DockPanelColorPalette palette = DockPane.DockPanel.Theme.ColorPalette;
            ToolWindowCaptionPalette colors = DockPane.IsActivated ? palette.ToolWindowCaptionActive : palette.ToolWindowCaptionInactive;
            e.Graphics.Clear(colors.Background);
            TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, new Rectangle(4, 0, Width - 4 - 2 * Height, Height), colors.Text,
                TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            if (CanClose)
                DrawCross(e.Graphics, CloseBounds, colors.Text);
            if (CanAutoHide)
                DrawPin(e.Graphics, AutoHideBounds, colors.Text, DockHelper.IsDockStateAutoHide(DockPane.DockState));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && CanClose && CloseBounds.Contains(e.Location))
                DockPane.CloseActiveContent();
            else if (e.Button == MouseButtons.Left && CanAutoHide && AutoHideBounds.Contains(e.Location))
                DockPane.DockState = DockHelper.ToggleAutoHideState(DockPane.DockState);
            else
                base.OnMouseDown(e);
        }

        internal static void DrawCross(Graphics graphics, Rectangle bounds, Color color)
        {
            int margin = bounds.Height / 3;
            using (Pen pen = new Pen(color, 2))
            {
                graphics.DrawLine(pen, bounds.Left + margin, bounds.Top + margin, bounds.Right - margin, bounds.Bottom - margin);
                graphics.DrawLine(pen, bounds.Left + margin, bounds.Bottom - margin, bounds.Right - margin, bounds.Top + margin);
            }
        }

        private static void DrawPin(Graphics graphics, Rectangle bounds, Color color, bool sideways)
        {
            int third = bounds.Height / 3, half = bounds.Height / 2;
            using (Pen pen = new Pen(color))
            {
                if (sideways)
                {
                    graphics.DrawRectangle(pen, bounds.X + half, bounds.Y + half - 2, third, 4);
                    graphics.DrawLine(pen, bounds.X + third / 2, bounds.Y + half, bounds.X + half, bounds.Y + half);
                }
                else
                {
                    graphics.DrawRectangle(pen, bounds.X + half - 2, bounds.Y + third / 2, 4, third);
                    graphics.DrawLine(pen, bounds.X + half, bounds.Y + third / 2 + third, bounds.X + half, bounds.Bottom - third / 2);
                }
            }
        }
    }

    /// <summary>
    /// Tabs of a pane, as wide as their text and squeezed to fit. Document tabs always show, the
    /// active one with a close button; tool window tabs only when the pane holds more than one.
    /// </summary>
    internal class PlainPaneStrip : DockPaneStripBase
    {
        public PlainPaneStrip(DockPane pane)
            : base(pane)
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        private bool IsDocument => Appearance == DockPane.AppearanceStyle.Document;

        protected override int MeasureHeight()
        {
            return IsDocument || Tabs.Count > 1 ? Font.Height + 8 : 0;
        }

        /// <summary>
        /// Tabs here are squeezed to the strip's width and never scrolled, so bringing one into
        /// view needs only a repaint. DockPanelSuite's own document strip scrolls its tabs to show
        /// the requested one.
        /// </summary>
        protected override void EnsureTabVisible(IDockContent content)
        {
            Invalidate();
        }

        protected override void OnRefreshChanges()
        {
            Invalidate();
        }

        protected override int HitTest(Point point)
        {
            for (int i = 0; i < Tabs.Count; i++)
            {
                if (TabBounds(i).Contains(point))
                    return i;
            }
            return -1;
        }

        protected override Rectangle GetTabBounds(Tab tab)
        {
            return TabBounds(Tabs.IndexOf(tab));
        }

        /// <summary>
        /// Whatever the index, this gives the pane's whole client area in screen coordinates, so
        /// the drag outline has no tab shape. DockPanelSuite's document strip outlines the pane
        /// together with the dragged tab.
        /// </summary>
        public override GraphicsPath GetOutline(int index)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(DockPane.RectangleToScreen(DockPane.ClientRectangle));
            return path;
        }

        private Rectangle TabBounds(int index)
        {
            if (index < 0)
                return Rectangle.Empty;
            int[] widths = new int[Tabs.Count];
            int total = 0, left = 0;
            for (int i = 0; i < widths.Length; i++)
            {
                widths[i] = TextRenderer.MeasureText(Tabs[i].Content.DockHandler.TabText, Font).Width + (IsDocument ? Height + 8 : 12);
                total += widths[i];
            }
            for (int i = 0; i < widths.Length; i++)
            {
                if (total > Width)
                    widths[i] = widths[i] * Width / total;
                if (i < index)
                    left += widths[i];
            }
            return new Rectangle(left, 0, widths[index], Height);
        }

        private Rectangle CloseBounds(Rectangle tab)
        {
            return new Rectangle(tab.Right - Height, tab.Top, Height, Height);
        }

        private bool HasCloseButton(IDockContent content)
        {
            return IsDocument && content == DockPane.ActiveContent && content.DockHandler.CloseButton && content.DockHandler.CloseButtonVisible;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DockPanelColorPalette palette = DockPane.DockPanel.Theme.ColorPalette;
            e.Graphics.Clear(palette.MainWindowActive.Background);
            using (Pen border = new Pen(palette.AutoHideStripDefault.Border))
            {
                for (int i = 0; i < Tabs.Count; i++)
                {
                    IDockContent content = Tabs[i].Content;
                    Rectangle bounds = TabBounds(i);
                    TabPalette selected = DockPane.IsActivated || DockPane.IsActiveDocumentPane ? palette.TabSelectedActive : palette.TabSelectedInactive;
                    Color back = content == DockPane.ActiveContent ? selected.Background : palette.TabUnselected.Background;
                    Color fore = content == DockPane.ActiveContent ? selected.Text : palette.TabUnselected.Text;
                    using (Brush brush = new SolidBrush(back))
                        e.Graphics.FillRectangle(brush, bounds);
                    e.Graphics.DrawRectangle(border, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                    Rectangle text = new Rectangle(bounds.X + 4, bounds.Y, bounds.Width - (IsDocument ? Height + 4 : 8), bounds.Height);
                    TextRenderer.DrawText(e.Graphics, content.DockHandler.TabText, Font, text, fore,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
                    if (HasCloseButton(content))
                        PlainPaneCaption.DrawCross(e.Graphics, CloseBounds(bounds), fore);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            int index = HitTest(e.Location);
            if (e.Button == MouseButtons.Left && index >= 0 && HasCloseButton(Tabs[index].Content) && CloseBounds(TabBounds(index)).Contains(e.Location))
            {
                TryCloseTab(index);
                return;
            }
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || index < 0 || index >= Tabs.Count)
                return;
            Tabs[index].Content.DockHandler.Activate();
            // Under Mono no focus hook tells the dock panel of the change, so ActiveDocument would
            // keep the old tab; resuming its layout makes it read the pane's active content again.
            DockPane.DockPanel.SuspendLayout(true);
            DockPane.DockPanel.ResumeLayout(true, true);
        }
    }

    /// <summary>Tabs of auto-hidden contents along the dock panel's edges; vertical text on the left and right.</summary>
    internal class PlainAutoHideStrip : AutoHideStripBase
    {
        private static readonly DockState[] States =
        {
            DockState.DockTopAutoHide, DockState.DockBottomAutoHide, DockState.DockLeftAutoHide, DockState.DockRightAutoHide
        };

        public PlainAutoHideStrip(DockPanel panel)
            : base(panel)
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            // The panel sends its dock windows to the back when it orders them; each of its
            // layouts puts the strip behind them again.
            panel.Layout += (sender, e) => SendToBack();
        }

        protected override int MeasureHeight()
        {
            return Font.Height + 6;
        }

        protected override void OnRefreshChanges()
        {
            Invalidate();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // The strip spans the whole dock panel; under Mono it covers the docked windows unless
            // it lies behind them.
            SendToBack();
        }

        private static bool IsVertical(DockState state)
        {
            return state == DockState.DockLeftAutoHide || state == DockState.DockRightAutoHide;
        }

        private List<KeyValuePair<Tab, Rectangle>> LayoutTabs()
        {
            List<KeyValuePair<Tab, Rectangle>> result = new List<KeyValuePair<Tab, Rectangle>>();
            foreach (DockState state in States)
            {
                Rectangle strip = GetTabStripRectangle(state);
                PaneCollection panes = GetPanes(state);
                int offset = 0;
                for (int p = 0; p < panes.Count; p++)
                {
                    for (int t = 0; t < panes[p].AutoHideTabs.Count; t++)
                    {
                        Tab tab = panes[p].AutoHideTabs[t];
                        int length = TextRenderer.MeasureText(tab.Content.DockHandler.TabText, Font).Width + 12;
                        result.Add(new KeyValuePair<Tab, Rectangle>(tab, IsVertical(state)
                            ? new Rectangle(strip.X, strip.Y + offset, strip.Width, length)
                            : new Rectangle(strip.X + offset, strip.Y, length, strip.Height)));
                        offset += length;
                    }
                    offset += 8;
                }
            }
            return result;
        }

        protected override IDockContent HitTest(Point point)
        {
            foreach (KeyValuePair<Tab, Rectangle> tab in LayoutTabs())
            {
                if (tab.Value.Contains(point))
                    return tab.Key.Content;
            }
            return null;
        }

        protected override Rectangle GetTabBounds(Tab tab)
        {
            return LayoutTabs().Find(item => item.Key == tab).Value;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DockPanelColorPalette palette = DockPanel.Theme.ColorPalette;
            e.Graphics.Clear(palette.MainWindowActive.Background);
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap) { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
            using (Pen border = new Pen(palette.AutoHideStripDefault.Border))
            {
                foreach (KeyValuePair<Tab, Rectangle> tab in LayoutTabs())
                {
                    bool active = tab.Key.Content == DockPanel.ActiveAutoHideContent;
                    Rectangle bounds = tab.Value;
                    using (Brush back = new SolidBrush(active ? palette.TabSelectedActive.Background : palette.AutoHideStripDefault.Background))
                    using (Brush fore = new SolidBrush(active ? palette.TabSelectedActive.Text : palette.AutoHideStripDefault.Text))
                    {
                        e.Graphics.FillRectangle(back, bounds);
                        e.Graphics.DrawRectangle(border, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                        GraphicsState saved = e.Graphics.Save();
                        // Mono clips text drawn with StringFormatFlags.DirectionVertical: turn the
                        // graphics instead.
                        if (IsVertical(tab.Key.Content.DockHandler.DockState))
                        {
                            e.Graphics.TranslateTransform(bounds.Right, bounds.Top);
                            e.Graphics.RotateTransform(90);
                            bounds = new Rectangle(0, 0, bounds.Height, bounds.Width);
                        }
                        e.Graphics.DrawString(tab.Key.Content.DockHandler.TabText, Font, fore, bounds, format);
                        e.Graphics.Restore(saved);
                    }
                }
            }
        }
    }

    /// <summary>Half-transparent window that shows where a dragged window would go.</summary>
    internal class PlainDockOutline : DockOutlineBase
    {
        private readonly DragForm _form;

        public PlainDockOutline(Color color)
        {
            _form = new DragForm { BackgroundColor = color, Opacity = 0.5 };
        }

        protected override void OnShow()
        {
            Rectangle area = FloatWindowBounds;
            if (DockTo != null)
            {
                DockPanel dockPanel = DockTo as DockPanel;
                area = DockTo.RectangleToScreen(dockPanel != null ? dockPanel.DockArea : DockTo.ClientRectangle);
                int halfWidth = area.Width / 2, halfHeight = area.Height / 2;
                switch (Dock)
                {
                    case DockStyle.Left:
                        area.Width = halfWidth;
                        break;
                    case DockStyle.Right:
                        area.X += halfWidth;
                        area.Width -= halfWidth;
                        break;
                    case DockStyle.Top:
                        area.Height = halfHeight;
                        break;
                    case DockStyle.Bottom:
                        area.Y += halfHeight;
                        area.Height -= halfHeight;
                        break;
                }
            }
            _form.Bounds = area;
            _form.Show(false);
        }

        protected override void OnClose()
        {
            _form.Hide();
        }
    }

    /// <summary>
    /// Drop target shown while dragging a window: one square for a panel edge, or a cross of five
    /// squares (left, right, top, bottom, fill) over a pane. Each square marks its side.
    /// </summary>
    internal class PlainDockTarget : Control, DockPanel.IPaneIndicator, DockPanel.IPanelIndicator
    {
        private const int Cell = 32;

        private readonly ThemeBase _theme;
        private readonly Dictionary<DockStyle, Rectangle> _cells = new Dictionary<DockStyle, Rectangle>();
        private DockStyle _status = DockStyle.None;

        public PlainDockTarget(ThemeBase theme, params DockStyle[] styles)
        {
            _theme = theme;
            foreach (DockStyle style in styles)
            {
                int column = styles.Length == 1 || style == DockStyle.Left ? 0 : style == DockStyle.Right ? 2 : 1;
                int row = styles.Length == 1 || style == DockStyle.Top ? 0 : style == DockStyle.Bottom ? 2 : 1;
                _cells[style] = new Rectangle(column * Cell, row * Cell, Cell, Cell);
            }
            Size = new Size(styles.Length == 1 ? Cell : 3 * Cell, styles.Length == 1 ? Cell : 3 * Cell);
            Region = new Region(DisplayingGraphicsPath);
        }

        public GraphicsPath DisplayingGraphicsPath
        {
            get
            {
                GraphicsPath path = new GraphicsPath();
                foreach (Rectangle cell in _cells.Values)
                    path.AddRectangle(cell);
                return path;
            }
        }

        public DockStyle Status
        {
            get { return _status; }
            set
            {
                _status = value;
                Invalidate();
            }
        }

        public DockStyle HitTest(Point pt)
        {
            Point point = PointToClient(pt);
            foreach (KeyValuePair<DockStyle, Rectangle> cell in _cells)
            {
                if (Visible && cell.Value.Contains(point))
                    return cell.Key;
            }
            return DockStyle.None;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DockTargetPalette palette = _theme.ColorPalette.DockTarget;
            foreach (KeyValuePair<DockStyle, Rectangle> cell in _cells)
            {
                bool hot = cell.Key == _status;
                Rectangle mark = Rectangle.Inflate(cell.Value, -6, -6);
                if (cell.Key == DockStyle.Left || cell.Key == DockStyle.Right)
                    mark = new Rectangle(cell.Key == DockStyle.Left ? mark.X : mark.Right - mark.Width / 3, mark.Y, mark.Width / 3, mark.Height);
                if (cell.Key == DockStyle.Top || cell.Key == DockStyle.Bottom)
                    mark = new Rectangle(mark.X, cell.Key == DockStyle.Top ? mark.Y : mark.Bottom - mark.Height / 3, mark.Width, mark.Height / 3);
                using (Brush back = new SolidBrush(hot ? palette.GlyphArrow : palette.Background))
                using (Brush fore = new SolidBrush(hot ? palette.Background : palette.GlyphArrow))
                using (Pen border = new Pen(palette.Border))
                {
                    e.Graphics.FillRectangle(back, cell.Value);
                    e.Graphics.DrawRectangle(border, cell.Value.X, cell.Value.Y, Cell - 1, Cell - 1);
                    e.Graphics.FillRectangle(fore, mark);
                }
            }
        }
    }
}
