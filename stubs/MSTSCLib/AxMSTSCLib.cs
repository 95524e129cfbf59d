// Stand-in for the ActiveX wrappers of the Microsoft RDP client (AxMSTSCLib). The real control is a
// remote-desktop client and is not rebuilt: this plain control takes the settings the program gives it,
// paints the server, user and resolution, and raises the client's events from what really happens when
// it opens a TCP connection to Server:RDPPort. It speaks no RDP and offers no gateway.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using MSTSCLib;

namespace AxMSTSCLib
{
    public delegate void IMsTscAxEvents_OnDisconnectedEventHandler(object sender, IMsTscAxEvents_OnDisconnectedEvent e);

    public delegate void IMsTscAxEvents_OnConfirmCloseEventHandler(object sender, IMsTscAxEvents_OnConfirmCloseEvent e);

    public class IMsTscAxEvents_OnDisconnectedEvent
    {
        public int discReason;

        public IMsTscAxEvents_OnDisconnectedEvent(int discReason)
        {
            this.discReason = discReason;
        }
    }

    public class IMsTscAxEvents_OnConfirmCloseEvent
    {
    }

    public class AxMsRdpClient4NotSafeForScripting : Control
    {
        // Disconnect reasons as the real client reports them: 1 the local side ended the session, 260 the
        // name did not resolve, 264 the attempt timed out, 516 the connection could not be made, 2308 the
        // open connection was lost.
        private const int ReasonLocal = 1, ReasonDns = 260, ReasonTimeout = 264, ReasonConnect = 516, ReasonLost = 2308;

        private readonly ClientSettings _settings = new ClientSettings();
        private TcpClient _session;
        private int _attempt;
        private int _lastReason;
        private string _lastError = string.Empty;

        public AxMsRdpClient4NotSafeForScripting()
        {
            BackColor = Color.Black;
            ForeColor = Color.White;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
        }

        public event EventHandler OnConnected;
        public event EventHandler OnLoginComplete;
        public event EventHandler OnEnterFullScreenMode;
        public event EventHandler OnLeaveFullScreenMode;
        public event IMsTscAxEvents_OnDisconnectedEventHandler OnDisconnected;
        /// <summary>
        /// This stub never raises OnConfirmClose. The real client raises it when asked to close a
        /// connected session.
        /// </summary>
        public event IMsTscAxEvents_OnConfirmCloseEventHandler OnConfirmClose;

        /// <summary>The client generation whose interfaces this stand-in offers.</summary>
        public string Version => "10.0.0.0";

        public string Server { get; set; }
        public string UserName { get; set; }
        public string Domain { get; set; }
        public string FullScreenTitle { get; set; }
        public int DesktopWidth { get; set; }
        public int DesktopHeight { get; set; }
        public int ColorDepth { get; set; }
        /// <summary>
        /// Setting FullScreen changes nothing here and raises neither full-screen event. The real
        /// client switches modes and raises OnEnterFullScreenMode or OnLeaveFullScreenMode.
        /// </summary>
        public bool FullScreen { get; set; }

        /// <summary>0 not connected, 1 connected, 2 connecting.</summary>
        public short Connected { get; private set; }

        public IMsTscAdvancedSettings AdvancedSettings => _settings;
        public IMsRdpClientAdvancedSettings AdvancedSettings2 => _settings;
        public IMsRdpClientAdvancedSettings4 AdvancedSettings5 => _settings;
        public IMsRdpClientAdvancedSettings5 AdvancedSettings6 => _settings;
        public IMsRdpClientAdvancedSettings6 AdvancedSettings7 => _settings;
        public IMsRdpClientAdvancedSettings7 AdvancedSettings8 => _settings;
        public IMsRdpClientAdvancedSettings8 AdvancedSettings9 => _settings;
        public IMsRdpClientSecuredSettings SecuredSettings2 => _settings;
        public IMsRdpClientSecuredSettings2 SecuredSettings3 => _settings;
        public IMsRdpClientTransportSettings2 TransportSettings2 => _settings;
        public IMsRdpClientTransportSettings3 TransportSettings3 => _settings;

