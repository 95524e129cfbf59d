namespace Ixvivel.RdpManager.Protocol.Web
{
    partial class ucDownloadTab
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds parts that need it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDownloadTab));
            this.lblFullPathValue = new DevComponents.DotNetBar.LabelX();
            this.lblFileNameValue = new DevComponents.DotNetBar.LabelX();
            this.lblFullPath = new DevComponents.DotNetBar.LabelX();
            this.lblFileName = new DevComponents.DotNetBar.LabelX();
            this.progressDownload = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.lblSizeValue = new DevComponents.DotNetBar.LabelX();
            this.lblSize = new DevComponents.DotNetBar.LabelX();
            this.lblSpeedValue = new DevComponents.DotNetBar.LabelX();
            this.lblSpeed = new DevComponents.DotNetBar.LabelX();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnFolder = new System.Windows.Forms.Button();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblTimeValue = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblFullPathValue
            // 
            resources.ApplyResources(this.lblFullPathValue, "lblFullPathValue");
            this.lblFullPathValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFullPathValue.Name = "lblFullPathValue";
            this.lblFullPathValue.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            // 
            // lblFileNameValue
            // 
            resources.ApplyResources(this.lblFileNameValue, "lblFileNameValue");
            this.lblFileNameValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFileNameValue.Name = "lblFileNameValue";
            this.lblFileNameValue.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            // 
            // lblFullPath
            // 
            resources.ApplyResources(this.lblFullPath, "lblFullPath");
            this.lblFullPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFullPath.Name = "lblFullPath";
            this.lblFullPath.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            // 
            // lblFileName
            // 
            resources.ApplyResources(this.lblFileName, "lblFileName");
            this.lblFileName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            // 
            // progressDownload
            // 
            resources.ApplyResources(this.progressDownload, "progressDownload");
            this.progressDownload.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressDownload.Name = "progressDownload";
            this.progressDownload.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.progressDownload.TextVisible = true;
            // 
            // lblSizeValue
            // 
            resources.ApplyResources(this.lblSizeValue, "lblSizeValue");
            this.lblSizeValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSizeValue.Name = "lblSizeValue";
            this.lblSizeValue.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            // 
            // lblSize
            // 
            resources.ApplyResources(this.lblSize, "lblSize");
            this.lblSize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSize.Name = "lblSize";
            this.lblSize.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            // 
            // lblSpeedValue
            // 
            resources.ApplyResources(this.lblSpeedValue, "lblSpeedValue");
            this.lblSpeedValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSpeedValue.Name = "lblSpeedValue";
            this.lblSpeedValue.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            // 
            // lblSpeed
            // 
            resources.ApplyResources(this.lblSpeed, "lblSpeed");
            this.lblSpeed.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnOpen
            // 
            resources.ApplyResources(this.btnOpen, "btnOpen");
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnFolder
            // 
            resources.ApplyResources(this.btnFolder, "btnFolder");
            this.btnFolder.Name = "btnFolder";
            this.btnFolder.UseVisualStyleBackColor = true;
            this.btnFolder.Click += new System.EventHandler(this.btnFolder_Click);
            // 
            // lblTime
            // 
            resources.ApplyResources(this.lblTime, "lblTime");
            this.lblTime.Name = "lblTime";
            // 
            // lblTimeValue
            // 
            resources.ApplyResources(this.lblTimeValue, "lblTimeValue");
            this.lblTimeValue.Name = "lblTimeValue";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ucDownloadTab
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTimeValue);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.btnFolder);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.lblSpeedValue);
            this.Controls.Add(this.lblSpeed);
            this.Controls.Add(this.lblSizeValue);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.lblFullPathValue);
            this.Controls.Add(this.lblFileNameValue);
            this.Controls.Add(this.lblFullPath);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.progressDownload);
            this.Controls.Add(this.btnCancel);
            this.Name = "ucDownloadTab";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.LabelX lblFullPathValue;
        private DevComponents.DotNetBar.LabelX lblFileNameValue;
        private DevComponents.DotNetBar.LabelX lblFullPath;
        private DevComponents.DotNetBar.LabelX lblFileName;
        /// <summary>
        /// Filled by SetProgress. TextVisible is on so its "n %" text shows.
        /// </summary>
        private DevComponents.DotNetBar.Controls.ProgressBarX progressDownload;
        private DevComponents.DotNetBar.LabelX lblSizeValue;
        private DevComponents.DotNetBar.LabelX lblSize;
        private DevComponents.DotNetBar.LabelX lblSpeedValue;
        private DevComponents.DotNetBar.LabelX lblSpeed;
        /// <summary>
        /// Shown by DownloadDone and DownloadCanceled.
        /// </summary>
        private System.Windows.Forms.Button btnRemove;
        /// <summary>
        /// Enabled only by DownloadDone.
        /// </summary>
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnFolder;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblTimeValue;
        /// <summary>
        /// Only sets the cancel flag; DownloadCanceled hides it.
        /// </summary>
        private System.Windows.Forms.Button btnCancel;
    }
}
