using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using WeifenLuo.WinFormsUI.Docking;
using Mui = Ixvivel.RdpManager.Resources.Mui;

namespace Ixvivel.RdpManager.Protocol.Rdp.HyperV
{
    /// <summary>
    /// Lists the guests of a Hyper-V host with their state and a thumbnail of the selected one, starts
    /// and stops them, and opens a guest's console as an RDP connection to the host.
    /// </summary>
    public class HyperVDashboard : DockContent
    {
        /// <summary>
        /// Both the thumbnail request and the picture box size use this value.
        /// </summary>
        private static readonly Size ThumbnailSize = new Size(320, 240);

        private readonly RdpConnection _connection;
        private readonly IConnectionManager _conMgr;
        private readonly RdpConfigurations _config;
        private readonly HyperVHost _host;

        private IContainer components;
        private ToolStrip tsMain;
        private ToolStripButton btnRefresh;
        private ToolStripButton btnConnect;
        private ToolStripButton btnStart;
        private ToolStripButton btnShutdown;
        private ToolStripButton btnTurnOff;
        private ListView lvGuests;
        private PictureBox picThumbnail;
        private StatusStrip ssMain;
        private ToolStripStatusLabel lblStatus;
        private ToolStripStatusLabel lblResources;
        private Timer tmrGuests;
        private Timer tmrResources;

        /// <summary>
        /// With this constructor _host stays null and OnLoad does no loading.
        /// </summary>
        public HyperVDashboard()
        {
            InitializeComponent();
        }

        public HyperVDashboard(ConnectionBase connInfo, CredentialBase credInfo, IConnectionManager conMgr, ConfigurationBase confInfo) : this()
        {
            _connection = connInfo as RdpConnection;
            _conMgr = conMgr;
            // A missing or non-RDP configuration falls back to default RDP settings.
            _config = confInfo?.BinaryConfigurations as RdpConfigurations ?? new RdpConfigurations();
            // Without credentials the host is built from the target alone.
            _host = credInfo == null
                ? new HyperVHost(connInfo.Target)
                : new HyperVHost(connInfo.Target, credInfo.Username, credInfo.Password, credInfo.Domain);
            Text = $"{Mui.Protocol.hvStrDashboard} ({connInfo.Name})";
        }

        #region Events

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (_host == null)
                return;

            // The first load passes false; timer ticks, the refresh button and state changes pass
            // true.
            RefreshGuests(false);
            if (_config.HyperVAutoRefresh)
            {
                // Seconds to milliseconds. Timer.Interval must be at least 1, so 0 or a negative
                // value becomes 1000 ms; 30 becomes 30000.
                tmrGuests.Interval = Math.Max(1, _config.HyperVAutoRefreshTime) * 1000;
                tmrGuests.Start();
            }
            lblResources.Visible = _config.ShowHyperVHostResources;
            if (_config.ShowHyperVHostResources)
            {
                RefreshResources();
                tmrResources.Interval = Math.Max(1, _config.HyperVHostResourceRefresh) * 1000;
                tmrResources.Start();
            }
        }

        private void tmrGuests_Tick(object sender, EventArgs e)
        {
            RefreshGuests(true);
        }

        private void tmrResources_Tick(object sender, EventArgs e)
        {
            RefreshResources();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshGuests(true);
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            ChangeState(HyperVManagement.VmRequestedState.Start);
        }

        private void btnShutdown_Click(object sender, EventArgs e)
        {
            ChangeState(HyperVManagement.VmRequestedState.Shutdown);
        }

        private void btnTurnOff_Click(object sender, EventArgs e)
        {
            ChangeState(HyperVManagement.VmRequestedState.TurnOff);
        }

        /// <summary>
        /// The console is an RDP connection to the host that names the guest.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            // Each click builds a new connection with a fresh Id. It uses the host connection's
            // target, credentials and settings, and carries the guest Id.
            var guest = SelectedGuest;
            if (guest == null || _connection == null || _conMgr == null)
                return;