        /// <summary>The one object behind the non-scriptable and extended-settings interfaces.</summary>
        public object GetOcx()
        {
            return _settings;
        }

        /// <summary>
        /// Opens a TCP connection to Server:RDPPort off the UI thread and reports the outcome on it:
        /// OnConnected and OnLoginComplete when it opens, OnDisconnected with the failure's reason when not.
        /// </summary>
        public void Connect()
        {
            if (Connected != 0)
                return;
            Connected = 2;
            Invalidate();
            var attempt = ++_attempt;
            var ui = SynchronizationContext.Current ?? new SynchronizationContext();
            var server = Server;
            var port = _settings.RDPPort;
            ThreadPool.QueueUserWorkItem(state =>
            {
                var tcp = new TcpClient();
                try
                {
                    tcp.Connect(server, port);
                }
                catch (Exception ex)
                {
                    tcp.Close();
                    var reason = ReasonConnect;
                    var socketError = (ex as SocketException)?.SocketErrorCode;
                    if (socketError == SocketError.HostNotFound || socketError == SocketError.NoData || socketError == SocketError.TryAgain)
                        reason = ReasonDns;
                    else if (socketError == SocketError.TimedOut)
                        reason = ReasonTimeout;
                    ui.Post(s => End(attempt, reason, ex.Message), null);
                    return;
                }
                ui.Post(s => Open(attempt, tcp, ui), null);
            });
        }

        /// <summary>Ends the session; OnDisconnected follows on the UI thread with a normal reason.</summary>
        public void Disconnect()
        {
            if (Connected == 0)
                return;
            var attempt = ++_attempt;
            (SynchronizationContext.Current ?? new SynchronizationContext()).Post(s => End(attempt, ReasonLocal, string.Empty), null);
        }

        /// <summary>The text of the last failure when it is the one asked for.</summary>
        public string GetErrorDescription(uint disconnectReason, uint extendedDisconnectReason)
        {
            // Only the last reason gets text here, and any other reason gives an empty string. The
            // real client describes any disconnect reason code.
            return disconnectReason == _lastReason ? _lastError : string.Empty;
        }

        private void Open(int attempt, TcpClient tcp, SynchronizationContext ui)
        {
            if (attempt != _attempt || IsDisposed)
            {
                tcp.Close();
                return;
            }
            _session = tcp;
            Connected = 1;
            Invalidate();
            OnConnected?.Invoke(this, EventArgs.Empty);
            OnLoginComplete?.Invoke(this, EventArgs.Empty);

            // The session lasts while the server keeps the connection open.
            ThreadPool.QueueUserWorkItem(state =>
            {
                var message = "The server closed the connection.";
                try
                {
                    var buffer = new byte[4096];
                    var stream = tcp.GetStream();
                    while (stream.Read(buffer, 0, buffer.Length) > 0)
                    {
                    }
                }
                catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is InvalidOperationException)
                {
                    message = ex.Message;
                }
                ui.Post(s => End(attempt, ReasonLost, message), null);
            });
        }

