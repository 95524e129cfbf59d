// Stand-in for the DevComponents DotNetBar items and bars (BaseItem, ButtonItem, LabelItem,
// GalleryContainer, Bar). Written from the program's calls: items carry text, image and a Click
// event; a Bar draws its items in a row.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// An item shown by a bar or a button's drop-down.
    /// </summary>
    [ToolboxItem(false)]
    public class BaseItem : Component
    {
        private string _text;
        private Image _image;
        private bool _visible = true;

        internal Control Owner { get; set; }

        public event EventHandler Click;

        public string Name { get; set; }

        public object Tag { get; set; }

        public bool GlobalItem { get; set; }

        public string Text
        {
            get { return _text; }
            set { _text = value; Owner?.Invalidate(); }
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; Owner?.Invalidate(); }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; Owner?.Invalidate(); }
        }

        internal void RaiseClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ButtonItem : BaseItem
    {
    }

    public class LabelItem : BaseItem
    {
        private int _paddingLeft;

        public int PaddingLeft
        {
            get { return _paddingLeft; }
            set { _paddingLeft = value; Owner?.Invalidate(); }
        }
    }

    /// <summary>
    /// A container of gallery items; it keeps its layout settings.
    /// </summary>
    public class GalleryContainer : BaseItem
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public ElementStyle TitleStyle { get; } = new ElementStyle();

        public bool EnableGalleryPopup { get; set; }

        public eOrientation LayoutOrientation { get; set; }

        public Size MinimumSize { get; set; }

        public bool MultiLine { get; set; }

        public bool PopupUsesStandardScrollbars { get; set; }
    }

    /// <summary>
    /// The items of a bar or a button; items added to a bar are drawn by it.
    /// </summary>
    public class SubItemsCollection : Collection<BaseItem>
    {
        private readonly Control _owner;

        public SubItemsCollection(Control owner)
        {
            _owner = owner;
        }

        public void AddRange(BaseItem[] items)
        {
            foreach (var item in items)
                Add(item);
        }

        protected override void InsertItem(int index, BaseItem item)
        {
            item.Owner = _owner;
            base.InsertItem(index, item);
            _owner?.Invalidate();
        }
    }

    /// <summary>
    /// A bar that draws its visible items from left to right, each with its image and text.
    /// </summary>
    public class Bar : Control, ISupportInitialize
    {
        public Bar()
        {
            Items = new SubItemsCollection(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
        }

        public SubItemsCollection Items { get; }

        public bool AntiAlias { get; set; }

        public bool Stretch { get; set; }

        public eDotNetBarStyle Style { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var x = 2;
            foreach (var item in Items)
            {
                if (!item.Visible)
                    continue;
                x += (item as LabelItem)?.PaddingLeft ?? 0;
                if (item.Image != null)
                {
                    var size = Math.Min(item.Image.Height, Height - 4);
                    e.Graphics.DrawImage(item.Image, x, (Height - size) / 2, size, size);
                    x += size + 3;
                }
                var text = item.Text ?? string.Empty;
                var textSize = TextRenderer.MeasureText(text, Font);
                TextRenderer.DrawText(e.Graphics, text, Font, new Rectangle(x, 0, textSize.Width, Height), ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
                x += textSize.Width + 6;
            }
        }
    }
}
