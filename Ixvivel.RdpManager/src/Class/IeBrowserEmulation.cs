using System;
using Microsoft.Win32;
using System.IO;
using NLog;

namespace Ixvivel.RdpManager.Class
{
    /// <summary>
    /// Class for Setting FeatureBrowserEmulation for Webbrowser
    /// </summary>
    public static class IeBrowserEmulation
    {
        #region private fields

        /// <summary>
        /// Internet Explorer root registry key.
        /// </summary>
        private const String InternetExplorerRootKey = @"Software\Microsoft\Internet Explorer";
        /// <summary>
        /// Browser emulation registry key.
        /// </summary>
        private const String BrowserEmulationKey = @"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION";

        private static readonly Logger _log = LogManager.GetCurrentClassLogger();

        #endregion private fields

        /// <summary>
        /// Values for the FEATURE_BROWSER_EMULATION registry entry of this program.
        /// </summary>
        public enum BrowserEmulationVersion
        {
            /// <summary>
            /// Default value. Internet Explorer 7 Standards mode (Web pages containing standards-based !DOCTYPE directives are displayed in IE7 Standards mode).
            /// </summary>
            Default = 0,
            /// <summary>
            /// Internet Explorer 7. Web pages containing standards-based !DOCTYPE directives are displayed in IE7 Standards mode.
            /// </summary>
            Version7 = 7000,
            /// <summary>
            /// Internet Explorer 8. Web pages containing standards-based !DOCTYPE directives are displayed in IE8 mode.
            /// </summary>
            Version8 = 8000,
            /// <summary>
            /// Internet Explorer 8. Web pages containing standards-based !DOCTYPE directives are displayed in IE8 Standards mode.
            /// </summary>
            Version8Standards = 8888,
            /// <summary>
            /// Internet Explorer 9. Web pages containing standards-based !DOCTYPE directives are displayed in IE9 mode.
            /// </summary>
            Version9 = 9000,
            /// <summary>
            /// Internet Explorer 9. Web pages containing standards-based !DOCTYPE directives are displayed in IE9 Standards mode.
            /// </summary>
            Version9Standards = 9999,
            /// <summary>
            /// Internet Explorer 10. Web pages containing standards-based !DOCTYPE directives are displayed in IE10 mode.
            /// </summary>
            Version10 = 10000,
            /// <summary>
            /// Internet Explorer 10. Web pages containing standards-based !DOCTYPE directives are displayed in IE10 Standards mode.
            /// </summary>
            Version10Standards = 10001,
            /// <summary>
            /// Internet Explorer 11. Web pages containing standards-based !DOCTYPE directives are displayed in IE11 mode.
            /// </summary>
            Version11 = 11000,
            /// <summary>
            /// Internet Explorer 11. Webpages containing standards-based !DOCTYPE directives are displayed in IE11 Standards mode.
            /// </summary>
            Version11Edge = 11001
        }

        #region IE Emulation

