/*
 * Provides the base dock window for one remote connection view, hosted in a DockPanel, which
 * subclasses complete with Reconnect and ActionList. Connect and Disconnect raise
 * OnConnStateChanged and keep the session-time fields of ConnInfo up to date. GotoFullscreen
 * floats the window, builds an auto-hiding toolbar on the float form, and calls OnResize, which
 * sets the form's border, size and position for the current FullscreenMode; the
 * _fullscreenMinimizing flag lets one resize pass skip that re-layout. While the view is visible a
 * timer refreshes Thumbnail from a screen capture. The tab context menu forwards disconnect,
 * reconnect and ping to ConnInfo.ConMgr, and screenshots are saved under ScreenshotPath.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using WeifenLuo.WinFormsUI.Docking;

using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using Ixvivel.RdpManager.Resources.Mui;
using Ixvivel.RdpManager.RdpCommon;
using Ixvivel.Common.FormsEx;
using Ixvivel.Common.SystemEx;

// ReSharper disable SpecifyACultureInStringConversionExplicitly

namespace Ixvivel.RdpManager.Interface.AppObjects
{
    public abstract class ViewBase : DockContent
    {
        private ConnectionBase _connInfo;
        /// <summary>
        /// Guards InitFullscreenForm so the toolbar and mouse timer are built once per fullscreen
        /// session; btnExitFullscreen_Click clears it again.
        /// </summary>
        private bool _fullscreenInitComplete;

        private CredentialBase _credInfo;
        private Timer _mouseTimer;
        /// <summary>
        /// Set by Connect and cleared by Disconnect, so connection time is added to ConnInfo only
        /// once per session.
        /// </summary>
        private bool _sessionActive;

        /// <summary>
        /// True keeps the fullscreen toolbar shown; false lets the mouse timer slide it away.
        /// </summary>
        private bool _barLocked;
        /// <summary>
        /// One-shot flag: when set, the next fullscreen OnResize pass skips re-maximizing the form
        /// and clears the flag.
        /// </summary>
        private bool _fullscreenMinimizing;

        private ToolStrip dockMenu;
        private ToolStripButton btnLockUnlockBar;
        private ToolStripButton btnDisconnect;
        private ToolStripButton btnExitFullscreen;
        private ToolStripButton btnMinimize;
        private ToolStripButton btnReconnect;
        private ToolStripSplitButton btnMoveToMonitor;
        /// <summary>
        /// Float form size seen on the previous OnResize, used to detect that the form has grown in
        /// both directions.
        /// </summary>
        private Size _lastSize;
        private bool hideAnimationInProgress;
        private Timer hideTimer;

        /// <summary>
        /// Toolbar position saved when hiding starts; the show animation moves the strip back down
        /// to this Y.
        /// </summary>
        private Point _toolStripPosition;
        private bool showAnimationInProgress;
        private Timer showTimer;

        public abstract Guid ViewType { get; } 
        public abstract ActionListBase ActionList { get; }

        public event ConnStateChanged OnConnStateChanged;
        protected NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();

        protected ViewBase()
        {
            Initialized = false;
            InitContextMenu();
            Thumbnail = Images.rdpManager_noCon;
            FloatResolution = new Size(800,800);
        }

        /// <summary>
        /// Ctrl+Tab activates the document after this one in DockPanel.Documents, wrapping to the
        /// first document when this is the last. The key is consumed even when there is only one
        /// document.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Tab | Keys.Control))
            {
                if (DockPanel.Documents.Count() > 1)
                {
                    bool foundcurrent = false;

                    foreach (IDockContent content in DockPanel.Documents)
                    {
                        if (foundcurrent)
                        {
                            content.DockHandler.Activate();

                            return true;
                        }

                        if (content.Equals(this))
                        {
                            foundcurrent = true;
                        }
                    }

                    DockPanel.Documents.First().DockHandler.Activate();
                }

                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnDockStateChanged(EventArgs e)
        {
            base.OnDockStateChanged(e);

            // Outside the document area the view fills its host pane; as a tabbed document the
            // dock panel lays it out.
            if (DockState != DockState.Document)
            {
                Dock = DockStyle.Fill;
                return;
            }

            Dock = DockStyle.None;
        }

        /// <summary>
        /// Order matters: the view must float before InitFullscreenForm, which needs the float
        /// form, and OnResize then applies the border and size for the chosen mode.
        /// </summary>
        public void GotoFullscreen(FullscreenModes mode)
        {
            FullscreenMode = mode;
            DockState = DockState.Float;

            InitFullscreenForm();

            OnResize(new EventArgs());
        }

        public bool ShowConnectionErrors { private get; set; }
        public bool Initialized { get; protected set; }
        public Size FloatResolution { get; set; }

        public ConnectionBase ConnInfo
        {
            get { return _connInfo; }
            set
            {
                _connInfo = value;
                // Only fills in an empty caption, so a title set earlier is kept.
                if (String.IsNullOrEmpty(Text) && _connInfo != null)
                    Text = _connInfo.DisplayText;
            }
        }

        public FullscreenModes FullscreenMode { get; internal set; }

        public CredentialBase CredInfo
        {
            get { return _credInfo; }
            set { _credInfo = value; }
        }

        public SettingsBase  SettingInfo { get; set; }
        public ConfigurationBase  ConfInfo { get; set; }
        public DockPanel Target { get; set; }
        public ContextMenuStrip TreeContextMenu { get; set; }
        public ContextMenuStrip TabContextMenu { get; set; }
        public Guid UniqueID { get; private set; }

        public string ScreenshotPath { get; set; }

        public string ScreenshotName { get; set; }

        #region fullscreen init

        private void InitFullscreenForm()
        {
            if (_fullscreenInitComplete)
                return;

            // Returns without setting the guard when there is no float form yet, so a later call
            // can try again.
            var form = FloatPane.FindForm();

            if (form == null)
                return;

            _fullscreenInitComplete = false;
            _barLocked = false;
            _mouseTimer = new Timer();
            dockMenu = new ToolStrip();
            btnLockUnlockBar = new ToolStripButton();
            btnDisconnect = new ToolStripButton();
            btnExitFullscreen = new ToolStripButton();
            btnMinimize = new ToolStripButton();
            btnReconnect = new ToolStripButton();
            btnMoveToMonitor = new ToolStripSplitButton();
            dockMenu.SuspendLayout();
            form.SuspendLayout();

            dockMenu.Anchor = ((AnchorStyles)(AnchorStyles.Top));
            dockMenu.Dock = DockStyle.None;
            dockMenu.GripStyle = ToolStripGripStyle.Hidden;
            dockMenu.Items.AddRange(new ToolStripItem[] { btnLockUnlockBar, btnDisconnect, btnExitFullscreen, btnReconnect, btnMoveToMonitor, btnMinimize });
            dockMenu.Name = "dockMenu";
            dockMenu.Size = new Size(159, 35);
            dockMenu.TabIndex = 0;
            // Centers the toolbar at the top of the form; on a 1920-pixel-wide form the strip
            // starts at X = (1920 - 159) / 2 = 880.
            dockMenu.Location = new Point((form.Size.Width - dockMenu.Size.Width ) / 2, 0);
            dockMenu.Text = "FullscreenToolstrip";

            // 
            // btnLockUnlockBar
            // 
            btnLockUnlockBar.AutoSize = false;
            btnLockUnlockBar.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnLockUnlockBar.Name = "btnLockUnlockBar";
            btnLockUnlockBar.Size = new Size(32, 32);
            btnLockUnlockBar.Text = "Pin";
            // 
            // btnDisconnect
            // 
            btnDisconnect.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnDisconnect.Name = "btnDisconnect";
            btnDisconnect.Size = new Size(23, 32);
            btnDisconnect.Text = "Trennen";
            btnDisconnect.ToolTipText = "Verbindung beenden";
            // 
            // btnExitFullscreen
            // 
            btnExitFullscreen.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnExitFullscreen.Name = "btnExitFullscreen";
            btnExitFullscreen.Size = new Size(23, 32);
            btnExitFullscreen.Text = "Verlassen";
            btnExitFullscreen.ToolTipText = "Vollbildmodus verlassen";
            // 
            // btnMinimize
            // 
            btnMinimize.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnMinimize.Name = "btnMinimize";
            btnMinimize.Size = new Size(23, 32);
            btnMinimize.Text = "Minimieren";
            // 
            // btnReconnect
            // 
            btnReconnect.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnReconnect.Name = "btnReconnect";
            btnReconnect.Size = new Size(23, 32);
            btnReconnect.Text = "Reconnect";
            // 
            // btnMoveToMonitor
            // 
            btnMoveToMonitor.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnMoveToMonitor.Name = "btnMoveToMonitor";
            btnMoveToMonitor.Size = new Size(32, 32);
            btnMoveToMonitor.Text = "Verschieben";
            btnMoveToMonitor.ButtonClick += btnMoveToMonitor_ButtonClick;
            
            form.Controls.Add(dockMenu);
            dockMenu.ResumeLayout(false);
            dockMenu.PerformLayout();
            form.ResumeLayout(false);
            form.PerformLayout();

            // force toolstrip to stay on top
            dockMenu.BringToFront();

            // set events
            btnExitFullscreen.Click += btnExitFullscreen_Click;
            btnDisconnect.Click += btnDisconnect_Click;
            btnLockUnlockBar.Click += btnLockUnlockBar_Click;
            btnMinimize.Click +=btnMinimize_Click;
            btnReconnect.Click +=btnReconnect_Click;

            btnExitFullscreen.Image = Images.tabClose;
            btnDisconnect.Image = Images.disconnect;
            btnReconnect.Image = Images.refresh;
            btnMinimize.Image = Images.rdp_line;
            btnMoveToMonitor.Image = Images.monitor_go;

            // Each second the mouse timer decides whether the toolbar should slide away or come
            // back.
            _mouseTimer.Interval = 1000;
            _mouseTimer.Tick += frmFullscreen_MouseHover;
            _mouseTimer.Start();

            FillMoveToMenu();

            // _barLocked was set to false above, so this toggle leaves the bar pinned and shows
            // the unpin image.
            LockUnlockBar();
            _fullscreenInitComplete = true;
        }

        #endregion

        #region dockmenu

        /// <summary>
        /// Starts moving the toolbar up one pixel every 25 ms; ignored while the strip is already
        /// hidden or a hide is running.
        /// </summary>
        private void HideAnimation()
        {
            if (!dockMenu.Visible)
                return;

            if (hideAnimationInProgress)
                return;

            hideAnimationInProgress = true;

            _toolStripPosition = dockMenu.Location;
            hideTimer = new Timer {Interval = 25};
            hideTimer.Tick += HideTimerTick;
            hideTimer.Start();
        }

        private void HideTimerTick(object sender, EventArgs e)
        {
            // From Y 0 the strip needs 25 ticks, about 625 ms, to reach -25, where it is hidden
            // and the timer stops.
            if (dockMenu.Location.Y == -25)
            {
                dockMenu.Hide();
                hideTimer.Stop();
                hideAnimationInProgress = false;
            }

            dockMenu.Location = new Point(dockMenu.Location.X, dockMenu.Location.Y - 1);
        }

        /// <summary>
        /// Makes the strip visible at its current, raised position and moves it down one pixel per
        /// 25 ms tick until it reaches the saved Y.
        /// </summary>
        private void ShowAnimation()
        {
            if (dockMenu.Visible)
                return;

            if (showAnimationInProgress)
                return;

            showAnimationInProgress = true;

            dockMenu.Show();

            showTimer = new Timer {Interval = 25};
            showTimer.Tick += ShowTimerTick;
            showTimer.Start();
        }

        private void ShowTimerTick(object sender, EventArgs e)
        {
            if (dockMenu.Location.Y == _toolStripPosition.Y)
            {
                showTimer.Stop();
                showAnimationInProgress = false;
            }

            dockMenu.Location = new Point(dockMenu.Location.X, dockMenu.Location.Y + 1);
        }

        private void frmFullscreen_MouseHover(object sender, EventArgs e)
        {
            // Cursor.Position is in screen coordinates, so the bar stays only while the pointer is
            // in the top 25 pixels of the screen or while it is pinned.
            if (Cursor.Position.Y > 25 && _barLocked == false)
            {
                HideAnimation();
                return;
            }

            if (!dockMenu.Visible)
                ShowAnimation();
        }

        private void FillMoveToMenu()
        {
            btnMoveToMonitor.DropDownItems.Clear();

            var monitors = Screen.AllScreens;

            // Moving makes no sense with one screen, or when MultiDisplay already spans every
            // screen, so the button is hidden.
            if (monitors.Length == 1 || FullscreenMode.Equals(FullscreenModes.MultiDisplay ))
            {
                btnMoveToMonitor.Visible = false;
                return;
            }

            foreach (var monitor in monitors)
            {
                // The device name in Tag is what MoveToMonitor compares against to find the target
                // screen.
                var btn = new ToolStripButton {Tag = monitor.DeviceName, Text = monitor.DeviceName, Name = monitor.DeviceName};
                btn.Click += MoveToMonitor;
                btn.Image = Images.tabDesign;

                // Marks the entry for the screen currently showing this view.
                if (monitor.Equals(Screen.FromControl(this)))
                    btn.Checked = true;

                btnMoveToMonitor.DropDownItems.Add(btn);
            }
        }

        private void LockUnlockBar()
        {
            if (_barLocked)
            {
                _barLocked = false;
                btnLockUnlockBar.Image = Images.rdp_pin;
                btnLockUnlockBar.Checked = false;
                return;
            }
            _barLocked = true;
            btnLockUnlockBar.Image = Images.rdp_unpin;
            btnLockUnlockBar.Checked = true;
        }

        private void btnMoveToMonitor_ButtonClick(object sender, EventArgs e)
        {
            btnMoveToMonitor.ShowDropDown();
        }

        private void MoveToMonitor(object sender, EventArgs e)
        {
            var button = sender as ToolStripButton;
            if (button == null)
                return;

            var screens = Screen.AllScreens;
            Screen selScreen = null;

            // With a single screen the primary screen is used without checking the tag.
            if (screens.Length == 1)
            {
                selScreen = Screen.PrimaryScreen;
            }
            else foreach (var screen in screens)
            {
                if (screen.DeviceName.Equals(button.Tag))
                {
                    selScreen = screen;
                    break;
                }
            }

            if (selScreen != null)
            {
                var form = FloatPane.FindForm();
                if (form != null)
                {
                    // The form goes back to Normal before the move so that the new Location takes
                    // effect, and is maximized again on the target screen.
                    form.WindowState = FormWindowState.Normal;
                    form.Location = selScreen.Bounds.Location;
                    form.WindowState = FormWindowState.Maximized;
                    // Rebuilds the menu so the check mark follows the form to its new screen.
                    FillMoveToMenu();
                }
            }
        }

        private void btnReconnect_Click(object sender, EventArgs e)
        {
            Reconnect();
        }

        private void btnMinimize_Click(object sender, EventArgs e)
        {
            var form = FloatPane.FindForm();
            if (form != null)
            {
                // Set before minimizing so the resize this causes does not trigger the fullscreen
                // re-maximize in OnResize.
                _fullscreenMinimizing = true;
                form.WindowState = FormWindowState.Minimized;
                form.FormBorderStyle = FormBorderStyle.Sizable;
                form.MinimizeBox = false;
            }
        }

        private void btnExitFullscreen_Click(object sender, EventArgs e)
        {
            // Clearing the guard and disposing the strip and timer means the next GotoFullscreen
            // builds a fresh toolbar.
            _fullscreenInitComplete = false;
            _mouseTimer.Stop();
            _mouseTimer.Dispose();
            dockMenu.Dispose();
            DockState = DockState.Document;
        }

        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            Disconnect();
        }

        private void btnLockUnlockBar_Click(object sender, EventArgs e)
        {
            LockUnlockBar();
        }

        #endregion

        public void SetIcon(Icon ico)
        {
            Icon = ico;
        }

        public abstract bool Reconnect();

        /// <summary>
        /// Shows the error only when ShowConnectionErrors is true; otherwise the message is dropped
        /// silently.
        /// </summary>
        protected void ShowConnectionError(string msg)
        {
            if (!ShowConnectionErrors)
                return;

            MessageBoxEx.Show(this, ConnInfo.Name, Consts.msgConnectionFailedTitle, msg,
                                        MessageBoxButtons.OK,
                                        MessageBoxExIcon.DarkRedDialogError);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // The float form is looked up only when a float pane exists; otherwise the steps below
            // act on a form that was never shown.
            var form = new Form();

             if(FloatPane != null)
             {
                form = FloatPane.FindForm();
            }

            // set window style
            if (DockState.Equals(DockState.Float) && !FullscreenMode.Equals(FullscreenModes.OneDisplay) && !FullscreenMode.Equals(FullscreenModes.MultiDisplay))
            {
                if(form != null && form.FormBorderStyle != FormBorderStyle.Sizable)
                {
                    form.FormBorderStyle = FormBorderStyle.Sizable;
                    form.Icon = Icon;
                    form.Size = FloatResolution; 
                    form.StartPosition = FormStartPosition.CenterScreen;
                }
            }
            else if (DockState.Equals(DockState.Float) && FullscreenMode.Equals(FullscreenModes.OneDisplay))
            {
                // OneDisplay removes the border and maximizes, unless a minimize just started; in
                // that case this pass only clears the flag.
                if (form != null && _fullscreenMinimizing == false)
                {
                    form.FormBorderStyle = FormBorderStyle.None;
                    form.Icon = Icon;
                    form.Size = FloatResolution; 
                    form.StartPosition = FormStartPosition.CenterScreen;
                    form.WindowState = FormWindowState.Maximized;
                }
                else {
                    _fullscreenMinimizing = false;
                }
            }
            else if (DockState.Equals(DockState.Float) && FullscreenMode.Equals(FullscreenModes.MultiDisplay))
            {
                if (form != null && _fullscreenMinimizing == false)
                {
                    form.FormBorderStyle = FormBorderStyle.None;
                    form.WindowState = FormWindowState.Normal;

                    // get max bounds
                    int minHeight = 0;
                    int totalWidth = 0;
                    foreach(Screen screen in Screen.AllScreens )
                    {
                        if (minHeight == 0 || screen.Bounds.Height < minHeight)
                            minHeight = screen.Bounds.Height;

                        totalWidth += screen.Bounds.Width;

                    }

                    form.Size = new Size(totalWidth, minHeight);
                    TopMost = true;
                    form.Top = 0;
                    form.Left = 0;
                }
                else
                {
                    _fullscreenMinimizing = false;
                }
            }


            if (form != null)
            {
                if (FullscreenMode.Equals(FullscreenModes.OneDisplay))
                {
                    // When the form has grown in both width and height since the last pass, it is
                    // maximized again without a border, and the flag is set so the resize this
                    // causes is skipped.
                    if (_lastSize.Width < form.Size.Width )
                    {
                        if (_lastSize.Height < form.Size.Height)
                        {
                            form.FormBorderStyle = FormBorderStyle.None;
                            form.WindowState = FormWindowState.Normal;
                            form.WindowState = FormWindowState.Maximized;
                            _fullscreenMinimizing = true;
                        }

                    }
                }
                _lastSize = form.Size;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Disconnecting on close makes sure the session time is recorded before the window is
            // gone.
            Disconnect();

            base.OnFormClosed(e);
        }

        /// <summary>
        /// Handles the two actions known to the base class and returns true for any action;
        /// overrides can add more.
        /// </summary>
        public virtual bool DoAction(Guid action)
        {
            if (action.Equals(ActionList.ConnectByReconnect))
            {
                AutoReconnectEnabled = true;
            }

            if (action.Equals(ActionList.TakeScreenshot))
            {
                Screenshot2File();
            }

            return true;
        }

        protected void Show(DockPanel dockPanel)
        {
            base.Show(dockPanel);

            // With auto reconnect the tab stays hidden until FireConnStateEvent reports Connected.
            if (AutoReconnectEnabled)
                IsHidden = true;
        }

        protected bool AutoReconnectEnabled { get; private set; }

        public void Init(ConnectionBase connInfo)
        {
            ConnInfo = connInfo;
        }

        /// <summary>
        /// Shows a tab hidden by Show once an auto-reconnect succeeds, then raises
        /// OnConnStateChanged with this view's ConnInfo.
        /// </summary>
        protected void FireConnStateEvent(ConnectionState state)
        {
            if (state.Equals(ConnectionState.Connected) && AutoReconnectEnabled)
            {
                if (IsHidden)
                    IsHidden = false;
            }

            if (OnConnStateChanged != null)
                OnConnStateChanged(ConnInfo, state);
        }

        /// <summary>
        /// Stamps the start time for Disconnect's duration math and creates a new UniqueID for each
        /// session.
        /// </summary>
        public virtual bool Connect()
        {
            FireConnStateEvent(ConnectionState.Connect);
            ConnInfo.LastConnection = DateTime.Now;
            _sessionActive = true;

            UniqueID = Guid.NewGuid();

            return true;
        }

        /// <summary>
        /// Raises Disconnected on every call, but adds time only once per session: connecting at
        /// 10:00 and disconnecting at 10:45 sets LastConTime to 45 minutes and adds that to
        /// ConTime.
        /// </summary>
        public virtual bool Disconnect()
        {
            FireConnStateEvent(ConnectionState.Disconnected);

            if(CredInfo != null)
            ConnInfo.LastUser = CredInfo.Username;

            if (ConnInfo != null && _sessionActive)
            {
                _sessionActive = false;
                ConnInfo.LastConTime = DateTime.Now - ConnInfo.LastConnection;
                ConnInfo.ConTime += ConnInfo.LastConTime;
                ConnInfo.UpdateServerLog();
            }

            GC.Collect();

            return true;
        }

        /// <summary>
        /// Builds the tab menu: disconnect, reconnect and ping are sent to ConnInfo.ConMgr, while
        /// the screenshot is taken locally.
        /// </summary>
        private void InitContextMenu()
        {
            TabContextMenu = new ContextMenuStrip();

            ToolStripItem btn = new ToolStripMenuItem(MainLng.strDisconnect, Images.disconnect);
            btn.Click += ContextDisconnect;
            TabContextMenu.Items.Add(btn);

            btn = new ToolStripMenuItem(MainLng.strReconnect, Images.refresh);
            btn.Click += ContextReconnect;
            // Named so the reconnect entry can be found by name in the menu's Items.
            btn.Name = "btnReconnect";
            TabContextMenu.Items.Add(btn);

            btn = new ToolStripMenuItem(MainLng.strPing, Images.pingTarget);
            btn.Click += ContextPing;
            TabContextMenu.Items.Add(btn);

            btn = new ToolStripMenuItem(Consts.strScreenshot, Images.picture_save_16);
            btn.Click += ContextScreenshot;
            TabContextMenu.Items.Add(btn);

            TabPageContextMenuStrip = TabContextMenu;
        }

        private void ContextScreenshot(object sender, EventArgs e)
        {
            Screenshot2File();
        }

        private void ContextDisconnect(object sender, EventArgs eventArgs)
        {
            // Without a connection or its manager the menu actions do nothing.
            if (ConnInfo == null)
                return;

            if(ConnInfo.ConMgr == null)
                return;

            ConnInfo.ConMgr.StartAction(ConnInfo, new ActionListBase().Disconnect);
        }

        private void ContextReconnect(object sender, EventArgs eventArgs)
        {
            if (ConnInfo == null)
                return;

            if (ConnInfo.ConMgr == null)
                return;

            // Passes this view's UniqueID along; ViewList.GetByConnectionId uses that value to
            // pick one view among those with the same connection.
            ConnInfo.ConMgr.StartAction(ConnInfo, new ActionListBase().Reconnect, UniqueID);
        }

        private void ContextPing(object sender, EventArgs eventArgs)
        {
            if (ConnInfo == null)
                return;

            if (ConnInfo.ConMgr == null)
                return;

            ConnInfo.ConMgr.StartAction(ConnInfo, new ActionListBase().PingTarget);
        }

        /// <summary>
        /// Captures the view, or the dock panel's active content when docked, at the form's size
        /// and writes it to a PNG; any failure is logged and no balloon is shown.
        /// </summary>
        private void Screenshot2File()
        {
            Form targetForm = null;

            if (DockState == DockState.Float)
            {
                targetForm = this;
                Log.Trace("TakeScreenshot from Form -> {0}", ConnInfo.Name);
            }
            else if (DockState != DockState.Unknown)
            {
                targetForm = Target.ActiveContent?.DockHandler.Form ?? this;
                Log.Warn("TakeScreenshot from ActiveContent -> {0}", ConnInfo.Name);
            }

            try
            {
                // The capture origin comes from PointToScreen, and the captured area is the form's
                // full Width by Height.
                Point targetPoint = targetForm.PointToScreen(new Point(targetForm.Left));
                int targetLeft = targetPoint.X;
                targetPoint = targetForm.PointToScreen(new Point(targetForm.Top));
                int targetTop = targetPoint.Y;
                int viewWidth = targetForm.Width;
                int viewHeight = targetForm.Height;
                Size viewSize = new Size(viewWidth, viewHeight);
                var screenShot = new Bitmap(viewWidth, viewHeight);
                targetPoint = new Point(targetLeft - targetForm.Left, targetTop);
                var thispoint = new Point(0, 0);

                Graphics.FromImage(screenShot).CopyFromScreen(targetPoint, thispoint, viewSize);
                string filepath = GetScreenshotPath();

                screenShot.Save(filepath);
                ConnInfo.ConMgr.ShowInfoBalloon("Screenshot erfolgreich");
            }
            catch (Exception ex)
            {
                Log.Error(ex, "TakeScreenshot failed");
            }
        }

        /// <summary>
        /// Creates ScreenshotPath if needed and fills the placeholders in ScreenshotName; for
        /// connection "srv1" at 3 pm, "{ConnectionName}_{Hour}" becomes "srv1_03.png", because "hh"
        /// is the 12-hour clock.
        /// </summary>
        private string GetScreenshotPath()
        {
            if (!Directory.Exists(ScreenshotPath))
                Directory.CreateDirectory(ScreenshotPath);

            string filename = ScreenshotName + ".png";
            DateTime MyTime = DateTime.Now;
            filename = filename.Replace("{ConnectionName}", ConnInfo.Name);
            filename = filename.Replace("{Day}", MyTime.ToString("dd"));
            filename = filename.Replace("{Month}", MyTime.ToString("MM"));
            filename = filename.Replace("{Year}", MyTime.ToString("yyyy"));
            filename = filename.Replace("{Hour}", MyTime.ToString("hh"));
            filename = filename.Replace("{Minute}", MyTime.ToString("mm"));
            filename = filename.Replace("{Second}", MyTime.ToString("ss"));
            // The name is passed through ConvertEx.GetSaveFileName with '_' before being joined to
            // the folder.
            filename = ConvertEx.GetSaveFileName(filename, '_');
            return Path.Combine(ScreenshotPath, filename);
        }

        /// <summary>
        /// Stops the thumbnail timer first, and the timer stays stopped until OnVisibleChanged
        /// starts it again. Returns null in the Unknown dock state or when the capture fails.
        /// </summary>
        public virtual Image TakeScreenshot()
        {
            _screenTimer.Stop();

            Form targetForm;

            if (DockState == DockState.Float)
            {
                targetForm = this;
                Log.Trace("TakeScreenshot from Form -> {0}", ConnInfo.Name);
            }
            else if (DockState != DockState.Unknown)
            {
                targetForm = Target.ActiveContent?.DockHandler.Form ?? this;
                Log.Trace("TakeScreenshot from ActiveContent -> {0}", ConnInfo.Name);
            } else {
                return null;
            }

            try
            {
                var targetPoint = targetForm.PointToScreen(new Point(targetForm.Left));
                int targetLeft = targetPoint.X;

                targetPoint = targetForm.PointToScreen(new Point(targetForm.Top));
                int targetTop = targetPoint.Y;
                int viewWidth = targetForm.Width;
                int viewHeight = targetForm.Height;

                Size viewSize = new Size(viewWidth,viewHeight);

                var screenShot = new Bitmap(viewWidth, viewHeight);

                targetPoint = new Point(targetLeft - targetForm.Left, targetTop);
                var thispoint = new Point(0, 0);

                Graphics.FromImage(screenShot).CopyFromScreen(targetPoint, thispoint, viewSize);

                return screenShot;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "TakeScreenshot failed");
            }

            return null;
        }

        /// <summary>
        /// Scales the capture to a fixed 200x200 without keeping the aspect ratio; on failure the
        /// previous Thumbnail is kept.
        /// </summary>
        private void CreateThumbnail()
        {
            var pic = TakeScreenshot();

            if (pic == null)
                return;

            try
            {
                var thumb = new Bitmap(200, 200);

                Graphics g = Graphics.FromImage(thumb);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(pic, 0, 0, thumb.Width, thumb.Height);
                g.Dispose();

                Thumbnail = thumb;

            }
            catch (Exception ex)
            {
                Log.Error(ex, "CreateThumbnail failed");
            }

        }

        public Image Thumbnail { get; set; }

        #region screen thread

        private Timer _screenTimer;

        /// <summary>
        /// Creates the thumbnail timer the first time the view becomes visible and restarts it at
        /// one-second intervals on later shows; hiding does not stop it.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
            {
                if (_screenTimer == null)
                {
                    _screenTimer = new Timer();
                    _screenTimer.Tick += ScreenTimerTick;
                    _screenTimer.Interval = 1000;
                    _screenTimer.Start();
                }
                else
                {
                    _screenTimer.Interval = 1000;

                    if (_screenTimer.Enabled == false)
                        _screenTimer.Start();
                }
            }

            base.OnVisibleChanged(e);
        }

        private void ScreenTimerTick(object sender, EventArgs e)
        {
            if (!Visible)
                return;

            // If not visible aka tabbed
            if (Size.Height == 0)
                return;
            
            CreateThumbnail();
        }

        #endregion

        #region Context SendKeys

        /// <summary>
        /// The menu item's Tag holds the key sequence text.
        /// </summary>
        public virtual void SendInputWithAPI_Click(object sender, EventArgs eventArgs)
        {
            var menuItem = sender as ToolStripMenuItem;

            if (menuItem != null)
                SendInputWithApi(menuItem.Tag.ToString());
        }

        /// <summary>
        /// Items run in order: items with IsVar and an InputArray are sent in one SendInput call, a
        /// positive WaitTime blocks the calling thread for that many milliseconds, and every other
        /// item is sent as text.
        /// </summary>
        public virtual void SendInputWithApi(string sSequence)
        {
            var sequences = KeySequence.SplitSequence(sSequence, ConnInfo, CredInfo);

            foreach (var item in sequences)
            {
                if (item.IsVar && item.InputArray != null)
                {
                    SendInputApi.SendInput(item.InputArray.Length, item.InputArray, SendInputApi.INPUT.Size);
                    continue;
                }

                if (item.WaitTime > 0)
                {
                    System.Threading.Thread.Sleep(item.WaitTime);
                    continue;
                }

                SendInputApi.Send(item.Text);
            }
        }

        #endregion Context SendKeys
    }
}
