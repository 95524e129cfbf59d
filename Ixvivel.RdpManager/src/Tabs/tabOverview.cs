/*
 * Shows a clickable thumbnail for each open connection that has one, in a flow panel that fills
 * the tab; clicking a thumbnail activates that connection's view. The thumbnails are rebuilt from
 * the connection manager when the tab is created, whenever it becomes visible, and one second
 * after a connection reports Disconnected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.Tabs
{
    public partial class tabOverview
        : TabBase
    {
        #region Fields and Constructor

        /// <summary>
        /// One-shot delay: it is started on disconnect and stops itself after its first tick, so
        /// the rebuild happens about 1000 ms after the state change rather than immediately.
        /// </summary>
        private readonly Timer _delayTimer;

        private readonly ConnectionManager _conMgr = ConnectionManager.Instance;

        /// <summary>
        /// Created by the first RefreshThumbnails call and reused afterwards; only its children are
        /// replaced.
        /// </summary>
        private FlowLayoutPanel _panel;

        public tabOverview()
        {
            this._delayTimer = new Timer { Interval = 1000 };
            this._delayTimer.Tick += this.DelayTimerTick;
            this.InitializeComponent();
            this.InitDesign();
            this._conMgr.OnConnStateChanged += this.OnConnectionStateChanged;
            this.RefreshThumbnails();
        }

        #endregion

        #region Events

        private void DelayTimerTick(object sender, EventArgs e)
        {
            this.RefreshThumbnails();
            this._delayTimer.Stop();
        }

        /// <summary>
        /// Only a disconnect schedules a rebuild; all other states are ignored.
        /// </summary>
        private void OnConnectionStateChanged(ConnectionBase conninfo, ConnectionState state)
        {
            if (state.Equals(ConnectionState.Disconnected))
                this._delayTimer.Start();
        }

        #endregion

        #region Methods

        private void InitDesign()
        {
            this.Icon = Resources.Icons.tabOverview;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible)
                this.RefreshThumbnails();
        }

        /// <summary>
        /// Each call clears all group boxes, then adds one 200 by 200 box for each connection whose
        /// Thumbnail is not null, so connections without a thumbnail do not appear.
        /// </summary>
        public void RefreshThumbnails()
        {
            if (this._panel == null)
            {
                this._panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
                this.Controls.Add(this._panel);
            }

            this._panel.Controls.Clear();

            foreach (var tab in this._conMgr.CurrentConnections)
            {
                if (tab.Thumbnail != null)
                {
                    var groupBox = new GroupBox();
                    groupBox.Text = tab.ConnInfo.Name;
                    groupBox.Size = new Size(200, 200);

                    var overviewPic = new OverviewPic();
                    overviewPic.Image = tab.Thumbnail;
                    overviewPic.SizeMode = PictureBoxSizeMode.StretchImage;
                    overviewPic.Dock = DockStyle.Fill;
                    overviewPic.SourceTab = tab;
                    overviewPic.Click += PicClicked;
                    // Hover and enter both set the hand cursor on the whole tab, and leave
                    // restores the default.
                    overviewPic.MouseHover += this.PicMouseEnter;
                    overviewPic.MouseEnter += this.PicMouseEnter;
                    overviewPic.MouseLeave += this.PicMouseLeave;
                    groupBox.Controls.Add(overviewPic);
                    this._panel.Controls.Add(groupBox);
                }
            }
        }

        private void PicMouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void PicMouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The as cast yields null for any sender that is not an OverviewPic, and the
        /// null-conditional call then does nothing.
        /// </summary>
        private static void PicClicked(object sender, EventArgs e)
        {
            var pic = sender as OverviewPic;
            pic?.SourceTab.Activate();
        }

        #endregion
    }

    /// <summary>
    /// PictureBox that carries the view it depicts, so the shared click handler knows which view to
    /// activate.
    /// </summary>
    public class OverviewPic
        : PictureBox
    {
        #region Fields and Constructor

        public ViewBase SourceTab { get; set; }

        public OverviewPic()
        {
        }

        #endregion
    }
}
