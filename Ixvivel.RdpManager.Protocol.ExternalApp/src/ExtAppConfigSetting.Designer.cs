using System;
using System.Windows.Forms;
using Ixvivel.RdpManager.Interface.ConfigBase;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;

namespace Ixvivel.RdpManager.Protocol.ExternalApp
{
    public class ExtAppConfigSetting : UcSettingBase
    {
        #region Constructors

        public ExtAppConfigSetting()
        {
            InitializeComponent();
            this.InitDesign();
        }

        private void InitDesign()
        {
            this.btnChooseApp.Image = Images.folder;
            this.btnChooseWD.Image = Images.folder;
        }

        #endregion

        #region Fields

        private ExtAppSettings _settings;

        #endregion

        #region Public Methods

        public override Guid ConnectionType
        {
            get { return new Guid("{ACC5553A-3334-40FF-AD95-1AE7D4F931A5}"); }
        }

        public override SettingsBase GetSettingObj()
        {
            _currentSetting.BinarySettings = _settings;
            return _currentSetting;
        }

        public override void InitOnce()
        {
            this.txtArgs.AutoCompleteCustomSource = new AutoCompleteStringCollection() { "%hostname%, %target%", "%username%", "%password%", "%name%" };

            if(_currentSetting == null)
                _currentSetting = new ExtAppSettingsBase();

            _settings = _currentSetting.BinarySettings != null ? (ExtAppSettings)_currentSetting.BinarySettings : null;
            if(_settings == null) return;

            this.txtAppFile.DataBindings.Clear();
            this.txtAppFile.DataBindings.Add("Text", _settings, "ProcessFile");
            this.txtAppPath.DataBindings.Clear();
            this.txtAppPath.DataBindings.Add("Text", _settings, "WorkingDir");
            this.txtArgs.DataBindings.Clear();
            this.txtArgs.DataBindings.Add("Text", _settings, "Args");
            this.chkIntegrate.DataBindings.Clear();
            this.chkIntegrate.DataBindings.Add("Checked", _settings, "Integrate");
            this.numMinWait.DataBindings.Clear();
            this.numMinWait.DataBindings.Add("Value", _settings, "MinWaitTime");
            this.numMaxWait.DataBindings.Clear();
            this.numMaxWait.DataBindings.Add("Value", _settings, "MaxWaitTime");
        }

        #endregion

        #region Methods

        void ChkIntegrateCheckedChanged(object sender, EventArgs e)
        {
            this.numMinWait.Enabled = this.chkIntegrate.Checked;
            this.numMaxWait.Enabled = this.chkIntegrate.Checked;
        }

        void BtnChooseAppClick(object sender, EventArgs e)
        {
            if (this.openFile.ShowDialog() == DialogResult.OK)
            {
                this.txtAppFile.Text = this.openFile.FileName;
                this._settings.ProcessFile = this.openFile.FileName;

                if (this.txtAppPath.Text.Length == 0)
                {
                    var tmp = (new System.IO.FileInfo(this.openFile.FileName)).DirectoryName;
                    this.txtAppPath.Text = tmp;
                    this.folderBrowser.SelectedPath = tmp;
                    _settings.WorkingDir = tmp;
                }
            }
        }

        void BtnChooseWdClick(object sender, EventArgs e)
        {
            if (this.folderBrowser.ShowDialog() == DialogResult.OK)
            {
                this.txtAppPath.Text = this.folderBrowser.SelectedPath;
                this._settings.WorkingDir = this.folderBrowser.SelectedPath;
            }
        }

        #endregion

        #region Desinger code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblAppFile;
        private System.Windows.Forms.Label lblAppPath;
        private System.Windows.Forms.Label lblArgs;
        private System.Windows.Forms.TextBox txtAppFile;
        private System.Windows.Forms.TextBox txtAppPath;
        private System.Windows.Forms.TextBox txtArgs;
        private System.Windows.Forms.Label lblMinWait;
        private System.Windows.Forms.Label lblMaxWait;
        private System.Windows.Forms.NumericUpDown numMinWait;
        private System.Windows.Forms.NumericUpDown numMaxWait;
        private System.Windows.Forms.CheckBox chkIntegrate;
        private System.Windows.Forms.Button btnChooseApp;
        private System.Windows.Forms.Button btnChooseWD;
        private System.Windows.Forms.FolderBrowserDialog folderBrowser;
        private System.Windows.Forms.OpenFileDialog openFile;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