        private void End(int attempt, int reason, string error)
        {
            if (attempt != _attempt || IsDisposed)
                return;
            _session?.Close();
            _session = null;
            Connected = 0;
            _lastReason = reason;
            _lastError = error;
            Invalidate();
            OnDisconnected?.Invoke(this, new IMsTscAxEvents_OnDisconnectedEvent(reason));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var desktop = DesktopWidth > 0 && DesktopHeight > 0 ? new Size(DesktopWidth, DesktopHeight) : ClientSize;
            var user = string.IsNullOrEmpty(Domain) ? UserName : Domain + "\\" + UserName;
            var state = Connected == 1 ? "connected" : Connected == 2 ? "connecting" : "not connected";
            var text = $"{Server}:{_settings.RDPPort}\n{user}\n{desktop.Width} x {desktop.Height}\n{state}";
            using (var brush = new SolidBrush(ForeColor))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                e.Graphics.DrawString(text, Font, brush, ClientRectangle, format);
            }
        }

        protected override void Dispose(bool disposing)
        {
            _attempt++;
            _session?.Close();
            _session = null;
            base.Dispose(disposing);
        }
    }

    public class AxMsRdpClient5NotSafeForScripting : AxMsRdpClient4NotSafeForScripting
    {
    }

    public class AxMsRdpClient6NotSafeForScripting : AxMsRdpClient5NotSafeForScripting
    {
    }

    public class AxMsRdpClient7NotSafeForScripting : AxMsRdpClient6NotSafeForScripting
    {
    }

    public class AxMsRdpClient8NotSafeForScripting : AxMsRdpClient7NotSafeForScripting
    {
    }

    public class AxMsRdpClient9NotSafeForScripting : AxMsRdpClient8NotSafeForScripting
    {
    }

    /// <summary>
    /// The settings of one client: the advanced, secured and transport settings, and the non-scriptable
    /// and extended-settings interfaces that GetOcx hands out.
    /// </summary>
    internal class ClientSettings : IMsRdpClientAdvancedSettings8, IMsRdpClientSecuredSettings2, IMsRdpClientTransportSettings3,
        IMsRdpClientNonScriptable5, IMsRdpExtendedSettings, IMsRdpDriveCollection
    {
        private readonly List<Drive> _drives = new List<Drive>();
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

        public ClientSettings()
        {
            RDPPort = 3389;
            Compress = 1;
            KeyboardHookMode = 2;
            foreach (var name in Directory.GetLogicalDrives())
                _drives.Add(new Drive { Name = name });
        }

        public string KeyBoardLayoutStr { get; set; }
        public int Compress { get; set; }
        public int BitmapPeristence { get; set; }
        public int RDPPort { get; set; }
        public bool SmartSizing { get; set; }
        /// <summary>
        /// This is only stored. The stub sends no credentials to the server.
        /// </summary>
        public string ClearTextPassword { get; set; }
        public bool RedirectDrives { get; set; }
        public bool RedirectPrinters { get; set; }
        public bool RedirectPorts { get; set; }
        public bool RedirectSmartCards { get; set; }
        public int PerformanceFlags { get; set; }
        public int BitmapPersistence { get; set; }
        public uint AuthenticationLevel { get; set; }
        public bool RedirectClipboard { get; set; }
        public uint AudioRedirectionMode { get; set; }
        public bool RedirectDevices { get; set; }
        public bool RelativeMouseMode { get; set; }
        public string AuthenticationServiceClass { get; set; }
        public string PCB { get; set; }
        public bool EnableCredSspSupport { get; set; }
        public bool ConnectToAdministerServer { get; set; }
        public bool AudioCaptureRedirectionMode { get; set; }
        public bool BandwidthDetection { get; set; }
        public bool NegotiateSecurityLayer { get; set; }

        public string StartProgram { get; set; }
        public string WorkDir { get; set; }
        public int KeyboardHookMode { get; set; }

        /// <summary>0: this stand-in cannot connect through a gateway.</summary>
        public int GatewayIsSupported => 0;
        public uint GatewayProfileUsageMethod { get; set; }
        public uint GatewayUsageMethod { get; set; }
        public string GatewayHostname { get; set; }
        public string GatewayUsername { get; set; }
        public string GatewayDomain { get; set; }
        public string GatewayPassword { get; set; }
        public uint GatewayCredSharing { get; set; }

        public IMsRdpDriveCollection DriveCollection => this;
        public uint DriveCount => (uint)_drives.Count;
        public IMsRdpDrive this[uint index] => _drives[(int)index];

        public void set_Property(string bstrPropertyName, ref object pValue)
        {
            _properties[bstrPropertyName] = pValue;
        }

        private class Drive : IMsRdpDrive
        {
            public string Name { get; set; }
            public bool RedirectionState { get; set; }
        }
    }
}
