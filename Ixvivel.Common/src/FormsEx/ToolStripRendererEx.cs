/*
 * Paints tool strips and menus with flat white backgrounds and small rounded gradient highlights,
 * using the fixed blue palette of ToolStripColorTable in place of the system colours. Buttons,
 * split buttons and menu items get a highlight only when they are selected, pressed, checked or on
 * a drop-down; every other state falls back to the ToolStripProfessionalRenderer drawing.
 * RoundRect builds the rounded outlines each override fills and strokes. DrawSeparator adds the
 * divider inside an active split button. Each override creates its own brushes and paths per paint
 * call, so nothing is shared between calls except the colour table.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ixvivel.Common.FormsEx
{
    public class ToolStripRendererEx : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// Typed reference to the colour table. The TopLevelMenuItem colours are extra properties,
        /// not overrides, so they are reachable only through this field, not through ColorTable.
        /// </summary>
        private readonly ToolStripColorTable _colorTable;

        /// <summary>
        /// The base stores the table passed here and returns it from ColorTable, so the cast in the
        /// body always succeeds. Rounded edges are turned off for the strip itself.
        /// </summary>
        public ToolStripRendererEx() : base(new ToolStripColorTable())
        {
            RoundedEdges = false;
            _colorTable = (ToolStripColorTable) ColorTable;
        }

        /// <summary>
        /// Draws a 1-pixel vertical gradient line at the horizontal middle of contentRect, inset 5
        /// pixels from the top and 6 from the bottom, then a 3-pixel-wide half-transparent white
        /// outline around it. For example, Top 0 and Height 22 give a line from y 5 to 16.
        /// Rectangles shorter than 12 pixels draw nothing.
        /// </summary>
        private static void DrawSeparator(Graphics g, Rectangle contentRect)
        {
            var xMid = contentRect.Left + contentRect.Width/2;
            var yTop = contentRect.Top + 5;
            var yBottom = contentRect.Bottom - 6;

            if (yBottom - yTop < 1) return;

            var vGradient1 = new Point(xMid, yTop);
            var vGradient2 = new Point(xMid, yBottom);
            var vColor = Color.FromArgb(255, 174, 191, 211);
            var vColor2 = Color.FromArgb(255, 165, 184, 208);

            using (var br = new LinearGradientBrush(vGradient1, vGradient2, vColor, vColor2))
            {
                g.FillRectangle(br, new Rectangle(xMid, yTop, 1, yBottom - yTop));
            }
            g.DrawRectangle(new Pen(Color.FromArgb(128, 255, 255, 255)), xMid - 1, yTop - 1, 2, yBottom - yTop + 1);
        }

        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            // Selected is tested first, so the cast to ToolStripButton is reached only for
            // unselected items.
            if (e.Item.Selected || ((ToolStripButton) e.Item).Checked)
            {
                // r is the full item less one pixel, and r2 is inset one more pixel; both the fill
                // and the border below use path2.
                var r = new Rectangle(0, 0, e.Item.Width - 1, e.Item.Height - 1);
                var r2 = new Rectangle(1, 1, e.Item.Width - 2, e.Item.Height - 2);
                var path = RoundRect(r.X, r.Y, r.Width, r.Height, 2, 0);
                var path2 = RoundRect(r2.X, r2.Y, r2.Width, r2.Height, 2, 0);
                Color c1, c2, c3;
                // A pressed button uses the pressed gradient; otherwise the hover gradient is
                // used. ButtonPressedHighlightBorder is not overridden in ToolStripColorTable, so
                // that border comes from the base table.
                if (e.Item.Pressed)
                {
                    //figure out which colours to use (pressed down or selected but not pressed?)
                    c1 = ColorTable.ButtonPressedGradientBegin;
                    c2 = ColorTable.ButtonPressedGradientEnd;
                    c3 = ColorTable.ButtonPressedBorder;
                }
                else
                {
                    c1 = ColorTable.ButtonSelectedGradientBegin;
                    c2 = ColorTable.ButtonSelectedGradientEnd;
                    c3 = ColorTable.ButtonPressedHighlightBorder;
                }
                //fill the interior
                var b = new LinearGradientBrush(r2, c1, c2, LinearGradientMode.Vertical);
                var p = new Pen(c3); //fill the border
                e.Graphics.FillPath(b, path2);
                e.Graphics.DrawPath(p, path2);
                path.Dispose();
                path2.Dispose();
                b.Dispose();
                p.Dispose();
            }
            else
            {
                base.OnRenderButtonBackground(e);
            }
        }

        /// <summary>
        /// Clears the clip area to white, then draws a white line at the margin's last column and a
        /// light grey line one column to its left, replacing the base margin gradient.
        /// </summary>
        protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
        {
            e.Graphics.Clear(Color.White);
            var vPenW = new Pen(Color.FromArgb(255, 255, 255), 1);
            var vPenG = new Pen(Color.FromArgb(226, 227, 227));
            e.Graphics.DrawLine(vPenW,
                new Point(e.AffectedBounds.Width - 1, 0), new Point(e.AffectedBounds.Width - 1, e.AffectedBounds.Height));
            e.Graphics.DrawLine(vPenG,
                new Point(e.AffectedBounds.Width - 2, 0), new Point(e.AffectedBounds.Width - 2, e.AffectedBounds.Height));
            vPenW.Dispose();
            vPenG.Dispose();
        }

        /// <summary>
        /// The fill rectangle extends 2 pixels left and up and the border rectangle 1 pixel, but
        /// both keep the right and bottom edges of the image. For example, a 16×16 image at (4,3)
        /// gives fill (2,1,18,18) and border (3,2,17,17). The gradient fills the smaller path, the
        /// border strokes the larger one, and the image is drawn last so it stays on top.
        /// </summary>
        protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
        {
            var rFill = new Rectangle(
                e.ImageRectangle.X - 2,
                e.ImageRectangle.Y - 2,
                e.ImageRectangle.Width + 2,
                e.ImageRectangle.Height + 2
                );
            var rBorder = new Rectangle(
                e.ImageRectangle.X - 1,
                e.ImageRectangle.Y - 1,
                e.ImageRectangle.Width + 1,
                e.ImageRectangle.Height + 1
                );
            var pathFill = RoundRect(rFill.X, rFill.Y, rFill.Width, rFill.Height, 2, 0);
            var pathBorder = RoundRect(rBorder.X, rBorder.Y, rBorder.Width, rBorder.Height, 2, 0);

            var b = new LinearGradientBrush(rBorder,
                ColorTable.MenuItemSelectedGradientBegin,
                ColorTable.MenuItemSelectedGradientEnd,
                LinearGradientMode.Vertical);
            var p = new Pen(ColorTable.MenuItemBorder);

            e.Graphics.FillPath(b, pathBorder);
            e.Graphics.DrawPath(p, pathFill);

            e.Graphics.DrawImage(e.Image, e.ImageRectangle);

            pathFill.Dispose();
            pathBorder.Dispose();
            b.Dispose();
            p.Dispose();
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            // For a 100×22 item, r is (2,1,96,19) and r2 is (3,2,95,18). The gradient fills r2 and
            // the border strokes r.
            var r = new Rectangle(2, 1, e.Item.Width - 4, e.Item.Height - 3);
            var r2 = new Rectangle(3, 2, e.Item.Width - 5, e.Item.Height - 4);

            //where will the rendering occur?
            if (e.Item.IsOnDropDown)
            {
                Color c1, c2, c3;
                GraphicsPath path, path2;
                LinearGradientBrush b;

                if (e.Item.Selected && e.Item.Enabled)
                {
                    //if selected and enabled
                    c1 = Color.FromArgb(255, ColorTable.MenuItemSelectedGradientBegin);
                    c2 = Color.FromArgb(240, ColorTable.MenuItemSelectedGradientEnd);
                    c3 = ColorTable.MenuItemBorder;
                }
                else
                {
                    //if disabled and selected
                    if (!e.Item.Enabled && e.Item.Selected)
                    {
                        c1 = Color.Transparent;
                        c2 = Color.Transparent;
                        c3 = ColorTable.MenuItemBorder;
                    }
                    else
                    {
                        //fill the menu beside the image margin so we get a seamless join
                        const int wBarWidth = 25;
                        var vRect = new Rectangle(wBarWidth, 0, e.Item.Width - wBarWidth, e.Item.Height);
                        e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(240, 240, 240)), vRect);
                        return;
                    }
                }

                path = RoundRect(r2.X, r2.Y, r2.Width, r2.Height, 2, 0);
                path2 = RoundRect(r.X, r.Y, r.Width, r.Height, 2, 0);
                b = new LinearGradientBrush(r2, c1, c2, LinearGradientMode.Vertical);
                var p = new Pen(c3);
                e.Graphics.FillPath(b, path);
                e.Graphics.DrawPath(p, path2);
                b.Dispose();
                path.Dispose();
                path2.Dispose();
            }
            else if (e.Item.Selected || e.Item.IsOnDropDown || e.Item.Pressed)
            {
                var path = RoundRect(0, 0, e.Item.Width - 1, e.Item.Height - 1, 2, 0);
                var path2 = RoundRect(1, 1, e.Item.Width - 2, e.Item.Height - 2, 2, 0);
                var r3 = new Rectangle(1, 1, e.Item.Width - 2, e.Item.Height - 2);
                // For a disabled item both gradient ends are transparent, so only the
                // MenuItemBorder outline shows.
                var c2 = e.Item.Enabled
                    ? Color.FromArgb(255, _colorTable.TopLevelMenuItemSelectedGradientBegin)
                    : Color.Transparent;
                var c3 = e.Item.Enabled
                    ? Color.FromArgb(240, _colorTable.TopLevelMenuItemSelectedGradientEnd)
                    : Color.Transparent;
                var b = new LinearGradientBrush(r3, c2, c3, LinearGradientMode.Vertical);
                var p = new Pen(ColorTable.MenuItemBorder);
                e.Graphics.FillPath(b, path2);
                e.Graphics.DrawPath(p, path);
                path.Dispose();
                path2.Dispose();
                b.Dispose();
                p.Dispose();
            }
            else
            {
                base.OnRenderMenuItemBackground(e);
            }
        }

        /// <summary>
        /// Only horizontal separators inside a ToolStripDropDownMenu are custom drawn: a grey fill
        /// from x 23, then a grey line at y 0 and a white line at y 1 beneath it. Vertical
        /// separators and those on other strips use the base drawing.
        /// </summary>
        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            var vPenW = new Pen(Color.FromArgb(255, 255, 255), 1);
            var vPenG = new Pen(Color.FromArgb(226, 227, 227));
            if (e.Vertical)
            {
                base.OnRenderSeparator(e);
            }
            else
            {
                if (!(e.ToolStrip is ToolStripDropDownMenu))
                {
                    base.OnRenderSeparator(e);
                }
                else
                {
                    //draw a separator beside the image margin
                    var vBarRect = new Rectangle(new Point(23, 0), new Size(e.Item.Width - 23,
                        e.Item.Width));
                    e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(240, 240, 240)), vBarRect);
                    e.Graphics.DrawLine(vPenG,
                        new Point(23, 0), new Point(e.Item.Width, 0));
                    e.Graphics.DrawLine(vPenW,
                        new Point(23, 1), new Point(e.Item.Width, 1));
                }
            }
            vPenW.Dispose();
            vPenG.Dispose();
        }

        protected override void OnRenderSplitButtonBackground(ToolStripItemRenderEventArgs e)
        {
            // Split buttons are highlighted also when they are on a drop-down or on the overflow.
            if (e.Item.Selected || e.Item.IsOnDropDown || e.Item.IsOnOverflow || e.Item.Pressed)
            {
                var r = new Rectangle(0, 0, e.Item.Width - 1, e.Item.Height - 1);
                var r2 = new Rectangle(1, 1, e.Item.Width - 2, e.Item.Height - 2);
                var path = RoundRect(r.X, r.Y, r.Width, r.Height, 2, 0);
                var path2 = RoundRect(r2.X, r2.Y, r2.Width, r2.Height, 2, 0);
                Color c1, c2, c3;
                //figure out which item we are on
                var vSplit = (ToolStripSplitButton) e.Item;
                // ButtonPressed covers a press on the main part, while Pressed reflects the
                // drop-down part; either one selects the pressed colours.
                if (vSplit.Pressed || vSplit.ButtonPressed)
                {
                    //figure out which colours to use (pressed down or selected but not pressed?)
                    c1 = ColorTable.ButtonPressedGradientBegin;
                    c2 = ColorTable.ButtonPressedGradientEnd;
                    c3 = ColorTable.ButtonPressedBorder;
                }
                else
                {
                    c1 = ColorTable.ButtonSelectedGradientBegin;
                    c2 = ColorTable.ButtonSelectedGradientEnd;
                    c3 = ColorTable.ButtonPressedHighlightBorder;
                }
                //fill the interior
                var b = new LinearGradientBrush(r2, c1, c2, LinearGradientMode.Vertical);
                var p = new Pen(c3); // fill the border
                e.Graphics.FillPath(b, path2);
                e.Graphics.DrawPath(p, path2);
                // The arrow is always drawn white inside the drop-down part of the button.
                DrawArrow(new ToolStripArrowRenderEventArgs(e.Graphics,
                    e.Item, vSplit.DropDownButtonBounds, Color.White, ArrowDirection.Down));
                if (vSplit.Selected || vSplit.Pressed)
                {
                    // A width of 1 makes DrawSeparator place the divider exactly on the left edge
                    // of the drop-down part.
                    DrawSeparator(e.Graphics,
                        new Rectangle(vSplit.DropDownButtonBounds.Left,
                            vSplit.DropDownButtonBounds.Top,
                            1,
                            vSplit.DropDownButtonBounds.Height));
                }
                path.Dispose();
                path2.Dispose();
                b.Dispose();
                p.Dispose();
            }
            else
            {
                base.OnRenderSplitButtonBackground(e);
            }
        }

        /// <summary>
        /// A flat fill with the strip's BackColor replaces the base gradient background.
        /// </summary>
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            e.Graphics.Clear(e.ToolStrip.BackColor);
        }

        /// <summary>
        /// Adds four quarter arcs of diameter 2×radius at the corners, clockwise from the top-left,
        /// and CloseFigure joins them with straight edges. lw insets the left, right and bottom
        /// arcs but not the top one. For example, (0,0,20,10) with radius 2 places 4×4 arcs at
        /// (0,0), (16,0), (16,6) and (0,6).
        /// </summary>
        private static GraphicsPath RoundRect(int x, int y,
                                              int width, int height,
                                              int radius, int lw)
        {
            var gp = new GraphicsPath();
            var diameter = radius*2;

            gp.AddArc(x + lw, y, diameter, diameter, 180, 90); //top-left corners
            gp.AddArc(x + (width - diameter - lw), y, diameter, diameter, 270, 90); //top-right corners
            gp.AddArc(x + (width - diameter - lw), y + (height - diameter - lw), diameter, diameter, 360, 90);
            gp.AddArc(x + lw, y + (height - diameter - lw), diameter, diameter, 90, 90); //bottom-left corners
            gp.CloseFigure();
            return gp;
        }
    }

    /// <summary>
    /// Fixed palette for ToolStripRendererEx. The image margin, menu strip and tool strip gradients
    /// are plain white, and the button Middle colours are transparent.
    /// </summary>
    internal class ToolStripColorTable : ProfessionalColorTable
    {
        public override Color ButtonPressedBorder
        {
            get { return Color.FromArgb(51, 153, 255); }
        }

        public override Color ButtonPressedGradientBegin
        {
            get { return Color.FromArgb(215, 234, 253); }
        }

        public override Color ButtonPressedGradientEnd
        {
            get { return Color.FromArgb(149, 200, 252); }
        }

        public override Color ButtonPressedGradientMiddle
        {
            get { return Color.Transparent; }
        }

        public override Color ButtonSelectedBorder
        {
            get { return Color.FromArgb(123, 176, 229); }
        }

        public override Color ButtonSelectedGradientBegin
        {
            get { return Color.FromArgb(238, 244, 251); }
        }

        public override Color ButtonSelectedGradientEnd
        {
            get { return Color.FromArgb(193, 216, 241); }
        }

        public override Color ButtonSelectedGradientMiddle
        {
            get { return Color.Transparent; }
        }

        public override Color ImageMarginGradientBegin
        {
            get { return Color.FromArgb(255, 255, 255); }
        }

        public override Color ImageMarginGradientEnd
        {
            get { return Color.FromArgb(255, 255, 255); }
        }

        public override Color ImageMarginGradientMiddle
        {
            get { return Color.FromArgb(255, 255, 255); }
        }

        public override Color MenuBorder
        {
            get { return Color.FromArgb(125, 177, 229); }
        }

        public override Color MenuItemBorder
        {
            get { return Color.FromArgb(125, 177, 229); }
        }

        public override Color MenuItemPressedGradientBegin
        {
            get { return Color.FromArgb(255, 255, 255); }
        }

        public override Color MenuItemPressedGradientEnd
        {
            get { return Color.FromArgb(210, 228, 247); }
        }

        /// <summary>
        /// White with zero alpha, so this middle stop is fully transparent.
        /// </summary>
        public override Color MenuItemPressedGradientMiddle
        {
            get { return Color.FromArgb(0, 255, 255, 255); }
        }

        public override Color MenuItemSelected
        {
            get { return Color.FromArgb(216, 226, 237); }
        }

        public override Color MenuItemSelectedGradientBegin
        {
            get { return Color.FromArgb(232, 236, 239); }
        }

        public override Color MenuItemSelectedGradientEnd
        {
            get { return Color.FromArgb(200, 217, 233); }
        }

        public override Color MenuStripGradientBegin
        {
            get { return Color.FromArgb(255, 255, 255); }
        }

        public override Color MenuStripGradientEnd
        {
            get { return Color.FromArgb(255, 255, 255); }
        }

        public override Color ToolStripGradientBegin
        {
            get { return Color.FromArgb(255, 255, 255); }
        }

        public override Color ToolStripGradientEnd
        {
            get { return Color.FromArgb(255, 255, 255); }
        }

        public override Color ToolStripGradientMiddle
        {
            get { return Color.FromArgb(255, 255, 255); }
        }

        /// <summary>
        /// Uses the same colours as the menu item selection gradient. It is read only by the
        /// top-level branch of OnRenderMenuItemBackground.
        /// </summary>
        public Color TopLevelMenuItemSelectedGradientBegin
        {
            get { return Color.FromArgb(232, 236, 239); }
        }

        public Color TopLevelMenuItemSelectedGradientEnd
        {
            get { return Color.FromArgb(200, 217, 233); }
        }
    }
}