            var console = new RdpConnection
            {
                Id = Guid.NewGuid(),
                Name = guest.Name,
                Target = _connection.Target,
                Parent = _connection.Parent,
                CredentialsId = _connection.CredentialsId,
                SettingsId = _connection.SettingsId,
                ConnIcon = _connection.ConnIcon,
                ConMgr = _conMgr,
                IsHyperVGuest = true,
                HyperVGuestId = guest.Id
            };
            _conMgr.StartAction(console, console.ActionList.Connect);
        }

        private async void lvGuests_SelectedIndexChanged(object sender, EventArgs e)
        {
            var guest = SelectedGuest;
            // The thumbnail clears when nothing is selected.
            picThumbnail.Image = guest == null ? null : await _host.GetThumbnail(guest.Id, ThumbnailSize);
        }

        #endregion

        #region Methods

        private HyperVHost.HyperVInfo SelectedGuest =>
            lvGuests.SelectedItems.Count > 0 ? (HyperVHost.HyperVInfo)lvGuests.SelectedItems[0].Tag : null;

        private async void RefreshGuests(bool force)
        {
            // The list is rebuilt, so the selection is restored by guest Id. With nothing selected
            // the Id is null and no item matches.
            var selectedId = SelectedGuest?.Id;
            var ok = await _host.GetGuests(force);
            // The window may close while the query runs. Its controls must not be touched after
            // disposal.
            if (IsDisposed)
                return;

            // Suppresses redraws while the list is cleared and refilled.
            lvGuests.BeginUpdate();
            lvGuests.Items.Clear();
            if (ok)
            {
                // Falls back to the configured host name when no host details were read.
                lblStatus.Text = _host.Host?.Name ?? _host.HostName;
                foreach (var guest in _host.Guests)
                {
                    // Column order must match the headers: name, state, health, uptime, memory.
                    var item = new ListViewItem(new[] { guest.Name, guest.State.ToString(), guest.HealthState.ToString(), guest.UpTime, guest.VirtualMemoryStaticFormated })
                    {
                        Tag = guest,
                        Selected = guest.Id == selectedId
                    };
                    lvGuests.Items.Add(item);
                }
            }
            else
            {
                // On failure the list stays empty and the status names the host.
                lblStatus.Text = string.Format(Mui.Protocol.hvStrHostFailed, _host.HostName);
            }
            lvGuests.EndUpdate();
        }

        private async void RefreshResources()
        {
            var ok = await _host.GetHostResources();
            if (IsDisposed)
                return;

            // KB to MB by integer division, e.g. 8388608 KB gives 8192. On failure the query's
            // error message is preferred over the generic text.
            lblResources.Text = ok
                ? string.Format(Mui.Protocol.hvStrHostResources, _host.CpuUsagePercent, _host.FreeVirtualMemoryKb / 1024, _host.TotalMemoryKb / 1024)
                : _host.LastErrorException?.Message ?? Mui.Protocol.hvStrHostResourcesFailed;
        }

        private async void ChangeState(HyperVManagement.VmRequestedState state)
        {
            var guest = SelectedGuest;
            if (guest == null)
                return;

            var result = await _host.ChangeVmState(guest.Id, state);
            if (IsDisposed)
                return;

            // The list refreshes whatever the result. Only a non-zero result is reported, with the
            // guest name.
            RefreshGuests(true);
            if (result != 0)
                lblStatus.Text = string.Format(Mui.Protocol.hvStrStateFailed, guest.Name, result);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Both timers belong to components, so this also disposes them and ends their ticks.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            tsMain = new ToolStrip();
            btnRefresh = new ToolStripButton();
            btnConnect = new ToolStripButton();
            btnStart = new ToolStripButton();
            btnShutdown = new ToolStripButton();
            btnTurnOff = new ToolStripButton();
            lvGuests = new ListView();
            picThumbnail = new PictureBox();
            ssMain = new StatusStrip();
            lblStatus = new ToolStripStatusLabel();
            lblResources = new ToolStripStatusLabel();
            tmrGuests = new Timer(components);
            tmrResources = new Timer(components);
            tsMain.SuspendLayout();
            ((ISupportInitialize)picThumbnail).BeginInit();
            ssMain.SuspendLayout();
            SuspendLayout();
            // 
            // tsMain
            // 
            tsMain.Items.AddRange(new ToolStripItem[] { btnRefresh, btnConnect, btnStart, btnShutdown, btnTurnOff });
            tsMain.Name = "tsMain";
            // 
            // btnRefresh
            // 
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Text = Mui.Protocol.hvStrRefresh;
            btnRefresh.Click += btnRefresh_Click;
            // 
            // btnConnect
            // 
            btnConnect.Image = Images.monitor_window;
            btnConnect.Name = "btnConnect";
            btnConnect.Text = Mui.MainLng.strConnect;
            btnConnect.Click += btnConnect_Click;
            // 
            // btnStart
            // 
            btnStart.Name = "btnStart";
            btnStart.Text = Mui.Protocol.hvStrStart;
            btnStart.Click += btnStart_Click;
            // 
            // btnShutdown
            // 
            btnShutdown.Name = "btnShutdown";
            btnShutdown.Text = Mui.Protocol.hvStrShutdown;
            btnShutdown.Click += btnShutdown_Click;
            // 
            // btnTurnOff
            // 
            btnTurnOff.Name = "btnTurnOff";
            btnTurnOff.Text = Mui.Protocol.hvStrTurnOff;
            btnTurnOff.Click += btnTurnOff_Click;
            // 
            // lvGuests
            // 
            lvGuests.Columns.Add(Mui.MainLng.columnHeadName, 200);
            lvGuests.Columns.Add(Mui.Protocol.hvColState, 120);
            lvGuests.Columns.Add(Mui.Protocol.hvColHealth, 100);
            lvGuests.Columns.Add(Mui.Protocol.hvColUptime, 100);
            lvGuests.Columns.Add(Mui.Protocol.hvColMemory, 100);
            lvGuests.Dock = DockStyle.Fill;
            lvGuests.FullRowSelect = true;
            lvGuests.HideSelection = false;
            lvGuests.MultiSelect = false;
            lvGuests.Name = "lvGuests";
            lvGuests.View = View.Details;
            lvGuests.SelectedIndexChanged += lvGuests_SelectedIndexChanged;
            // 
            // picThumbnail
            // 
            picThumbnail.Dock = DockStyle.Right;
            picThumbnail.Name = "picThumbnail";
            picThumbnail.Size = ThumbnailSize;
            picThumbnail.SizeMode = PictureBoxSizeMode.Zoom;
            picThumbnail.TabStop = false;
            // 
            // ssMain
            // 
            ssMain.Items.AddRange(new ToolStripItem[] { lblStatus, lblResources });
            ssMain.Name = "ssMain";
            // 
            // lblStatus
            // 
            lblStatus.Name = "lblStatus";
            lblStatus.Spring = true;
            lblStatus.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblResources
            // 
            lblResources.Name = "lblResources";
            // 
            // tmrGuests
            // 
            tmrGuests.Tick += tmrGuests_Tick;
            // 
            // tmrResources
            // 
            tmrResources.Tick += tmrResources_Tick;
            // 
            // HyperVDashboard
            // 
            ClientSize = new Size(900, 400);
            Controls.Add(lvGuests);
            Controls.Add(picThumbnail);
            Controls.Add(ssMain);
            Controls.Add(tsMain);
            Name = "HyperVDashboard";
            Text = Mui.Protocol.hvStrDashboard;
            tsMain.ResumeLayout(false);
            tsMain.PerformLayout();
            ((ISupportInitialize)picThumbnail).EndInit();
            ssMain.ResumeLayout(false);
            ssMain.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
