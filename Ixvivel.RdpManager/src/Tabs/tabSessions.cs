/*
 * Lists the sessions on the server of the connection that is active when the tab becomes visible
 * or Refresh is chosen, with context-menu actions for the selected row. LoadSessions stores that
 * connection in _connection. Each action sends _connection and the row's SessionId to
 * ConnectionManager, so it reaches the listed server even if another connection has become active
 * since. Processes opens a separate tab for the session in the same dock panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixvivel.Common.NetEx;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using Ixvivel.RdpManager.Resources.Mui;
using Microsoft.VisualBasic;
using WeifenLuo.WinFormsUI.Docking;

namespace Ixvivel.RdpManager.Tabs
{
    /// <summary>
    /// The sessions on the server of the active connection, read through the session helper each
    /// time the tab comes into view: log off, disconnect, send a message, show the processes.
    /// </summary>
    public class tabSessions : TabBase
    {
        #region Fields and Constructor

        /// <summary>
        /// Every query and action goes through this instance.
        /// </summary>
        private readonly ConnectionManager _conMgr = ConnectionManager.Instance;

        private ConnectionBase _connection;

        private IContainer components;
        private DataGridView dgvSessions;
        private ContextMenuStrip cmSessions;
        private ToolStripMenuItem btnRefresh;
        private ToolStripMenuItem btnLogoff;
        private ToolStripMenuItem btnDisconnect;
        private ToolStripMenuItem btnSendMessage;
        private ToolStripMenuItem btnProcesses;

        public tabSessions()
        {
            InitializeComponent();
            Text = MainLng.strSessions;
            Icon = Icons.user_grey;
            btnRefresh.Text = MainLng.strRefresh;
            btnLogoff.Text = MainLng.strLogoff;
            btnDisconnect.Text = MainLng.strDisconnect;
            btnSendMessage.Text = MainLng.strSendMessage;
            btnProcesses.Text = MainLng.strProcesses;
        }

        #endregion

        #region Methods

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Reloading each time the tab is shown follows whichever connection is active at that
            // moment. Hiding the tab does nothing.
            if (Visible)
                LoadSessions();
        }

        /// <summary>
        /// Lists the sessions of the active connection's server; without one the list is empty.
        /// </summary>
        private void LoadSessions()
        {
            var view = _conMgr.CurrentActiveConnection;
            _connection = view == null ? null : view.ConnInfo;
            // When there is no active view, or the view has no ConnInfo, the title loses its
            // target and the grid empties. With no rows there is no selected session, so no action
            // runs.
            if (_connection == null)
            {
                Text = MainLng.strSessions;
                dgvSessions.DataSource = null;
                return;
            }

            // With target srv01, the title is the sessions text followed by " [srv01]".
            Text = String.Format("{0} [{1}]", MainLng.strSessions, _connection.Target);
            // Binding null first drops the previous rows and generated columns before the new list
            // is bound.
            dgvSessions.DataSource = null;
            dgvSessions.DataSource = new BindingSource { DataSource = _conMgr.GetSessions(_connection) };
        }

        private RemoteSession SelectedSession
        {
            // This is null when the grid has no current row or the row's item isn't a
            // RemoteSession.
            get { return dgvSessions.CurrentRow == null ? null : dgvSessions.CurrentRow.DataBoundItem as RemoteSession; }
        }

        private void BtnRefreshClick(object sender, EventArgs e)
        {
            LoadSessions();
        }

        private void BtnLogoffClick(object sender, EventArgs e)
        {
            var session = SelectedSession;
            if (session != null)
                _conMgr.LogoffSession(_connection, session.SessionId);
        }

        private void BtnDisconnectClick(object sender, EventArgs e)
        {
            var session = SelectedSession;
            if (session != null)
                _conMgr.DisconnectSession(_connection, session.SessionId);
        }

        private void BtnSendMessageClick(object sender, EventArgs e)
        {
            var session = SelectedSession;
            if (session == null)
                return;

            // InputBox returns an empty string when cancelled, so a cancel and an empty message
            // both send nothing.
            var message = Interaction.InputBox(MainLng.strMessage, MainLng.strSendMessage);
            if (!string.IsNullOrEmpty(message))
                _conMgr.SendMessage(_connection, session.SessionId, Consts.strAppTitle, message);
        }

        private void BtnProcessesClick(object sender, EventArgs e)
        {
            var session = SelectedSession;
            if (session == null)
                return;

            // The new tab gets this tab's _connection and the session id. StartRequest runs before
            // Show docks the tab as a document.
            var processes = new tabProcesses { CurrentConnection = _connection, UserSession = session.SessionId };
            processes.StartRequest();
            processes.Show(DockPanel, DockState.Document);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            dgvSessions = new DataGridView();
            cmSessions = new ContextMenuStrip(components);
            btnRefresh = new ToolStripMenuItem();
            btnLogoff = new ToolStripMenuItem();
            btnDisconnect = new ToolStripMenuItem();
            btnSendMessage = new ToolStripMenuItem();
            btnProcesses = new ToolStripMenuItem();
            ((ISupportInitialize)dgvSessions).BeginInit();
            cmSessions.SuspendLayout();
            SuspendLayout();
            // 
            // dgvSessions
            // 
            dgvSessions.AllowUserToAddRows = false;
            dgvSessions.AllowUserToDeleteRows = false;
            dgvSessions.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dgvSessions.BackgroundColor = Color.White;
            dgvSessions.ContextMenuStrip = cmSessions;
            dgvSessions.Dock = DockStyle.Fill;
            dgvSessions.MultiSelect = false;
            dgvSessions.Name = "dgvSessions";
            dgvSessions.ReadOnly = true;
            dgvSessions.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvSessions.TabIndex = 0;
            // 
            // cmSessions
            // 
            cmSessions.Items.AddRange(new ToolStripItem[] { btnRefresh, btnLogoff, btnDisconnect, btnSendMessage, btnProcesses });
            cmSessions.Name = "cmSessions";
            // 
            // btnRefresh
            // 
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Click += BtnRefreshClick;
            // 
            // btnLogoff
            // 
            btnLogoff.Name = "btnLogoff";
            btnLogoff.Click += BtnLogoffClick;
            // 
            // btnDisconnect
            // 
            btnDisconnect.Name = "btnDisconnect";
            btnDisconnect.Click += BtnDisconnectClick;
            // 
            // btnSendMessage
            // 
            btnSendMessage.Name = "btnSendMessage";
            btnSendMessage.Click += BtnSendMessageClick;
            // 
            // btnProcesses
            // 
            btnProcesses.Name = "btnProcesses";
            btnProcesses.Click += BtnProcessesClick;
            // 
            // tabSessions
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(625, 262);
            Controls.Add(dgvSessions);
            Name = "tabSessions";
            ((ISupportInitialize)dgvSessions).EndInit();
            cmSessions.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
