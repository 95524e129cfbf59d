/*
 * Turns sizes and screen points into the "a;b" text of the settings table and back, and converts
 * them implicitly to and from the System.Drawing Size and Point, so a stored value can be used
 * wherever a Size or Point is expected.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace Ixvivel.RdpManager.Controller
{
    /// <summary>
    /// A size kept in the settings table as "width;height".
    /// </summary>
    [Serializable]
    public struct RdpSize
    {
        public Int32 Width { get; set; }
        public Int32 Height { get; set; }

        public RdpSize(Int32 width, Int32 height) : this()
        {
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Splits on ';' and reads the first two parts with the invariant culture, so "800;600"
        /// gives 800 by 600. Further parts are ignored, text without ';' throws
        /// IndexOutOfRangeException, and a part that is not a number throws FormatException.
        /// </summary>
        public static RdpSize Parse(string value)
        {
            var parts = value.Split(';');
            return new RdpSize(Int32.Parse(parts[0], CultureInfo.InvariantCulture), Int32.Parse(parts[1], CultureInfo.InvariantCulture));
        }

        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "{0};{1}", Width, Height);
        }

        public static implicit operator Size(RdpSize size)
        {
            return new Size(size.Width, size.Height);
        }

        public static implicit operator RdpSize(Size size)
        {
            return new RdpSize(size.Width, size.Height);
        }
    }

    /// <summary>
    /// A screen position kept in the settings table as "x;y".
    /// </summary>
    [Serializable]
    public struct RdpPoint
    {
        public Int32 X { get; set; }
        public Int32 Y { get; set; }

        public RdpPoint(Int32 x, Int32 y) : this()
        {
            X = x;
            Y = y;
        }

        public static RdpPoint Parse(string value)
        {
            var parts = value.Split(';');
            return new RdpPoint(Int32.Parse(parts[0], CultureInfo.InvariantCulture), Int32.Parse(parts[1], CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The invariant culture keeps the minus sign and adds no group separators, so the text
        /// parses back unchanged: RdpPoint(-8, 20) gives "-8;20".
        /// </summary>
        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "{0};{1}", X, Y);
        }

        public static implicit operator Point(RdpPoint point)
        {
            return new Point(point.X, point.Y);
        }

        public static implicit operator RdpPoint(Point point)
        {
            return new RdpPoint(point.X, point.Y);
        }
    }
}
