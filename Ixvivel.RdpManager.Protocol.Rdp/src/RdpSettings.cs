/*
 * Holds the settings of an RDP profile and their defaults. RdpSettingsBase is the stored record,
 * and its BinarySettings starts as a fresh RdpSettings carrying the display, redirection and
 * gateway options. RdpDriveList keeps the redirected drive roots plus an AllDrives flag, with a
 * ';'-joined text form. GetResolution turns WindowResolution text into a Size, falling back to the
 * primary screen's size. GetKeyboardLayouts builds id/name pairs for the known keyboard layouts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Ixvivel.RdpManager.Interface.DbObjects;
using NLog;
using Mui = Ixvivel.RdpManager.Resources.Mui;

namespace Ixvivel.RdpManager.Protocol.Rdp
{
    [Serializable]
    public class RdpSettingsBase : SettingsBase 
    {
        /// <summary>
        /// Each new record therefore carries a default RdpSettings as its BinarySettings.
        /// </summary>
        public RdpSettingsBase()
        {
            BinarySettings = new RdpSettings();
        }
        /// <summary>
        /// A new Guid is built on each read.
        /// </summary>
        public override Guid SettingType
        {
            get { return new Guid("604B598C-A359-4CD0-81FD-96298ABB962D"); }
        }
    }

    /// <summary>
    /// AllDrives is separate from the entries, so the list can be empty while all drives are
    /// redirected.
    /// </summary>
    [Serializable]
    public class RdpDriveList : List<string>
    {
        public bool AllDrives { get; set; }

        /// <summary>
        /// Declared with new, not override, so it runs only through an RdpDriveList-typed
        /// reference. Each drive gets a leading ';': "C:\" and "D:\" give ";C:\;D:\", and an empty
        /// list gives "". AllDrives is not written.
        /// </summary>
        public new string ToString()
        {
            string drives = String.Empty;
            foreach (string drive in this)
            {
                drives += ";" + drive;
            }
            return drives;
        }

        /// <summary>
        /// Keeps existing entries, so a second call with the same text adds each drive again.
        /// </summary>
        public void ToList(string s)
        {
            // The leading ';' from ToString yields an empty first entry, so empty entries are skipped.
            string[] drives = s.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string drive in drives)
            {
                Add(drive);
            }
        }
    }

    /// <summary>
    /// The settings of an RDP profile, stored as a BinaryFormatter blob, so property names are the
    /// stored format.
    /// </summary>
    [Serializable]
    public class RdpSettings : BinarySettingsBase
    {
        /// <summary>
        /// Static, so it is not written into the serialized blob with the instance fields.
        /// </summary>
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// A new profile uses port 3389 (the standard RDP port), 32-bit color and server
        /// authentication set to Warn. LocalDrives starts as an empty list rather than null.
        /// </summary>
        public RdpSettings()
        {
            RdpPort = 3389;
            KeyboardLayout = "00000000";
            WindowResolution = "1024x768";
            ColorDepth = RdpColorDepth.TrueColor32;
            ServerAuthentication = RdpServerAuth.Warn;
            LocalDrives = new RdpDriveList();
            Clipboard = true;
            BitmapCaching = true;
            VisualStyles = true;
            FontSmoothing = true;
            ShowWindowContentsWhileDragging = true;
        }

        #region Display

        public RdpWindowStartType WindowType { get; set; }
        /// <summary>
        /// "width x height", such as "1280x1024".
        /// </summary>
        public string WindowResolution { get; set; }
        public RdpColorDepth ColorDepth { get; set; }
        public bool SmoothResolution { get; set; }
        public bool AutoQuality { get; set; }
        public bool DisableCompression { get; set; }
        public bool ShowWindowContentsWhileDragging { get; set; }
        public bool VisualStyles { get; set; }
        public bool MenuAndWindowAnimation { get; set; }
        public bool BackgroundPicture { get; set; }
        public bool BitmapCaching { get; set; }
        public bool FontSmoothing { get; set; }

        #endregion

        #region Options

        public int RdpPort { get; set; }
        public RdpSoundMode Sound { get; set; }
        public bool RemoteAudioCapture { get; set; }
        public RdpShortcutMode Shortcuts { get; set; }
        public bool Printer { get; set; }
        public bool Smartcards { get; set; }
        public bool Clipboard { get; set; }
        public bool Console { get; set; }
        public bool RedirectPnP { get; set; }
        public bool RedirectPorts { get; set; }
        public bool DisableSsp { get; set; }
        public RdpDriveList LocalDrives { get; set; }

        #endregion

        #region Extended

        /// <summary>
        /// A keyboard layout id such as "00000407"; "00000000" keeps the client's layout.
        /// </summary>
        public string KeyboardLayout { get; set; }
        public RdpServerAuth ServerAuthentication { get; set; }
        public bool RunAppOnConnect { get; set; }
        public string RunAppOnConnectPath { get; set; }
        public string RunAppOnConnectWorkingDir { get; set; }
        public RdpGatewayType GwType { get; set; }
        public bool GwBypass { get; set; }
        public string GwServer { get; set; }
        public bool UseOwnGwCreds { get; set; }
        public string GwUser { get; set; }
        public string GwPassword { get; set; }
        public string GwDomain { get; set; }

        #endregion

        #region Methods

        public Size GetResolution()
        {
            // The parsed size is returned even if it is larger than the screen.
            return GetResolution(false);
        }

        /// <summary>
        /// WindowResolution as a size. Text that does not read as one gives the primary screen's size;
        /// with bCheck the size is also held within that screen.
        /// </summary>
        public Size GetResolution(bool bCheck)
        {
            var screenSize = Screen.PrimaryScreen.Bounds.Size;
            var size = screenSize;
            // Null becomes empty text, which splits into one part and so falls back. Both 'x' and
            // 'X' split the text, and int.TryParse allows surrounding spaces, so "1280 X 1024"
            // reads as 1280 by 1024.
            var parts = (WindowResolution ?? string.Empty).Split('x', 'X');
            int width, height;
            // Anything but exactly two positive numbers, such as "1024x768x32" or "0x768", keeps
            // the screen size.
            if (parts.Length == 2 && int.TryParse(parts[0], out width) && int.TryParse(parts[1], out height) && width > 0 && height > 0)
                size = new Size(width, height);
            else
                Log.Warn(Mui.Protocol.rdpStrGetResFailed);

            // Each side is clamped on its own: on a 1920x1080 screen, 2560x1440 gives 1920x1080
            // and 1024x2000 gives 1024x1080.
            if (bCheck && (size.Width > screenSize.Width || size.Height > screenSize.Height))
            {
                Log.Warn(Mui.Protocol.rdpStrCheckResFailed);
                size = new Size(Math.Min(size.Width, screenSize.Width), Math.Min(size.Height, screenSize.Height));
            }
            return size;
        }

        /// <summary>
        /// The client default ("00000000") and the primary keyboard layout of each specific culture,
        /// as Key (layout id) and Value (display text).
        /// </summary>
        public static IList<KeyValuePair<string, string>> GetKeyboardLayouts()
        {
            // The default entry stays first, ahead of the cultures sorted by name.
            var layouts = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("00000000", Mui.MainLng.strDefault)
            };
            // 0x1000 is the LCID of cultures that have no own one.
            foreach (var culture in CultureInfo.GetCultures(CultureTypes.SpecificCultures).Where(c => c.LCID != 0x1000).OrderBy(c => c.DisplayName))
            {
                // Eight uppercase hex digits, so LCID 0x0407 gives "00000407", the same form as
                // KeyboardLayout.
                var layout = culture.LCID.ToString("X8");
                // When cultures share an LCID, only the first in display-name order is kept.
                if (layouts.All(l => l.Key != layout))
                    layouts.Add(new KeyValuePair<string, string>(layout, culture.DisplayName));
            }
            return layouts;
        }

        #endregion
    }
}
