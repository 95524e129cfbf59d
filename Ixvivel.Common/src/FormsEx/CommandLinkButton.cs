using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Ixvivel.Common.FormsEx
{
    /// <summary>
    /// The icon a CommandLinkButton shows before its text
    /// </summary>
    public enum CommandLinkButtonIcons
    {
        None,
        Link,
        Shield
    }

    /// <summary>
    /// A Windows command link: a flat button with a bold text and a description under it.
    /// </summary>
    public class CommandLinkButton : Button
    {
        #region Windows API

        private const int BS_COMMANDLINK = 0x0000000E;
        private const int BCM_SETNOTE = 0x1609;
        private const int BCM_SETSHIELD = 0x160C;

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, string lParam);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        #endregion

        #region Members

        private string _description = string.Empty;
        private CommandLinkButtonIcons _icon = CommandLinkButtonIcons.Link;

        #endregion

        #region Properties

        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                // The style is read only when the window handle is created, so this turns the
                // native button into a command link from its first handle onwards.
                cp.Style |= BS_COMMANDLINK;
                return cp;
            }
        }

        /// <summary>
        /// The smaller text under the button's text
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                _description = value ?? string.Empty;
                // BCM_SETNOTE needs an existing window. Before that the text is only kept, and
                // OnHandleCreated sends it.
                if (IsHandleCreated)
                    SendMessage(Handle, BCM_SETNOTE, IntPtr.Zero, _description);
                Invalidate();
            }
        }

        public CommandLinkButtonIcons CommandLinkButtonIcon
        {
            get { return _icon; }
            set
            {
                _icon = value;
                if (IsHandleCreated)
                    SendMessage(Handle, BCM_SETSHIELD, IntPtr.Zero, new IntPtr(_icon == CommandLinkButtonIcons.Shield ? 1 : 0));
                Invalidate();
            }
        }

        #endregion

        #region Methods

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Going through the setters again sends the kept note and shield to every new handle,
            // including a recreated one.
            Description = _description;
            CommandLinkButtonIcon = _icon;
        }

        /// <summary>
        /// Draws text and description where the system does not draw the command link itself
        /// (any other FlatStyle, or a system without command links).
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // A focused button is drawn in the Default state, so it shows the default-button
            // border.
            ButtonRenderer.DrawButton(e.Graphics, ClientRectangle, !Enabled ? PushButtonState.Disabled : Focused ? PushButtonState.Default : PushButtonState.Normal);
            int left = 10;
            if (_icon == CommandLinkButtonIcons.Shield)
            {
                e.Graphics.DrawIcon(SystemIcons.Shield, new Rectangle(8, 9, 16, 16));
                // The 16 px icon at x 8 ends at 24, so the text starts at 30 to leave a gap.
                left = 30;
            }
            var color = Enabled ? SystemColors.ControlText : SystemColors.GrayText;
            using (var bold = new Font(Font, FontStyle.Bold))
            {
                TextRenderer.DrawText(e.Graphics, Text, bold, new Point(left, 8), color);
                // The description starts under the bold line, keeps an 8 px right margin and
                // wraps. With a bold height of 17 it starts at y 29.
                TextRenderer.DrawText(e.Graphics, _description, Font, new Rectangle(left, 12 + bold.Height, Width - left - 8, Height - bold.Height - 14), color, TextFormatFlags.WordBreak);
            }
        }

        #endregion
    }
}
