using System;
using System.Net;
using Ixvivel.Common.Interactive;

namespace Ixvivel.Common.ErrorManager
{
    /// <summary>
    /// Entry point of the crash report: holds the application name and the report of the last
    /// error, and shows the crash dialog for it.
    /// </summary>
    public static class Manager
    {
        #region Properties

        /// <summary>
        /// The application name shown in the crash dialog and written into the report
        /// </summary>
        public static string AppName { get; private set; }

        /// <summary>
        /// The report of the error that ShowError is showing
        /// </summary>
        public static SystemReport CurrentReport { get; private set; }

        /// <summary>
        /// Manual proxy address; null means automatic detection
        /// </summary>
        public static Uri ProxyUri { get; set; }

        /// <summary>
        /// Credentials for the manual proxy
        /// </summary>
        public static NetworkCredential ProxyCredentials { get; set; }

        #endregion

        #region Methods

        public static void Initialize(string appName)
        {
            AppName = appName;
        }

        /// <summary>
        /// Builds the report for the exception and shows the crash dialog until it is closed.
        /// </summary>
        public static void ShowError(Exception ex)
        {
            CurrentReport = new SystemReport { AppName = AppName, CrashException = ex };
            using (var frm = new frmMessage())
            {
                frm.ShowDialog();
            }
        }

        #endregion
    }
}
