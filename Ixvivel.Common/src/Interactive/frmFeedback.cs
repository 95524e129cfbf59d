/*
 * Shows a feedback form and sends what the user enters to a configured URL. The input becomes an
 * HTML message posted as a form-encoded request on a background worker. StartSendMail checks the
 * fields and packs them into a five-element string array. SendMail builds the request body off the
 * UI thread and posts it through HttpPost. SendComplete reports the result back on the UI thread,
 * while a timer animates the status label in the meantime. The proxy settings are static, so
 * values entered in the proxy dialog are shared by every instance in the process, and AutoFeedback
 * keeps a start counter in a text file to offer the dialog once.
 */
using Ixvivel.Common.Mui;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Web;

namespace Ixvivel.Common.Interactive
{
    /// <summary>
    /// Zeigt einen Feedback/Senden Dialog
    /// </summary>
    public partial class frmFeedback : Form
    {
        #region Variables

        /// <summary>
        /// WinINet connectivity check, called only from InitForm; only its boolean result is read
        /// and the flags it writes out are ignored.
        /// </summary>
        [DllImport("WININET", CharSet = CharSet.Auto)]
        static extern bool InternetGetConnectedState(out InternetConnectionState lpdwFlags, int dwReserved);

        /// <summary>
        /// Bit flags written by InternetGetConnectedState; values combine, e.g. a LAN connection
        /// through a proxy gives 0x2 | 0x4 = 0x6.
        /// </summary>
        [Flags]
        enum InternetConnectionState
        {
            InternetConnectionModem = 0x1,
            InternetConnectionLan = 0x2,
            InternetConnectionProxy = 0x4,
            InternetRasInstalled = 0x10,
            InternetConnectionOffline = 0x20,
            InternetConnectionConfigured = 0x40
        }

        /// <summary>
        /// Windows Forms timer, so its Tick handler RefreshStatus runs on the UI thread and may
        /// write lblStatus directly.
        /// </summary>
        readonly Timer _sendTimer = new Timer();
        string _appName;
        /// <summary>
        /// Folder holding the start counter file read by AutoFeedback; the one-argument constructor
        /// sets it to an empty string.
        /// </summary>
        readonly string _autoFeedbackPath;
        /// <summary>
        /// Extra text put in parentheses after the application name in the sent message; stays null
        /// with the two-argument constructor, which StartSendMail treats like empty.
        /// </summary>
        readonly string _additional;
        /// <summary>
        /// Number of dots RefreshStatus appends to the sending text, cycling from 1 to 4.
        /// </summary>
        int _statusCount;

        #endregion

        #region Properties

