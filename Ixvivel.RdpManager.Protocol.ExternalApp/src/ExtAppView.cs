/*
 * Launches an external program for a connection and, when the settings ask for integration, pulls
 * its main window into this control. Connect reads ExtAppSettings from SettingInfo, fills
 * placeholders in the argument string, starts the process and subscribes to its exit. With
 * Integrate set, it shows the view and catches the window, either at once or after MinWaitTime
 * seconds. CatchApp reparents the window and retries every two seconds until MoveWindow succeeds
 * or MaxWaitTime is reached. When the program exits, OnExit moves to the UI thread, and
 * CloseConnection ends the process, disconnects the base view and disposes this control.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Ixvivel.Common.SystemEx;
using Ixvivel.RdpManager.Interface;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Resources;
using Mui = Ixvivel.RdpManager.Resources.Mui;
using NLog;
using Timer = System.Windows.Forms.Timer;

namespace Ixvivel.RdpManager.Protocol.ExternalApp
{
    public partial class ExtAppView : ViewBase
    {
        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Retry timer that CatchApp creates on the first failed move; it ticks every 2000 ms back
        /// into CatchApp through TryCatch.
        /// </summary>
        private Timer _catchTimer;
        /// <summary>
        /// Delays the first catch attempt; it also ticks into TryCatch, and CatchApp stops it on
        /// that first tick.
        /// </summary>
        private Timer _catchStartTimer;
        /// <summary>
        /// Grows by two per failed catch and is compared against MaxWaitTime to decide when to give
        /// up.
        /// </summary>
        private int _waitedSeconds;
        /// <summary>
        /// True once the program window sits inside the view; ActivateView uses it to choose
        /// between showing the view and bringing the separate window to the front.
        /// </summary>
        private bool _appIntegrated;
        /// <summary>
        /// Set by Connect from SettingInfo.BinarySettings before the process starts; the catch
        /// logic reads MinWaitTime and MaxWaitTime from it.
        /// </summary>
        private ExtAppSettings _settings;
        /// <summary>
        /// Null until Connect runs; each other method here that touches it checks for null first.
        /// </summary>
        private Process _process;

        /// <summary>
        /// Brings the program's main window to the front so that the keystrokes from SendKeys reach
        /// it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        public ExtAppView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs at the start of every Connect, so the caption follows the current connection's
        /// display text each time.
        /// </summary>
        private void InitForm()
        {
            if (ConnInfo != null)
            {
                Text = ConnInfo.DisplayText;
            }

            // The tab menu outlives a reconnect, so its item is added on the first connect only.
            if (TabContextMenu != null && !Initialized)
            {
                var item = new ToolStripMenuItem(Mui.Protocol.extAppStrTypeUserPassword, Images.keyboard,
                    OnSetUserPassword);
                TabContextMenu.Items.Add(item);
            }
            Initialized = true;
        }

        private void OnSetUserPassword(object sender, EventArgs e)
        {
            SetUserPassword();
        }

        /// <summary>
        /// Types the credentials into the program as keystrokes, passing each value through
        /// ConvertForSendKey first. ENTER is sent even when both username and password are empty.
        /// </summary>
        private void SetUserPassword()
        {
            if (CredInfo == null)
            {
                return;
            }
            if (_process == null)
            {
                return;
            }

            // Setzen des aktiven Fensters
            SetForegroundWindow(_process.MainWindowHandle);

            // Setzen der User Daten
            if (!string.IsNullOrEmpty(CredInfo.Username))
            {
                SendKeys.SendWait(CredInfo.ConvertForSendKey(CredInfo.Username));
                // TAB is sent only between two values, so a password without a username goes into
                // whichever field already has focus.
                if (!string.IsNullOrEmpty(CredInfo.Password))
                {
                    SendKeys.SendWait("{TAB}");
                    SendKeys.SendWait(CredInfo.ConvertForSendKey(CredInfo.Password));
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(CredInfo.Password))
                {
                    SendKeys.SendWait(CredInfo.ConvertForSendKey(CredInfo.Password));
                }
            }
            // Anmelden mit ENTER Taste
            SendKeys.SendWait("{ENTER}");
        }

        /// <summary>
        /// With MinWaitTime 3, the start timer fires after 3000 ms. With 0 or less, CatchApp runs
        /// at once, and a failed move hands over to the retry timer.
        /// </summary>
        private void StartAppCatch()
        {
            if (_settings.MinWaitTime > 0)
            {
                _catchStartTimer = new Timer();
                _catchStartTimer.Interval = _settings.MinWaitTime*1000;
                _catchStartTimer.Tick += TryCatch;
                _catchStartTimer.Start();
            }
            else
            {
                CatchApp();
            }
        }

        private void CatchApp()
        {
            // The start timer only delays the first attempt; the retry timer below takes over.
            _catchStartTimer?.Stop();

            if (_process == null)
            {
                return;
            }
            try
            {
                // Aktuelle Anwendung in das View Panel holen
                OperatingSystemEx.SetParent(_process.MainWindowHandle, Handle);
                // The result of MoveWindow decides the path: false starts or continues retrying,
                // true marks the app as integrated. The negative offsets and enlarged size push
                // the frame borders outside the view. For example, with 4-pixel borders an
                // 800-wide view gets a window 808 wide placed at x = -4.
                if (!OperatingSystemEx.MoveWindow(_process.MainWindowHandle,
                    -SystemInformation.FrameBorderSize.Width,
                    -(SystemInformation.FrameBorderSize.Height),
                    Width + SystemInformation.FrameBorderSize.Width*2,
                    Height + SystemInformation.CaptionHeight + SystemInformation.FrameBorderSize.Height*2, true))
                {
                    // Timer für die Verarbeitung starten
                    if (_catchTimer == null)
                    {
                        // Created only once; later failures reuse the running timer.
                        _catchTimer = new Timer();
                        _catchTimer.Tick += TryCatch;
                        _catchTimer.Interval = 2000;
                        _catchTimer.Start();
                    }
                    // _waitedSeconds grows by 2 per failed try, so with MaxWaitTime 10 the view gives
                    // up and closes itself after about five failed attempts.
                    if (_waitedSeconds >= _settings.MaxWaitTime)
                    {
                        _catchTimer.Stop();
                        Close();
                        _appIntegrated = false;
                    }
                    else
                    {
                        _waitedSeconds += 2;
                    }
                }
                else
                {
                    // The first successful move ends retrying; the start timer was already stopped
                    // on entry.
                    _appIntegrated = true;
                    if (_catchTimer != null)
                    {
                        _catchTimer.Stop();
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so a throwing attempt neither closes the view
                // nor stops a retry timer that is already running.
                _log.Error(ex, Mui.Protocol.extAppErrorCatchAppFailed);
            }
        }


        /// <summary>
        /// Fills placeholders in the configured arguments; %target% and %hostname% both become
        /// ConnInfo.Target. For example, "/host:%hostname% /u:%username%" with target srv01 and
        /// user admin gives "/host:srv01 /u:admin". Without CredInfo, the credential placeholders
        /// stay in the text. Replace is case-sensitive, so %Target% is left as is.
        /// </summary>
        private string ParseArgs(string args)
        {
            if (string.IsNullOrEmpty(args))
            {
                return string.Empty;
            }

            args = args.Replace("%target%", ConnInfo.Target);
            args = args.Replace("%hostname%", ConnInfo.Target);
            args = args.Replace("%name%", ConnInfo.Name);
            if (CredInfo != null)
            {
                args = args.Replace("%username%", CredInfo.Username);
                args = args.Replace("%password%", CredInfo.Password);
            }

            return args;
        }

        /// <summary>
        /// Order matters: the process ends before the base view disconnects, and disposal comes
        /// last, after which the control must not be used.
        /// </summary>
        private void CloseConnection()
        {
            CloseApp();
            base.Disconnect();
            try
            {
                // A failure to hide is only logged, so that Dispose still runs.
                Hide();
            }
            catch (Exception ex)
            {
                _log.Error(ex, Mui.Protocol.extAppErrorCloseAppWindowsFailed);
            }
            Dispose();
        }

        /// <summary>
        /// Runs on the UI thread, re-invoking itself when called from another thread. Turning off
        /// EnableRaisingEvents first keeps Exited from firing OnExit while the program is ended
        /// here. The program then gets 500 ms to exit before it is killed.
        /// </summary>
        private void CloseApp()
        {
            if (_process == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(CloseApp));
                return;
            }
            try
            {
                _process.EnableRaisingEvents = false;
                if(!_process.WaitForExit(500))
                {
                    _process.Kill();
                }
                
            }
            catch (Exception ex)
            {
                // If Start had failed in Connect, WaitForExit throws here, and the error is only
                // logged.
                _log.Error(ex, Mui.Protocol.extAppErrorCloseProcessFailed);
            }
        }

        /// <summary>
        /// Tick handler shared by the start timer and the retry timer.
        /// </summary>
        private void TryCatch(object sender, EventArgs e)
        {
            CatchApp();
        }

        /// <summary>
        /// Refits the program window to the view's size whenever a process exists, ignoring the
        /// result. Unlike in CatchApp, y also subtracts the caption height, so with a caption of 23
        /// and a border of 4, y = -27 and the title bar sits above the view.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (_process == null)
            {
                return;
            }
            try
            {
                OperatingSystemEx.MoveWindow(_process.MainWindowHandle,
                    -SystemInformation.FrameBorderSize.Width,
                    -(SystemInformation.CaptionHeight + SystemInformation.FrameBorderSize.Height),
                    Width + SystemInformation.FrameBorderSize.Width*2,
                    Height + SystemInformation.CaptionHeight + SystemInformation.FrameBorderSize.Height*2, true);
            }
            catch (Exception ex)
            {
                _log.Error(ex, Mui.Protocol.extAppErrorMoveCatchedAppFailed);
            }

        }

        /// <summary>
        /// Exited is raised off the UI thread, because EnableRaisingEvents is set in Connect, hence
        /// the Invoke before closing the form.
        /// </summary>
        private  void OnExit(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(CloseConnection));
                return;
            }
            CloseConnection();
        }
        #region Public Functions

        public override Guid ViewType
        {
            get { return new Guid("{ACC5553A-3334-40FF-AD95-1AE7D4F931A5}"); }
        }

        /// <summary>
        /// Builds a new ExtAppActions on each access; DoAction compares the action against its
        /// GUIDs and casts it to reach SetCredentials.
        /// </summary>
        public override ActionListBase ActionList
        {
            get { return new ExtAppActions(); }
        }

        /// <summary>
        /// Drops the retry timer reference so that the next failed catch creates a new timer, then
        /// starts the program again.
        /// </summary>
        public override bool Reconnect()
        {
            CloseApp();
            _catchTimer = null;
            return Connect();
        }

        /// <summary>
        /// Connect-type actions return the result of Connect. ConnectWithCredentials and
        /// ConnectWithSettings first replace CredInfo or SettingInfo with the values carried on
        /// ConnInfo.
        /// </summary>
        public override bool DoAction(Guid action)
        {
            base.DoAction(action);
            if (action.Equals(ActionList.ConnectWithCredentials))
            {
                CredInfo = ConnInfo._connectWithCredentials;
                return Connect();
            }
            if (action.Equals(ActionList.ConnectWithSettings))
            {
                SettingInfo = ConnInfo._connectWithSettings;
                return Connect();
            }
            if (action.Equals(ActionList.Connect))
            {
                return Connect();
            }
            if (action.Equals(ActionList.ConnectByReconnect))
            {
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
                // An embedded program is shown with the view; a program in its own window is
                // brought to the front instead.
                if (_appIntegrated)
                {
                    Show();
                }
                else
                {
                    if (_process != null)
                    {
                        OperatingSystemEx.SetForeground(_process.MainWindowHandle);
                    }
                }
            }

            var connActions = (ExtAppActions) ActionList;
            if (action.Equals(connActions.SetCredentials))
            {
                SetUserPassword();
                // The program keeps running, so the view stays listed as open.
                return true;
            }
            // Every other action that is not a connect, reconnect or disconnect returns false,
            // including ActivateView.
            return false;
        }

        /// <summary>
        /// Returns false without starting anything when SettingInfo is null. Any exception while
        /// starting closes and disposes the whole view. Because UseShellExecute is false,
        /// ProcessFile must name an executable, not a document.
        /// </summary>
        public override bool Connect()
        {
            InitForm();

            try
            {
                //Einstellungen auswerten
                if (SettingInfo != null)
                {
                    _settings = (ExtAppSettings)SettingInfo.BinarySettings;
                }
                else
                {
                    _log.Error("Keine Einstellungen für die Externe Anwendung definiert!");
                    return false;
                }

                // Exited is attached before Start, so even a program that quits immediately
                // triggers OnExit.
                _process = new Process();
                if (!string.IsNullOrEmpty(_settings.WorkingDir))
                {
                    _process.StartInfo.WorkingDirectory = _settings.WorkingDir;
                }
                _process.StartInfo.Arguments = ParseArgs(_settings.Args);
                _process.StartInfo.FileName = _settings.ProcessFile;
                _process.StartInfo.UseShellExecute = false;
                _process.EnableRaisingEvents = true;
                _process.Exited += OnExit;
                _process.Start();

                // Without Integrate, the program keeps its own window and the view is not shown.
                if (_settings.Integrate)
                {
                    Show(Target);
                    StartAppCatch();
                }
                base.Connect();
                return true;
            }
            catch (Exception ex)
            {
                _log.Error(ex, Mui.Protocol.extAppErrorStartExternalAppFailed);
                CloseConnection();
                return false;
            }
        }

        /// <summary>
        /// Always returns true; the view is already disposed when it does.
        /// </summary>
        public override bool Disconnect()
        {
            CloseConnection();
            return true;
        }

        #endregion
    }
}
