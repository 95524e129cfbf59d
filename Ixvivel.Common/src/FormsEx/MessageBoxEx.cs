using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ixvivel.Common.Mui;

namespace Ixvivel.Common.FormsEx
{
    /// <summary>
    /// The icon of a MessageBoxEx
    /// </summary>
    public enum MessageBoxExIcon
    {
        None,
        Error,
        Warning,
        Question,
        Information,
        Security,
        HandyTool,
        TaskMsgError,
        Exclamation,
        Association,
        DarkRedDialogError,
        Internal,
        UacWindow
    }

    /// <summary>
    /// A message box in task dialog style: a main instruction, the window title, a content text,
    /// an icon and the usual buttons. Show returns the result of the button pressed.
    /// </summary>
    public static class MessageBoxEx
    {
        #region Methods

        public static DialogResult Show(string instruction, string title, string content, MessageBoxButtons buttons, MessageBoxExIcon icon)
        {
            // A null owner makes the last overload call ShowDialog without an owner.
            return Show(null, instruction, title, content, buttons, icon);
        }

        public static DialogResult Show(string instruction, string title, string content, MessageBoxButtons buttons)
        {
            return Show(null, instruction, title, content, buttons, MessageBoxExIcon.None);
        }

        public static DialogResult Show(IWin32Window owner, string instruction, string title, string content)
        {
            return Show(owner, instruction, title, content, MessageBoxButtons.OK, MessageBoxExIcon.None);
        }

        public static DialogResult Show(IWin32Window owner, string instruction, string title, string content, MessageBoxButtons buttons, MessageBoxExIcon icon)
        {
            using (var frm = new TaskDialogForm(instruction, title, content, buttons, icon))
            {
                // A form shown with ShowDialog is not disposed when it closes, so the using block
                // disposes it after the result is read.
                return owner == null ? frm.ShowDialog() : frm.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Several values share a system icon, and values not listed get the application icon. None
        /// returns null, which leaves out the picture box and starts the text at x 12.
        /// </summary>
        private static Icon GetIcon(MessageBoxExIcon icon)
        {
            switch (icon)
            {
                case MessageBoxExIcon.None:
                    return null;
                case MessageBoxExIcon.Error:
                case MessageBoxExIcon.TaskMsgError:
                case MessageBoxExIcon.DarkRedDialogError:
                    return SystemIcons.Error;
                case MessageBoxExIcon.Warning:
                case MessageBoxExIcon.Exclamation:
                    return SystemIcons.Warning;
                case MessageBoxExIcon.Question:
                    return SystemIcons.Question;
                case MessageBoxExIcon.Security:
                case MessageBoxExIcon.UacWindow:
                    return SystemIcons.Shield;
                case MessageBoxExIcon.Information:
                case MessageBoxExIcon.Internal:
                    return SystemIcons.Information;
                default:
                    return SystemIcons.Application;
            }
        }

        /// <summary>
        /// The array order is the display order, and its first button becomes the AcceptButton. OK
        /// and any value not listed give a single OK button.
        /// </summary>
        private static IEnumerable<Button> GetButtons(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    return new[] { DialogLayout.NewButton(Lang.btnOk, DialogResult.OK), DialogLayout.NewButton(Lang.btnCancel, DialogResult.Cancel) };
                case MessageBoxButtons.AbortRetryIgnore:
                    return new[] { DialogLayout.NewButton(Lang.btnAbort, DialogResult.Abort), DialogLayout.NewButton(Lang.btnRetry, DialogResult.Retry), DialogLayout.NewButton(Lang.btnIgnore, DialogResult.Ignore) };
                case MessageBoxButtons.YesNoCancel:
                    return new[] { DialogLayout.NewButton(Lang.btnYes, DialogResult.Yes), DialogLayout.NewButton(Lang.btnNo, DialogResult.No), DialogLayout.NewButton(Lang.btnCancel, DialogResult.Cancel) };
                case MessageBoxButtons.YesNo:
                    return new[] { DialogLayout.NewButton(Lang.btnYes, DialogResult.Yes), DialogLayout.NewButton(Lang.btnNo, DialogResult.No) };
                case MessageBoxButtons.RetryCancel:
                    return new[] { DialogLayout.NewButton(Lang.btnRetry, DialogResult.Retry), DialogLayout.NewButton(Lang.btnCancel, DialogResult.Cancel) };
                default:
                    return new[] { DialogLayout.NewButton(Lang.btnOk, DialogResult.OK) };
            }
        }

        #endregion

        #region TaskDialogForm

        /// <summary>
        /// The dialog itself, laid out from the length of its texts.
        /// </summary>
        private class TaskDialogForm : Form
        {
            private const int TextWidth = 360;

            public TaskDialogForm(string instruction, string title, string content, MessageBoxButtons buttons, MessageBoxExIcon icon)
            {
                var image = GetIcon(icon);
                // 60 is the 12 px margin, the 32 px icon and a 16 px gap.
                int left = image == null ? 12 : 60;
                // The width is the text column plus its margins: 60 + 360 + 12 = 432 with an icon,
                // or 384 without. The height of 100 is replaced once the labels are measured.
                DialogLayout.InitDialog(this, title, left + TextWidth + 12, 100);
                if (image != null)
                    Controls.Add(new PictureBox { Image = image.ToBitmap(), Location = new Point(12, 12), Size = new Size(32, 32) });

                var lblInstruction = NewTextLabel(instruction, new Font(Font.FontFamily, 11f, FontStyle.Bold), left, 12);
                lblInstruction.ForeColor = Color.FromArgb(0, 51, 153);
                // The content starts 10 px under the measured bottom of the instruction.
                var lblContent = NewTextLabel(content, Font, left, lblInstruction.Bottom + 10);
                Controls.Add(lblInstruction);
                Controls.Add(lblContent);

                // The height is at least the icon's bottom (12 + 32 = 44), plus 61 for the button
                // row. A content bottom of 80 gives 141.
                ClientSize = new Size(ClientSize.Width, System.Math.Max(lblContent.Bottom, 44) + 61);
                var buttonList = new List<Button>(GetButtons(buttons));
                DialogLayout.AddButtons(this, buttonList.ToArray());
                // The first button is the one Enter presses: OK, Abort, Yes or Retry.
                AcceptButton = buttonList[0];
                // Escape picks Cancel where it exists, or the lone OK button. YesNo and
                // AbortRetryIgnore have neither, so there Escape picks no button.
                CancelButton = buttonList.Find(b => b.DialogResult == DialogResult.Cancel) ?? (buttonList.Count == 1 ? buttonList[0] : null);
                if (image != null)
                    Icon = image;
            }

            /// <summary>
            /// A label as high as its text needs when wrapped to TextWidth.
            /// </summary>
            private static Label NewTextLabel(string text, Font font, int left, int top)
            {
                // A height of 0 leaves the height open, so the text wraps at 360 px and the label
                // grows to fit. A null text is measured as empty.
                var height = TextRenderer.MeasureText(text ?? string.Empty, font, new Size(TextWidth, 0), TextFormatFlags.WordBreak).Height;
                return new Label { Text = text, Font = font, Location = new Point(left, top), Size = new Size(TextWidth, height) };
            }
        }

        #endregion
    }
}