        /// <summary>
        /// Static, so these settings are shared by all instances and outlive a closed form; they
        /// are edited only in btnProxy_Click and read by HttpPost on the worker thread.
        /// </summary>
        private static string ProxyServer { get; set; }
        private static bool ProxyAutoConfig { get; set; }
        private static int ProxyPort { get; set; }
        private static string ProxyUser { get; set; }
        private static string ProxyPassword { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initialisiert einen neuen Feedback/Senden Dialog (mit Automatischem Feedback Dialog)
        /// </summary>
        /// <param name="appName">Programmname</param>
        /// <param name="autoFeedbackPath">Pfad indem die Zählung für den automatischen Dialog gepseichert wird</param>
        /// <param name="additional">Zusätzliche Bemerkungen (Compiler-Version, OS etc.)</param>
        public frmFeedback(string appName, string autoFeedbackPath, string additional)
        {
            this._appName = appName;
            this._autoFeedbackPath = autoFeedbackPath;
            this._additional = additional;

            this.InitializeComponent();
            this.InitForm();
        }

        /// <summary>
        /// Initialisiert einen neuen Feedback/Senden Dialog (mit Automatischem Feedback Dialog)
        /// </summary>
        /// <param name="appName">Programmname</param>
        /// <param name="autoFeedbackPath">Pfad indem die Zählung für den automatischen Dialog gepseichert wird</param>
        public frmFeedback(string appName, string autoFeedbackPath)
        {
            this._appName = appName;
            this._autoFeedbackPath = autoFeedbackPath;

            this.InitializeComponent();
            this.InitForm();
        }

        /// <summary>
        /// Initialisiert einen neuen Feedback/Senden Dialog (ohne Automatischem Feedback Dialog)
        /// </summary>
        /// <param name="appName">Programmname</param>
        public frmFeedback(string appName)
        {
            this._appName = appName;
            this._autoFeedbackPath = string.Empty;

            this.InitializeComponent();
            this.InitForm();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Zeigt den Rating Wert an
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void TrackRatingScroll(object sender, EventArgs e)
        {
            // Scroll is raised when the user moves the slider, so the label keeps its designer
            // text until the first move.
            this.lblRatingValue.Text = $@"{this.trackRating.Value} {Lang.strPoints}";
        }

        /// <summary>
        /// Schliesst den Dialog
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void BtnCancelClick(object sender, EventArgs e)
        {
            // Setting DialogResult ends a modal ShowDialog; Close also covers a form shown
            // modeless.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Start des Sendevorgangs
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void BtnSendClick(object sender, EventArgs e)
        {
            StartSendMail();
        }

        /// <summary>
        /// Sendevorgang beendet
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">RunWorkerCompletedEventArgs</param>
        private void SendComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            // Stopping the animation first keeps a later tick from overwriting the final status
            // text.
            this._sendTimer.Stop();

            // e.Result is either the boxed HttpStatusCode from HttpPost or an exception message
            // from SendMail. HttpStatusCode.OK prints as "OK" and counts as success, as does an
            // empty string. Anything else, such as ExpectationFailed or a message text, goes to
            // the error branch.
            if (e.Result.ToString() != string.Empty && !e.Result.ToString().Equals("OK"))
            {
                MessageBox.Show($"Das Feedback konnte nicht übermittelt werden\nEventuell muss ein Proxy angegeben werden?\n\n{e.Result}", @"Feedback senden", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.lblStatus.Text = Lang.strSendError;
            }
            else
            {
                this.lblStatus.Text = Lang.strSendOk;

                // The form closes with DialogResult.OK only after the user confirms the success
                // box.
                if (MessageBox.Show(Lang.strSendOk, Lang.strFeedback, MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Refresh des Senden Textes
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void RefreshStatus(object sender, EventArgs e)
        {
            // Traced from 0, successive ticks show 1, 2, 3 and 4 dots, then wrap back to 1.
            if ((_statusCount) < 4)
            {
                _statusCount += 1;
            }
            else
            {
                _statusCount = 1;
            }
            string str = "";
            for (var i = 0; i < _statusCount; i++)
            {
                str += ".";
            }

            this.lblStatus.Text = $@"{Lang.strSend}{str}";
        }

        /// <summary>
        /// Aktiviert bzw. deaktiviert das Mail Textbox
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void ChkNoMailCheckedChanged(object sender, EventArgs e)
        {
            // This only enables or disables the box; text already typed stays there and is still
            // sent as the sender address.
            this.txtMail.Enabled = !this.chkNoMail.Checked;
        }

        /// <summary>
        /// Wird beim Initialisieren des Formulars ausgeführt
        /// </summary>
        private void InitForm()
        {
            // Reset for every new form, so manual proxy mode must be chosen again, while server,
            // port and credentials keep their static values.
            ProxyAutoConfig = true;

            var stateOfConnect = new InternetConnectionState();
            // A failed check only shows a red hint; sending is still allowed.
            var returnValue = InternetGetConnectedState(out stateOfConnect, 0);
            if (returnValue == false)
            {
                this.lblStatus.Text = Lang.strNoInternet;
                this.lblStatus.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Post-Befehl
        /// </summary>
        /// <param name="uri">URL der Seite</param>
        /// <param name="parameters">Post-Parameter</param>
        /// <returns>Der zurückgegebene HttpStatusCode</returns>
        private static HttpStatusCode? HttpPost(string uri, string parameters)
        {
            try
            {
                var webRequest = WebRequest.Create(uri);

                // Auto mode uses the system default proxy; otherwise a proxy is built from the
                // static server and port.
                if (ProxyAutoConfig)
                {
                    webRequest.Proxy = WebRequest.DefaultWebProxy;
                    webRequest.PreAuthenticate = true;
                }
                else
                {
                    webRequest.Proxy = new WebProxy(ProxyServer, ProxyPort);
                }

                // Credentials go on whichever proxy was chosen; with no user name the process's
                // default credentials are used.
                if (string.IsNullOrEmpty(ProxyUser))
                {
                    webRequest.Proxy.Credentials = CredentialCache.DefaultCredentials;
                }
                else
                {
                    webRequest.Proxy.Credentials = new NetworkCredential(ProxyUser, ProxyPassword);
                }

                webRequest.ContentType = "application/x-www-form-urlencoded";
                webRequest.Method = "POST";

                // ASCII is enough because SendMail passes only Base64 and percent-escaped text.
                var bytes = Encoding.ASCII.GetBytes(parameters);

                Stream os = null;
                try
                {
                    // ContentLength has to be set before GetRequestStream is called; for ASCII the
                    // byte count equals the character count.
                    webRequest.ContentLength = bytes.Length;

                    os = webRequest.GetRequestStream();
                    os.Write(bytes, 0, bytes.Length);
                }
                finally
                {
                    os?.Close();
                }

                // An HTTP error status makes GetResponse throw, which ends in the catch below; a
                // non-HTTP response falls through and returns null.
                if (webRequest.GetResponse() is HttpWebResponse response)
                {
                    return response.StatusCode;
                }
            }
            catch (Exception)
            {
                // Every failure is turned into ExpectationFailed instead of throwing, and
                // SendComplete shows it as an error.
                return HttpStatusCode.ExpectationFailed;
            }

            return null;
        }

        /// <summary>
        /// Startet den Sendevorgang nachdem überprüft wurde, ob alle Daten vorhanden sind.
        /// </summary>
        private void StartSendMail()
        {
            // Example: "App" with additional text "x64" becomes "App (x64) - (platform string)".
            var appName = this._appName;
            if (!string.IsNullOrEmpty(this._additional))
            {
                appName = $"{appName} ({this._additional})";
            }

            appName = $"{appName} - ({SystemEx.OperatingSystemEx.GetPlatformString()})";

            var doSend = false;

            // A mail address is required unless the no-mail box is checked; only emptiness is
            // checked, not the format.
            if (!this.chkNoMail.Checked && string.IsNullOrEmpty(this.txtMail.Text))
            {
                MessageBox.Show(Lang.strMailNote, Lang.strMail, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Reaching this with all three fields empty needs the no-mail box checked, because the
            // check above returns otherwise; the user must then confirm an empty send.
            if (this.txtName.Text == string.Empty && this.txtMail.Text == string.Empty &&  this.txtMessage.Text == string.Empty)
            {
                if (MessageBox.Show(Lang.strNoDataWarning, @Lang.strNoData, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    doSend = true;
                }
            }
            else
            {
                doSend = true;
            }

            if (doSend)
            {
                // The order is fixed: GenerateBase64Html and SendMail read these values by index 0
                // to 4.
                var args = new[]
                {
                    appName,
                    this.txtName.Text,
                    this.txtMail.Text,
                    this.trackRating.Value.ToString(),
                    this.txtMessage.Text
                };

                // One-second ticks drive the dot animation in RefreshStatus.
                this._sendTimer.Interval = 1000;
                this._sendTimer.Start();
                this._sendTimer.Tick += RefreshStatus;
                this._sendTimer.Start();

                // A new worker is made for each send; SendMail runs off the UI thread, and
                // RunWorkerCompleted returns to the UI thread the worker was started from.
                var sendWorker = new BackgroundWorker();
                sendWorker.DoWork += SendMail;
                sendWorker.RunWorkerCompleted += SendComplete;
                sendWorker.RunWorkerAsync(args);

                // Shown at once; the first tick a second later replaces it with the dotted text.
                this.lblStatus.Text = Lang.strSend;
            }
        }

        /// <summary>
        /// Generiert die Mail als Base64 String
        /// </summary>
        /// <param name="args">Argumente</param>
        /// <returns>String</returns>
        private static string GenerateBase64Html(string[] args)
        {
            var sb = new StringBuilder();

            // Every value is HTML-encoded, so markup typed by the user shows up as literal text.
            sb.AppendFormat("<html><head><title>{0} Feedback Mail</title><head><body>", HttpUtility.HtmlEncode(args[0]));
            sb.AppendFormat("<p>Name: {0}</p>", HttpUtility.HtmlEncode(args[1]));
            sb.AppendFormat("<p>E-Mail: {0}</p>", HttpUtility.HtmlEncode(args[2]));
            sb.AppendFormat("<p>Rating: {0}</p>", HttpUtility.HtmlEncode(args[3]));
            sb.AppendFormat("<p>Nachricht: {0}</p>", HttpUtility.HtmlEncode(args[4]));
            sb.Append("</body></html>");

            // The whole document is Base64-encoded; SendMail then escapes it for the form body.
            return SystemEx.ConvertEx.StringToBase64(sb.ToString());
        }

        /// <summary>
        /// Sendet die Mail an den im Worker angegebenen Server
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">DoWorkEventArgs</param>
        private static void SendMail(object sender, DoWorkEventArgs e)
        {
            // Static and free of control access because it runs on the worker thread; all input
            // comes in through e.Argument.
            try
            {
                var args = (string[])e.Argument;

                var content = GenerateBase64Html(args);

                // Standard Base64 output holds only letters, digits, '+', '/' and '='.
                // Percent-encoding the last three makes the value form-safe, e.g. "ab+/=" becomes
                // "ab%2B%2F%3D".
                content = content.Replace("+", "%2B");
                content = content.Replace("/", "%2F");
                content = content.Replace("=", "%3D");

                // The other fields are Base64-encoded and then escaped with Uri.EscapeDataString,
                // which handles the same three characters.
                var parameter = "mailto=" + Uri.EscapeDataString(SystemEx.ConvertEx.StringToBase64(Static.strFeedbackMailto))
                        + "&mailfrom=" + Uri.EscapeDataString(SystemEx.ConvertEx.StringToBase64(args[2]))
                        + "&subject=" + Uri.EscapeDataString(SystemEx.ConvertEx.StringToBase64($"{args[0]} Feedback Mail"))
                    + "&message=" + content;

                e.Result = HttpPost(Static.strFeedbackSendUrl, parameter);
            }
            catch (Exception ex)
            {
                // The exception text becomes the result, and SendComplete shows it in its error
                // box.
                e.Result = ex.Message;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Zählt die Starts bis zum angegebenen Counter und zeigt den Automatischen Feedback Dialog an
        /// </summary>
        /// <param name="startCount">Counter</param>
        public void AutoFeedback(int startCount)
        {
            // Only null skips counting; an empty path makes Path.Combine return just the file
            // name, which resolves against the current working directory.
            if (this._autoFeedbackPath != null)
            {
                var curCount = 0;

                try
                {
                    string counterPath = Path.Combine(this._autoFeedbackPath, "startCount.txt");

                    if (File.Exists(counterPath))
                    {
                        var strCount = File.ReadAllText(counterPath);
                        // Content that cannot be parsed leaves curCount at 0, so the count starts
                        // again at 1.
                        int.TryParse(strCount, out curCount);
                    }

                    curCount += 1;

                    // The counter is written before the comparison, so every call counts one start
                    // even when the prompt is declined.
                    File.WriteAllText(counterPath, curCount.ToString());
                }
                catch (Exception)
                {
                    // ignored
                }


                // Exact equality makes the prompt appear once: with startCount 5 and a file
                // holding "4" this call reaches 5 and asks, and the next call reaches 6 and does
                // not.
                if (curCount == startCount)
                {
                    if (MessageBox.Show(string.Format(Lang.strFeedbackCount, curCount), Lang.strFeedback, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Blocks until the feedback dialog is closed.
                        this.ShowDialog();
                    }
                }
            }
        }

        #endregion

        #region Destructors

        /// <summary>
        /// Feedback Dialogdestructors
        /// </summary>
        ~frmFeedback()
        {
            this._sendTimer.Dispose();
            this.Dispose();
        }

        #endregion

        #region Proxy Dialog

        /// <summary>
        /// Zeigt den Proxy Dialog
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void btnProxy_Click(object sender, EventArgs e)
        {
            // The proxy dialog gets a copy of the current static settings, and they are written
            // back only on OK, so Cancel leaves them unchanged.
            var frm = new frmProxy
            {
                ProxyPassword = ProxyPassword,
                ProxyPort = ProxyPort,
                ProxyServer = ProxyServer,
                ProxyUser = ProxyUser,
                AutoConfig = ProxyAutoConfig
            };
            if (frm.ShowDialog() == DialogResult.OK)
            {
                ProxyPassword = frm.ProxyPassword;
                ProxyPort = frm.ProxyPort;
                ProxyServer = frm.ProxyServer;
                ProxyUser = frm.ProxyUser;
                ProxyAutoConfig = frm.AutoConfig;
            }
        }

        #endregion
    }
}
