using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace Ixvivel.Common.SystemEx
{
    /// <summary>
    /// Operating system information and the window calls the program needs
    /// </summary>
    public static class OperatingSystemEx
    {
        #region Windows API

        [StructLayout(LayoutKind.Sequential)]
        private struct LASTINPUTINFO
        {
            public uint cbSize;
            public uint dwTime;
        }

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "SetParent", SetLastError = true)]
        private static extern IntPtr SetParentWindow(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("user32.dll", EntryPoint = "MoveWindow", SetLastError = true)]
        private static extern bool MoveWindowNative(IntPtr hWnd, int x, int y, int nWidth, int nHeight, bool bRepaint);

        [DllImport("user32.dll")]
        private static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        #endregion

        #region osVersionEnum

        /// <summary>
        /// Windows versions, oldest first; Unknown for any other system
        /// </summary>
        public enum osVersionEnum
        {
            Unknown,
            Windows_95,
            Windows_98,
            Windows_Me,
            Windows_NT4,
            Windows_2000,
            Windows_XP,
            Windows_Server_2003,
            Windows_Vista,
            Windows_7,
            Windows_8,
            Windows_8_1,
            Windows_10
        }

        #endregion

        #region Properties

        /// <summary>
        /// The Windows version this program runs on
        /// </summary>
        public static osVersionEnum OsVersion
        {
            get
            {
                var os = Environment.OSVersion;
                var v = os.Version;
                if (os.Platform == PlatformID.Win32Windows)
                    return v.Minor == 0 ? osVersionEnum.Windows_95 : v.Minor < 90 ? osVersionEnum.Windows_98 : osVersionEnum.Windows_Me;
                if (os.Platform != PlatformID.Win32NT)
                    return osVersionEnum.Unknown;
                if (v.Major < 5)
                    return osVersionEnum.Windows_NT4;
                if (v.Major == 5)
                    return v.Minor == 0 ? osVersionEnum.Windows_2000 : v.Minor == 1 ? osVersionEnum.Windows_XP : osVersionEnum.Windows_Server_2003;
                if (v.Major == 6)
                {
                    switch (v.Minor)
                    {
                        case 0: return osVersionEnum.Windows_Vista;
                        case 1: return osVersionEnum.Windows_7;
                        case 2: return osVersionEnum.Windows_8;
                        default: return osVersionEnum.Windows_8_1;
                    }
                }
                return osVersionEnum.Windows_10;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The system's name, version and service pack
        /// </summary>
        public static string GetOsVersionAndCaption()
        {
            return Environment.OSVersion.VersionString;
        }

        /// <summary>
        /// Whether this process runs as 64 or 32 bit, and on which system bitness
        /// </summary>
        public static string GetPlatformString()
        {
            return $"{(Environment.Is64BitProcess ? "x64" : "x86")} on {(Environment.Is64BitOperatingSystem ? "x64" : "x86")}";
        }

        /// <summary>
        /// The first address of a host name, or an empty string when it is not found.
        /// </summary>
        /// <param name="hostName">Host name</param>
        /// <param name="ipv4Only">Only an IPv4 address counts</param>
        public static string GetIpFromHostname(string hostName, bool ipv4Only)
        {
            try
            {
                var address = Dns.GetHostAddresses(hostName)
                    .FirstOrDefault(a => !ipv4Only || a.AddressFamily == AddressFamily.InterNetwork);
                return address == null ? string.Empty : address.ToString();
            }
            catch (SocketException)
            {
                return string.Empty;
            }
        }

        public static void SetForeground(IntPtr hWnd)
        {
            SetForegroundWindow(hWnd);
        }

        public static IntPtr SetParent(IntPtr child, IntPtr parent)
        {
            return SetParentWindow(child, parent);
        }

        public static bool MoveWindow(IntPtr hWnd, int x, int y, int width, int height, bool repaint)
        {
            return MoveWindowNative(hWnd, x, y, width, height, repaint);
        }

        /// <summary>
        /// How long the user has not used keyboard or mouse; null when the system does not say.
        /// </summary>
        public static TimeSpan? GetInactiveTime()
        {
            var info = new LASTINPUTINFO();
            info.cbSize = (uint)Marshal.SizeOf(info);
            if (!GetLastInputInfo(ref info))
                return null;

            return TimeSpan.FromMilliseconds(unchecked((uint)Environment.TickCount - info.dwTime));
        }

        /// <summary>
        /// Scales a size designed at 96 dpi for a form whose autoscale height is 120 or 144
        /// (125% or 150%); any other size is returned unchanged.
        /// </summary>
        public static Size ScaleDpi(SizeF autoScaleDimensions, Size size)
        {
            float factor = autoScaleDimensions.Height == 120 ? 1.25f : autoScaleDimensions.Height == 144 ? 1.5f : 1f;
            return new Size((int)(size.Width * factor), (int)(size.Height * factor));
        }

        #endregion
    }
}
