// Stand-in for the DevComponents DotNetBar forms (Balloon, OfficeForm). Written from the
// program's calls: a Balloon is a small borderless popup form with a gradient background that
// closes itself after AutoCloseTimeOut seconds; an OfficeForm is a Form.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Balloon : Form
    {
        private Color _backColor2 = SystemColors.Control;
        private Color _borderColor = SystemColors.ControlDark;
        private Timer _closeTimer;
        private bool _activate = true;

        public Balloon()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Color BackColor2
        {
            get { return _backColor2; }
            set { _backColor2 = value; Invalidate(); }
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; Invalidate(); }
        }

        public Font CaptionFont { get; set; }

        public eBallonStyle Style { get; set; }

        public eAlertAnimation AlertAnimation { get; set; }

        public bool AutoClose { get; set; }

        /// <summary>
        /// Seconds the balloon stays open when AutoClose is set.
        /// </summary>
        public int AutoCloseTimeOut { get; set; }

        protected override bool ShowWithoutActivation
        {
            get { return !_activate; }
        }

        /// <summary>
        /// Shows the balloon, taking the focus only when <paramref name="balloonFocus"/> is set.
        /// </summary>
        public void Show(bool balloonFocus)
        {
            _activate = balloonFocus;
            Show();
            if (AutoClose && AutoCloseTimeOut > 0)
            {
                _closeTimer = new Timer { Interval = AutoCloseTimeOut * 1000 };
                _closeTimer.Tick += (sender, args) => Close();
                _closeTimer.Start();
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            var bounds = ClientRectangle;
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return;
            using (var brush = new LinearGradientBrush(bounds, BackColor, _backColor2, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, bounds);
            }
            using (var pen = new Pen(_borderColor))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, bounds.Width - 1, bounds.Height - 1);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _closeTimer?.Dispose();
            _closeTimer = null;
            base.OnFormClosed(e);
        }
    }

    public class OfficeForm : Form
    {
        public bool EnableGlass { get; set; }
    }
}