    #region Designer-generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtAppConfigSetting));
        this.lblAppFile = new System.Windows.Forms.Label();
        this.lblAppPath = new System.Windows.Forms.Label();
        this.lblArgs = new System.Windows.Forms.Label();
        this.txtAppFile = new System.Windows.Forms.TextBox();
        this.txtAppPath = new System.Windows.Forms.TextBox();
        this.txtArgs = new System.Windows.Forms.TextBox();
        this.lblMinWait = new System.Windows.Forms.Label();
        this.lblMaxWait = new System.Windows.Forms.Label();
        this.numMinWait = new System.Windows.Forms.NumericUpDown();
        this.numMaxWait = new System.Windows.Forms.NumericUpDown();
        this.chkIntegrate = new System.Windows.Forms.CheckBox();
        this.btnChooseApp = new System.Windows.Forms.Button();
        this.btnChooseWD = new System.Windows.Forms.Button();
        this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
        this.openFile = new System.Windows.Forms.OpenFileDialog();
        ((System.ComponentModel.ISupportInitialize)(this.numMinWait)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numMaxWait)).BeginInit();
        this.SuspendLayout();
        // 
        // lblAppFile
        // 
        resources.ApplyResources(this.lblAppFile, "lblAppFile");
        this.lblAppFile.Name = "lblAppFile";
        // 
        // lblAppPath
        // 
        resources.ApplyResources(this.lblAppPath, "lblAppPath");
        this.lblAppPath.Name = "lblAppPath";
        // 
        // lblArgs
        // 
        resources.ApplyResources(this.lblArgs, "lblArgs");
        this.lblArgs.Name = "lblArgs";
        // 
        // txtAppFile
        // 
        resources.ApplyResources(this.txtAppFile, "txtAppFile");
        this.txtAppFile.Name = "txtAppFile";
        // 
        // txtAppPath
        // 
        resources.ApplyResources(this.txtAppPath, "txtAppPath");
        this.txtAppPath.Name = "txtAppPath";
        // 
        // txtArgs
        // 
        resources.ApplyResources(this.txtArgs, "txtArgs");
        this.txtArgs.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
        this.txtArgs.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
        this.txtArgs.Name = "txtArgs";
        // 
        // lblMinWait
        // 
        resources.ApplyResources(this.lblMinWait, "lblMinWait");
        this.lblMinWait.Name = "lblMinWait";
        // 
        // lblMaxWait
        // 
        resources.ApplyResources(this.lblMaxWait, "lblMaxWait");
        this.lblMaxWait.Name = "lblMaxWait";
        // 
        // numMinWait
        // 
        resources.ApplyResources(this.numMinWait, "numMinWait");
        this.numMinWait.Name = "numMinWait";
        // 
        // numMaxWait
        // 
        resources.ApplyResources(this.numMaxWait, "numMaxWait");
        this.numMaxWait.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
        this.numMaxWait.Name = "numMaxWait";
        this.numMaxWait.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
        // 
        // chkIntegrate
        // 
        resources.ApplyResources(this.chkIntegrate, "chkIntegrate");
        this.chkIntegrate.Name = "chkIntegrate";
        this.chkIntegrate.UseVisualStyleBackColor = true;
        this.chkIntegrate.CheckedChanged += new System.EventHandler(this.ChkIntegrateCheckedChanged);
        // 
        // btnChooseApp
        // 
        resources.ApplyResources(this.btnChooseApp, "btnChooseApp");
        this.btnChooseApp.Name = "btnChooseApp";
        this.btnChooseApp.UseVisualStyleBackColor = true;
        this.btnChooseApp.Click += new System.EventHandler(this.BtnChooseAppClick);
        // 
        // btnChooseWD
        // 
        resources.ApplyResources(this.btnChooseWD, "btnChooseWD");
        this.btnChooseWD.Name = "btnChooseWD";
        this.btnChooseWD.UseVisualStyleBackColor = true;
        this.btnChooseWD.Click += new System.EventHandler(this.BtnChooseWdClick);
        // 
        // openFile
        // 
        resources.ApplyResources(this.openFile, "openFile");
        // 
        // ExtAppConfigSetting
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.btnChooseWD);
        this.Controls.Add(this.btnChooseApp);
        this.Controls.Add(this.chkIntegrate);
        this.Controls.Add(this.numMaxWait);
        this.Controls.Add(this.numMinWait);
        this.Controls.Add(this.lblMaxWait);
        this.Controls.Add(this.lblMinWait);
        this.Controls.Add(this.txtArgs);
        this.Controls.Add(this.txtAppPath);
        this.Controls.Add(this.txtAppFile);
        this.Controls.Add(this.lblArgs);
        this.Controls.Add(this.lblAppPath);
        this.Controls.Add(this.lblAppFile);
        this.MinimumSize = new System.Drawing.Size(465, 185);
        this.Name = "ExtAppConfigSetting";
        ((System.ComponentModel.ISupportInitialize)(this.numMinWait)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numMaxWait)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    #endregion

    }
}
