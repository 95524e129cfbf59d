using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Ixvivel.Common.FormsEx
{
    /// <summary>
    /// RichTextBox that can insert links whose target differs from their text. The target is
    /// stored as hidden text after the visible one, so LinkClicked reports "text#url".
    /// </summary>
    public class RichTextBoxEx : RichTextBox
    {
        #region Windows API

        private const int EM_SETCHARFORMAT = 0x0444;
        private const int SCF_SELECTION = 0x0001;
        private const uint CFM_LINK = 0x00000020;
        private const uint CFE_LINK = 0x00000020;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct CHARFORMAT2
        {
            public int cbSize;
            public uint dwMask;
            public uint dwEffects;
            public int yHeight;
            public int yOffset;
            public int crTextColor;
            public byte bCharSet;
            public byte bPitchAndFamily;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szFaceName;
            public short wWeight;
            public short sSpacing;
            public int crBackColor;
            public int lcid;
            public int dwReserved;
            public short sStyle;
            public short wKerning;
            public byte bUnderlineType;
            public byte bAnimation;
            public byte bRevAuthor;
            public byte bReserved1;
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref CHARFORMAT2 lParam);

        #endregion

        #region Methods

        /// <summary>
        /// Inserts text at the caret as a link to url, and puts the caret after it.
        /// </summary>
        public void InsertLink(string text, string url)
        {
            int position = SelectionStart;
            // \v hides the "#url" part, so only the text shows, while the control still holds the
            // target after it. Escaping keeps backslashes and braces in either part from being
            // read as RTF.
            SelectedRtf = @"{\rtf1\ansi " + EscapeRtf(text) + @"\v #" + EscapeRtf(url) + @"\v0}";
            // The visible text, the '#' and the url: "Docs" with "a/b" gives 4 + 1 + 3 = 8
            // characters.
            int length = text.Length + url.Length + 1;
            // The selection covers the hidden part too, so the link spans both parts and
            // LinkClicked reports "text#url".
            Select(position, length);

            // With only CFM_LINK in the mask, the link effect is the only format that changes.
            var format = new CHARFORMAT2 { dwMask = CFM_LINK, dwEffects = CFE_LINK };
            // The control reads cbSize to tell which CHARFORMAT layout it was given.
            format.cbSize = Marshal.SizeOf(format);
            SendMessage(Handle, EM_SETCHARFORMAT, new IntPtr(SCF_SELECTION), ref format);

            // The caret goes after the hidden part with nothing selected, so typing goes on
            // outside the link.
            Select(position + length, 0);
        }

        private static string EscapeRtf(string text)
        {
            // Backslashes go first. Otherwise the backslashes added before braces would be doubled
            // again.
            return text.Replace(@"\", @"\\").Replace("{", @"\{").Replace("}", @"\}");
        }

        #endregion
    }
}
