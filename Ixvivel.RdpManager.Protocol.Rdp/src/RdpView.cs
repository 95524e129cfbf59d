/*
 * Hosts one Remote Desktop ActiveX client inside a dockable tab and runs its session from creation
 * to teardown. The constructor creates the newest client generation that loads, from 9 down to 6,
 * and later methods dispatch on whichever client field is set. DoAction prepares configuration and
 * the connection object, then routes actions to Connect, Reconnect, Disconnect or logoff. Connect
 * picks a Hyper-V console or a normal session and copies saved settings and credentials onto the
 * client before calling its Connect. Client events feed back into this class: connect and login
 * raise state events, and a disconnect either rebuilds and reconnects, shows a polled reconnect
 * panel, or ends the view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Forms;
using AxMSTSCLib;
using Ixvivel.Common.FormsEx;
using Ixvivel.Common.SystemEx;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Protocol.Rdp.HyperV;
using Ixvivel.RdpManager.Resources;
using MSTSCLib;
using NLog;
using WeifenLuo.WinFormsUI.Docking;
using WindowsInput;
using WindowsInput.Native;
using Mui = Ixvivel.RdpManager.Resources.Mui;

namespace Ixvivel.RdpManager.Protocol.Rdp
{
    /// <summary>
    /// RdpView class
    /// </summary>
    public class RdpView : ViewBase
    {

        /// <summary>
        /// Creates the newest available client control and hooks closing so the remote session can
        /// be logged off and the control released when the tab closes.
        /// </summary>
        public RdpView()
        {
            // Must run before anything else touches the view, because every connect, disconnect,
            // focus and error path reads the client fields that this call sets.
            InitRdpControl();
            Closing += OnClosingForm;
        }


        /// <summary>
        /// Closing Event for Rdp Form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClosingForm(object sender, CancelEventArgs e)
        {
            // Logoff must run before DestroyObjects, because DestroyObjects disposes the client
            // control and this view.
            if (_config != null && _config.LogoffDefault)
            {
                LogoffSession();
            }
            DestroyObjects();
        }

        /// <summary>
        /// Create RDP client control
        /// </summary>
        private void InitRdpControl()
        {
            // Newest first. A call that returns true has set its own field and stops the chain, so
            // an older generation is created only after every newer one has failed.
            if (InitRdp10())
                return;

            if (InitRdp8())
                return;

            if (InitRdp7())
                return;

            if (InitRdp6())
                return;

            // Reached only when every generation failed. The constructor then throws, so a view
            // without a client control is never returned.
            throw new Exception("No supported RDP Client found or Init failed");
            
        }

        /// <summary>
        /// Each InitRdpN method returns false and leaves its field null on any failure, so the
        /// caller falls through to the next older generation. The control is added to Controls
        /// before its second CreateControl, and it is docked and wired to the shared event handlers
        /// that every generation uses.
        /// </summary>
        private bool InitRdp6()
        {
            try
            {
                _rdpClientV6 = new AxMsRdpClient6NotSafeForScripting();
                _rdpClientV6.CreateControl();
                _rdpClientV6 = new AxMsRdpClient6NotSafeForScripting();
                Controls.Add(_rdpClientV6);
                _rdpClientV6.CreateControl();
                _rdpClientV6.Dock = DockStyle.Fill;
                // These six handlers are the same methods for all four generations, and
                // DestroyObjects later removes this same set from whichever clients are still
                // present.
                _rdpClientV6.OnConnected += ClientConnected;
                _rdpClientV6.OnLoginComplete += ClientLogInComplete;
                _rdpClientV6.OnDisconnected += ClientDisconnected;
                _rdpClientV6.OnLeaveFullScreenMode += LeaveFullScreen;
                _rdpClientV6.OnEnterFullScreenMode += EnterFullScreen;
                _rdpClientV6.OnConfirmClose += ConfirmClose;

            }
            catch (Exception ex)
            {
                // Logged as an error rather than a warning because this is the last generation
                // tried before the constructor throws.
                Log.Error(ex, "Failed to Init RDP6");
                // Clearing the field matters, because every dispatch method treats a non-null
                // client field as the live client and would otherwise pick a half-built control.
                _rdpClientV6 = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same steps as InitRdp6, using the version 7 class. Its failure is only a warning because
        /// InitRdp6 is still tried after it.
        /// </summary>
        private bool InitRdp7()
        {
            try
            {
                _rdpClientV7 = new AxMsRdpClient7NotSafeForScripting();
                _rdpClientV7.CreateControl();
                _rdpClientV7 = new AxMsRdpClient7NotSafeForScripting();
                Controls.Add(_rdpClientV7);
                _rdpClientV7.CreateControl();
                _rdpClientV7.Dock = DockStyle.Fill;
                _rdpClientV7.OnConnected += ClientConnected;
                _rdpClientV7.OnLoginComplete += ClientLogInComplete;
                _rdpClientV7.OnDisconnected += ClientDisconnected;
                _rdpClientV7.OnLeaveFullScreenMode += LeaveFullScreen;
                _rdpClientV7.OnEnterFullScreenMode += EnterFullScreen;
                _rdpClientV7.OnConfirmClose += ConfirmClose;

            }
            catch (Exception ex)
            {
                Log.Warn(ex, "Failed to Init RDP7");
                _rdpClientV7 = null;
                return false;
            }
            return true;
        }
           
        /// <summary>
        /// Same steps as InitRdp6, using the version 8 class. It is tried after the version 9
        /// client and before version 7, and its failure is only a warning.
        /// </summary>
        private bool InitRdp8()
        {
            try
            {
                _rdpClientV8 = new AxMsRdpClient8NotSafeForScripting();
                _rdpClientV8.CreateControl();
                _rdpClientV8 = new AxMsRdpClient8NotSafeForScripting();
                Controls.Add(_rdpClientV8);
                _rdpClientV8.CreateControl();
                _rdpClientV8.Dock = DockStyle.Fill;
                _rdpClientV8.OnConnected += ClientConnected;
                _rdpClientV8.OnLoginComplete += ClientLogInComplete;
                _rdpClientV8.OnDisconnected += ClientDisconnected;
                _rdpClientV8.OnLeaveFullScreenMode += LeaveFullScreen;
                _rdpClientV8.OnEnterFullScreenMode += EnterFullScreen;
                _rdpClientV8.OnConfirmClose += ConfirmClose;
            }
            catch (Exception ex)
            {
                Log.Warn(ex, "Failed to Init RDP8");
                _rdpClientV8 = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Despite the field name, this wraps the version 9 client class. It is tried first, so it
        /// is used whenever it can be created.
        /// </summary>
        private bool InitRdp10()
        {
            try
            {
                _rdpClientV10 = new AxMsRdpClient9NotSafeForScripting();
                _rdpClientV10.CreateControl();
                _rdpClientV10 = new AxMsRdpClient9NotSafeForScripting();
                Controls.Add(_rdpClientV10);
                _rdpClientV10.CreateControl();
                _rdpClientV10.Dock = DockStyle.Fill;
                _rdpClientV10.OnConnected += ClientConnected;
                _rdpClientV10.OnLoginComplete += ClientLogInComplete;
                _rdpClientV10.OnDisconnected += ClientDisconnected;
                _rdpClientV10.OnLeaveFullScreenMode += LeaveFullScreen;
                _rdpClientV10.OnEnterFullScreenMode += EnterFullScreen;
                _rdpClientV10.OnConfirmClose += ConfirmClose;
                
            }
            catch (Exception ex)
            {
                Log.Warn(ex, "Failed to Init RDP10");
                _rdpClientV10 = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Removes only the first non-null client, in the same priority order used for creation.
        /// The control itself is not disposed here.
        /// </summary>
        private void RemoveRdpControl()
        {
            // Called on every disconnect so the client vanishes from the tab. The field itself
            // stays set, so GetErrorMessage and Disconnect can still query the removed control
            // afterwards.
            if (_rdpClientV10 != null)
            {
                Controls.Remove(_rdpClientV10);
            }
            else if (_rdpClientV8 != null)
            {
                Controls.Remove(_rdpClientV8);
            }
            else if (_rdpClientV7 != null)
            {
                Controls.Remove(_rdpClientV7);
            }
            else if (_rdpClientV6 != null)
            {
                Controls.Remove(_rdpClientV6);
            }
        }

        /// <summary>
        /// Gives message boxes an owner window. It falls back to the view itself when no client
        /// exists, so the caller never gets null.
        /// </summary>
        private IWin32Window GetRdpControlHandle()
        {
            if (_rdpClientV10 != null)
            {
                return _rdpClientV10;
            }
            if (_rdpClientV8 != null)
            {
                return _rdpClientV8;
            }
            if (_rdpClientV7 != null)
            {
                return _rdpClientV7;
            }
            if (_rdpClientV6 != null)
            {
                return _rdpClientV6;
            }

            return this;
        }
        
        /// <summary>
        /// Disconnect event from RDP Control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClientDisconnected(object sender, IMsTscAxEvents_OnDisconnectedEvent e)
        {
            // Restart path: builds a fresh client control and connects it. The flag is cleared
            // only after ConnectToRdp, so a disconnect raised while connecting still takes this
            // branch.
            if (_restartConnection)
            {
                // The old control is taken out before InitRdpControl builds a new one and assigns
                // it to the client field. The new control has an empty Server, so the early-return
                // guard in ConnectToRdp does not skip it. The event args are null when
                // OnReconnectWindow calls in, and this branch never reads them.
                RemoveRdpControl();
                InitRdpControl();

                ConnectToRdp();
                _restartConnection = false;
            }
            else
            {
                // The client is removed in every non-restart case, including the reconnect-panel
                // case, where the panel then covers an otherwise empty tab.
                RemoveRdpControl();
                // Reason codes of 3 or less are treated as normal ends and are only logged. Higher
                // codes show the reconnect panel when an established session dropped with
                // auto-reconnect configured, or whenever a self-reconnect was requested.
                if (((e.discReason > 3 && _bConnected && _config.AutoReconnectOnError) || _bAutoReconnect))
                {
                    // The panel receives the current _bAutoReconnect value, is parented to this
                    // view, and is docked to fill it and raised above the other children so it
                    // sits where the session was.
                    _reconnectPanel = new ReconnectPanel(_bAutoReconnect)
                    {
                        Parent = this
                    };
                    _reconnectPanel.Show();

                    _reconnectPanel.Dock = DockStyle.Fill;
                    _reconnectPanel.BringToFront();
                    _reconnectPanel.OnReconnect += OnReconnectWindow;

                    // Polls the target every 10000 ms (10 s) to update the panel state. The timer
                    // keeps running until the client raises OnConnected or the user chooses
                    // reconnect.
                    _reconnectTimer = new Timer();
                    _reconnectTimer.Interval = 10000;
                    _reconnectTimer.Enabled = true;
                    _reconnectTimer.Tick += ReconnectTick;

                    ShowConnectionError(GetErrorMessage(e.discReason));

                    Log.Warn(Resources.Mui.Protocol.rdpStrDisconnect, ConnInfo.Name, GetErrorMessage(e.discReason), e.discReason);
                    // The view stays open under the panel: Disconnect would dispose it.
                    return;
                }
                else if (e.discReason > 3)
                {
                    
                    // Reached for codes above 3 when the panel does not apply. For example, code 4
                    // with auto-reconnect off and no self-reconnect request shows the error
                    // dialog, logs a warning and then closes the view through Disconnect.
                    ShowConnectionError(GetErrorMessage(e.discReason));
                    Log.Warn(Resources.Mui.Protocol.rdpStrDisconnect, ConnInfo.Name, GetErrorMessage(e.discReason), e.discReason);
                }
                else
                {
                    // Any code of 3 or below ends here without a dialog. Only the info log line is
                    // written before Disconnect runs.
                    Log.Info(Resources.Mui.Protocol.rdpStrDisconnect, ConnInfo.Name, GetErrorMessage(e.discReason), e.discReason);
                }

                // Runs for every non-restart disconnect but the reconnect-panel case.
                Disconnect();
            }
        }

        /// <summary>
        /// Timer handler for the reconnect panel. The port probe, the panel update and the
        /// re-arming of the timer all happen in CheckStatus.
        /// </summary>
        private void ReconnectTick(object sender, EventArgs e)
        {
            CheckStatus();
        }

        /// <summary>
        /// User pressed reconnect on the panel. The polling stops and the panel is removed before
        /// the restart path runs, so a late tick cannot update a panel that is gone.
        /// </summary>
        private void OnReconnectWindow(object sender, EventArgs e)
        {
            _reconnectTimer.Enabled = false;
            _reconnectPanel.Hide();
            Controls.Remove(_reconnectPanel);
            // The flag must be set before the call, because null event args are passed and only
            // the restart branch of ClientDisconnected avoids reading them.
            _restartConnection = true;
            ClientDisconnected(this, null);
        }

        /// <summary>
        /// Confirm close event from RDP Control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConfirmClose(object sender, IMsTscAxEvents_OnConfirmCloseEvent e)
        {
            // Shown over the client control so the dialog stays in front of the session. The
            // session is disconnected only on Yes.
            var result = MessageBoxEx.Show(
                GetRdpControlHandle(), 
                Mui.Protocol.rdpMsgBoxDisconnectRdpBody,
                Mui.Protocol.rdpMsgBoxDisconnectRdpTitle, 
                Mui.Protocol.rdpMsgBoxDisconnectRdpMsg,
                MessageBoxButtons.YesNo, 
                MessageBoxExIcon.Question);

            if (result == DialogResult.Yes)
            {
                Disconnect();
            }
        }

        /// <summary>
        /// Event for removing control if rdp session enter full screen mode
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EnterFullScreen(object sender, EventArgs e)
        {
            // Hides the tab while the client shows its own full-screen window. LeaveFullScreen
            // reverses this.
            IsHidden = true;
        }

        /// <summary>
        /// Event for adding control if rdp session leave full screen mode
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LeaveFullScreen(object sender, EventArgs e)
        {
            // Leaving full screen can fire while the tab is being closed. Touching IsHidden on a
            // disposed view would fail.
            if (IsDisposed) return;
            IsHidden = false;
        }

        /// <summary>
        /// Event for rdp control after login complete
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClientLogInComplete(object sender, EventArgs e)
        {
            Log.Info(Resources.Mui.Protocol.rdpStrLoginComplete, ConnInfo.Name);
            FireConnStateEvent(ConnectionState.LoginComplete);
        }

        /// <summary>
        /// Event for connected rdp control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClientConnected(object sender, EventArgs e)
        {
            // Marks that a session was established. ClientDisconnected only offers the automatic
            // reconnect panel after this, and a successful connect ends any self-reconnect mode
            // and stops panel polling.
            _bConnected = true;
            _bAutoReconnect = false;
            if (_reconnectTimer != null)
            {
                _reconnectTimer.Enabled = false;
            }
            Log.Info(Resources.Mui.Protocol.rdpStrConntected, ConnInfo.Name);
            FireConnStateEvent(ConnectionState.Connected);
        }

        /// <summary>
        /// Event for logoff session
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void OnTabLogoffSession(object sender, EventArgs eventArgs)
        {
            // Bound to the tab menu entry added in InitTabContext. It uses the same logoff path as
            // the Logoff action, the Disconnect action and the close handler.
            LogoffSession();
        }

        /// <summary>
        /// Check auto reconnect state
        /// </summary>
        private async void CheckStatus()
        {
            // The timer is paused for the duration of the port probe so that slow probes cannot
            // overlap. It is re-enabled after the panel is updated.
            _reconnectTimer.Enabled = false;

            // Defaults to 3389 unless saved settings exist. A port given in the target as
            // "host:port" is not considered here.
            var iPort = 3389;
            if (_settings != null)
            {
                // _settings stays null until ConnectToRdp or ConnectToHyperV has read SettingInfo,
                // so the probe uses 3389 before either has run.
                iPort = _settings.RdpPort;
            }

            // The port check runs off the UI thread, and the panel update is marshalled back
            // because WinForms controls may only be touched on their own thread.
            var task = new Task<bool>(() => ConnInfo.IsPortOpen(iPort));
            task.Start();
            bool bRet = await task;
            this.InvokeOnUiThreadIfRequired(() => _reconnectPanel.SetState(bRet));
            // Re-armed only after the probe has finished and the panel has been updated, so the
            // next tick comes about 10 s after the previous probe ended, not after it started.
            _reconnectTimer.Enabled = true;
        }

        /// <summary>
        /// Init tab context for view
        /// </summary>
        private void InitTabContext()
        {
            // Runs on every DoAction call, and the flag keeps the three entries from being added
            // more than once.
            if (_tabContextDone) return;
            // Nothing is recorded when the menu does not exist yet, so a later DoAction call can
            // still add the entries.
            if (TabContextMenu == null) return;
            // Hyper-V console tabs get none of these entries. The flag stays false there, so this
            // check repeats on each action.
            if (_connection != null && _connection.IsHyperVGuest) return;
                // Adds the logoff, single-screen full-screen and multi-screen full-screen entries,
                // each with its icon and click handler.
                TabContextMenu.Items.Add(
                    Mui.Protocol.rdpStrLogoff,
                    Images.user_red, 
                    OnTabLogoffSession);
                TabContextMenu.Items.Add(
                    Mui.Protocol.webStrFullscreen, 
                    Images.tabDesign, 
                    EnterSingleFullscreen);
                TabContextMenu.Items.Add(
                    Mui.Protocol.webStrMultiFullscreen, 
                    Images.monitor_window, 
                    EnterMultiFullscreen);

                _tabContextDone = true;
            
        }

        /// <summary>
        /// These two click handlers differ only in the FullscreenModes value that they pass to the
        /// inherited GotoFullscreen.
        /// </summary>
        private void EnterMultiFullscreen(object sender, EventArgs e)
        {
            GotoFullscreen(FullscreenModes.MultiDisplay);
        }

        private void EnterSingleFullscreen(object sender, EventArgs e)
        {
            GotoFullscreen(FullscreenModes.OneDisplay);
        }

        /// <summary>
        /// Init connection for rdp control
        /// </summary>
        private void ConnectToRdp()
        {
            // Settings and credentials supplied with the connect request replace the saved ones
            // for this session.
            if (ConnInfo._connectWithSettings != null)
            {
                SettingInfo = ConnInfo._connectWithSettings;
            }
            if (ConnInfo._connectWithCredentials != null)
            {
                CredInfo = ConnInfo._connectWithCredentials;
            }
            
            if (SettingInfo!= null)
            {
                // A null BinarySettings yields a null _settings, because casting null succeeds. A
                // stored object of another type makes the cast throw.
                _settings = (RdpSettings)SettingInfo.BinarySettings;
            }

            // The title is set before any client is chosen, so the tab text is refreshed even when
            // the early-return guard below fires.
            Text = ConnInfo.DisplayText;
            
            // Port precedence runs from the default 3389, to the saved setting, to an explicit
            // port in the target. For example, "srv01:3390" connects to host "srv01" on port 3390.
            // A non-numeric port makes int.Parse throw.
            var iPort = 3389;
            if (_settings != null)
            {
                iPort = _settings.RdpPort;
            }

            // Without a colon, the whole target is the host and the port keeps its default or
            // saved value. With more than one colon only the first two pieces are read, so "a:b:c"
            // gives host "a" and parses "b" as the port.
            var strTarget = ConnInfo.Target;
            if (ConnInfo.Target.Contains(":"))
            {
                var adr = ConnInfo.Target.Split(':');
                strTarget = adr[0];
                iPort = int.Parse(adr[1]);
            }

            // Only the first non-null client is configured. The later branches repeat the same
            // sequence through whatever property interfaces each older generation offers.
            if (_rdpClientV10 != null)
            {
                // A client whose Server is already set has been configured before. Returning here
                // keeps a second Connect call from reapplying settings to a live control.
                if (!string.IsNullOrEmpty(_rdpClientV10.Server))
                {
                    return;
                }

                // The non-scriptable interface is kept in a field because the drive collection
                // used further down is only reachable through it.
                _imClientV5 = (IMsRdpClientNonScriptable5)_rdpClientV10.GetOcx();
                
                _rdpClientV10.FullScreenTitle = ConnInfo.Name;
                _rdpClientV10.Server = strTarget;
                Controls.Add(_rdpClientV10);

                // Default authentication is set first. When saved settings exist,
                // AuthenticationLevel is assigned again from ServerAuthentication further down,
                // and that later value wins.
                if (_settings == null || !_settings.DisableSsp)
                {
                    _rdpClientV10.AdvancedSettings9.AuthenticationLevel = 2; // warn if the server cannot be authenticated
                    _rdpClientV10.AdvancedSettings9.EnableCredSspSupport = true;

                }

                // Scale factors are passed through the extended settings property bag by name. The
                // values come from the mapping in GetDesktopScaleFactor and GetDeviceScaleFactor.
                if (_config != null && _config.HighDpiSupport)
                {
                    var extended = (IMsRdpExtendedSettings)_rdpClientV10.GetOcx();
                    // Example: at 144 DPI both getters see a scaling of 150, so DesktopScaleFactor
                    // receives 150 and DeviceScaleFactor receives 140.
                    object scaleFactor = GetDesktopScaleFactor();
                    extended.set_Property("DesktopScaleFactor", ref scaleFactor);
                    scaleFactor = GetDeviceScaleFactor();
                    extended.set_Property("DeviceScaleFactor", ref scaleFactor);
                }

                if (CredInfo != null)
                {
                    // Skipped when no credentials are known, so these three client properties are
                    // then left as they are.
                    _rdpClientV10.UserName = CredInfo.Username;
                    _rdpClientV10.Domain = CredInfo.Domain;
                    _rdpClientV10.AdvancedSettings9.ClearTextPassword = CredInfo.Password;
                }
                // Set outside the settings block, so a port taken from a "host:port" target
                // reaches this client even when no saved settings exist.
                _rdpClientV10.AdvancedSettings9.RDPPort = iPort;

                // Everything in this block is skipped when no saved settings exist, and the client
                // keeps its own defaults.
                if (SettingInfo != null && _settings != null)
                {
                    // Enum values are cast straight to the client's numeric properties, so each
                    // enum's numeric values have to match the numbers the client accepts.
                    _rdpClientV10.SecuredSettings3.KeyboardHookMode = (int)_settings.Shortcuts;
                    _rdpClientV10.AdvancedSettings9.AudioRedirectionMode = (uint)_settings.Sound;
                    _rdpClientV10.AdvancedSettings9.AudioCaptureRedirectionMode = _settings.RemoteAudioCapture;
                    _rdpClientV10.AdvancedSettings9.ConnectToAdministerServer = _settings.Console;
                    _rdpClientV10.AdvancedSettings9.RedirectClipboard = _settings.Clipboard;
                    _rdpClientV10.AdvancedSettings9.RedirectPrinters = _settings.Printer;
                    _rdpClientV10.AdvancedSettings9.RedirectSmartCards = _settings.Smartcards;
                    _rdpClientV10.AdvancedSettings9.SmartSizing = _settings.SmoothResolution;
                    _rdpClientV10.AdvancedSettings5.AuthenticationLevel = (uint)_settings.ServerAuthentication;
                    // "00000000" means no explicit layout, so the client's default keyboard layout
                    // is kept.
                    if (_settings.KeyboardLayout != "00000000")
                    {
                        _rdpClientV10.AdvancedSettings.KeyBoardLayoutStr = _settings.KeyboardLayout;
                    }
                    _rdpClientV10.ColorDepth = (int)_settings.ColorDepth;
                    // This generation writes Compress in both directions. The older branches only
                    // ever switch it off.
                    _rdpClientV10.AdvancedSettings9.Compress = (!_settings.DisableCompression).BoolToInt();

                    // Each unchecked visual option adds its flag and font smoothing adds 0x80. For
                    // example, with every option off and font smoothing on: 0x1 + 0x2 + 0x4 + 0x8
                    // + 0x80 = 0x8F (143).
                    var performanceFlag = 0L;

                    if (!_settings.ShowWindowContentsWhileDragging)
                    {
                        performanceFlag += 0x00000002;
                    }
                    if (!_settings.BackgroundPicture)
                    {
                        performanceFlag += 0x00000001;
                    }
                    if (!_settings.VisualStyles)
                    {
                        performanceFlag += 0x00000008;
                    }
                    if (!_settings.MenuAndWindowAnimation)
                    {
                        performanceFlag += 0x00000004;
                    }
                    if (_settings.FontSmoothing)
                    {
                        performanceFlag += 0x00000080;
                    }

                    // The sum is built as a long and narrowed to int. The largest possible value
                    // is 0x8F, so the cast cannot overflow.
                    _rdpClientV10.AdvancedSettings9.PerformanceFlags = (int)performanceFlag;
                    // BandwidthDetection is set only for the version 9 and version 8 clients. The
                    // older branches leave it at the client's value.
                    _rdpClientV10.AdvancedSettings9.BandwidthDetection = _settings.AutoQuality;
                    _rdpClientV10.AdvancedSettings9.BitmapPersistence = _settings.BitmapCaching.BoolToInt();
                    // Both property spellings are set from the same value.
                    _rdpClientV10.AdvancedSettings9.BitmapPeristence = _settings.BitmapCaching.BoolToInt();

                    // RedirectDrives is true only in the all-drives case. When single drives are
                    // chosen, they are switched on one by one through the drive collection
                    // instead.
                    _rdpClientV10.AdvancedSettings6.RedirectDrives = _settings.LocalDrives != null && _settings.LocalDrives.AllDrives;
                    if (_settings.LocalDrives != null)
                    {
                        if (_settings.LocalDrives.AllDrives)
                        {
                            // Indexes run from 0 to DriveCount - 1 and are cast to uint for the
                            // collection indexer. With no local drives, the loop body never runs.
                            for (var i = 0; i < _imClientV5.DriveCollection.DriveCount; i++)
                            {
                                _imClientV5.DriveCollection[(uint)i].RedirectionState = true;
                            }
                        }
                        else
                        {
                            for (var i = 0; i < _imClientV5.DriveCollection.DriveCount; i++)
                            {
                                var rdpDrive = _imClientV5.DriveCollection[(uint)i];
                                // A drive is redirected when its client name contains the first
                                // two characters of a saved entry, so "C:\" matches on "C:"; a shorter
                                // entry is compared whole. Empty entries are skipped.
                                foreach (string strDrive in _settings.LocalDrives)
                                {
                                    if (string.IsNullOrEmpty(strDrive)) continue;
                                    if (rdpDrive.Name.Contains(strDrive.Substring(0, Math.Min(2, strDrive.Length))))
                                    {
                                        rdpDrive.RedirectionState = true;
                                    }
                                }
                                
                            }
                        }
                    }

                    _rdpClientV10.AdvancedSettings9.RedirectPorts = _settings.RedirectPorts;
                    _rdpClientV10.AdvancedSettings9.RedirectDevices = _settings.RedirectPnP;


                    // A gateway failure is only logged. The connection still proceeds without the
                    // gateway settings.
                    try
                    {
                        // Any value other than 1 leaves all gateway properties untouched,
                        // including the credential copy below.
                        if (_rdpClientV10.TransportSettings3.GatewayIsSupported == 1)
                        {
                            if (_settings.GwType != RdpGatewayType.TSC_PROXY_MODE_NONE_DIRECT)
                            {
                                // Gateway host and mode are applied only when a gateway type is
                                // selected. The credential assignment below runs whenever the
                                // client supports a gateway.
                                _rdpClientV10.TransportSettings3.GatewayProfileUsageMethod = 1;
                                _rdpClientV10.TransportSettings3.GatewayUsageMethod = (uint)_settings.GwType;
                                if (!string.IsNullOrEmpty(_settings.GwServer))
                                {
                                    _rdpClientV10.TransportSettings3.GatewayHostname = _settings.GwServer;
                                }
                            }
                            // Own gateway credentials turn off credential sharing with the
                            // session. Otherwise the session credentials are copied to the
                            // gateway, and sharing keeps the client's value.
                            if (_settings.UseOwnGwCreds)
                            {
                                _rdpClientV10.TransportSettings3.GatewayUsername = _settings.GwUser;
                                _rdpClientV10.TransportSettings3.GatewayPassword = _settings.GwPassword;
                                _rdpClientV10.TransportSettings3.GatewayDomain = _settings.GwDomain;
                                _rdpClientV10.TransportSettings3.GatewayCredSharing = 0;
                            }
                            else if (CredInfo != null)
                            {
                                _rdpClientV10.TransportSettings3.GatewayUsername = CredInfo.Username;
                                _rdpClientV10.TransportSettings3.GatewayPassword = CredInfo.Password;
                                _rdpClientV10.TransportSettings3.GatewayDomain = CredInfo.Domain;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catching here keeps a failing gateway property from stopping
                        // RunAppOnConnect, the window setup and the Connect call that follow.
                        Log.Error(ex, "TS Gateway Einstellungen konnten nicht gesetzt werden");
                    }

                    if (_settings.RunAppOnConnect)
                    {
                        // The program path and working directory are copied as stored. Nothing is
                        // set when RunAppOnConnect is off.
                        _rdpClientV10.SecuredSettings2.StartProgram = _settings.RunAppOnConnectPath;
                        _rdpClientV10.SecuredSettings2.WorkDir = _settings.RunAppOnConnectWorkingDir;
                    }
                    
                    // Tabbed resolution only sizes the remote desktop. The chain below then
                    // handles window and full-screen start types independently.
                    if (_settings.WindowType.Equals(RdpWindowStartType.TabbedResolution))
                    {
                        // Because this check is a separate if, a TabbedResolution value also runs
                        // through the chain below, which matches none of its cases. The older
                        // branches have no such check, so there the client keeps its own desktop
                        // size for this start type.
                        _rdpClientV10.DesktopHeight = _settings.GetResolution(true).Height;
                        _rdpClientV10.DesktopWidth = _settings.GetResolution(true).Width;
                    }
                    if (_settings.WindowType.Equals(RdpWindowStartType.Window))
                    {
                        DockPanel.Tag = _settings.GetResolution();
                        DockState = DockState.Float;
                        FloatResolution = _settings.GetResolution();
                        // Float window desktop is the saved resolution minus 40 px in height and
                        // 17 px in width, presumably for frame and scrollbar. For example,
                        // 1280x1024 gives 1263x984.
                        _rdpClientV10.DesktopHeight = FloatResolution.Height - 40;
                        _rdpClientV10.DesktopWidth = FloatResolution.Width - 17;
                        Size = _settings.GetResolution();
                    }
                    else if (
                        _settings.WindowType.Equals(RdpWindowStartType.Fullscreen))
                    {
                        // The tab is hidden before switching to full screen so it does not show
                        // behind the full-screen view.
                        IsHidden = true;
                        // The desktop size follows the primary screen, whichever screen the tab is
                        // on.
                        _rdpClientV10.DesktopHeight = Screen.PrimaryScreen.Bounds.Height;
                        _rdpClientV10.DesktopWidth = Screen.PrimaryScreen.Bounds.Width;
                        GotoFullscreen(FullscreenModes.OneDisplay);

                    }
                    else if (
                        _settings.WindowType.Equals(RdpWindowStartType.MultiFullscreen))
                    {
                        // Spans all monitors using the widest total and the smallest height. For
                        // example, 1920x1080 plus 1280x1024 gives 3200x1024.
                        var iHeight = 0;
                        var iWidth = 0;

                        foreach (var screen in Screen.AllScreens)
                        {
                            // The iHeight == 0 test seeds the minimum with the first screen's
                            // height, because 0 would otherwise always stay the smallest value.
                            if (iHeight==0||screen.Bounds.Height < iHeight)
                            {
                                iHeight = screen.Bounds.Height;
                            }
                            iWidth += screen.Bounds.Width;
                        }
                        IsHidden = true;
                        _rdpClientV10.DesktopHeight = iHeight;
                        _rdpClientV10.DesktopWidth = iWidth;
                        GotoFullscreen(FullscreenModes.MultiDisplay);
                    }
                    else if (
                        _settings.WindowType.Equals(RdpWindowStartType.NativeFullscreen))
                    {
                        // Native full screen is handled by the client itself. The extra handler
                        // subscriptions mean these events also reach the view a second time.
                        _rdpClientV10.FullScreen = true;
                        _rdpClientV10.DesktopHeight = Screen.PrimaryScreen.Bounds.Height;
                        _rdpClientV10.DesktopWidth = Screen.PrimaryScreen.Bounds.Width;

                        _rdpClientV10.OnLeaveFullScreenMode += LeaveFullScreen;
                        _rdpClientV10.OnEnterFullScreenMode += EnterFullScreen;

                        _rdpClientV10.FullScreenTitle = ConnInfo.Name;
                    }
                }

                // Settings must all be applied before Connect, because the client reads them when
                // the connection starts.
                _rdpClientV10.Connect();
            }
            else if (_rdpClientV8 != null)
            {
                if (!string.IsNullOrEmpty(_rdpClientV8.Server))
                {
                    return;
                }

                // The version 8 control also exposes IMsRdpClientNonScriptable5, so its drive
                // loops share _imClientV5 with version 9.
                _imClientV5 = (IMsRdpClientNonScriptable5)_rdpClientV8.GetOcx();
                _rdpClientV8.FullScreenTitle = ConnInfo.Name;
                _rdpClientV8.Server = strTarget;
                Controls.Add(_rdpClientV8);

                if (_config != null && _config.HighDpiSupport)
                {
                    var extended = (IMsRdpExtendedSettings)_rdpClientV8.GetOcx();
                    object scaleFactor = GetDesktopScaleFactor();
                    extended.set_Property("DesktopScaleFactor", ref scaleFactor);
                    scaleFactor = GetDeviceScaleFactor();
                    extended.set_Property("DeviceScaleFactor", ref scaleFactor);
                }

                if (_settings == null || !_settings.DisableSsp)
                {
                    _rdpClientV8.AdvancedSettings9.AuthenticationLevel = 2; // warn if the server cannot be authenticated
                    _rdpClientV8.AdvancedSettings9.EnableCredSspSupport = true;

                }
                if (CredInfo != null)
                {
                    _rdpClientV8.UserName = CredInfo.Username;
                    _rdpClientV8.Domain = CredInfo.Domain;
                    _rdpClientV8.AdvancedSettings9.ClearTextPassword = CredInfo.Password;
                }

                _rdpClientV8.AdvancedSettings9.RDPPort = iPort;

                if (SettingInfo != null && _settings != null)
                {
                    // This block mirrors the version 9 block but sets no remote audio capture and
                    // has no TabbedResolution case.
                    _rdpClientV8.SecuredSettings3.KeyboardHookMode = (int)_settings.Shortcuts;
                    _rdpClientV8.AdvancedSettings9.AudioRedirectionMode = (uint)_settings.Sound;
                    _rdpClientV8.AdvancedSettings9.ConnectToAdministerServer = _settings.Console;
                    _rdpClientV8.AdvancedSettings9.RedirectClipboard = _settings.Clipboard;
                    _rdpClientV8.AdvancedSettings9.RedirectPrinters = _settings.Printer;
                    _rdpClientV8.AdvancedSettings9.RedirectSmartCards = _settings.Smartcards;
                    _rdpClientV8.AdvancedSettings9.SmartSizing = _settings.SmoothResolution;
                    _rdpClientV8.ColorDepth = (int)_settings.ColorDepth;
                    if (_settings.DisableCompression)
                    {
                        _rdpClientV8.AdvancedSettings9.Compress = 0;
                    }
                    _rdpClientV8.AdvancedSettings5.AuthenticationLevel = (uint)_settings.ServerAuthentication;
                    if (_settings.KeyboardLayout != "00000000")
                    {
                        _rdpClientV8.AdvancedSettings.KeyBoardLayoutStr = _settings.KeyboardLayout;
                    }

                    var performanceFlag = 0L;

                    if (!_settings.ShowWindowContentsWhileDragging)
                    {
                        performanceFlag += 0x00000002;
                    }
                    if (!_settings.BackgroundPicture)
                    {
                        performanceFlag += 0x00000001;
                    }
                    if (!_settings.VisualStyles)
                    {
                        performanceFlag += 0x00000008;
                    }
                    if (!_settings.MenuAndWindowAnimation)
                    {
                        performanceFlag += 0x00000004;
                    }
                    if (_settings.FontSmoothing)
                    {
                        performanceFlag += 0x00000080;
                    }

                    _rdpClientV8.AdvancedSettings9.PerformanceFlags = (int)performanceFlag;
                    _rdpClientV8.AdvancedSettings9.BandwidthDetection = _settings.AutoQuality;
                    _rdpClientV8.AdvancedSettings9.BitmapPersistence = _settings.BitmapCaching.BoolToInt();
                    _rdpClientV8.AdvancedSettings9.BitmapPeristence = _settings.BitmapCaching.BoolToInt();
                    _rdpClientV8.AdvancedSettings6.RedirectDrives = _settings.LocalDrives != null && _settings.LocalDrives.AllDrives;
                    if (_settings.LocalDrives != null)
                    {
                        if (_settings.LocalDrives.AllDrives)
                        {
                            for (var i = 0; i < _imClientV5.DriveCollection.DriveCount; i++)
                            {
                                _imClientV5.DriveCollection[(uint)i].RedirectionState = true;
                            }
                        }
                        else
                        {
                            for (var i = 0; i < _imClientV5.DriveCollection.DriveCount; i++)
                            {
                                var rdpDrive = _imClientV5.DriveCollection[(uint)i];
                                foreach (string strDrive in _settings.LocalDrives)
                                {
                                    if (string.IsNullOrEmpty(strDrive)) continue;
                                    if (rdpDrive.Name.Contains(strDrive.Substring(0, Math.Min(2, strDrive.Length))))
                                    {
                                        rdpDrive.RedirectionState = true;
                                    }
                                }
                                
                            }
                        }
                    }

                    _rdpClientV8.AdvancedSettings9.RedirectPorts = _settings.RedirectPorts;
                    _rdpClientV8.AdvancedSettings9.RedirectDevices = _settings.RedirectPnP;

                    try
                    {
                        if (_rdpClientV8.TransportSettings3.GatewayIsSupported == 1)
                        {
                            if (_settings.GwType != RdpGatewayType.TSC_PROXY_MODE_NONE_DIRECT)
                            {
                                _rdpClientV8.TransportSettings3.GatewayProfileUsageMethod = 1;
                                _rdpClientV8.TransportSettings3.GatewayUsageMethod = (uint)_settings.GwType;
                                if (!string.IsNullOrEmpty(_settings.GwServer))
                                {
                                    _rdpClientV8.TransportSettings3.GatewayHostname = _settings.GwServer;
                                }
                            }
                            if (_settings.UseOwnGwCreds)
                            {
                                _rdpClientV8.TransportSettings3.GatewayUsername = _settings.GwUser;
                                _rdpClientV8.TransportSettings3.GatewayPassword = _settings.GwPassword;
                                _rdpClientV8.TransportSettings3.GatewayDomain = _settings.GwDomain;
                                _rdpClientV8.TransportSettings3.GatewayCredSharing = 0;
                            }
                            else if (CredInfo != null)
                            {
                                _rdpClientV8.TransportSettings3.GatewayUsername = CredInfo.Username;
                                _rdpClientV8.TransportSettings3.GatewayPassword = CredInfo.Password;
                                _rdpClientV8.TransportSettings3.GatewayDomain = CredInfo.Domain;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex, "TS Gateway Einstellungen konnten nicht gesetzt werden");
                    }


                    if (_settings.RunAppOnConnect)
                    {
                        _rdpClientV8.SecuredSettings2.StartProgram = _settings.RunAppOnConnectPath;
                        _rdpClientV8.SecuredSettings2.WorkDir = _settings.RunAppOnConnectWorkingDir;
                    }

                    if (_settings.WindowType.Equals(RdpWindowStartType.Window))
                    {
                        DockPanel.Tag = _settings.GetResolution();
                        DockState = DockState.Float;
                        FloatResolution = _settings.GetResolution();
                        _rdpClientV8.DesktopHeight = FloatResolution.Height - 40;
                        _rdpClientV8.DesktopWidth = FloatResolution.Width - 17;
                        Size = _settings.GetResolution();
                    }
                    else if (
                        _settings.WindowType.Equals(RdpWindowStartType.Fullscreen))
                    {
                        IsHidden = true;
                        _rdpClientV8.DesktopHeight = Screen.PrimaryScreen.Bounds.Height;
                        _rdpClientV8.DesktopWidth = Screen.PrimaryScreen.Bounds.Width;
                        GotoFullscreen(FullscreenModes.OneDisplay);

                    }
                    else if (
                        _settings.WindowType.Equals(RdpWindowStartType.MultiFullscreen))
                    {
                        var iHeight = 0;
                        var iWidth = 0;

                        foreach (var screen in Screen.AllScreens)
                        {
                            if (iHeight==0||screen.Bounds.Height < iHeight)
                            {
                                iHeight = screen.Bounds.Height;
                            }
                            iWidth += screen.Bounds.Width;
                        }
                        IsHidden = true;
                        _rdpClientV8.DesktopHeight = iHeight;
                        _rdpClientV8.DesktopWidth = iWidth;
                        GotoFullscreen(FullscreenModes.MultiDisplay);
                    }
                    else if (
                       _settings.WindowType.Equals(RdpWindowStartType.NativeFullscreen))
                    {
                        // The handlers are added before FullScreen is set here, whereas version 9
                        // sets FullScreen first. Each extra subscription adds one more call of
                        // that handler per event.
                        _rdpClientV8.OnLeaveFullScreenMode += LeaveFullScreen;
                        _rdpClientV8.OnEnterFullScreenMode += EnterFullScreen;
                        _rdpClientV8.FullScreenTitle = ConnInfo.Name;
                        _rdpClientV8.FullScreen = true;
                        _rdpClientV8.DesktopHeight = Screen.PrimaryScreen.Bounds.Height;
                        _rdpClientV8.DesktopWidth = Screen.PrimaryScreen.Bounds.Width;
                    }
                }

                // Called whether or not saved settings exist, after the server, authentication,
                // scaling, credentials and port have been set.
                _rdpClientV8.Connect();
            }
            else if (_rdpClientV7 != null)
            {
                if (!string.IsNullOrEmpty(_rdpClientV7.Server))
                {
                    return;
                }

                // IMsRdpClientNonScriptable5 is cast from the version 7 control as well, and the
                // drive loops below use it.
                _imClientV5 = (IMsRdpClientNonScriptable5)_rdpClientV7.GetOcx();
                _rdpClientV7.FullScreenTitle = ConnInfo.Name;
                _rdpClientV7.Server = strTarget;
                Controls.Add(_rdpClientV7);

                if (_settings == null || !_settings.DisableSsp)
                {
                    // Version 7 reaches authentication, credentials and most redirection settings
                    // through AdvancedSettings8.
                    _rdpClientV7.AdvancedSettings8.AuthenticationLevel = 2; // warn if the server cannot be authenticated
                    _rdpClientV7.AdvancedSettings8.EnableCredSspSupport = true;

                }

                if (_config != null && _config.HighDpiSupport)
                {
                    var extended = (IMsRdpExtendedSettings)_rdpClientV7.GetOcx();
                    object scaleFactor = GetDesktopScaleFactor();
                    extended.set_Property("DesktopScaleFactor", ref scaleFactor);
                    scaleFactor = GetDeviceScaleFactor();
                    extended.set_Property("DeviceScaleFactor", ref scaleFactor);
                }

                if (CredInfo != null)
                {
                    _rdpClientV7.UserName = CredInfo.Username;
                    _rdpClientV7.Domain = CredInfo.Domain;
                    _rdpClientV7.AdvancedSettings8.ClearTextPassword = CredInfo.Password;
                }

                if (SettingInfo != null && _settings != null)
                {
                    _rdpClientV7.SecuredSettings3.KeyboardHookMode = (int)_settings.Shortcuts;
                    _rdpClientV7.AdvancedSettings8.AudioRedirectionMode = (uint)_settings.Sound;
                    // Unlike versions 9 and 8, the port is applied only inside the settings block,
                    // so without saved settings a port from a "host:port" target is not passed to
                    // this client.
                    _rdpClientV7.AdvancedSettings8.RDPPort = iPort;
                    _rdpClientV7.AdvancedSettings8.ConnectToAdministerServer = _settings.Console;
                    _rdpClientV7.AdvancedSettings8.RedirectClipboard = _settings.Clipboard;
                    _rdpClientV7.AdvancedSettings8.RedirectPrinters = _settings.Printer;
                    _rdpClientV7.AdvancedSettings8.RedirectSmartCards = _settings.Smartcards;
                    _rdpClientV7.AdvancedSettings8.SmartSizing = _settings.SmoothResolution;
                    _rdpClientV7.ColorDepth = (int)_settings.ColorDepth;
                    if (_settings.DisableCompression)
                    {
                        _rdpClientV7.AdvancedSettings8.Compress = 0;
                    }
                    _rdpClientV7.AdvancedSettings5.AuthenticationLevel = (uint)_settings.ServerAuthentication;
                    if (_settings.KeyboardLayout != "00000000")
                    {
                        _rdpClientV7.AdvancedSettings.KeyBoardLayoutStr = _settings.KeyboardLayout;
                    }

                    var performanceFlag = 0L;

                    if (!_settings.ShowWindowContentsWhileDragging)
                    {
                        performanceFlag += 0x00000002;
                    }
                    if (!_settings.BackgroundPicture)
                    {
                        performanceFlag += 0x00000001;
                    }
                    if (!_settings.VisualStyles)
                    {
                        performanceFlag += 0x00000008;
                    }
                    if (!_settings.MenuAndWindowAnimation)
                    {
                        performanceFlag += 0x00000004;
                    }
                    if (_settings.FontSmoothing)
                    {
                        performanceFlag += 0x00000080;
                    }
                    // Versions 7 and 6 set no BandwidthDetection. Apart from that, the flag
                    // handling matches the version 9 block.
                    _rdpClientV7.AdvancedSettings8.PerformanceFlags = (int)performanceFlag;
                    _rdpClientV7.AdvancedSettings8.BitmapPersistence = _settings.BitmapCaching.BoolToInt();
                    _rdpClientV7.AdvancedSettings8.BitmapPeristence = _settings.BitmapCaching.BoolToInt();


                    _rdpClientV7.AdvancedSettings6.RedirectDrives = _settings.LocalDrives != null && _settings.LocalDrives.AllDrives;
                    if (_settings.LocalDrives != null)
                    {
                        if (_settings.LocalDrives.AllDrives)
                        {
                            for (var i = 0; i < _imClientV5.DriveCollection.DriveCount; i++)
                            {
                                _imClientV5.DriveCollection[(uint)i].RedirectionState = true;
                            }
                        }
                        else
                        {
                            for (var i = 0; i < _imClientV5.DriveCollection.DriveCount; i++)
                            {
                                var rdpDrive = _imClientV5.DriveCollection[(uint)i];
                                foreach (string strDrive in _settings.LocalDrives)
                                {
                                    if (string.IsNullOrEmpty(strDrive)) continue;
                                    if (rdpDrive.Name.Contains(strDrive.Substring(0, Math.Min(2, strDrive.Length))))
                                    {
                                        rdpDrive.RedirectionState = true;
                                    }
                                }
                                
                            }
                        }
                    }

                    _rdpClientV7.AdvancedSettings8.RedirectPorts = _settings.RedirectPorts;
                    _rdpClientV7.AdvancedSettings8.RedirectDevices = _settings.RedirectPnP;


                    try
                    {
                        // Version 7 still reaches the gateway options through TransportSettings3,
                        // the same interface as versions 9 and 8.
                        if (_rdpClientV7.TransportSettings3.GatewayIsSupported == 1)
                        {
                            if (_settings.GwType != RdpGatewayType.TSC_PROXY_MODE_NONE_DIRECT)
                            {
                                _rdpClientV7.TransportSettings3.GatewayProfileUsageMethod = 1;
                                _rdpClientV7.TransportSettings3.GatewayUsageMethod = (uint)_settings.GwType;
                                if (!string.IsNullOrEmpty(_settings.GwServer))
                                {
                                    _rdpClientV7.TransportSettings3.GatewayHostname = _settings.GwServer;
                                }
                            }
                            if (_settings.UseOwnGwCreds)
                            {
                                _rdpClientV7.TransportSettings3.GatewayUsername = _settings.GwUser;
                                _rdpClientV7.TransportSettings3.GatewayPassword = _settings.GwPassword;
                                _rdpClientV7.TransportSettings3.GatewayDomain = _settings.GwDomain;
                                _rdpClientV7.TransportSettings3.GatewayCredSharing = 0;
                            }
                            else if (CredInfo != null)
                            {
                                _rdpClientV7.TransportSettings3.GatewayUsername = CredInfo.Username;
                                _rdpClientV7.TransportSettings3.GatewayPassword = CredInfo.Password;
                                _rdpClientV7.TransportSettings3.GatewayDomain = CredInfo.Domain;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex, "TS Gateway Einstellungen konnten nicht gesetzt werden");
                    }

                    if (_settings.RunAppOnConnect)
                    {
                        _rdpClientV7.SecuredSettings2.StartProgram = _settings.RunAppOnConnectPath;
                        _rdpClientV7.SecuredSettings2.WorkDir = _settings.RunAppOnConnectWorkingDir;
                    }

                    if (_settings.WindowType.Equals(RdpWindowStartType.Window))
                    {
                        DockPanel.Tag = _settings.GetResolution();
                        DockState = DockState.Float;
                        FloatResolution = _settings.GetResolution();
                        _rdpClientV7.DesktopHeight = FloatResolution.Height - 40;
                        _rdpClientV7.DesktopWidth = FloatResolution.Width - 17;
                        Size = _settings.GetResolution();
                    }
                    else if (
                        _settings.WindowType.Equals(RdpWindowStartType.Fullscreen))
                    {
                        IsHidden = true;
                        _rdpClientV7.DesktopHeight = Screen.PrimaryScreen.Bounds.Height;
                        _rdpClientV7.DesktopWidth = Screen.PrimaryScreen.Bounds.Width;
                        GotoFullscreen(FullscreenModes.OneDisplay);
                    }
                    else if (
                        _settings.WindowType.Equals(RdpWindowStartType.MultiFullscreen))
                    {
                        var iHeight = 0;
                        var iWidth = 0;

                        foreach (var screen in Screen.AllScreens)
                        {
                            if (iHeight == 0 || screen.Bounds.Height < iHeight)
                            {
                                iHeight = screen.Bounds.Height;
                            }
                            iWidth += screen.Bounds.Width;
                        }
                        IsHidden = true;
                        _rdpClientV7.DesktopHeight = iHeight;
                        _rdpClientV7.DesktopWidth = iWidth;
                        GotoFullscreen(FullscreenModes.MultiDisplay);
                    }
                    else if (
                        _settings.WindowType.Equals(RdpWindowStartType.NativeFullscreen))
                    {
                        _rdpClientV7.OnLeaveFullScreenMode += LeaveFullScreen;
                        _rdpClientV7.OnEnterFullScreenMode += EnterFullScreen;
                        _rdpClientV7.FullScreenTitle = ConnInfo.Name;
                        _rdpClientV7.FullScreen = true;
                        _rdpClientV7.DesktopHeight = Screen.PrimaryScreen.Bounds.Height;
                        _rdpClientV7.DesktopWidth = Screen.PrimaryScreen.Bounds.Width;
                    }
                }

                _rdpClientV7.Connect();
            }
            else if (_rdpClientV6 != null)
            {
                if (!string.IsNullOrEmpty(_rdpClientV6.Server))
                {
                    return;
                }
                // Version 6 only exposes the older non-scriptable interface, so drive redirection
                // below goes through _imClientV4.
                _imClientV4 = (IMsRdpClientNonScriptable4)_rdpClientV6.GetOcx();
                _rdpClientV6.FullScreenTitle = ConnInfo.Name;
                _rdpClientV6.Server = strTarget;
                Controls.Add(_rdpClientV6);

                if (_settings == null || !_settings.DisableSsp)
                {
                    // AdvancedSettings7 is the newest advanced settings interface used for this
                    // generation, both here and in the settings block.
                    _rdpClientV6.AdvancedSettings7.AuthenticationLevel = 2; // warn if the server cannot be authenticated
                    _rdpClientV6.AdvancedSettings7.EnableCredSspSupport = true;

                }

                if (_config != null && _config.HighDpiSupport)
                {
                    var extended = (IMsRdpExtendedSettings)_rdpClientV6.GetOcx();
                    object scaleFactor = GetDesktopScaleFactor();
                    extended.set_Property("DesktopScaleFactor", ref scaleFactor);
                    scaleFactor = GetDeviceScaleFactor();
                    extended.set_Property("DeviceScaleFactor", ref scaleFactor);
                }

                if (CredInfo != null)
                {
                    _rdpClientV6.UserName = CredInfo.Username;
                    _rdpClientV6.Domain = CredInfo.Domain;
                    _rdpClientV6.AdvancedSettings7.ClearTextPassword = CredInfo.Password;
                }

                if (SettingInfo != null && _settings != null)
                {
                    // KeyboardHookMode goes through SecuredSettings2 here, while the newer
                    // generations use SecuredSettings3.
                    _rdpClientV6.SecuredSettings2.KeyboardHookMode = (int)_settings.Shortcuts;
                    _rdpClientV6.AdvancedSettings7.AudioRedirectionMode = (uint)_settings.Sound;
                    // As in the version 7 branch, the port reaches the client only when saved
                    // settings exist.
                    _rdpClientV6.AdvancedSettings7.RDPPort = iPort;
                    _rdpClientV6.AdvancedSettings7.ConnectToAdministerServer = _settings.Console;
                    _rdpClientV6.AdvancedSettings7.RedirectClipboard = _settings.Clipboard;
                    _rdpClientV6.AdvancedSettings7.RedirectPrinters = _settings.Printer;
                    _rdpClientV6.AdvancedSettings7.RedirectSmartCards = _settings.Smartcards;
                    _rdpClientV6.AdvancedSettings7.SmartSizing = _settings.SmoothResolution;
                    _rdpClientV6.ColorDepth = (int)_settings.ColorDepth;
                    if (_settings.DisableCompression)
                    {
                        _rdpClientV6.AdvancedSettings7.Compress = 0;
                    }
                    _rdpClientV6.AdvancedSettings5.AuthenticationLevel = (uint)_settings.ServerAuthentication;
                    if (_settings.KeyboardLayout != "00000000")
                    {
                        _rdpClientV6.AdvancedSettings.KeyBoardLayoutStr = _settings.KeyboardLayout;
                    }

                    var performanceFlag = 0L;

                    if (!_settings.ShowWindowContentsWhileDragging)
                    {
                        performanceFlag += 0x00000002;
                    }
                    if (!_settings.BackgroundPicture)
                    {
                        performanceFlag += 0x00000001;
                    }
                    if (!_settings.VisualStyles)
                    {
                        performanceFlag += 0x00000008;
                    }
                    if (!_settings.MenuAndWindowAnimation)
                    {
                        performanceFlag += 0x00000004;
                    }
                    if (_settings.FontSmoothing)
                    {
                        performanceFlag += 0x00000080;
                    }
                    _rdpClientV6.AdvancedSettings7.PerformanceFlags = (int)performanceFlag;
                    _rdpClientV6.AdvancedSettings7.BitmapPersistence = _settings.BitmapCaching.BoolToInt();
                    _rdpClientV6.AdvancedSettings7.BitmapPeristence = _settings.BitmapCaching.BoolToInt();


                    _rdpClientV6.AdvancedSettings6.RedirectDrives = _settings.LocalDrives != null && _settings.LocalDrives.AllDrives;
                    if (_settings.LocalDrives != null)
                    {
                        if (_settings.LocalDrives.AllDrives)
                        {
                            // The drive loops here walk _imClientV4, the interface cast from this
                            // control above. _imClientV5 is not set in this branch.
                            for (var i = 0; i < _imClientV4.DriveCollection.DriveCount; i++)
                            {
                                _imClientV4.DriveCollection[(uint)i].RedirectionState = true;
                            }
                        }
                        else
                        {
                            for (var i = 0; i < _imClientV4.DriveCollection.DriveCount; i++)
                            {
                                var rdpDrive = _imClientV4.DriveCollection[(uint)i];
                                foreach (string strDrive in _settings.LocalDrives)
                                {
                                    if (string.IsNullOrEmpty(strDrive)) continue;
                                    if (rdpDrive.Name.Contains(strDrive.Substring(0, Math.Min(2, strDrive.Length))))
                                    {
                                        rdpDrive.RedirectionState = true;
                                    }
                                }
                                
                            }
                        }
                    }

                    _rdpClientV6.AdvancedSettings7.RedirectPorts = _settings.RedirectPorts;
                    _rdpClientV6.AdvancedSettings7.RedirectDevices = _settings.RedirectPnP;


                    try
                    {
                        // This generation uses the older transport settings interface for gateway
                        // options.
                        if (_rdpClientV6.TransportSettings2.GatewayIsSupported == 1)
                        {
                            if (_settings.GwType != RdpGatewayType.TSC_PROXY_MODE_NONE_DIRECT)
                            {
                                _rdpClientV6.TransportSettings2.GatewayProfileUsageMethod = 1;
                                _rdpClientV6.TransportSettings2.GatewayUsageMethod = (uint)_settings.GwType;
                                if (!string.IsNullOrEmpty(_settings.GwServer))
                                {
                                    _rdpClientV6.TransportSettings2.GatewayHostname = _settings.GwServer;
                                }
                            }
                            if (_settings.UseOwnGwCreds)
                            {
                                _rdpClientV6.TransportSettings2.GatewayUsername = _settings.GwUser;
                                _rdpClientV6.TransportSettings2.GatewayPassword = _settings.GwPassword;
                                _rdpClientV6.TransportSettings2.GatewayDomain = _settings.GwDomain;
                                _rdpClientV6.TransportSettings2.GatewayCredSharing = 0;
                            }
                            else if (CredInfo != null)
                            {
                                _rdpClientV6.TransportSettings2.GatewayUsername = CredInfo.Username;
                                _rdpClientV6.TransportSettings2.GatewayPassword = CredInfo.Password;
                                _rdpClientV6.TransportSettings2.GatewayDomain = CredInfo.Domain;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex, "TS Gateway Einstellungen konnten nicht gesetzt werden");
                    }

                    if (_settings.RunAppOnConnect)
                    {
                        _rdpClientV6.SecuredSettings2.StartProgram = _settings.RunAppOnConnectPath;
                        _rdpClientV6.SecuredSettings2.WorkDir = _settings.RunAppOnConnectWorkingDir;
                    }

                    if (_settings.WindowType.Equals(RdpWindowStartType.Window))
                    {
                        DockPanel.Tag = _settings.GetResolution();
                        DockState = DockState.Float;
                        FloatResolution = _settings.GetResolution();
                        _rdpClientV6.DesktopHeight = FloatResolution.Height - 40;
                        _rdpClientV6.DesktopWidth = FloatResolution.Width - 17;
                        Size = _settings.GetResolution();
                    }
                    else if (
                        _settings.WindowType.Equals(RdpWindowStartType.Fullscreen))
                    {
                        IsHidden = true;
                        _rdpClientV6.DesktopHeight = Screen.PrimaryScreen.Bounds.Height;
                        _rdpClientV6.DesktopWidth = Screen.PrimaryScreen.Bounds.Width;
                        GotoFullscreen(FullscreenModes.OneDisplay);
                    }
                    else if (
                        _settings.WindowType.Equals(RdpWindowStartType.MultiFullscreen))
                    {
                        var iHeight = 0;
                        var iWidth = 0;

                        foreach (var screen in Screen.AllScreens)
                        {
                            if (iHeight == 0 || screen.Bounds.Height < iHeight)
                            {
                                iHeight = screen.Bounds.Height;
                            }
                            iWidth += screen.Bounds.Width;
                        }
                        IsHidden = true;
                        _rdpClientV6.DesktopHeight = iHeight;
                        _rdpClientV6.DesktopWidth = iWidth;
                        GotoFullscreen(FullscreenModes.MultiDisplay);
                    }
                    else if (
                        _settings.WindowType.Equals(RdpWindowStartType.NativeFullscreen))
                    {
                        _rdpClientV6.OnLeaveFullScreenMode += LeaveFullScreen;
                        _rdpClientV6.OnEnterFullScreenMode += EnterFullScreen;
                        _rdpClientV6.FullScreenTitle = ConnInfo.Name;
                        _rdpClientV6.FullScreen = true;
                        _rdpClientV6.DesktopHeight = Screen.PrimaryScreen.Bounds.Height;
                        _rdpClientV6.DesktopWidth = Screen.PrimaryScreen.Bounds.Width;
                    }
                }

                _rdpClientV6.Connect();
            }
            else
            {
                // Reached only when no client field is set. Initialized is cleared and no
                // connection is attempted.
                Initialized = false;
                return;
            }

            // Set after Connect has been called on whichever client was configured. The early
            // returns above leave Initialized unchanged.
            Initialized = true;

        }

        /// <summary>
        /// Opens a Hyper-V virtual machine console instead of a normal desktop session. Saved
        /// display and redirection settings are loaded but not applied.
        /// </summary>
        private void ConnectToHyperV()
        {
            if (SettingInfo != null)
            {
                // Read the same way as in ConnectToRdp. Here _settings matters only to
                // CheckStatus, which takes its probe port from it.
                _settings = (RdpSettings)SettingInfo.BinarySettings;
            }

            if (_rdpClientV10 != null)
            {
                // A client that is already configured is left alone, as in ConnectToRdp, and the
                // tab menu change and Initialized update at the end are then skipped as well.
                if (!string.IsNullOrEmpty(_rdpClientV10.Server))
                {
                    return;
                }

                // Relative mouse and smart sizing fit the console to the tab. Authentication level
                // 0 connects without server authentication checks.
                _rdpClientV10.Server = ConnInfo.Target;
                // The whole target string was used as the host above. No ":port" suffix is split
                // off on this path, because the port is fixed further down.
                _rdpClientV10.AdvancedSettings7.RelativeMouseMode = true;
                _rdpClientV10.AdvancedSettings7.SmartSizing = true;
                _rdpClientV10.AdvancedSettings6.AuthenticationLevel = 0;
                // Only the version 9 branch sets KeyboardHookMode for the console. The older
                // branches leave it at the client's value.
                _rdpClientV10.SecuredSettings3.KeyboardHookMode = 1;

                if (CredInfo != null)
                {
                    _rdpClientV10.Domain = CredInfo.Domain;
                    _rdpClientV10.UserName = CredInfo.Username;
                    _rdpClientV10.AdvancedSettings7.ClearTextPassword = CredInfo.Password;
                }

                // The console uses CredSSP with security layer negotiation off, and credential
                // delegation is disabled through the extended property bag.
                var advanced = (IMsRdpClientNonScriptable3)_rdpClientV10.GetOcx();
                // The same OCX object is cast to two interfaces: IMsRdpClientNonScriptable3 for
                // CredSSP and layer negotiation, and IMsRdpExtendedSettings for the named
                // property.
                advanced.EnableCredSspSupport = true;
                advanced.NegotiateSecurityLayer = false;

                var extended = (IMsRdpExtendedSettings)_rdpClientV10.GetOcx();
                object disableDelegation = true;
                extended.set_Property("DisableCredentialsDelegation", ref disableDelegation);

                // The console is reached on port 2179. PCB carries the guest id so the host can
                // tell which virtual machine to attach to.
                _rdpClientV10.AdvancedSettings2.RDPPort = 2179;
                // _connection is assigned in DoAction, so a connect action must have run DoAction
                // before this line reads the guest id.
                _rdpClientV10.AdvancedSettings7.PCB = _connection.HyperVGuestId;
                _rdpClientV10.AdvancedSettings7.AuthenticationServiceClass = "Microsoft Virtual Console Service";

                _rdpClientV10.Connect();
            }
            else if (_rdpClientV8 != null)
            {
                if (!string.IsNullOrEmpty(_rdpClientV8.Server))
                {
                    return;
                }

                // Same console sequence as the version 9 branch, except that KeyboardHookMode is
                // not set.
                _rdpClientV8.Server = ConnInfo.Target;
                _rdpClientV8.AdvancedSettings7.RelativeMouseMode = true;
                _rdpClientV8.AdvancedSettings7.SmartSizing = true;
                _rdpClientV8.AdvancedSettings6.AuthenticationLevel = 0;

                if (CredInfo != null)
                {
                    _rdpClientV8.Domain = CredInfo.Domain;
                    _rdpClientV8.UserName = CredInfo.Username;
                    _rdpClientV8.AdvancedSettings7.ClearTextPassword = CredInfo.Password;
                }

                var advanced = (IMsRdpClientNonScriptable3)_rdpClientV8.GetOcx();
                advanced.EnableCredSspSupport = true;
                advanced.NegotiateSecurityLayer = false;

                var extended = (IMsRdpExtendedSettings)_rdpClientV8.GetOcx();
                object disableDelegation = true;
                extended.set_Property("DisableCredentialsDelegation", ref disableDelegation);

                _rdpClientV8.AdvancedSettings2.RDPPort = 2179;
                _rdpClientV8.AdvancedSettings7.PCB = _connection.HyperVGuestId;
                _rdpClientV8.AdvancedSettings7.AuthenticationServiceClass = "Microsoft Virtual Console Service";

                _rdpClientV8.Connect();
            }
            else if (_rdpClientV7 != null)
            {
                if (!string.IsNullOrEmpty(_rdpClientV7.Server))
                {
                    return;
                }

                // Versions 7 and 6 reach the console options through the same AdvancedSettings7,
                // AdvancedSettings6 and AdvancedSettings2 interfaces as the newer clients.
                _rdpClientV7.Server = ConnInfo.Target;
                _rdpClientV7.AdvancedSettings7.RelativeMouseMode = true;
                _rdpClientV7.AdvancedSettings7.SmartSizing = true;
                _rdpClientV7.AdvancedSettings6.AuthenticationLevel = 0;

                if (CredInfo != null)
                {
                    _rdpClientV7.Domain = CredInfo.Domain;
                    _rdpClientV7.UserName = CredInfo.Username;
                    _rdpClientV7.AdvancedSettings7.ClearTextPassword = CredInfo.Password;
                }

                var advanced = (IMsRdpClientNonScriptable3)_rdpClientV7.GetOcx();
                advanced.EnableCredSspSupport = true;
                advanced.NegotiateSecurityLayer = false;

                var extended = (IMsRdpExtendedSettings)_rdpClientV7.GetOcx();
                object disableDelegation = true;
                extended.set_Property("DisableCredentialsDelegation", ref disableDelegation);

                _rdpClientV7.AdvancedSettings2.RDPPort = 2179;
                _rdpClientV7.AdvancedSettings7.PCB = _connection.HyperVGuestId;
                _rdpClientV7.AdvancedSettings7.AuthenticationServiceClass = "Microsoft Virtual Console Service";

                _rdpClientV7.Connect();
            }
            else if (_rdpClientV6 != null)
            {
                if (!string.IsNullOrEmpty(_rdpClientV6.Server))
                {
                    return;
                }

                _rdpClientV6.Server = ConnInfo.Target;
                _rdpClientV6.AdvancedSettings7.RelativeMouseMode = true;
                _rdpClientV6.AdvancedSettings7.SmartSizing = true;
                _rdpClientV6.AdvancedSettings6.AuthenticationLevel = 0;

                if (CredInfo != null)
                {
                    _rdpClientV6.Domain = CredInfo.Domain;
                    _rdpClientV6.UserName = CredInfo.Username;
                    _rdpClientV6.AdvancedSettings7.ClearTextPassword = CredInfo.Password;
                }

                var advanced = (IMsRdpClientNonScriptable3)_rdpClientV6.GetOcx();
                advanced.EnableCredSspSupport = true;
                advanced.NegotiateSecurityLayer = false;

                var extended = (IMsRdpExtendedSettings)_rdpClientV6.GetOcx();
                object disableDelegation = true;
                extended.set_Property("DisableCredentialsDelegation", ref disableDelegation);

                _rdpClientV6.AdvancedSettings2.RDPPort = 2179;
                _rdpClientV6.AdvancedSettings7.PCB = _connection.HyperVGuestId;
                _rdpClientV6.AdvancedSettings7.AuthenticationServiceClass = "Microsoft Virtual Console Service";

                _rdpClientV6.Connect();
            }
            else
            {
                // No client exists, so Initialized is cleared and the tab menu is left as it is.
                Initialized = false;
                return;
            }

            // Console tabs get no reconnect menu entry.
            TabContextMenu.Items.RemoveByKey("btnReconnect");
            Initialized = true;
        }

        /// <summary>
        /// Destroy rdp control
        /// </summary>
        private void DestroyObjects()
        {
            // Both interfaces were cast from the controls disposed below, so they are cleared
            // first and nothing holds a reference to a released control.
            _imClientV4 = null;
            _imClientV5 = null;

            // Unlike RemoveRdpControl, every non-null client is released here, not only the first
            // one. Each loses the six handlers added at creation.
            if (_rdpClientV10 != null)
            {
                _rdpClientV10.OnConnected -= ClientConnected;
                _rdpClientV10.OnLoginComplete -= ClientLogInComplete;
                _rdpClientV10.OnDisconnected -= ClientDisconnected;
                _rdpClientV10.OnLeaveFullScreenMode -= LeaveFullScreen;
                _rdpClientV10.OnEnterFullScreenMode -= EnterFullScreen;
                _rdpClientV10.OnConfirmClose -= ConfirmClose;

                // Dispose releases the ActiveX control, and the field is then cleared so that
                // later dispatch code sees no client.
                _rdpClientV10.Dispose();
                _rdpClientV10 = null;
            }

            if (_rdpClientV8 != null)
            {
                _rdpClientV8.OnConnected -= ClientConnected;
                _rdpClientV8.OnLoginComplete -= ClientLogInComplete;
                _rdpClientV8.OnDisconnected -= ClientDisconnected;
                _rdpClientV8.OnLeaveFullScreenMode -= LeaveFullScreen;
                _rdpClientV8.OnEnterFullScreenMode -= EnterFullScreen;
                _rdpClientV8.OnConfirmClose -= ConfirmClose;

                _rdpClientV8.Dispose();
                _rdpClientV8 = null;
            }

            if (_rdpClientV7 != null)
            {
                _rdpClientV7.OnConnected -= ClientConnected;
                _rdpClientV7.OnLoginComplete -= ClientLogInComplete;
                _rdpClientV7.OnDisconnected -= ClientDisconnected;
                _rdpClientV7.OnLeaveFullScreenMode -= LeaveFullScreen;
                _rdpClientV7.OnEnterFullScreenMode -= EnterFullScreen;
                _rdpClientV7.OnConfirmClose -= ConfirmClose;

                _rdpClientV7.Dispose();
                _rdpClientV7 = null;
            }

            if (_rdpClientV6 != null)
            {
                _rdpClientV6.OnConnected -= ClientConnected;
                _rdpClientV6.OnLoginComplete -= ClientLogInComplete;
                _rdpClientV6.OnDisconnected -= ClientDisconnected;
                _rdpClientV6.OnLeaveFullScreenMode -= LeaveFullScreen;
                _rdpClientV6.OnEnterFullScreenMode -= EnterFullScreen;
                _rdpClientV6.OnConfirmClose -= ConfirmClose;

                _rdpClientV6.Dispose();
                _rdpClientV6 = null;
            }
            // Closing is detached before this view is disposed, so the close handler cannot run
            // again during disposal.
            Closing -= OnClosingForm;
            Dispose();

        }

        /// <summary>
        /// Disconnect the rdp control
        /// </summary>
        private void DisconnectConnection()
        {
            // Only Reconnect calls this. Errors are logged and swallowed, so Reconnect still
            // returns true, and ClientDisconnected, run when the client reports the disconnect,
            // sees _restartConnection and rebuilds.
            try
            {
                if (_rdpClientV10 != null)
                {
                    _rdpClientV10.Disconnect();
                }
                else if (_rdpClientV8 != null)
                {
                    _rdpClientV8.Disconnect();
                }
                else if (_rdpClientV7 != null)
                {
                    _rdpClientV7.Disconnect();
                }
                if (_rdpClientV6 != null)
                {
                    _rdpClientV6.Disconnect();
                }

            }
            catch (Exception e)
            {
                Log.Error(e, "Disconnect failed");
            }
        }

        /// <summary>
        /// Two logoff paths exist. The shortcut path types into whatever window has focus, and the
        /// other path asks the connection manager.
        /// </summary>
        private void LogoffSession()
        {
            if (_config != null && _config.LogoffByShortcut)
            {
                // Opens Run with Win+R, waits 1000 ms for the dialog, then types the logoff
                // command and presses Enter.
                var s = new KeyboardSimulator(new InputSimulator());
                // The simulated keys go to whichever window currently has input focus, after the
                // one-second wait for the Run dialog.
                s.ModifiedKeyStroke(VirtualKeyCode.LWIN, VirtualKeyCode.VK_R);
                s.Sleep(1000);
                s.TextEntry("shutdown /l");
                s.KeyPress(VirtualKeyCode.RETURN);
            }
            else
            {
                // Without a connection manager nothing is logged off, and the view goes on closing
                // or disconnecting.
                if (ConnInfo.ConMgr == null)
                {
                    Log.Error("ConMgr not set");
                    return;
                }
                // Delegates to the connection manager with this view's connection info. Nothing
                // here waits for the result or checks it.
                ConnInfo.ConMgr.LogoffSession(ConnInfo);
            }
        }

        #region [Properties]

        /// <summary>
        /// Fixed identity of this view type. Changing it would detach anything keyed by it.
        /// </summary>
        public override Guid ViewType => new Guid("{604B598C-A359-4cd0-81FD-96298ABB962D}");
        #endregion

        #region [Methods]

        /// <summary>
        /// Builds a new action list on each access. Action ids are compared by value, so separate
        /// instances are interchangeable.
        /// </summary>
        public override ActionListBase ActionList
        {
            get
            {
                return new RdpActions();
            }
        }

        /// <summary>
        /// Action implementation
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public override bool DoAction(Guid action)
        {
            // The configuration is built on the first action: from ConfInfo when it holds
            // RdpConfigurations, otherwise from defaults. The as-cast gives null for any other
            // type, so the next check catches that case too.
            if (_config == null && ConfInfo != null)
            {
                _config = ConfInfo.BinaryConfigurations as RdpConfigurations;
            }
            if (_config == null)
            {
                _config = new RdpConfigurations();
            }
            if (_connection == null)
            {
                // Falls back to an empty RdpConnection when ConnInfo is another type, so
                // _connection is not null after this line.
                _connection = ConnInfo as RdpConnection ?? new RdpConnection();
            }
            // The tab menu check reads _connection, so it runs only after _connection has been set
            // above.
            InitTabContext();
            // The base handler runs before the specific actions below, for every action.
            base.DoAction(action);
            // The cast reaches the HyperVDashboard id on RdpActions. The dashboard opens as its
            // own window, and no connection is made for this action.
            if (action.Equals(((RdpActions)ActionList).HyperVDashboard))
            {
                var hyperV = new HyperVDashboard(ConnInfo, CredInfo, ConnInfo.ConMgr, ConfInfo);
                hyperV.Show(Target);
                return true;
            }
            // All four connect variants share Connect. Any credentials or settings that come with
            // the request are read later in ConnectToRdp from ConnInfo.
            if (action.Equals(ActionList.ConnectWithCredentials))
            {
                return Connect();
            }
            if (action.Equals(ActionList.ConnectWithSettings))
            {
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
            if (action.Equals(ActionList.Reconnect))
            {
                return Reconnect();
            }
            if (action.Equals(ActionList.SelfReconnect))
            {
                // The flag forces the reconnect panel on the next disconnect, and OnConnected
                // clears it.
                _bAutoReconnect = true;
                return Connect();
            }

            if (action.Equals(ActionList.Disconnect))
            {
                // Logoff is sent before disconnecting because the session is needed to deliver it.
                if (_config != null && _config.LogoffDefault)
                {
                    LogoffSession();
                }
                return Disconnect();
            }

            if (action.Equals(ActionList.ActivateView))
            {
                // ActivateView has no return here, so it continues through the Logoff check and
                // ends with false.
                Show();
            }

            if (action.Equals(ActionList.Logoff))
            {
                // The session stays open until the server ends it, so the view stays listed.
                LogoffSession();
                return true;
            }
            // Unknown actions return false, after the base handler has already seen them.
            return false;
        }

        /// <summary>
        /// Connect the rdp control
        /// </summary>
        /// <returns></returns>
        public override bool Connect()
        {
            // When auto reconnect is on and another document is active, that document is
            // remembered so it can be put back in front after this view is shown.
            if (AutoReconnectEnabled && Target != null && Target.ActiveDocument != null)
            {
                _reconnectOld = Target.ActiveDocument;
            }

            // Docks and shows this view in the target panel. This happens before any client setup,
            // so the control has a parent while it is configured.
            Show(Target);

            // Once set, _reconnectOld keeps its value, so the same document is shown and activated
            // again on later Connect calls.
            if (_reconnectOld != null)
            {
                _reconnectOld.DockHandler.Show();
                _reconnectOld.DockHandler.Activate();
            }

            // ConnInfo must be an RdpConnection here, or the cast throws.
            if (((RdpConnection)ConnInfo).IsHyperVGuest)
            {
                ConnectToHyperV();
            }
            else
            {
                ConnectToRdp();
            }

            // The base result is returned whatever the connect helpers did. A failed setup shows
            // only through Initialized.
            return base.Connect();
        }

        /// <summary>
        /// Disconnect the rdp control
        /// </summary>
        /// <returns></returns>
        public override bool Disconnect()
        {
            try
            {
                if (_rdpClientV10 != null)
                {
                    // A connected client is asked to disconnect and the view stays open. Otherwise
                    // the view is disposed at once. In the first case ClientDisconnected calls
                    // this method again when the client reports the disconnect.
                    if (_rdpClientV10.Connected.Equals(1))
                    {
                        _rdpClientV10.Disconnect();
                    }
                    else
                    {
                        Dispose();
                        return base.Disconnect();
                    }
                    
                }
                else if (_rdpClientV8 != null)
                {
                    if (_rdpClientV8.Connected.Equals(1))
                    {
                        _rdpClientV8.Disconnect();
                    }
                    else
                    {
                        Dispose();
                        return base.Disconnect();
                    }
                }
                else if (_rdpClientV7 != null)
                {
                    if (_rdpClientV7.Connected.Equals(1))
                    {
                        _rdpClientV7.Disconnect();
                    }
                    else
                    {
                        Dispose();
                        return base.Disconnect();
                    }
                } 
                else if (_rdpClientV6 != null)
                {
                    if (_rdpClientV6.Connected.Equals(1))
                    {
                        _rdpClientV6.Disconnect();
                    }
                    else
                    {
                        Dispose();
                        return base.Disconnect();
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged, and the base Disconnect still runs below.
                Log.Error(e, "Disconnect RDP-Connection failed!");
            }
            // Reached after a connected client has been told to disconnect, after an exception, or
            // when no client field is set at all.
            return base.Disconnect();
        }


        /// <summary>
        /// Set by Reconnect and OnReconnectWindow. It is cleared only after the restart path in
        /// ClientDisconnected has called ConnectToRdp.
        /// </summary>
        private bool _restartConnection;
        /// <summary>
        /// Cast from SettingInfo.BinarySettings in both connect paths. CheckStatus reads it to pick
        /// its probe port.
        /// </summary>
        private RdpSettings _settings;

        #endregion
        /// <summary>
        /// Reconnect the rdp control
        /// </summary>
        /// <returns></returns>
        public override bool Reconnect()
        {
            // The flag is set before the disconnect starts, because ClientDisconnected reads it to
            // choose the restart branch. The call returns true without waiting for the new
            // connection.
            _restartConnection = true;
            DisconnectConnection();
            return true;
        }

        protected override void WndProc(ref Message m)
        {
            try
            {
                // WM_MOUSEACTIVATE arrives when the view is clicked. Handing focus to the client
                // keeps keyboard input going to the remote session.
                const Int32 WM_MOUSEACTIVATE = 0x21;

                // Only a client that does not already hold focus is focused, so clicks inside a
                // session that already has focus leave it alone.
                if (m.Msg == WM_MOUSEACTIVATE && _rdpClientV10 != null && !_rdpClientV10.ContainsFocus)
                {
                    // Redirects focus from parent of RdpClient back to RdpClient itself
                    _rdpClientV10.Focus();
                }
                else if (m.Msg == WM_MOUSEACTIVATE && _rdpClientV8 != null && !_rdpClientV8.ContainsFocus)
                {
                    // Redirects focus from parent of RdpClient back to RdpClient itself
                    _rdpClientV8.Focus();
                }
                else if (m.Msg == WM_MOUSEACTIVATE && _rdpClientV7 != null && !_rdpClientV7.ContainsFocus)
                {
                    // Redirects focus from parent of RdpClient back to RdpClient itself
                    _rdpClientV7.Focus();
                }

                if (m.Msg == WM_MOUSEACTIVATE && _rdpClientV6 != null && !_rdpClientV6.ContainsFocus)
                {
                    // Redirects focus from parent of RdpClient back to RdpClient itself
                    _rdpClientV6.Focus();
                }
            }
            catch (InvalidOperationException ex)
            {
                // Focus changes during handle teardown are logged, and the message still goes to
                // the base handler.
                Log.Warn("WndProc Error in RDPTab", ex);
            }
            // The base handler runs after the focus change, so normal activation still takes
            // place.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Displays custom error message by error code and rdp control feedback
        /// </summary>
        /// <param name="error"></param>
        /// <returns>String</returns>
        private String GetErrorMessage(int error)
        {
            // The resource key is "rdp" followed by the decimal code. For example, code 1234 looks
            // up "rdp1234".
            var strErrorCode = String.Format("rdp{0}", error);
            var strErrorMessage = Resources.Mui.MainLng.ResourceManager.GetString(strErrorCode);
            if (string.IsNullOrEmpty(strErrorMessage))
            {
                if (_rdpClientV10 != null)
                {
                    // Both arguments of GetErrorDescription receive the same code.
                    strErrorMessage = _rdpClientV10.GetErrorDescription((uint)error, (uint)error);
                }
                else if (_rdpClientV8 != null)
                {
                    strErrorMessage = _rdpClientV8.GetErrorDescription((uint)error, (uint)error);
                }
                else if (_rdpClientV7 != null)
                {
                    strErrorMessage = _rdpClientV7.GetErrorDescription((uint)error, (uint)error);
                }
                if (_rdpClientV6 != null)
                {
                    strErrorMessage = _rdpClientV6.GetErrorDescription((uint)error, (uint)error);
                }
            }
            if (string.IsNullOrEmpty(strErrorMessage))
            {
                // When neither the resources nor the client give any text, the code itself is
                // returned, so code 1234 gives "1234".
                return error.ToString(CultureInfo.InvariantCulture);
            }
            return strErrorMessage;
        }

        /// <summary>
        /// Get System scaling factor
        /// </summary>
        /// <returns></returns>
        public SizeF GetScalingFactor()
        {
            int defaultDpi = 96;
            // A temporary Form supplies a Graphics object. Its DpiX and DpiY are divided by 96, so
            // 144 DPI gives 1.5 and 120 DPI gives 1.25.
            using (Form form = new Form())
            {
                var graphics = form.CreateGraphics();
                // The callers below read only Width, so only the horizontal DPI affects the scale
                // factors.
                return new SizeF(graphics.DpiX / defaultDpi, graphics.DpiY / defaultDpi);
            }
        }

        /// <summary>
        /// Get Desktop scaling factor
        /// </summary>
        /// <returns></returns>
        private uint GetDesktopScaleFactor()
        {
            // The horizontal factor is turned into a percentage and truncated: 1.25 gives 125, 1.5
            // gives 150, and 1.75 gives 175.
            var systemScaling = (int)(GetScalingFactor().Width * 100);
            switch (systemScaling)
            {
                case 125:
                    return 125;
                case 150:
                case 175:
                    return 150;
                case 200:
                    return 200;
                default:
                    // Unlisted values map by size: above 200 to 200, otherwise to 100. For
                    // example, 110 gives 100 and 250 gives 200, while 175 above is lowered to 150.
                    return systemScaling > 200 ? (uint)200 : 100;
            }
        }

        /// <summary>
        /// Get device scaling factor
        /// </summary>
        /// <returns></returns>
        private uint GetDeviceScaleFactor()
        {
            // Device factors use three steps: 100, then 140 for 125 to 175, then 180 for 200 and
            // above. At 150 percent the desktop factor is 150 and the device factor is 140.
            var systemScaling = (int)(GetScalingFactor().Width * 100);
            switch (systemScaling)
            {
                case 125:
                case 150:
                case 175:
                    return 140;
                case 200:
                    return 180;
                default:
                    // Values between the listed cases, such as 110, give 100. Values above 200,
                    // such as 225, give 180.
                    return systemScaling > 200 ? (uint)180 : 100;
            }
        }
        /// <summary>
        /// Set once the three tab menu entries have been added, and only ever set to true.
        /// </summary>
        private bool _tabContextDone;
        /// <summary>
        /// The document that was active before Connect ran with auto reconnect enabled. It is shown
        /// and activated again after this view appears.
        /// </summary>
        private IDockContent _reconnectOld;
        /// <summary>
        /// Set only for the version 6 client in ConnectToRdp, and cleared in DestroyObjects.
        /// </summary>
        private MSTSCLib.IMsRdpClientNonScriptable4 _imClientV4;
        /// <summary>
        /// Set for the version 9, 8 and 7 clients in ConnectToRdp, and cleared in DestroyObjects.
        /// </summary>
        private MSTSCLib.IMsRdpClientNonScriptable5 _imClientV5;
        /// <summary>
        /// Filled on the first DoAction. Closing, logoff, disconnect handling and the scaling check
        /// read it, and most of those reads guard against null.
        /// </summary>
        private RdpConfigurations _config;
        /// <summary>
        /// Filled on the first DoAction. Used for the Hyper-V checks in InitTabContext and for the
        /// guest id in ConnectToHyperV.
        /// </summary>
        private RdpConnection _connection;
        /// <summary>
        /// A new timer is created each time the reconnect panel is shown. ClientConnected and
        /// OnReconnectWindow stop it, and CheckStatus pauses it during a probe.
        /// </summary>
        private Timer _reconnectTimer;
        /// <summary>
        /// Only ever set to true, so after the first successful connect it stays true for the life
        /// of the view.
        /// </summary>
        private bool _bConnected;
        /// <summary>
        /// Set by the SelfReconnect action and cleared in ClientConnected. While it is set, any
        /// disconnect shows the reconnect panel.
        /// </summary>
        private bool _bAutoReconnect;
        /// <summary>
        /// Created in ClientDisconnected, updated by CheckStatus, and hidden and removed in
        /// OnReconnectWindow.
        /// </summary>
        private ReconnectPanel _reconnectPanel;
        /// <summary>
        /// After the constructor exactly one of the four client fields is set, the newest
        /// generation that could be created.
        /// </summary>
        private AxMsRdpClient6NotSafeForScripting _rdpClientV6;
        private AxMsRdpClient7NotSafeForScripting _rdpClientV7;
        private AxMsRdpClient8NotSafeForScripting _rdpClientV8;
        /// <summary>
        /// Checked first in each method that dispatches over the client fields.
        /// </summary>
        private AxMsRdpClient9NotSafeForScripting _rdpClientV10;

    }
}
