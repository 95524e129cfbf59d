namespace Ixvivel.RdpManager.Tabs
{
    partial class tabProcesses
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
            this.mainProgress = new System.Windows.Forms.ProgressBar();
            this.dgvSessions = new System.Windows.Forms.DataGridView();
            this.cmSessions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.btnKillProcess = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSessions)).BeginInit();
            this.cmSessions.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainProgress
            // 
            this.mainProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mainProgress.Location = new System.Drawing.Point(12, 13);
            this.mainProgress.Name = "mainProgress";
            this.mainProgress.Size = new System.Drawing.Size(601, 17);
            this.mainProgress.TabIndex = 4;
            // 
            // dgvSessions
            // 
            this.dgvSessions.AllowUserToAddRows = false;
            this.dgvSessions.AllowUserToDeleteRows = false;
            this.dgvSessions.AllowUserToResizeRows = false;
            this.dgvSessions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSessions.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvSessions.BackgroundColor = System.Drawing.Color.White;
            this.dgvSessions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSessions.ContextMenuStrip = this.cmSessions;
            this.dgvSessions.Location = new System.Drawing.Point(13, 36);
            this.dgvSessions.MultiSelect = false;
            this.dgvSessions.Name = "dgvSessions";
            this.dgvSessions.ReadOnly = true;
            this.dgvSessions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSessions.Size = new System.Drawing.Size(600, 214);
            this.dgvSessions.TabIndex = 3;
            this.dgvSessions.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvSessions_MouseDown);
            // 
            // cmSessions
            // 
            this.cmSessions.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmSessions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRefresh,
            this.btnKillProcess});
            this.cmSessions.Name = "contextMenuStrip1";
            this.cmSessions.Size = new System.Drawing.Size(178, 48);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(177, 22);
            this.btnRefresh.Text = "Aktualisieren (Liste)";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnKillProcess
            // 
            this.btnKillProcess.Name = "btnKillProcess";
            this.btnKillProcess.Size = new System.Drawing.Size(177, 22);
            this.btnKillProcess.Text = "Prozess beenden";
            this.btnKillProcess.Click += new System.EventHandler(this.btnKillProcess_Click);
            // 
            // tabProcesses
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(625, 262);
            this.Controls.Add(this.mainProgress);
            this.Controls.Add(this.dgvSessions);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "tabProcesses";
            this.Text = "Prozesse";
            ((System.ComponentModel.ISupportInitialize)(this.dgvSessions)).EndInit();
            this.cmSessions.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ProgressBar mainProgress;
        private System.Windows.Forms.DataGridView dgvSessions;
        private System.Windows.Forms.ContextMenuStrip cmSessions;
        private System.Windows.Forms.ToolStripMenuItem btnRefresh;
        private System.Windows.Forms.ToolStripMenuItem btnKillProcess;
    }
}
