/*
 * A toolbar of three buttons sits above a rich text box. Each button passes its FontStyle to
 * ToggleStyle, which rebuilds the selection's font with only that flag flipped. PlainText and
 * RtfText read and write the same box, so setting one changes what the other returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixvivel.RdpManager.Resources;

namespace Ixvivel.RdpManager.RdpCommon.Controls
{
    /// <summary>
    /// Description editor of connections and folders: text with bold, italic and underline,
    /// readable both as RTF and as plain text.
    /// </summary>
    public class RtfEditor : UserControl
    {
        private IContainer components;
        private ToolStrip tsFormat;
        private ToolStripButton btnBold;
        private ToolStripButton btnItalic;
        private ToolStripButton btnUnderline;
        private RichTextBox rtfBox;

        public RtfEditor()
        {
            InitializeComponent();
            btnBold.Image = Images.text_bold_16;
            btnItalic.Image = Images.text_italic_16;
            btnUnderline.Image = Images.text_underline_16;
        }

        public string PlainText
        {
            get { return rtfBox.Text; }
            // Setting Text replaces the whole content along with its formatting.
            set { rtfBox.Text = value; }
        }

        public string RtfText
        {
            get { return rtfBox.Rtf; }
            // The value set here must be RTF markup. RichTextBox throws ArgumentException for a
            // string that isn't valid RTF.
            set { rtfBox.Rtf = value; }
        }

        /// <summary>
        /// Switches one style of the selected text on or off.
        /// </summary>
        private void ToggleStyle(FontStyle style)
        {
            // SelectionFont is null when the selection mixes fonts. The control's font is then
            // used, so the whole selection takes that font's family and size.
            var font = rtfBox.SelectionFont ?? rtfBox.Font;
            // XOR flips only the given flag. For example, Bold|Italic ^ Bold gives Italic, and
            // Regular ^ Bold gives Bold.
            rtfBox.SelectionFont = new Font(font, font.Style ^ style);
        }

        private void BtnBoldClick(object sender, EventArgs e)
        {
            ToggleStyle(FontStyle.Bold);
        }

        private void BtnItalicClick(object sender, EventArgs e)
        {
            ToggleStyle(FontStyle.Italic);
        }

        private void BtnUnderlineClick(object sender, EventArgs e)
        {
            ToggleStyle(FontStyle.Underline);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            tsFormat = new ToolStrip();
            btnBold = new ToolStripButton();
            btnItalic = new ToolStripButton();
            btnUnderline = new ToolStripButton();
            rtfBox = new RichTextBox();
            tsFormat.SuspendLayout();
            SuspendLayout();
            // 
            // tsFormat
            // 
            tsFormat.GripStyle = ToolStripGripStyle.Hidden;
            tsFormat.Items.AddRange(new ToolStripItem[] { btnBold, btnItalic, btnUnderline });
            tsFormat.Name = "tsFormat";
            tsFormat.TabIndex = 0;
            // 
            // btnBold
            // 
            btnBold.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnBold.Name = "btnBold";
            btnBold.Click += BtnBoldClick;
            // 
            // btnItalic
            // 
            btnItalic.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnItalic.Name = "btnItalic";
            btnItalic.Click += BtnItalicClick;
            // 
            // btnUnderline
            // 
            btnUnderline.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnUnderline.Name = "btnUnderline";
            btnUnderline.Click += BtnUnderlineClick;
            // 
            // rtfBox
            // 
            rtfBox.Dock = DockStyle.Fill;
            rtfBox.Name = "rtfBox";
            rtfBox.TabIndex = 1;
            // 
            // RtfEditor
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(rtfBox);
            Controls.Add(tsFormat);
            Name = "RtfEditor";
            Size = new Size(300, 200);
            tsFormat.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
