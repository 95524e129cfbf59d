/*
 * Shows stored log entries in a filterable grid for a chosen date range, and lets the user delete
 * entries in that range or all of them, or open the text log file. The constructor runs
 * InitializeComponent, InitDesign and InitForm in that order. That order matters because
 * InitDesign replaces the severity ImageList before InitForm's first FilterLog hands that list to
 * the Class column. FilterLog is the one path that reloads the grid; it runs on construction and
 * on each Search click, while the delete handlers only call the controller.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Ixvivel.Common.FormsEx;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Interface.AppObjects;
using DevComponents.DotNetBar.SuperGrid;
using WeifenLuo.WinFormsUI.Docking;

namespace Ixvivel.RdpManager.Tabs
{
    public partial class tabLog : TabBase
    {
        #region Fields and Constructor

        /// <summary>
        /// Shared controller instance that supplies the log queries, the deletion and the text log
        /// file path.
        /// </summary>
        private readonly ApplicationController _app = ApplicationController.AppCtrl;

        public tabLog()
        {
            this.InitializeComponent();
            this.InitDesign();
            this.InitForm();
        }

        #endregion

        #region MethodsPrivate

        /// <summary>
        /// Rebinds the grid to the entries the controller returns for the two picker values, then
        /// configures the columns by name. These name lookups depend on the property names of the
        /// returned entries.
        /// </summary>
        private void FilterLog()
        {
            // Unbinding first makes each search replace the previous result instead of keeping the
            // old binding.
            dgvLogGrid.PrimaryGrid.DataSource = null;
            dgvLogGrid.PrimaryGrid.DataSource = _app.GetLogEntrys(dateStart.Value, dateEnd.Value);
            dgvLogGrid.ArrangeGrid();

            // The Class column is drawn as images from the severity list built in InitDesign,
            // whose keys are Fatal, Error, Warn, Info, Debug and Trace.
            var logClassColumn = dgvLogGrid.PrimaryGrid.Columns["Class"];
            logClassColumn.EditorType = typeof(GridImageBox);
            logClassColumn.EditorParams = new object[] { ilLogSeverity };

            // Date is rendered through a label control. Id and ClassIcon are hidden, the rest get
            // localized headers, and Message is widened to 750.
            dgvLogGrid.PrimaryGrid.Columns["Date"].RenderType = typeof(GridLabelEditControl);
            //Hide columns
            dgvLogGrid.PrimaryGrid.Columns["Id"].Visible = false;

            dgvLogGrid.PrimaryGrid.Columns["Class"].HeaderText = Resources.Mui.MainLng.columnHeadClass;
            dgvLogGrid.PrimaryGrid.Columns["Message"].Width = 750;
            dgvLogGrid.PrimaryGrid.Columns["Message"].HeaderText = Resources.Mui.MainLng.columnHeadMessage;
            dgvLogGrid.PrimaryGrid.Columns["Date"].HeaderText = Resources.Mui.MainLng.columnHeadDate;
            dgvLogGrid.PrimaryGrid.Columns["Target"].HeaderText = Resources.Mui.MainLng.columnHeadTarget;
            dgvLogGrid.PrimaryGrid.Columns["ClassIcon"].Visible = false;
        }

        /// <summary>
        /// The default range is the last 30 days and keeps the current time of day: at 14:00 the
        /// start is 14:00 thirty days earlier and the end is 14:00 today.
        /// </summary>
        private void InitForm()
        {
            dateStart.Value = DateTime.Now.AddDays(-30);
            dateEnd.Value = DateTime.Now;
            this.FilterLog();
        }

        private void InitDesign()
        {
            this.Icon = Resources.Icons.logTable;
            btnSearch.Image = Resources.Images.logTrace;
            btnDelete.Image = Resources.Images.delete;
            btnShowTxtLog.Image = Resources.Images.newPage;
            btnDelAll.Image = Resources.Images.delete;

            // A fresh ImageList replaces the one the designer created. FilterLog reads this field,
            // so it has to be filled before the first FilterLog call.
            ilLogSeverity = new ImageList();
            ilLogSeverity.Images.Add("Fatal", Resources.Images.cancel);
            ilLogSeverity.Images.Add("Error", Resources.Images.exclamation_16);
            ilLogSeverity.Images.Add("Warn", Resources.Images.logError);
            ilLogSeverity.Images.Add("Info", Resources.Images.information_16);
            ilLogSeverity.Images.Add("Debug", Resources.Images.key);
            ilLogSeverity.Images.Add("Trace", Resources.Images.zoom_refresh);
        }

        #endregion

        #region Events

        private void BtnSearchClick(object sender, EventArgs e)
        {
            this.FilterLog();
        }

        private void BtnDelAllClick(object sender, EventArgs e)
        {
            // Full deletion asks for confirmation with a warning icon, then deletes everything
            // from 1 January 1970 up to the current moment.
            if (MessageBoxEx.Show(this, Resources.Mui.MainLng.msgBoxDelLogFull, Resources.Mui.MainLng.msgBoxDelLogTitle, Resources.Mui.MainLng.msgBoxDelLogMsg, MessageBoxButtons.YesNo, MessageBoxExIcon.Warning) ==
                DialogResult.Yes)
            {
                _app.DeleteLog(new DateTime(1970, 1, 1), DateTime.Now);
            }
        }

        private void BtnDeleteClick(object sender, EventArgs e)
        {
            // Deletes using the range currently in the pickers, which can differ from the range
            // last loaded into the grid if the user changed the dates without searching.
            if (MessageBoxEx.Show(this, Resources.Mui.MainLng.msgBoxDelLogDate, Resources.Mui.MainLng.msgBoxDelLogTitle, Resources.Mui.MainLng.msgBoxDelLogMsg, MessageBoxButtons.YesNo, MessageBoxExIcon.Question) ==
                DialogResult.Yes)
            {
                _app.DeleteLog(this.dateStart.Value, this.dateEnd.Value);
            }
        }

        private void BtnShowTxtLogClick(object sender, EventArgs e)
        {
            // If the controller's log file exists, it is handed to the shell to open with its
            // associated program; otherwise the user gets a not-found message.
            if (File.Exists(_app.LogFilePath))
            {
                Process.Start(_app.LogFilePath);
            }
            else
            {
                MessageBoxEx.Show(this, Resources.Mui.MainLng.msgBoxNoLogFoundBody, Resources.Mui.MainLng.msgBoxNoLogFoundTitle, Resources.Mui.MainLng.msgBoxNoLogFoundMsg, MessageBoxButtons.OK, MessageBoxExIcon.Internal);
            }
        }

        #endregion
    }
}
