/*
 * Fills a read-only grid from the database's connection list, projected to six fields. The grid
 * reloads when Refresh is clicked and after Reset clears the log. The grid builds its columns from
 * the projection's property names, and the binding-complete handler finds the columns by those
 * same names to set the translated headers, so the two lists must match. DbManager is static and
 * is read by the constructor, so it must be set before the first tab is created.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using Ixvivel.RdpManager.Resources.Mui;

namespace Ixvivel.RdpManager.Tabs
{
    /// <summary>
    /// The connection log: per connection when it was last used, for how long, in total and by
    /// whom (ConnectionBase.UpdateServerLog writes it).
    /// </summary>
    public class tabServerlog : TabBase
    {
        #region Fields and Constructor

        /// <summary>
        /// This property is shared by every instance. Only this class reads it, so the getter is
        /// private.
        /// </summary>
        public static BaseDb DbManager { private get; set; }

        private IContainer components;
        private DataGridView dgvLog;
        private Button btnRefresh;
        private Button btnReset;

        public tabServerlog()
        {
            InitializeComponent();
            Text = MainLng.strConnectionLog;
            Icon = Icons.server_connection;
            btnRefresh.Text = MainLng.strRefresh;
            btnReset.Text = MainLng.strResetLog;
            btnRefresh.Image = Images.refresh;
            btnReset.Image = Images.delete;
            LoadLog();
        }

        #endregion

        #region Methods

        private void LoadLog()
        {
            // Each load binds a new list, which replaces the rows and raises DataBindingComplete
            // again, so the headers are set again.
            dgvLog.DataSource = DbManager.GetAllConnections()
                .Select(c => new { c.Name, c.Target, c.LastConnection, c.LastConTime, c.ConTime, c.LastUser })
                .ToList();
        }

        /// <summary>
        /// The columns are made by the binding, so their headers are set once it is complete.
        /// </summary>
        private void DgvLogDataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Each name must be a property of the anonymous type in LoadLog. For example, renaming
            // LastUser there makes the lookup for "LastUser" return null.
            dgvLog.Columns["Name"].HeaderText = MainLng.columnHeadName;
            dgvLog.Columns["Target"].HeaderText = MainLng.columnHeadTarget;
            dgvLog.Columns["LastConnection"].HeaderText = MainLng.columnHeadLastConnection;
            dgvLog.Columns["LastConTime"].HeaderText = MainLng.columnHeadLastConTime;
            dgvLog.Columns["ConTime"].HeaderText = MainLng.columnHeadConTime;
            dgvLog.Columns["LastUser"].HeaderText = MainLng.columnHeadLastUser;
        }

        private void BtnRefreshClick(object sender, EventArgs e)
        {
            LoadLog();
        }

        private void BtnResetClick(object sender, EventArgs e)
        {
            // The reload right after shows the log as the database holds it now.
            DbManager.ResetConnectionLog();
            LoadLog();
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
            dgvLog = new DataGridView();
            btnRefresh = new Button();
            btnReset = new Button();
            ((ISupportInitialize)dgvLog).BeginInit();
            SuspendLayout();
            // 
            // dgvLog
            // 
            dgvLog.AllowUserToAddRows = false;
            dgvLog.AllowUserToDeleteRows = false;
            dgvLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvLog.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dgvLog.BackgroundColor = Color.White;
            dgvLog.Location = new Point(12, 44);
            dgvLog.Name = "dgvLog";
            dgvLog.ReadOnly = true;
            dgvLog.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvLog.Size = new Size(600, 206);
            dgvLog.TabIndex = 2;
            dgvLog.DataBindingComplete += DgvLogDataBindingComplete;
            // 
            // btnRefresh
            // 
            btnRefresh.ImageAlign = ContentAlignment.MiddleLeft;
            btnRefresh.Location = new Point(12, 12);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new Size(120, 26);
            btnRefresh.TabIndex = 0;
            btnRefresh.UseVisualStyleBackColor = true;
            btnRefresh.Click += BtnRefreshClick;
            // 
            // btnReset
            // 
            btnReset.ImageAlign = ContentAlignment.MiddleLeft;
            btnReset.Location = new Point(138, 12);
            btnReset.Name = "btnReset";
            btnReset.Size = new Size(120, 26);
            btnReset.TabIndex = 1;
            btnReset.UseVisualStyleBackColor = true;
            btnReset.Click += BtnResetClick;
            // 
            // tabServerlog
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(625, 262);
            Controls.Add(dgvLog);
            Controls.Add(btnRefresh);
            Controls.Add(btnReset);
            Name = "tabServerlog";
            ((ISupportInitialize)dgvLog).EndInit();
            ResumeLayout(false);
        }
    }
}
