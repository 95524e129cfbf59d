/*
 * Shows a web connection as a docked view: a toolbar for navigation, credential entry and
 * fullscreen sits above one browser control. That control is either Chromium or the Windows Forms
 * WebBrowser, chosen from the settings at the first connect. DoAction loads settings and
 * credentials before it dispatches Connect, Reconnect, Disconnect or ActivateView, and Connect
 * builds the browser once and loads the target. Stored credentials are filled into login forms by
 * name or id, typed with SendKeys, or given to HTTP authentication, and they are hidden in the
 * address box. For Chromium the view registers itself as Instance and forwards download events to
 * a download window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Ixvivel.RdpManager.Resources.Mui;
using Mui = Ixvivel.RdpManager.Resources.Mui;

using CefSharp;
using CefSharp.WinForms;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Interface.DbObjects;

using ComponentFactory.Krypton.Toolkit;
using Ixvivel.RdpManager.Resources;
using System.Runtime.InteropServices;
using DevComponents.DotNetBar;
using WeifenLuo.WinFormsUI.Docking;
using System.Security.Cryptography.X509Certificates;
using Ixvivel.Common.FormsEx;
using System.Net.Security;
using Ixvivel.RdpManager.Protocol.Rdp;

namespace Ixvivel.RdpManager.Protocol.Web
{
    /// <summary>
    /// Normal leaves pop-ups to the browser, Blocked suppresses them, and Window and Tab open them
    /// in this application; only the IE engine's pop-up handler reads it.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum PopupModes
    {
        Normal,
        Blocked,
        Window,
        Tab,
    }

    /// <summary>
    /// FormBased and Unknown fill login forms after a load; Default and Unknown hide the
    /// credentials in the address box.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum AuthenticationModes
    {
        Unknown,
        Default,
        FormBased
    }

    public class WebView : ViewBase
    {
        /// <summary>
        /// Replaced on every DoAction call, from SettingInfo or from defaults.
        /// </summary>
        private WebSettings _settings;
        /// <summary>
        /// Never null after DoAction, which falls back to an empty WebCredential.
        /// </summary>
        private WebCredential _credential;

        /// <summary>
        /// At most one of the two engines is created, so every navigation handler checks both
        /// fields for null.
        /// </summary>
        private System.Windows.Forms.WebBrowser _ieBrowser;
        private ChromiumWebBrowser _chromeBrowser;

        private readonly ToolStrip _toolStrip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
        private readonly ToolStripSpringTextBox _txtUrl = new ToolStripSpringTextBox();
        private readonly ProgressIndicator _loadingCircle = new ProgressIndicator();

        /// <summary>
        /// Lets the IE engine's automatic form filling succeed once. It is cleared after a fill and
        /// set again only by the Set user/password button; the Chromium path clears it but never
        /// checks it.
        /// </summary>
        private bool _bSetUserPassById = true;

        /// <summary>
        /// Set only when a Chromium view is initialised, so it holds the most recent one; the
        /// request handler's certificate dialog runs through it.
        /// </summary>
        public static WebView Instance { get; private set; }

       /// <summary>
       /// Created only for Chromium; it stays null under the IE engine.
       /// </summary>
       private frmCefDownload oDownloadForm = null;

        #region "Event"
        private void OnDevTools(object sender, EventArgs e)
        {
            _chromeBrowser.ShowDevTools();
        }

        /// <summary>
        /// The three checks are independent. Normal matches none of them, so processed stays false
        /// and the control opens the pop-up itself. Window and Tab load the URL in a new form or
        /// docked tab titled after this view.
        /// </summary>
        private void axBrowser_NewWindow(string url, int flags, string targetframename, ref object postdata, string headers, ref bool processed)
        {
            //pop-up mode
            //block them all
            if (_settings.PopupMode.Equals(PopupModes.Blocked))
            {
                processed = true;
            }
            //normal popup
            if (_settings.PopupMode.Equals(PopupModes.Window))
            {
                WebPopupForm oPopup = new WebPopupForm(this);
                oPopup.axBrowser.RegisterAsBrowser = true;
                oPopup.axBrowser.Navigate(url);
                oPopup.Icon = this.Icon;
                oPopup.Text = string.Format("{0} [Popup]", this.Text);
                oPopup.Visible = true;
                processed = true;
            }

            if (_settings.PopupMode.Equals(PopupModes.Tab))
            {
                WebPopupTab oPopup = new WebPopupTab(this);
                oPopup.axBrowser.RegisterAsBrowser = true;
                oPopup.axBrowser.Navigate(url);
                oPopup.Icon = this.Icon;
                oPopup.Text = string.Format("{0} [Popup]", this.Text);
                oPopup.Show(Target);
                processed = true;
            }
        }

        /// <summary>
        /// Forced full-screen modes return early, so Window is applied only when no
        /// full-screen start was requested.
        /// </summary>
        private void OnShown(object sender, EventArgs e)
        {
            if (_settings.WindowsStart.Equals(WindowStartType.Fullscreen))
            {
                EnterSingleFullscreen(this, null);
                return;
            }
            if (_settings.WindowsStart.Equals(WindowStartType.MultiFullscreen))
            {
                EnterMultiFullscreen(this, null);
                return;
            }
            if (_settings.WindowsStart.Equals(WindowStartType.Window))
            {
                DockState = DockState.Float;
            }
        }

        private void EnterSingleFullscreen(object sender, EventArgs e)
        {
            GotoFullscreen(FullscreenModes.OneDisplay);
        }

        private void EnterMultiFullscreen(object sender, EventArgs e)
        {
            GotoFullscreen(FullscreenModes.MultiDisplay);
        }

        private void TxtUrlClicked(object sender, EventArgs e)
        {
            _txtUrl.Select(0, _txtUrl.Text.Length);
        }

        private void BtnReloadClick(object sender, EventArgs e)
        {
            // Only one engine exists, so at most one of the two calls runs.
            if (_ieBrowser != null)
            {
                _ieBrowser.Refresh();
            }
            if (_chromeBrowser != null)
            {
                _chromeBrowser.Reload();
            }
        }

        private void ChromeNavigating(object sender, LoadingStateChangedEventArgs e)
        {
            // The loading circle is touched directly here, while the address box below goes
            // through Invoke.
            if (_chromeBrowser.IsLoading)
            {
                _loadingCircle.Start();
            }
            else
            {
                _loadingCircle.Stop();

                // Fills the login form each time a load finishes, if the mode asks for it.
                if (_credential.AuthenticationMode.Equals(AuthenticationModes.FormBased) || _credential.AuthenticationMode.Equals(AuthenticationModes.Unknown))
                {
                    if (!_chromeBrowser.IsLoading)
                    { 
                        SetUserPassByIdAsync();
                    }
                }
            }

            // Off the UI thread, the address update is re-run through Invoke and this call stops.
            if (this.InvokeRequired)
            {
                MethodInvoker SetTxtUrl_delegate = delegate {
                                    SetTxtUrl(_chromeBrowser.Address);
                                };
                this.Invoke(SetTxtUrl_delegate);
                return;
            }

            SetTxtUrl(_chromeBrowser.Address);
        }

        private void SetTxtUrl(string url)
        {
            if (_credential.AuthenticationMode.Equals(AuthenticationModes.Default) || _credential.AuthenticationMode.Equals(AuthenticationModes.Unknown))
            {
                if (!string.IsNullOrEmpty(CredInfo.Username) && !string.IsNullOrEmpty(CredInfo.Password))
                {
                    url = url.Replace(string.Format("{0}:{1}@", CredInfo.Username, System.Web.HttpUtility.UrlEncode(CredInfo.Password)), string.Empty);
                }
            }
            
            _txtUrl.Text = url;
        }

        private void IeNavigating(object sender, System.Windows.Forms.WebBrowserNavigatingEventArgs e)
        {
            // The IE engine reports the start of a load here; DocumentComplete stops the circle.
            _loadingCircle.Start();
            SetTxtUrl(e.Url.ToString());
        }

        private void TxtUrlKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                GoToTxtUrl();
        }

        private void BtnBackClick(object sender, EventArgs e)
        {
            if (_ieBrowser != null)
            {
                _ieBrowser.GoBack();
            }
            if (_chromeBrowser != null)
            {
                _chromeBrowser.Back();
            }
        }

        private void BtnForwardClick(object sender, EventArgs e)
        {
            if (_ieBrowser != null)
            {
                _ieBrowser.GoForward();
            }
            if (_chromeBrowser != null)
            {
                _chromeBrowser.Forward();
            }
        }

        private void BtnHomeClick(object sender, EventArgs e)
        {
            Reconnect();
        }

        private void BtnGoClick(object sender, EventArgs e)
        {
            GoToTxtUrl();
        }

        private void GoToTxtUrl()
        {
            // Empty text is ignored; otherwise the text goes unchanged to whichever engine exists.
            if (string.IsNullOrEmpty(_txtUrl.Text))
                return;

            if (_ieBrowser != null)
            {
                _ieBrowser.Navigate(_txtUrl.Text);
            }
            if (_chromeBrowser != null)
            {
                _chromeBrowser.Load(_txtUrl.Text);
            }
        }

        private void ChromeKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Alt+S types the stored credentials into the focused field, and the IE handler
            // below does the same.
            if (e.KeyData == (Keys.Control | Keys.Alt | Keys.S))
            {
                SetUserPassBySendKey();
            }
        }

        private void ChromeKeyUp(object sender, KeyEventArgs e)
        {
            
        }

        private void IeKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyData == (Keys.Control | Keys.Alt | Keys.S))
            {
                SetUserPassBySendKey();
            }
        }

        private void SetUserPassClick(object sender, EventArgs e)
        {
            // Resets the once-only flag so that a manual click fills the form again, even after an
            // earlier automatic fill.
            _bSetUserPassById = true;
            SetUserPassByIdAsync();
        }

        private void SetUserPassByIdAsync()
        {
            // The Chromium branch runs whenever script can run in the main frame and returns
            // before the IE branch. The IE branch needs a document, credentials and the once-only
            // flag.
            if (_settings.UseChromiumEngine && _chromeBrowser.CanExecuteJavascriptInMainFrame)
            {
                // Each value is JavaScript-string encoded before it is placed in the quoted
                // literal, so quotes or backslashes in a value cannot end the string. These four
                // name-based scripts call $, so they act only on pages that define it.
                _chromeBrowser.ExecuteScriptAsync("$('input[name=username]').val(\"" + System.Web.HttpUtility.JavaScriptStringEncode(CredInfo.Username) + "\")");
                _chromeBrowser.ExecuteScriptAsync("$('input[name=password]').val(\"" + System.Web.HttpUtility.JavaScriptStringEncode(CredInfo.Password) + "\")");
                _chromeBrowser.ExecuteScriptAsync("$('input[name=txt_user]').val(\"" + System.Web.HttpUtility.JavaScriptStringEncode(CredInfo.Username) + "\")");
                _chromeBrowser.ExecuteScriptAsync("$('input[name=txt_pwd]').val(\"" + System.Web.HttpUtility.JavaScriptStringEncode(CredInfo.Password) + "\")");

                // Configured ids reach fields whose names differ from the defaults; these scripts
                // use getElementById and do not need $.
                if (!string.IsNullOrEmpty(_credential.UserId))
                {
                    string sScript = "(function() {return document.getElementById('" + System.Web.HttpUtility.JavaScriptStringEncode(_credential.UserId) + "').value = '" + System.Web.HttpUtility.JavaScriptStringEncode(CredInfo.Username) + "';})();";
                    _chromeBrowser.EvaluateScriptAsync(sScript);
                }
                if (!string.IsNullOrEmpty(_credential.PassId))
                {
                    string sScript = "(function() {return document.getElementById('" + System.Web.HttpUtility.JavaScriptStringEncode(_credential.PassId) + "').value = '" + System.Web.HttpUtility.JavaScriptStringEncode(CredInfo.Password) + "';})();";
                    _chromeBrowser.EvaluateScriptAsync(sScript);
                }
                if (_credential.AutoEnter)
                {
                    var target = _chromeBrowser.GetBrowser();

                    // A Char event with key code 13 (Enter) is sent to the focused editable field
                    // to submit the form.
                    target.GetHost().SendKeyEvent(new KeyEvent()
                    {
                        WindowsKeyCode = (int)13,
                        FocusOnEditableField = true,
                        IsSystemKey = false,
                        Type = KeyEventType.Char
                    });
                }
                _bSetUserPassById = false;
                return;
            }

            if (_ieBrowser == null || _ieBrowser.Document == null || CredInfo == null || !_bSetUserPassById)
            {
                return;
            }

            //find by default user and password
            HtmlElement txtUser = _ieBrowser.Document.GetElementById("username");
            HtmlElement txtPass = _ieBrowser.Document.GetElementById("password");

            // Lookup order is "username"/"password", then "txt_user"/"txt_pwd". A configured id
            // then replaces whatever was found, even when that id matches nothing.
            if (txtUser == null)
                txtUser = _ieBrowser.Document.GetElementById("txt_user");

            if (txtPass == null)
                txtPass = _ieBrowser.Document.GetElementById("txt_pwd");

            //configured user and password
            if (!string.IsNullOrEmpty(_credential.UserId))
            {
                txtUser = _ieBrowser.Document.GetElementById(_credential.UserId);
            }
            if (!string.IsNullOrEmpty(_credential.PassId))
            {
                txtPass = _ieBrowser.Document.GetElementById(_credential.PassId);
            }

            // Nothing is filled unless both fields were found; the flag then stays set, so the
            // next DocumentComplete tries again.
            if (txtUser != null && txtPass != null)
            {
                txtUser.SetAttribute("value", CredInfo.Username);
                txtPass.SetAttribute("value", CredInfo.Password);
                if (_credential.AutoEnter)
                {
                    SendKeys.Send("{ENTER}");
                }
                _bSetUserPassById = false;
            }

        }

        /// <summary>
        /// Types into whatever has focus: username, Tab, password, Tab, then Enter when AutoEnter
        /// is on. It therefore expects the focus to be on the username field.
        /// </summary>
        private void SetUserPassBySendKey()
        {
            if (CredInfo == null)
                return;

            SendKeys.Send(CredInfo.ConvertForSendKey(CredInfo.Username));
            SendKeys.Send("{TAB}");
            SendKeys.Send(CredInfo.ConvertForSendKey(CredInfo.Password));
            SendKeys.Send("{TAB}");
            if (_credential.AutoEnter)
            {
                SendKeys.Send("{ENTER}");
            }
        }

        private void TypeUserPassClick(object sender, EventArgs e)
        {
            SetUserPassBySendKey();
        }

        /// <summary>
        /// The IE counterpart of the end-of-load branch in ChromeNavigating.
        /// </summary>
        private void DocumentComplete(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {
            _loadingCircle.Stop();

            if (_credential.AuthenticationMode.Equals(AuthenticationModes.FormBased) || _credential.AuthenticationMode.Equals(AuthenticationModes.Unknown))
            {
                SetUserPassByIdAsync();
            }
        }
        #endregion

        /// <summary>
        /// Builds only the toolbar; the browser control is added later by InitBrowser, once the
        /// settings are known.
        /// </summary>
        public WebView()
        {
            _toolStrip.Items.Add(new ToolStripButton(Mui.Protocol.webStringBack, Images.arrow_left, BtnBackClick));
            _toolStrip.Items.Add(new ToolStripButton(Mui.Protocol.webStrForward, Images.arrow_right, BtnForwardClick));
            _toolStrip.Items.Add(new ToolStripButton(Mui.Protocol.webStrHomepage, Images.home_page, BtnHomeClick));
            _toolStrip.Items.Add(new ToolStripButton(Mui.Protocol.webStrRefresh, Images.arrow_refresh_16, BtnReloadClick));
            _txtUrl.Click += TxtUrlClicked;
            _txtUrl.KeyUp += TxtUrlKeyUp;
            _toolStrip.Items.Add(_txtUrl);
            _toolStrip.Items.Add(new ToolStripButton(Mui.Protocol.webStrLoad, Images.webConnection, BtnGoClick));
            _toolStrip.Items.Add(new ToolStripControlHost(_loadingCircle));
            _toolStrip.Items.Add(new ToolStripButton(Mui.Protocol.webStrSetUserPassword, Images.key, SetUserPassClick));
            _toolStrip.Items.Add(new ToolStripButton(Mui.Protocol.webStrTypeUserPassword, Images.keyboard, TypeUserPassClick));
            _toolStrip.Items.Add(new ToolStripButton(Mui.Protocol.webStrFullscreen, Images.monitor_window, EnterSingleFullscreen));
            _toolStrip.Items.Add(new ToolStripButton(Mui.Protocol.webStrMultiFullscreen, Images.system_monitor, EnterMultiFullscreen));
            Controls.Add(_toolStrip);
            // Run after Show has returned, as Windows raises Shown; Mono raises it inside Show,
            // where the dock panel ignores a new DockState.
            Shown += (sender, e) => BeginInvoke(new EventHandler(OnShown), sender, e);
        }

        /// <summary>
        /// The engine is chosen once the settings are known, at the first connect; downloads and
        /// developer tools exist only with Chromium. The first load is the same as Home.
        /// </summary>
        private void InitBrowser()
        {
            // Only the first call builds a browser; later connects reuse it.
            if (_ieBrowser != null || _chromeBrowser != null)
                return;

            if (_settings.UseChromiumEngine)
            {
                _chromeBrowser = new ChromiumWebBrowser { Dock = DockStyle.Fill };
                _chromeBrowser.LoadingStateChanged += ChromeNavigating;
                _chromeBrowser.KeyDown += ChromeKeyDown;
                _chromeBrowser.KeyUp += ChromeKeyUp;
                var downloadHandler = new DownloadHandler();
                downloadHandler.OnBeforeDownloadFired += ChromeBeforeDownload;
                downloadHandler.OnDownloadUpdatedFired += ChromeDownloadUpdate;
                _chromeBrowser.DownloadHandler = downloadHandler;
                _chromeBrowser.KeyboardHandler = new KeyboardHandler();
                // The handler keeps the credentials current at this first build. A later
                // ConnectWithCredentials changes CredInfo, but InitBrowser returns early and
                // leaves this handler as it is.
                _chromeBrowser.RequestHandler = new CefSharpRequestHandler(CredInfo.Username, CredInfo.Password);
                // Set before the first load, because the request handler's certificate callback
                // reads it.
                Instance = this;
                oDownloadForm = new frmCefDownload(ConnInfo.Name);
                _toolStrip.Items.Add(new ToolStripButton(Mui.Protocol.webDownloads, Images.download_16, OnDownloadClick));
                _toolStrip.Items.Add(new ToolStripButton(Mui.Protocol.webDevTools, Images.code_16, OnDevTools));
                Controls.Add(_chromeBrowser);
                _chromeBrowser.BringToFront();
            }
            else
            {
                _ieBrowser = new System.Windows.Forms.WebBrowser { Dock = DockStyle.Fill };
                _ieBrowser.Navigating += IeNavigating;
                _ieBrowser.DocumentCompleted += DocumentComplete;
                _ieBrowser.PreviewKeyDown += IeKeyDown;
                _ieBrowser.HandleCreated += IeHandleCreated;
                // The callback answers for every certificate of the process, so it is set only
                // while errors are to be ignored.
                if (_settings.IgnoreSslError)
                    System.Net.ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;
                Controls.Add(_ieBrowser);
                _ieBrowser.BringToFront();
            }
            // Reconnect performs the first load of the target.
            Reconnect();
        }

        /// <summary>
        /// Pop-ups come through the ActiveX control's WebBrowser_V1 interface, which exists once
        /// the control is created; Mono hosts no ActiveX and refuses it.
        /// </summary>
        private void IeHandleCreated(object sender, EventArgs e)
        {
            try
            {
                ((SHDocVw.WebBrowser_V1)_ieBrowser.ActiveXInstance).NewWindow += axBrowser_NewWindow;
            }
            catch (NotSupportedException ex)
            {
                Log.Error(ex, "Pop-up handling not available");
            }
        }

        private bool ValidateServerCertificate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // Errors are accepted only while this view's settings say to ignore them.
            return sslPolicyErrors == SslPolicyErrors.None || _settings.IgnoreSslError;
        }

        public override Guid ViewType
        {
            // A new Guid on each read, but always the same value.
            get { return new Guid("{8FC21DE3-EA31-4125-97F7-E191BA32EE9B}"); }
        }

        public override ActionListBase ActionList
        {
            // A new WebActions on each read; DoAction compares actions with Equals.
            get { return new WebActions(); }
        }

        public override bool DoAction(Guid action)
        {
            // Settings and credentials are reloaded before every action. Order matters:
            // _credential is read from CredInfo before a null CredInfo is replaced by an empty
            // WebCredentialBase. Every later step can therefore rely on both being non-null.
            if (SettingInfo != null)
            {
                _settings = (WebSettings)SettingInfo.BinarySettings;
            }
            else
            {
                _settings = new WebSettings();
            }

            if (CredInfo != null)
            {
                _credential = CredInfo.BinaryCredentials  as WebCredential;
            }

            if (_credential == null)
            {
                _credential = new WebCredential();
            }

            if (CredInfo == null)
            {
                CredInfo = new WebCredentialBase();
            }

            // The base handler takes the screenshot, as for the other protocols.
            base.DoAction(action);

            if (action.Equals(ActionList.Connect))
            {
                return Connect();
            }

            if (action.Equals(ActionList.ConnectWithCredentials))
            {
                // The credential chosen for this connection replaces CredInfo; without one the
                // connection's own stays.
                CredInfo = ConnInfo._connectWithCredentials ?? CredInfo;

                if (ConnInfo._connectWithCredentials != null)
                {
                    // If BinaryCredentials is not a WebCredential, the connection's own stays.
                    _credential = ConnInfo._connectWithCredentials.BinaryCredentials as WebCredential ?? _credential;
                }

                return Connect();
            }

            if (action.Equals(ActionList.Disconnect))
            {
                return Disconnect();
            }

            if (action.Equals(ActionList.Reconnect))
            {
                return Reconnect();
            }

            if (action.Equals(ActionList.ActivateView))
            {
                // ActivateView only shows the view and falls through to return false, as any
                // unknown action does.
                base.Show();
            }

            return false;
        }

        public override bool Connect()
        {
            // Must come before SetTxtUrl and Show, because it creates the control and starts the
            // first load.
            InitBrowser();
            SetTxtUrl(ConnInfo.Target);
            Text = ConnInfo.Name;
            base.Show(Target);

            return base.Connect();
        }

        public override bool Disconnect()
        {
            // Disposes this view, and with it the browser control it contains.
            Dispose();
            return base.Disconnect();
        }

        public override bool Reconnect()
        {
            // Navigates back to the configured target; Home and the first load in InitBrowser both
            // use it. It returns true even when no browser exists yet.
            if (_ieBrowser != null)
            {
                _ieBrowser.Navigate(ConnInfo.Target);
            }
            if (_chromeBrowser != null)
            {
                _chromeBrowser.Load(ConnInfo.Target);
            }
            return true;
        }

        /// <summary>
        /// Download events arrive from Chromium's threads, so each update is marshalled to the UI
        /// thread. Updates stop once the window has been disposed.
        /// </summary>
        private void ChromeDownloadUpdate(object sender, DownloadItem e, IDownloadItemCallback callback)
        {
            if (oDownloadForm == null)
                return;

            if (oDownloadForm.IsDisposed == false)
            {
                this.InvokeOnUiThreadIfRequired(() =>
                {
                    oDownloadForm.UpdateDownload(e, callback);
                });
            }
        }

        /// <summary>
        /// A new download is listed in the window and the window is shown, both on the UI thread;
        /// once the window is disposed, new downloads are not listed.
        /// </summary>
        private void ChromeBeforeDownload(object sender, DownloadItem e, IBeforeDownloadCallback callback)
        {
            if (oDownloadForm == null)
                return;

            if (oDownloadForm.IsDisposed == false)
            {
                this.InvokeOnUiThreadIfRequired(() =>
                {
                    oDownloadForm.NewDownload(e);
                });
                this.InvokeOnUiThreadIfRequired(() =>
                {
                    oDownloadForm.Show();
                });
            }
        }

        private void OnDownloadClick(object sender, EventArgs e)
        {
            oDownloadForm.Show();
        }

        /// <summary>
        /// Reached through Instance.Invoke from the request handler, so it runs on the UI thread.
        /// True accepts the certificate, and the modal dialog holds the Chromium callback until the
        /// user answers.
        /// </summary>
        public bool ShowCertError(CefErrorCode errorCode, String requestUrl, ISslInfo sslInfo)
        {
            if (_settings.IgnoreSslError)
                return true;

            frmCefCertError oShowError = new frmCefCertError(errorCode, requestUrl, sslInfo);
            if (oShowError.ShowDialog() == DialogResult.OK)
            {
                return true;
            }
            return false;
        }
    }
}
