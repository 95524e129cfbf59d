// Stand-in for the DevComponents DotNetBar controls the program uses (LabelX, ButtonX, TextBoxX,
// CheckBoxX, ComboBoxEx, ProgressBarX, Line, ReflectionImage). Each derives from the WinForms
// control it resembles and does that control's work; written from the program's calls.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// A label whose text may carry simple markup such as &lt;b&gt;; the tags are not shown and
    /// &lt;b&gt; draws the text bold.
    /// </summary>
    public class LabelX : Label
    {
        private StringAlignment _textLineAlignment = StringAlignment.Center;
        private bool _wordWrap;

        /// <summary>
        /// Nothing in this stub reads this style, so its settings change nothing on screen.
        /// DotNetBar's LabelX paints the background and border that the style describes.
        /// </summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public eDotNetBarStyle Style { get; set; }

        public StringAlignment TextLineAlignment
        {
            get { return _textLineAlignment; }
            set { _textLineAlignment = value; Invalidate(); }
        }

        public bool WordWrap
        {
            get { return _wordWrap; }
            set { _wordWrap = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var bounds = ClientRectangle;
            if (Image != null)
            {
                e.Graphics.DrawImage(Image, bounds.X, bounds.Y + (bounds.Height - Image.Height) / 2, Image.Width, Image.Height);
                bounds = new Rectangle(bounds.X + Image.Width + 2, bounds.Y, Math.Max(0, bounds.Width - Image.Width - 2), bounds.Height);
            }

            var text = Text ?? string.Empty;
            // One <b> anywhere makes the whole text bold, and every other tag is simply dropped.
            // DotNetBar's markup bolds only the enclosed span and also renders other tags, such as
            // <i> and <font>.
            var bold = text.IndexOf("<b>", StringComparison.OrdinalIgnoreCase) >= 0;
            text = Regex.Replace(text, "<[^>]+>", string.Empty);

            var flags = TextFormatFlags.NoPrefix;
            flags |= _wordWrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
            switch (_textLineAlignment)
            {
                case StringAlignment.Near: flags |= TextFormatFlags.Top; break;
                case StringAlignment.Far: flags |= TextFormatFlags.Bottom; break;
                default: flags |= TextFormatFlags.VerticalCenter; break;
            }
            if ((TextAlign & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
                flags |= TextFormatFlags.HorizontalCenter;
            else if ((TextAlign & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
                flags |= TextFormatFlags.Right;

            var color = Enabled ? ForeColor : SystemColors.GrayText;
            if (bold)
            {
                using (var font = new Font(Font, FontStyle.Bold))
                    TextRenderer.DrawText(e.Graphics, text, font, bounds, color, flags);
            }
            else
            {
                TextRenderer.DrawText(e.Graphics, text, Font, bounds, color, flags);
            }
        }
    }

    /// <summary>
    /// A button; with sub items it drops them down as a menu, on a click of its arrow or, with
    /// AutoExpandOnClick, on any click, and a chosen item raises its own Click.
    /// </summary>
    public class ButtonX : Button
    {
        private const int ArrowWidth = 14;
        private eButtonTextAlignment _textAlignment;
        private bool _pressedOnArrow;
        private ContextMenuStrip _dropDown;

        public bool AutoExpandOnClick { get; set; }

        public eButtonColor ColorTable { get; set; }

        public eDotNetBarStyle Style { get; set; }

        public SubItemsCollection SubItems { get; } = new SubItemsCollection(null);

        public eButtonTextAlignment TextAlignment
        {
            get { return _textAlignment; }
            // Every value aligns the text left here, so the argument only changes what the getter
            // returns. DotNetBar's ButtonX centres or right-aligns its text for those values.
            set
            {
                _textAlignment = value;
                TextAlign = ContentAlignment.MiddleLeft;
            }
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            _pressedOnArrow = mevent.X >= Width - ArrowWidth;
            base.OnMouseDown(mevent);
        }

        protected override void OnClick(EventArgs e)
        {
            if (SubItems.Count > 0 && (AutoExpandOnClick || _pressedOnArrow))
            {
                _pressedOnArrow = false;
                Expand();
                return;
            }
            base.OnClick(e);
        }

        private void Expand()
        {
            if (_dropDown == null)
                _dropDown = new ContextMenuStrip();
            _dropDown.Items.Clear();
            foreach (var item in SubItems)
            {
                if (!item.Visible)
                    continue;
                var subItem = item;
                _dropDown.Items.Add(subItem.Text, subItem.Image, (sender, args) => subItem.RaiseClick());
            }
            _dropDown.Show(this, new Point(0, Height));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _dropDown?.Dispose();
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (SubItems.Count == 0)
                return;
            var x = Width - ArrowWidth / 2 - 3;
            var y = Height / 2;
            using (var brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
            {
                pevent.Graphics.FillPolygon(brush, new[] { new Point(x - 3, y - 1), new Point(x + 4, y - 1), new Point(x, y + 3) });
            }
        }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>
    /// A text box that can show a custom button over its right edge (ButtonCustom) and raises
    /// ButtonCustomClick when it is pressed. The button is a sibling laid over the box, because
    /// Mono's text box paints over child controls.
    /// </summary>
    public class TextBoxX : TextBox
    {
        private const int CustomButtonWidth = 22;
        private readonly ToolTip _toolTip = new ToolTip();
        private Button _customButton;

        public TextBoxX()
        {
            ButtonCustom = new InputButtonSettings(UpdateCustomButton);
            // This setting gets no update callback, so making it visible shows nothing, unlike
            // DotNetBar's TextBoxX, which shows a second custom button.
            ButtonCustom2 = new InputButtonSettings();
            EventHandler place = (sender, args) => PlaceCustomButton();
            ParentChanged += place;
            LocationChanged += place;
            SizeChanged += place;
            VisibleChanged += place;
            EnabledChanged += place;
        }

        public event EventHandler ButtonCustomClick;

        public ElementStyle Border { get; } = new ElementStyle();

        public InputButtonSettings ButtonCustom { get; }

        public InputButtonSettings ButtonCustom2 { get; }

        public bool PreventEnterBeep { get; set; }

        private void UpdateCustomButton()
        {
            if (_customButton == null)
            {
                if (!ButtonCustom.Visible)
                    return;
                // A smaller font, because a button as low as the box shows no text in the box's font.
                _customButton = new Button { Cursor = Cursors.Default, TabStop = false, Font = new Font(Font.FontFamily, Font.Size * 0.8f) };
                _customButton.Click += (sender, args) => OnButtonCustomClick(EventArgs.Empty);
            }
            _customButton.Text = ButtonCustom.Image == null ? ButtonCustom.Text : string.Empty;
            _customButton.Image = ButtonCustom.Image;
            _toolTip.SetToolTip(_customButton, ButtonCustom.Tooltip);
            PlaceCustomButton();
        }

        private void PlaceCustomButton()
        {
            if (_customButton == null)
                return;
            if (_customButton.Parent != Parent)
            {
                _customButton.Parent?.Controls.Remove(_customButton);
                Parent?.Controls.Add(_customButton);
            }
            _customButton.SetBounds(Right - CustomButtonWidth, Top, CustomButtonWidth, Height);
            _customButton.Visible = ButtonCustom.Visible && Visible;
            _customButton.Enabled = Enabled;
            _customButton.BringToFront();
        }

        protected virtual void OnButtonCustomClick(EventArgs e)
        {
            ButtonCustomClick?.Invoke(this, e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // A single-line text box beeps on Enter; this swallows the key.
            if (PreventEnterBeep && e.KeyChar == '\r')
                e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _toolTip.Dispose();
                _customButton?.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public class CheckBoxX : CheckBox
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public eDotNetBarStyle Style { get; set; }
    }

    /// <summary>
    /// A combo box that draws its own items, so an owner-drawn list shows each item's text.
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        public eDotNetBarStyle Style { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                var color = (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : ForeColor;
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font ?? Font, e.Bounds, color,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    /// <summary>
    /// A progress bar that writes its Text over the bar when TextVisible is set.
    /// </summary>
    public class ProgressBarX : ProgressBar
    {
        private const int WmPaint = 0x000F;
        private bool _textVisible;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public eDotNetBarStyle Style { get; set; }

        public bool TextVisible
        {
            get { return _textVisible; }
            set { _textVisible = value; Invalidate(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WmPaint && _textVisible && !string.IsNullOrEmpty(Text))
            {
                using (var graphics = CreateGraphics())
                {
                    TextRenderer.DrawText(graphics, Text, Font, ClientRectangle, ForeColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
                }
            }
        }
    }

    /// <summary>
    /// A horizontal separator line in the fore colour.
    /// </summary>
    public class Line : Control
    {
        public Line()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(ForeColor))
            {
                e.Graphics.DrawLine(pen, 0, Height / 2, Width, Height / 2);
            }
        }
    }

    /// <summary>
    /// Shows an image with a fading mirror image below it.
    /// </summary>
    public class ReflectionImage : Control
    {
        private Image _image;

        public ReflectionImage()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public Image Image
        {
            get { return _image; }
            set { _image = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_image == null)
                return;
            var width = Math.Min(_image.Width, Width);
            var height = width * _image.Height / Math.Max(1, _image.Width);
            var x = (Width - width) / 2;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            e.Graphics.DrawImage(_image, x, 0, width, height);

            var matrix = new ColorMatrix { Matrix33 = 0.3f };
            using (var attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(matrix);
                // Mirrored: the image's top edge is drawn at the bottom of the reflection.
                var points = new[] { new Point(x, 2 * height + 1), new Point(x + width, 2 * height + 1), new Point(x, height + 1) };
                e.Graphics.DrawImage(_image, points, new Rectangle(0, 0, _image.Width, _image.Height), GraphicsUnit.Pixel, attributes);
            }
        }
    }
}

namespace DevComponents.Editors
{
    using DevComponents.DotNetBar;

    /// <summary>
    /// An integer entry box with up/down buttons; values outside MinValue..MaxValue are brought
    /// into range.
    /// </summary>
    public class IntegerInput : NumericUpDown
    {
        public IntegerInput()
        {
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        /// <summary>
        /// These button settings are never read, so making one visible adds no button to the box,
        /// unlike DotNetBar's IntegerInput.
        /// </summary>
        public InputButtonSettings ButtonCalculator { get; } = new InputButtonSettings();

        public InputButtonSettings ButtonClear { get; } = new InputButtonSettings();

        public InputButtonSettings ButtonCustom { get; } = new InputButtonSettings();

        public InputButtonSettings ButtonCustom2 { get; } = new InputButtonSettings();

        public InputButtonSettings ButtonDropDown { get; } = new InputButtonSettings();

        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();

        /// <summary>
        /// The flag is only stored: the NumericUpDown spinner always shows here. DotNetBar's
        /// IntegerInput hides it unless ShowUpDown is set.
        /// </summary>
        public bool ShowUpDown { get; set; }

        public int MinValue
        {
            get { return (int)Minimum; }
            set { Minimum = value; }
        }

        public int MaxValue
        {
            get { return (int)Maximum; }
            set { Maximum = value; }
        }

        public new int Value
        {
            get { return (int)base.Value; }
            set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }
    }
}
