namespace RdpManager.Plugin.RdpImport {
  partial class frmImportWzd {
    private System.ComponentModel.IContainer components;
    private AeroWizard.WizardControl wizardCtrl;
    private AeroWizard.WizardPage wzPageChoose;
    private System.Windows.Forms.CheckedListBox listFiles;
    private System.Windows.Forms.Button btnChooseFiles;
    private System.Windows.Forms.Button btnChooseFolder;
    private System.Windows.Forms.FolderBrowserDialog folderBrowser;
    private System.Windows.Forms.OpenFileDialog openFiles;
    private System.Windows.Forms.Button btnClear;
    private AeroWizard.WizardPage wzPageTarget;
    private System.Windows.Forms.ListBox listTargets;
    private System.Windows.Forms.Label lblTargets;
    private System.Windows.Forms.Label lblFolder;
    private System.Windows.Forms.ComboBox cmbFolders;
    private AeroWizard.WizardPage wzPageImport;
    private System.Windows.Forms.ListBox importLog;
    private System.Windows.Forms.ProgressBar importProgress;
    private System.Windows.Forms.CheckBox chkImportSettings;
    private System.Windows.Forms.ToolTip mainToolTip;

    protected override void Dispose(bool disposing) {
      if(disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.wizardCtrl = new AeroWizard.WizardControl();
      this.wzPageChoose = new AeroWizard.WizardPage();
      this.btnClear = new System.Windows.Forms.Button();
      this.listFiles = new System.Windows.Forms.CheckedListBox();
      this.btnChooseFiles = new System.Windows.Forms.Button();
      this.btnChooseFolder = new System.Windows.Forms.Button();
      this.wzPageTarget = new AeroWizard.WizardPage();
      this.chkImportSettings = new System.Windows.Forms.CheckBox();
      this.listTargets = new System.Windows.Forms.ListBox();
      this.lblTargets = new System.Windows.Forms.Label();
      this.lblFolder = new System.Windows.Forms.Label();
      this.cmbFolders = new System.Windows.Forms.ComboBox();
      this.wzPageImport = new AeroWizard.WizardPage();
      this.importLog = new System.Windows.Forms.ListBox();
      this.importProgress = new System.Windows.Forms.ProgressBar();
      this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
      this.openFiles = new System.Windows.Forms.OpenFileDialog();
      this.mainToolTip = new System.Windows.Forms.ToolTip(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.wizardCtrl)).BeginInit();
      this.wzPageChoose.SuspendLayout();
      this.wzPageTarget.SuspendLayout();
      this.wzPageImport.SuspendLayout();
      this.SuspendLayout();
      // 
      // wizardCtrl
      // 
      this.wizardCtrl.BackColor = System.Drawing.Color.White;
      this.wizardCtrl.CancelButtonText = "Abbrechen";
      this.wizardCtrl.ClassicStyle = AeroWizard.WizardClassicStyle.Automatic;
      this.wizardCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.wizardCtrl.FinishButtonText = "&Fertig";
      this.wizardCtrl.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.wizardCtrl.Location = new System.Drawing.Point(0, 0);
      this.wizardCtrl.Name = "wizardCtrl";
      this.wizardCtrl.NextButtonText = "&Weiter";
      this.wizardCtrl.Pages.Add(this.wzPageChoose);
      this.wizardCtrl.Pages.Add(this.wzPageTarget);
      this.wizardCtrl.Pages.Add(this.wzPageImport);
      this.wizardCtrl.Size = new System.Drawing.Size(535, 475);
      this.wizardCtrl.TabIndex = 0;
      this.wizardCtrl.Cancelling += new System.ComponentModel.CancelEventHandler(this.WzdMainCancelling);
      this.wizardCtrl.Finished += new System.EventHandler(this.wizardCtrl_Finished);
      // 
      // wzPageChoose
      // 
      this.wzPageChoose.AllowBack = false;
      this.wzPageChoose.Controls.Add(this.btnClear);
      this.wzPageChoose.Controls.Add(this.listFiles);
      this.wzPageChoose.Controls.Add(this.btnChooseFiles);
      this.wzPageChoose.Controls.Add(this.btnChooseFolder);
      this.wzPageChoose.Name = "wzPageChoose";
      this.wzPageChoose.Size = new System.Drawing.Size(488, 321);
      this.wzPageChoose.TabIndex = 0;
      this.wzPageChoose.Text = "Dateien laden";
      this.wzPageChoose.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wzPageChoose_Commit);
      // 
      // btnClear
      // 
      this.btnClear.Location = new System.Drawing.Point(232, 13);
      this.btnClear.Name = "btnClear";
      this.btnClear.Size = new System.Drawing.Size(106, 23);
      this.btnClear.TabIndex = 3;
      this.btnClear.Text = "Auswahl leeren";
      this.btnClear.UseVisualStyleBackColor = true;
      this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
      // 
      // listFiles
      // 
      this.listFiles.AllowDrop = true;
      this.listFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.listFiles.CheckOnClick = true;
      this.listFiles.FormattingEnabled = true;
      this.listFiles.Location = new System.Drawing.Point(8, 42);
      this.listFiles.Name = "listFiles";
      this.listFiles.Size = new System.Drawing.Size(466, 256);
      this.listFiles.TabIndex = 1;
      this.listFiles.DragDrop += new System.Windows.Forms.DragEventHandler(this.listFiles_DragDrop);
      this.listFiles.DragEnter += new System.Windows.Forms.DragEventHandler(this.listFiles_DragEnter);
      // 
      // btnChooseFiles
      // 
      this.btnChooseFiles.Location = new System.Drawing.Point(8, 13);
      this.btnChooseFiles.Name = "btnChooseFiles";
      this.btnChooseFiles.Size = new System.Drawing.Size(106, 23);
      this.btnChooseFiles.TabIndex = 1;
      this.btnChooseFiles.Text = "Dateien wählen";
      this.btnChooseFiles.UseVisualStyleBackColor = true;
      this.btnChooseFiles.Click += new System.EventHandler(this.btnChooseFiles_Click);
      // 
      // btnChooseFolder
      // 
      this.btnChooseFolder.Location = new System.Drawing.Point(120, 13);
      this.btnChooseFolder.Name = "btnChooseFolder";
      this.btnChooseFolder.Size = new System.Drawing.Size(106, 23);
      this.btnChooseFolder.TabIndex = 2;
      this.btnChooseFolder.Text = "Ordner wählen";
      this.btnChooseFolder.UseVisualStyleBackColor = true;
      this.btnChooseFolder.Click += new System.EventHandler(this.btnChooseFolder_Click);
      // 
      // wzPageTarget
      // 
      this.wzPageTarget.Controls.Add(this.chkImportSettings);
      this.wzPageTarget.Controls.Add(this.listTargets);
      this.wzPageTarget.Controls.Add(this.lblTargets);
      this.wzPageTarget.Controls.Add(this.lblFolder);
      this.wzPageTarget.Controls.Add(this.cmbFolders);
      this.wzPageTarget.Name = "wzPageTarget";
      this.wzPageTarget.Size = new System.Drawing.Size(488, 321);
      this.wzPageTarget.TabIndex = 1;
      this.wzPageTarget.Text = "Ziel wählen";
      this.wzPageTarget.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wzPageTarget_Commit);
      // 
      // chkImportSettings
      // 
      this.chkImportSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.chkImportSettings.AutoSize = true;
      this.chkImportSettings.Location = new System.Drawing.Point(307, 35);
      this.chkImportSettings.Name = "chkImportSettings";
      this.chkImportSettings.Size = new System.Drawing.Size(168, 19);
      this.chkImportSettings.TabIndex = 1;
      this.chkImportSettings.Text = "Einstellungen übernehmen";
      this.mainToolTip.SetToolTip(this.chkImportSettings, "Die Einstellungen der RDP Datei werden als Verbindungseinstellungen übernommen.\r\nAnsonsten werden nur die Verbindungsziele importiert");
      this.chkImportSettings.UseVisualStyleBackColor = true;
      // 
      // listTargets
      // 
      this.listTargets.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.listTargets.FormattingEnabled = true;
      this.listTargets.ItemHeight = 15;
      this.listTargets.Location = new System.Drawing.Point(8, 86);
      this.listTargets.Name = "listTargets";
      this.listTargets.Size = new System.Drawing.Size(467, 229);
      this.listTargets.TabIndex = 9;
      // 
      // lblTargets
      // 
      this.lblTargets.AutoSize = true;
      this.lblTargets.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblTargets.Location = new System.Drawing.Point(5, 68);
      this.lblTargets.Name = "lblTargets";
      this.lblTargets.Size = new System.Drawing.Size(133, 15);
      this.lblTargets.TabIndex = 11;
      this.lblTargets.Text = "Gewählte Verbindungen";
      // 
      // lblFolder
      // 
      this.lblFolder.AutoSize = true;
      this.lblFolder.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblFolder.Location = new System.Drawing.Point(5, 15);
      this.lblFolder.Name = "lblFolder";
      this.lblFolder.Size = new System.Drawing.Size(61, 15);
      this.lblFolder.TabIndex = 12;
      this.lblFolder.Text = "Zielordner";
      // 
      // cmbFolders
      // 
      this.cmbFolders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbFolders.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbFolders.FormattingEnabled = true;
      this.cmbFolders.Location = new System.Drawing.Point(8, 33);
      this.cmbFolders.Name = "cmbFolders";
      this.cmbFolders.Size = new System.Drawing.Size(293, 23);
      this.cmbFolders.TabIndex = 13;
      // 
      // wzPageImport
      // 
      this.wzPageImport.AllowNext = false;
      this.wzPageImport.Controls.Add(this.importLog);
      this.wzPageImport.Controls.Add(this.importProgress);
      this.wzPageImport.IsFinishPage = true;
      this.wzPageImport.Name = "wzPageImport";
      this.wzPageImport.Size = new System.Drawing.Size(488, 321);
      this.wzPageImport.TabIndex = 2;
      this.wzPageImport.Text = "Import";
      this.wzPageImport.Initialize += new System.EventHandler<AeroWizard.WizardPageInitEventArgs>(this.wzPageImport_Initialize);
      // 
      // importLog
      // 
      this.importLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.importLog.FormattingEnabled = true;
      this.importLog.ItemHeight = 15;
      this.importLog.Location = new System.Drawing.Point(8, 40);
      this.importLog.Name = "importLog";
      this.importLog.Size = new System.Drawing.Size(468, 274);
      this.importLog.TabIndex = 2;
      // 
      // importProgress
      // 
      this.importProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.importProgress.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.importProgress.Location = new System.Drawing.Point(8, 7);
      this.importProgress.Name = "importProgress";
      this.importProgress.Size = new System.Drawing.Size(468, 27);
      this.importProgress.TabIndex = 3;
      // 
      // openFiles
      // 
      this.openFiles.FileName = "RDP Dateien";
      this.openFiles.Filter = "RDP Dateien (*.rdp)|*.rdp";
      this.openFiles.Multiselect = true;
      // 
      // mainToolTip
      // 
      this.mainToolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
      this.mainToolTip.ToolTipTitle = "Hinweis";
      // 
      // frmImportWzd
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(535, 475);
      this.Controls.Add(this.wizardCtrl);
      this.Name = "frmImportWzd";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "RDP Import";
      ((System.ComponentModel.ISupportInitialize)(this.wizardCtrl)).EndInit();
      this.wzPageChoose.ResumeLayout(false);
      this.wzPageTarget.ResumeLayout(false);
      this.wzPageTarget.PerformLayout();
      this.wzPageImport.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
