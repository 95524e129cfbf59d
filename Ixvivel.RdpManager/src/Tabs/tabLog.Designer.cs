namespace Ixvivel.RdpManager.Tabs
{
    partial class tabLog
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(tabLog));
            this.dateStart = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.dateEnd = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.btnSearch = new System.Windows.Forms.Button();
            this.lblLogStart = new System.Windows.Forms.Label();
            this.lblLogEndDate = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnDelAll = new System.Windows.Forms.Button();
            this.btnShowTxtLog = new System.Windows.Forms.Button();
            this.dgvLogGrid = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.ilLogSeverity = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // dateStart
            // 
            resources.ApplyResources(this.dateStart, "dateStart");
            this.dateStart.Name = "dateStart";
            // 
            // dateEnd
            // 
            resources.ApplyResources(this.dateEnd, "dateEnd");
            this.dateEnd.Name = "dateEnd";
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.BtnSearchClick);
            // 
            // lblLogStart
            // 
            resources.ApplyResources(this.lblLogStart, "lblLogStart");
            this.lblLogStart.Name = "lblLogStart";
            // 
            // lblLogEndDate
            // 
            resources.ApplyResources(this.lblLogEndDate, "lblLogEndDate");
            this.lblLogEndDate.Name = "lblLogEndDate";
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.BtnDeleteClick);
            // 
            // btnDelAll
            // 
            resources.ApplyResources(this.btnDelAll, "btnDelAll");
            this.btnDelAll.Name = "btnDelAll";
            this.btnDelAll.UseVisualStyleBackColor = true;
            this.btnDelAll.Click += new System.EventHandler(this.BtnDelAllClick);
            // 
            // btnShowTxtLog
            // 
            resources.ApplyResources(this.btnShowTxtLog, "btnShowTxtLog");
            this.btnShowTxtLog.Name = "btnShowTxtLog";
            this.btnShowTxtLog.UseVisualStyleBackColor = true;
            this.btnShowTxtLog.Click += new System.EventHandler(this.BtnShowTxtLogClick);
            // 
            // dgvLogGrid
            // 
            resources.ApplyResources(this.dgvLogGrid, "dgvLogGrid");
            this.dgvLogGrid.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.dgvLogGrid.LicenseKey = "YOUR-LICENSE-KEY";
            this.dgvLogGrid.Name = "dgvLogGrid";
            this.dgvLogGrid.PrimaryGrid.AllowEdit = false;
            this.dgvLogGrid.PrimaryGrid.AllowRowHeaderResize = true;
            this.dgvLogGrid.PrimaryGrid.AllowRowResize = true;
            this.dgvLogGrid.PrimaryGrid.Caption.Text = resources.GetString("resource.Text");
            this.dgvLogGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.AllCells;
            this.dgvLogGrid.PrimaryGrid.EnableCellExpressions = true;
            this.dgvLogGrid.PrimaryGrid.EnableColumnFiltering = true;
            this.dgvLogGrid.PrimaryGrid.EnableFiltering = true;
            this.dgvLogGrid.PrimaryGrid.Footer.Text = resources.GetString("resource.Text1");
            this.dgvLogGrid.PrimaryGrid.GroupByRow.Text = resources.GetString("resource.Text2");
            this.dgvLogGrid.PrimaryGrid.GroupByRow.Visible = true;
            this.dgvLogGrid.PrimaryGrid.GroupByRow.WatermarkText = "Drag a column header here to group by that column";
            this.dgvLogGrid.PrimaryGrid.Header.Text = resources.GetString("resource.Text3");
            this.dgvLogGrid.PrimaryGrid.MultiSelect = false;
            this.dgvLogGrid.PrimaryGrid.NoRowsText = resources.GetString("dgvLogGrid.PrimaryGrid.NoRowsText");
            this.dgvLogGrid.PrimaryGrid.NullString = resources.GetString("dgvLogGrid.PrimaryGrid.NullString");
            this.dgvLogGrid.PrimaryGrid.SelectionGranularity = DevComponents.DotNetBar.SuperGrid.SelectionGranularity.Row;
            this.dgvLogGrid.PrimaryGrid.Title.Text = resources.GetString("resource.Text4");
            // 
            // ilLogSeverity
            // 
            this.ilLogSeverity.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.ilLogSeverity, "ilLogSeverity");
            this.ilLogSeverity.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tabLog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvLogGrid);
            this.Controls.Add(this.btnShowTxtLog);
            this.Controls.Add(this.btnDelAll);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblLogEndDate);
            this.Controls.Add(this.lblLogStart);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.dateEnd);
            this.Controls.Add(this.dateStart);
            this.Name = "tabLog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dateStart;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dateEnd;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Label lblLogStart;
        private System.Windows.Forms.Label lblLogEndDate;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnDelAll;
        private System.Windows.Forms.Button btnShowTxtLog;
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl dgvLogGrid;
        private System.Windows.Forms.ImageList ilLogSeverity;
    }
}
