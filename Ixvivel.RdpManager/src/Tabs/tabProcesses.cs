/*
 * Lists the processes of a remote connection in a read-only grid, either all of them or those of
 * one user session. A context menu refreshes the list or ends the selected process. Callers set
 * CurrentConnection and UserSession and then call StartRequest. Refresh repeats that request, and
 * the kill action uses the current item of the binding source built by the last request.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.Tabs
{
    using System.Drawing;

    public partial class tabProcesses : TabBase
    {
        #region Fields and Constructor

        public ConnectionBase CurrentConnection { get; set; }
        /// <summary>
        /// 0 means all processes on the target; any other value restricts the query to that session
        /// number.
        /// </summary>
        public int UserSession { get; set; }

        private List<RemoteProcess> _sessionList;

        private readonly ConnectionManager _conMgr = ConnectionManager.Instance;

        private BindingSource _bsSessions;

        public tabProcesses()
        {
            this.InitializeComponent();
            this.Icon = Resources.Icons.calculator;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the title and icon for the mode, then queries the connection manager; with
        /// UserSession 3 on target srv01 the title becomes "Prozesse für Session [3] auf [srv01]".
        /// A new BindingSource wraps each result, and the grid is unbound before it is bound to it.
        /// </summary>
        public void StartRequest()
        {
            if (UserSession == 0)
            {
                this.Text = String.Format("Alle Prozesse auf [{0}]", CurrentConnection.Target);
                this.Icon = Resources.Icons.calculator;
                _sessionList = _conMgr.GetProcesses(CurrentConnection);
            }
            else
            {
                this.Text = String.Format("Prozesse für Session [{0}] auf [{1}]", UserSession, CurrentConnection.Target);
                this.Icon = Resources.Icons.user_grey;
                _sessionList = _conMgr.GetProcesses(CurrentConnection, UserSession);
            }
            this._bsSessions = new BindingSource();
            this._bsSessions.DataSource = this._sessionList;
            this.dgvSessions.DataSource = null;
            this.dgvSessions.DataSource = this._bsSessions;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            this.StartRequest();
        }

        private void btnKillProcess_Click(object sender, EventArgs e)
        {
            if (_bsSessions.Current != null)
            {
                // Items that are not a RemoteProcess are ignored; the process id goes to the
                // manager as a string.
                var processItem = _bsSessions.Current as RemoteProcess;
                if (processItem != null)
                {
                    _conMgr.KillProcess(this.CurrentConnection, processItem.ProcessId);
                }
            }
        }

        /// <summary>
        /// A right click on a cell of an unselected row clears the selection and selects that row,
        /// so the row under the pointer is highlighted when the context menu opens.
        /// </summary>
        private void dgvSessions_MouseDown(object sender, MouseEventArgs e)
        {
            var dataGridView = (DataGridView)sender;
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hit = dataGridView.HitTest(e.X, e.Y);

                if (hit.Type == DataGridViewHitTestType.Cell)
                {
                    if (dataGridView.Rows[hit.RowIndex].Selected == false)
                    {
                        dataGridView.ClearSelection();
                        dataGridView.Rows[hit.RowIndex].Selected = true;
                    }
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Plain row type for the process grid; every field is a string, including the ids.
    /// </summary>
    public class RemoteProcess
    {
        #region Fields and Constructor

        public String Server { get; set; }
        public String ProcessId { get; set; }
        public String ProcessName { get; set; }
        public String SessionId { get; set; }

        #endregion
    }
}