        /// <summary>
        /// Get the current browser emulation version.
        /// </summary>
        /// <returns>Browser emulation version</returns>
        public static BrowserEmulationVersion GetBrowserEmulationVersion()
        {

            BrowserEmulationVersion result = BrowserEmulationVersion.Default;

            try
            {
                // Opened writable although it is only read; a missing key leaves Default.
                RegistryKey key = Registry.CurrentUser.OpenSubKey(BrowserEmulationKey, true);

                if (key != null)
                {
                    // The value name is the exe file name, taken from the first command-line
                    // argument.
                    String programName = Path.GetFileName(Environment.GetCommandLineArgs()[0]);

                    Object value = key.GetValue(programName, null);

                    if (value != null)
                    {
                        // Integers that match no member still cast without error and come back as
                        // an undefined enum value.
                        result = (BrowserEmulationVersion)Convert.ToInt32(value);
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex, "GetBrowserEmulationVersion failed");
            }

            return result;
        }

        /// <summary>
        /// Get the Internet Explorer major version number.
        /// </summary>
        /// <returns></returns>
        public static Int32 GetInternetExplorerMajorVersion()
        {

            Int32 result = 0;

            try
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey(InternetExplorerRootKey);

                if (key != null)
                {
                    // svcVersion comes first; Version is the fallback. For example
                    // "11.0.9600.16428" gives 11.
                    Object value = key.GetValue("svcVersion", null) ?? key.GetValue("Version", null);

                    if (value != null)
                    {
                        String version = value.ToString();

                        Int32 separator = version.IndexOf('.');

                        // A version with no dot leaves the result 0.
                        if (separator != -1)
                        {
                            Int32.TryParse(version.Substring(0, separator), out result);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex, "GetInternetExplorerMajorVersion failed");
            }

            return result;
        }

        /// <summary>
        /// Check wether support BrowserEmulation
        /// </summary>
        /// <returns>supported Version</returns>
        public static BrowserEmulationVersion GetMaxIeVersion()
        {

            // Like GetInternetExplorerMajorVersion, but gives the standards-mode value for each
            // version.
            Int32 result = 0;

            try
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey(InternetExplorerRootKey);

                if (key != null)
                {
                    Object value = key.GetValue("svcVersion", null) ?? key.GetValue("Version", null);

                    if (value != null)
                    {
                        String version = value.ToString();

                        Int32 separator = version.IndexOf('.');

                        if (separator != -1)
                        {
                            Int32.TryParse(version.Substring(0, separator), out result);
                        }

                        // Anything above 11, and 11 itself, maps to Version11Edge.
                        if (result > 11)
                        {
                            return BrowserEmulationVersion.Version11Edge;
                        }
                        switch (result)
                        {
                            case 11:
                                return BrowserEmulationVersion.Version11Edge;
                            case 10:
                                return BrowserEmulationVersion.Version10Standards;
                            case 9:
                                return BrowserEmulationVersion.Version9Standards;
                            case 8:
                                return BrowserEmulationVersion.Version8Standards;
                            case 7:
                                return BrowserEmulationVersion.Version7;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex, "GetMaxIeVersion failed");
            }

            // Unknown versions, 0, or a read failure give Default.
            return BrowserEmulationVersion.Default;
        }

        /// <summary>
        /// Detect browser emulation version is set.
        /// </summary>
        /// <returns>true/false</returns>
        public static Boolean IsBrowserEmulationSet()
        {
            // A missing value and a stored 0 both count as not set.
            return GetBrowserEmulationVersion() != BrowserEmulationVersion.Default;
        }

        /// <summary>
        /// Set the browser emulation version.
        /// </summary>
        /// <param name="browserEmulationVersion"></param>
        public static Boolean SetBrowserEmulationVersion(BrowserEmulationVersion browserEmulationVersion)
        {

            Boolean result = false;

            try
            {
                // CreateSubKey makes the key if it is missing; it is then opened again as
                // writable.
                RegistryKey key = Registry.CurrentUser.CreateSubKey(BrowserEmulationKey);

                if (key == null)
                {
                    return false;
                }

                key = Registry.CurrentUser.OpenSubKey(BrowserEmulationKey, true);

                if (key != null)
                {
                    String programName = Path.GetFileName(Environment.GetCommandLineArgs()[0]);

                    // Default is stored by removing the value; DeleteValue with false does not
                    // throw when the value is missing.
                    if (browserEmulationVersion != BrowserEmulationVersion.Default)
                    {
                        // if it's a valid value, update or create the value
                        key.SetValue(programName, unchecked((Int32)browserEmulationVersion), RegistryValueKind.DWord);
                    }
                    else
                    {
                        // otherwise, remove the existing value
                        key.DeleteValue(programName, false);
                    }

                    result = true;
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex, "SetBrowserEmulationVersion failed");
            }

            return result;
        }

        /// <summary>
        /// Set the browser emulation version to the maximum available by this Internet Explorer version.
        /// </summary>
        public static Boolean SetBrowserEmulationVersion()
        {
            BrowserEmulationVersion browserEmulationVersion;

            Int32 ieVersion = GetInternetExplorerMajorVersion();

            // Uses the plain (non-standards) values, unlike GetMaxIeVersion. A version below 8, or
            // an unreadable one, gives Version7.
            if (ieVersion >= 11)
            {
                browserEmulationVersion = BrowserEmulationVersion.Version11;
            }
            else
            {
                switch (ieVersion)
                {
                    case 10:
                        browserEmulationVersion = BrowserEmulationVersion.Version10;
                        break;
                    case 9:
                        browserEmulationVersion = BrowserEmulationVersion.Version9;
                        break;
                    case 8:
                        browserEmulationVersion = BrowserEmulationVersion.Version8;
                        break;
                    default:
                        browserEmulationVersion = BrowserEmulationVersion.Version7;
                        break;
                }
            }

            return SetBrowserEmulationVersion(browserEmulationVersion);
        }

        #endregion IE Emulation
    }
}
