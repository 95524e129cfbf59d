using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ixvivel.Common.FormsEx
{
    /// <summary>
    /// ToolStripTextBox that takes the width its tool strip leaves free.
    /// </summary>
    public class ToolStripSpringTextBox : ToolStripTextBox
    {
        public override Size GetPreferredSize(Size constrainingSize)
        {
            // On the overflow, without an owner or on a vertical strip, the box keeps its default
            // size.
            if (IsOnOverflow || Owner == null || Owner.Orientation == Orientation.Vertical)
                return DefaultSize;

            // The box starts from the strip's full display width, less its own margin, the
            // overflow button and every other visible item on the strip.
            int width = Owner.DisplayRectangle.Width - Margin.Horizontal;
            if (Owner.OverflowButton.Visible)
                width -= Owner.OverflowButton.Width + Owner.OverflowButton.Margin.Horizontal;

            foreach (ToolStripItem item in Owner.Items)
            {
                if (item != this && item.Available && !item.IsOnOverflow)
                    width -= item.Width + item.Margin.Horizontal;
            }

            // The box is never narrower than its default width. The height stays the base height.
            return new Size(Math.Max(width, DefaultSize.Width), base.GetPreferredSize(constrainingSize).Height);
        }
    }
}
