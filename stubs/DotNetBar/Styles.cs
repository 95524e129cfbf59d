// Stand-in for DevComponents DotNetBar (commercial, not served by any registry here): the style
// enums and style objects its controls expose. Written from the program's calls; the styles keep
// the values they are given and the controls draw in plain WinForms colours.
using System;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public enum eCornerType
    {
        Square
    }

    public enum eDotNetBarStyle
    {
        Office2007,
        Office2010,
        VS2005,
        StyleManagerControlled
    }

    public enum eButtonColor
    {
        BlueOrb,
        OrangeWithBackground
    }

    public enum eButtonTextAlignment
    {
        Left
    }

    public enum eOrientation
    {
        Vertical
    }

    public enum eShortcut
    {
        F2
    }

    public enum eAlertAnimation
    {
        BottomToTop
    }

    public enum eBallonStyle
    {
        Office2007Alert
    }

    /// <summary>
    /// Background, border or title style of a control or item.
    /// </summary>
    public class ElementStyle
    {
        public eCornerType CornerType { get; set; }

        public string Class { get; set; }
    }

    /// <summary>
    /// One of the buttons an input control can show beside its text; the owner is told when the
    /// button changes.
    /// </summary>
    public class InputButtonSettings
    {
        private readonly Action _changed;
        private string _text;
        private Image _image;
        private string _tooltip;
        private bool _visible;

        public InputButtonSettings(Action changed = null)
        {
            _changed = changed;
        }

        public int DisplayPosition { get; set; }

        public eShortcut Shortcut { get; set; }

        public string Text
        {
            get { return _text; }
            set { _text = value; _changed?.Invoke(); }
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; _changed?.Invoke(); }
        }

        public string Tooltip
        {
            get { return _tooltip; }
            set { _tooltip = value; _changed?.Invoke(); }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; _changed?.Invoke(); }
        }
    }
}
