using System.Windows.Forms;


namespace Ixvivel.RdpManager.Forms
{
    partial class frmSingleItem
    {
        private System.ComponentModel.IContainer components;
        private GroupBox grpDetails;
        private GroupBox grpConType;
        private TabControl tabCtrlDetails;
        private TabPage tabGeneral;
        private TabPage tabSettings;
        private TabPage tabCredentials;
        private TabPage tabAdditional;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView dgvAdditional;
        private Button btnSave;
        private Button btnCancel;
        private ColorDialog dlgChooseColor;
        private Button btnChooseColor;
        private BindingSource bsAdditional;
        private Label lblNoSettings;
        private Label lblNoCredentials;
        private SplitContainer connSplit;
        private GroupBox grpCredentials;
        private GroupBox grpSettings;
        private ComboBox cmbSettings;
        private RadioButton radSettGroup;
        private RadioButton radSettOwn;
        private RadioButton radSettInherit;
        private RadioButton radCredGroup;
        private RadioButton radCredOwn;
        private RadioButton radCredInherit;
        private ComboBox cmbCreds;
        private Button btnChooseIcon;
        private ListView lvConnections;
        private ImageList ilConnections;
        private TabPage tabExternalApps;
        private SplitContainer splitExternalApps;
        private GroupBox grpAppsBefore;
        private GroupBox grpAppsAfter;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView dgvAppsBefore;
        private Button btnDelAppBefore;
        private Button btnAddAppBefore;
        private ComboBox cmbAppBefore;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView dgvAppsAfter;
        private Button btnDelAppAfter;
        private Button btnAddAppAfter;
        private ComboBox cmbAppsAfter;
        private TabPage tabDescription;
        private DevComponents.DotNetBar.Controls.TextBoxX txtMac;
        private DevComponents.DotNetBar.LabelX lblAdditional;
        private DevComponents.DotNetBar.LabelX lblMac;
        private Button btnGetMac;
        private Button btnAddAdditional;
        private Button btnDelAdditional;
        private RdpCommon.Controls.RtfEditor txtDescriptionCtrl;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSingleItem));
            this.connSplit = new System.Windows.Forms.SplitContainer();
            this.grpSettings = new System.Windows.Forms.GroupBox();
            this.radSettGroup = new System.Windows.Forms.RadioButton();
            this.radSettOwn = new System.Windows.Forms.RadioButton();
            this.radSettInherit = new System.Windows.Forms.RadioButton();
            this.cmbSettings = new System.Windows.Forms.ComboBox();
            this.grpCredentials = new System.Windows.Forms.GroupBox();
            this.radCredGroup = new System.Windows.Forms.RadioButton();
            this.radCredOwn = new System.Windows.Forms.RadioButton();
            this.radCredInherit = new System.Windows.Forms.RadioButton();
            this.cmbCreds = new System.Windows.Forms.ComboBox();
            this.splitExternalApps = new System.Windows.Forms.SplitContainer();
            this.grpAppsBefore = new System.Windows.Forms.GroupBox();
            this.dgvAppsBefore = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.btnDelAppBefore = new System.Windows.Forms.Button();
            this.btnAddAppBefore = new System.Windows.Forms.Button();
            this.cmbAppBefore = new System.Windows.Forms.ComboBox();
            this.grpAppsAfter = new System.Windows.Forms.GroupBox();
            this.dgvAppsAfter = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.btnDelAppAfter = new System.Windows.Forms.Button();
            this.btnAddAppAfter = new System.Windows.Forms.Button();
            this.cmbAppsAfter = new System.Windows.Forms.ComboBox();
            this.grpDetails = new System.Windows.Forms.GroupBox();
            this.tabCtrlDetails = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.tabSettings = new System.Windows.Forms.TabPage();
            this.lblNoSettings = new System.Windows.Forms.Label();
            this.tabCredentials = new System.Windows.Forms.TabPage();
            this.lblNoCredentials = new System.Windows.Forms.Label();
            this.tabAdditional = new System.Windows.Forms.TabPage();
            this.btnGetMac = new System.Windows.Forms.Button();
            this.txtMac = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblAdditional = new DevComponents.DotNetBar.LabelX();
            this.lblMac = new DevComponents.DotNetBar.LabelX();
            this.dgvAdditional = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.btnAddAdditional = new System.Windows.Forms.Button();
            this.btnDelAdditional = new System.Windows.Forms.Button();
            this.tabExternalApps = new System.Windows.Forms.TabPage();
            this.tabDescription = new System.Windows.Forms.TabPage();
            this.grpConType = new System.Windows.Forms.GroupBox();
            this.lvConnections = new System.Windows.Forms.ListView();
            this.ilConnections = new System.Windows.Forms.ImageList(this.components);
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dlgChooseColor = new System.Windows.Forms.ColorDialog();
            this.btnChooseColor = new System.Windows.Forms.Button();
            this.bsAdditional = new System.Windows.Forms.BindingSource(this.components);
            this.btnChooseIcon = new System.Windows.Forms.Button();
            this.txtDescriptionCtrl = new Ixvivel.RdpManager.RdpCommon.Controls.RtfEditor();
            ((System.ComponentModel.ISupportInitialize)(this.connSplit)).BeginInit();
            this.connSplit.Panel2.SuspendLayout();
            this.connSplit.SuspendLayout();
            this.grpSettings.SuspendLayout();
            this.grpCredentials.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitExternalApps)).BeginInit();
            this.splitExternalApps.Panel1.SuspendLayout();
            this.splitExternalApps.Panel2.SuspendLayout();
            this.splitExternalApps.SuspendLayout();
            this.grpAppsBefore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAppsBefore)).BeginInit();
            this.grpAppsAfter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAppsAfter)).BeginInit();
            this.grpDetails.SuspendLayout();
            this.tabCtrlDetails.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tabSettings.SuspendLayout();
            this.tabCredentials.SuspendLayout();
            this.tabAdditional.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAdditional)).BeginInit();
            this.tabExternalApps.SuspendLayout();
            this.tabDescription.SuspendLayout();
            this.grpConType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsAdditional)).BeginInit();
            this.SuspendLayout();
            // 
            // connSplit
            // 
            resources.ApplyResources(this.connSplit, "connSplit");
            this.connSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.connSplit.Name = "connSplit";
            // 
            // connSplit.Panel2
            // 
            resources.ApplyResources(this.connSplit.Panel2, "connSplit.Panel2");
            this.connSplit.Panel2.Controls.Add(this.grpSettings);
            this.connSplit.Panel2.Controls.Add(this.grpCredentials);
            // 
            // grpSettings
            // 
            this.grpSettings.Controls.Add(this.radSettGroup);
            this.grpSettings.Controls.Add(this.radSettOwn);
            this.grpSettings.Controls.Add(this.radSettInherit);
            this.grpSettings.Controls.Add(this.cmbSettings);
            resources.ApplyResources(this.grpSettings, "grpSettings");
            this.grpSettings.Name = "grpSettings";
            this.grpSettings.TabStop = false;
            // 
            // radSettGroup
            // 
            resources.ApplyResources(this.radSettGroup, "radSettGroup");
            this.radSettGroup.Name = "radSettGroup";
            this.radSettGroup.UseVisualStyleBackColor = true;
            this.radSettGroup.CheckedChanged += new System.EventHandler(this.RadSettGroupCheckedChanged);
            // 
            // radSettOwn
            // 
            resources.ApplyResources(this.radSettOwn, "radSettOwn");
            this.radSettOwn.Name = "radSettOwn";
            this.radSettOwn.UseVisualStyleBackColor = true;
            this.radSettOwn.CheckedChanged += new System.EventHandler(this.RadSettGroupCheckedChanged);
            // 
            // radSettInherit
            // 
            resources.ApplyResources(this.radSettInherit, "radSettInherit");
            this.radSettInherit.Checked = true;
            this.radSettInherit.Name = "radSettInherit";
            this.radSettInherit.TabStop = true;
            this.radSettInherit.UseVisualStyleBackColor = true;
            this.radSettInherit.CheckedChanged += new System.EventHandler(this.RadSettGroupCheckedChanged);
            // 
            // cmbSettings
            // 
            this.cmbSettings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbSettings, "cmbSettings");
            this.cmbSettings.FormattingEnabled = true;
            this.cmbSettings.Name = "cmbSettings";
            // 
            // grpCredentials
            // 
            this.grpCredentials.Controls.Add(this.radCredGroup);
            this.grpCredentials.Controls.Add(this.radCredOwn);
            this.grpCredentials.Controls.Add(this.radCredInherit);
            this.grpCredentials.Controls.Add(this.cmbCreds);
            resources.ApplyResources(this.grpCredentials, "grpCredentials");
            this.grpCredentials.Name = "grpCredentials";
            this.grpCredentials.TabStop = false;
            // 
            // radCredGroup
            // 
            resources.ApplyResources(this.radCredGroup, "radCredGroup");
            this.radCredGroup.Name = "radCredGroup";
            this.radCredGroup.UseVisualStyleBackColor = true;
            this.radCredGroup.CheckedChanged += new System.EventHandler(this.RadCredGroupCheckedChanged);
            // 
            // radCredOwn
            // 
            resources.ApplyResources(this.radCredOwn, "radCredOwn");
            this.radCredOwn.Name = "radCredOwn";
            this.radCredOwn.UseVisualStyleBackColor = true;
            this.radCredOwn.CheckedChanged += new System.EventHandler(this.RadCredGroupCheckedChanged);
            // 
            // radCredInherit
            // 
            resources.ApplyResources(this.radCredInherit, "radCredInherit");
            this.radCredInherit.Checked = true;
            this.radCredInherit.Name = "radCredInherit";
            this.radCredInherit.TabStop = true;
            this.radCredInherit.UseVisualStyleBackColor = true;
            this.radCredInherit.CheckedChanged += new System.EventHandler(this.RadCredGroupCheckedChanged);
            // 
            // cmbCreds
            // 
            this.cmbCreds.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbCreds, "cmbCreds");
            this.cmbCreds.FormattingEnabled = true;
            this.cmbCreds.Name = "cmbCreds";
            // 
            // splitExternalApps
            // 
            resources.ApplyResources(this.splitExternalApps, "splitExternalApps");
            this.splitExternalApps.Name = "splitExternalApps";
            // 
            // splitExternalApps.Panel1
            // 
            this.splitExternalApps.Panel1.Controls.Add(this.grpAppsBefore);
            // 
            // splitExternalApps.Panel2
            // 
            this.splitExternalApps.Panel2.Controls.Add(this.grpAppsAfter);
            // 
            // grpAppsBefore
            // 
            resources.ApplyResources(this.grpAppsBefore, "grpAppsBefore");
            this.grpAppsBefore.Controls.Add(this.dgvAppsBefore);
            this.grpAppsBefore.Controls.Add(this.btnDelAppBefore);
            this.grpAppsBefore.Controls.Add(this.btnAddAppBefore);
            this.grpAppsBefore.Controls.Add(this.cmbAppBefore);
            this.grpAppsBefore.Name = "grpAppsBefore";
            this.grpAppsBefore.TabStop = false;
            // 
            // dgvAppsBefore
            // 
            this.dgvAppsBefore.AllowUserToAddRows = false;
            this.dgvAppsBefore.AllowUserToDeleteRows = false;
            this.dgvAppsBefore.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvAppsBefore, "dgvAppsBefore");
            this.dgvAppsBefore.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAppsBefore.Name = "dgvAppsBefore";
            this.dgvAppsBefore.ReadOnly = true;
            this.dgvAppsBefore.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // btnDelAppBefore
            // 
            resources.ApplyResources(this.btnDelAppBefore, "btnDelAppBefore");
            this.btnDelAppBefore.Name = "btnDelAppBefore";
            this.btnDelAppBefore.UseVisualStyleBackColor = true;
            this.btnDelAppBefore.Click += new System.EventHandler(this.btnDelAppBefore_Click);
            // 
            // btnAddAppBefore
            // 
            resources.ApplyResources(this.btnAddAppBefore, "btnAddAppBefore");
            this.btnAddAppBefore.Name = "btnAddAppBefore";
            this.btnAddAppBefore.UseVisualStyleBackColor = true;
            this.btnAddAppBefore.Click += new System.EventHandler(this.btnAddAppBefore_Click);
            // 
            // cmbAppBefore
            // 
            resources.ApplyResources(this.cmbAppBefore, "cmbAppBefore");
            this.cmbAppBefore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAppBefore.FormattingEnabled = true;
            this.cmbAppBefore.Name = "cmbAppBefore";
            // 
            // grpAppsAfter
            // 
            resources.ApplyResources(this.grpAppsAfter, "grpAppsAfter");
            this.grpAppsAfter.Controls.Add(this.dgvAppsAfter);
            this.grpAppsAfter.Controls.Add(this.btnDelAppAfter);
            this.grpAppsAfter.Controls.Add(this.btnAddAppAfter);
            this.grpAppsAfter.Controls.Add(this.cmbAppsAfter);
            this.grpAppsAfter.Name = "grpAppsAfter";
            this.grpAppsAfter.TabStop = false;
            // 
            // dgvAppsAfter
            // 
            this.dgvAppsAfter.AllowUserToAddRows = false;
            this.dgvAppsAfter.AllowUserToDeleteRows = false;
            this.dgvAppsAfter.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvAppsAfter, "dgvAppsAfter");
            this.dgvAppsAfter.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAppsAfter.Name = "dgvAppsAfter";
            this.dgvAppsAfter.ReadOnly = true;
            this.dgvAppsAfter.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // btnDelAppAfter
            // 
            resources.ApplyResources(this.btnDelAppAfter, "btnDelAppAfter");
            this.btnDelAppAfter.Name = "btnDelAppAfter";
            this.btnDelAppAfter.UseVisualStyleBackColor = true;
            this.btnDelAppAfter.Click += new System.EventHandler(this.btnDelAppAfter_Click);
            // 
            // btnAddAppAfter
            // 
            resources.ApplyResources(this.btnAddAppAfter, "btnAddAppAfter");
            this.btnAddAppAfter.Name = "btnAddAppAfter";
            this.btnAddAppAfter.UseVisualStyleBackColor = true;
            this.btnAddAppAfter.Click += new System.EventHandler(this.btnAddAppAfter_Click);
            // 
            // cmbAppsAfter
            // 
            resources.ApplyResources(this.cmbAppsAfter, "cmbAppsAfter");
            this.cmbAppsAfter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAppsAfter.FormattingEnabled = true;
            this.cmbAppsAfter.Name = "cmbAppsAfter";
            // 
            // grpDetails
            // 
            resources.ApplyResources(this.grpDetails, "grpDetails");
            this.grpDetails.Controls.Add(this.tabCtrlDetails);
            this.grpDetails.Name = "grpDetails";
            this.grpDetails.TabStop = false;
            // 
            // tabCtrlDetails
            // 
            this.tabCtrlDetails.Controls.Add(this.tabGeneral);
            this.tabCtrlDetails.Controls.Add(this.tabSettings);
            this.tabCtrlDetails.Controls.Add(this.tabCredentials);
            this.tabCtrlDetails.Controls.Add(this.tabAdditional);
            this.tabCtrlDetails.Controls.Add(this.tabExternalApps);
            this.tabCtrlDetails.Controls.Add(this.tabDescription);
            resources.ApplyResources(this.tabCtrlDetails, "tabCtrlDetails");
            this.tabCtrlDetails.Name = "tabCtrlDetails";
            this.tabCtrlDetails.SelectedIndex = 0;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.connSplit);
            resources.ApplyResources(this.tabGeneral, "tabGeneral");
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // tabSettings
            // 
            this.tabSettings.Controls.Add(this.lblNoSettings);
            resources.ApplyResources(this.tabSettings, "tabSettings");
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.UseVisualStyleBackColor = true;
            // 
            // lblNoSettings
            // 
            resources.ApplyResources(this.lblNoSettings, "lblNoSettings");
            this.lblNoSettings.Name = "lblNoSettings";
            // 
            // tabCredentials
            // 
            this.tabCredentials.Controls.Add(this.lblNoCredentials);
            resources.ApplyResources(this.tabCredentials, "tabCredentials");
            this.tabCredentials.Name = "tabCredentials";
            this.tabCredentials.UseVisualStyleBackColor = true;
            // 
            // lblNoCredentials
            // 
            resources.ApplyResources(this.lblNoCredentials, "lblNoCredentials");
            this.lblNoCredentials.Name = "lblNoCredentials";
            // 
            // tabAdditional
            // 
            this.tabAdditional.Controls.Add(this.btnGetMac);
            this.tabAdditional.Controls.Add(this.txtMac);
            this.tabAdditional.Controls.Add(this.lblAdditional);
            this.tabAdditional.Controls.Add(this.lblMac);
            this.tabAdditional.Controls.Add(this.dgvAdditional);
            this.tabAdditional.Controls.Add(this.btnAddAdditional);
            this.tabAdditional.Controls.Add(this.btnDelAdditional);
            resources.ApplyResources(this.tabAdditional, "tabAdditional");
            this.tabAdditional.Name = "tabAdditional";
            this.tabAdditional.UseVisualStyleBackColor = true;
            // 
            // btnGetMac
            // 
            resources.ApplyResources(this.btnGetMac, "btnGetMac");
            this.btnGetMac.Name = "btnGetMac";
            this.btnGetMac.UseVisualStyleBackColor = true;
            this.btnGetMac.Click += new System.EventHandler(this.btnGetMac_Click);
            // 
            // txtMac
            // 
            resources.ApplyResources(this.txtMac, "txtMac");
            // 
            // 
            // 
            this.txtMac.Border.Class = "TextBoxBorder";
            this.txtMac.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtMac.Name = "txtMac";
            this.txtMac.PreventEnterBeep = true;
            // 
            // lblAdditional
            // 
            resources.ApplyResources(this.lblAdditional, "lblAdditional");
            // 
            // 
            // 
            this.lblAdditional.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAdditional.Name = "lblAdditional";
            // 
            // lblMac
            // 
            resources.ApplyResources(this.lblMac, "lblMac");
            // 
            // 
            // 
            this.lblMac.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMac.Name = "lblMac";
            // 
            // dgvAdditional
            // 
            this.dgvAdditional.AllowUserToAddRows = false;
            this.dgvAdditional.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvAdditional, "dgvAdditional");
            this.dgvAdditional.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAdditional.Name = "dgvAdditional";
            this.dgvAdditional.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // btnAddAdditional
            // 
            resources.ApplyResources(this.btnAddAdditional, "btnAddAdditional");
            this.btnAddAdditional.Name = "btnAddAdditional";
            this.btnAddAdditional.UseVisualStyleBackColor = true;
            this.btnAddAdditional.Click += new System.EventHandler(this.BtnAddAdditionalClick);
            // 
            // btnDelAdditional
            // 
            resources.ApplyResources(this.btnDelAdditional, "btnDelAdditional");
            this.btnDelAdditional.Name = "btnDelAdditional";
            this.btnDelAdditional.UseVisualStyleBackColor = true;
            this.btnDelAdditional.Click += new System.EventHandler(this.BtnDelAdditionalClick);
            // 
            // tabExternalApps
            // 
            this.tabExternalApps.Controls.Add(this.splitExternalApps);
            resources.ApplyResources(this.tabExternalApps, "tabExternalApps");
            this.tabExternalApps.Name = "tabExternalApps";
            this.tabExternalApps.UseVisualStyleBackColor = true;
            // 
            // tabDescription
            // 
            this.tabDescription.Controls.Add(this.txtDescriptionCtrl);
            resources.ApplyResources(this.tabDescription, "tabDescription");
            this.tabDescription.Name = "tabDescription";
            this.tabDescription.UseVisualStyleBackColor = true;
            // 
            // grpConType
            // 
            resources.ApplyResources(this.grpConType, "grpConType");
            this.grpConType.Controls.Add(this.lvConnections);
            this.grpConType.Name = "grpConType";
            this.grpConType.TabStop = false;
            // 
            // lvConnections
            // 
            resources.ApplyResources(this.lvConnections, "lvConnections");
            this.lvConnections.HideSelection = false;
            this.lvConnections.LargeImageList = this.ilConnections;
            this.lvConnections.MultiSelect = false;
            this.lvConnections.Name = "lvConnections";
            this.lvConnections.SmallImageList = this.ilConnections;
            this.lvConnections.UseCompatibleStateImageBehavior = false;
            this.lvConnections.View = System.Windows.Forms.View.Tile;
            this.lvConnections.SelectedIndexChanged += new System.EventHandler(this.LvConnectionsSelectedIndexChanged);
            // 
            // ilConnections
            // 
            this.ilConnections.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.ilConnections, "ilConnections");
            this.ilConnections.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnChooseColor
            // 
            resources.ApplyResources(this.btnChooseColor, "btnChooseColor");
            this.btnChooseColor.Name = "btnChooseColor";
            this.btnChooseColor.UseVisualStyleBackColor = true;
            this.btnChooseColor.Click += new System.EventHandler(this.BtnChooseColorClick);
            // 
            // btnChooseIcon
            // 
            resources.ApplyResources(this.btnChooseIcon, "btnChooseIcon");
            this.btnChooseIcon.Name = "btnChooseIcon";
            this.btnChooseIcon.UseVisualStyleBackColor = true;
            this.btnChooseIcon.Click += new System.EventHandler(this.BtnChooseIconClick);
            // 
            // txtDescriptionCtrl
            // 
            resources.ApplyResources(this.txtDescriptionCtrl, "txtDescriptionCtrl");
            this.txtDescriptionCtrl.Name = "txtDescriptionCtrl";
            this.txtDescriptionCtrl.PlainText = "";
            this.txtDescriptionCtrl.RtfText = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1031{\\fonttbl{\\f0\\fnil\\fcharset0 Microso" +
    "ft Sans Serif;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs17\\par\r\n}\r\n";
            // 
            // frmSingleItem
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnChooseIcon);
            this.Controls.Add(this.btnChooseColor);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.grpConType);
            this.Controls.Add(this.grpDetails);
            this.Name = "frmSingleItem";
            this.connSplit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.connSplit)).EndInit();
            this.connSplit.ResumeLayout(false);
            this.grpSettings.ResumeLayout(false);
            this.grpSettings.PerformLayout();
            this.grpCredentials.ResumeLayout(false);
            this.grpCredentials.PerformLayout();
            this.splitExternalApps.Panel1.ResumeLayout(false);
            this.splitExternalApps.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitExternalApps)).EndInit();
            this.splitExternalApps.ResumeLayout(false);
            this.grpAppsBefore.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAppsBefore)).EndInit();
            this.grpAppsAfter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAppsAfter)).EndInit();
            this.grpDetails.ResumeLayout(false);
            this.tabCtrlDetails.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabSettings.ResumeLayout(false);
            this.tabSettings.PerformLayout();
            this.tabCredentials.ResumeLayout(false);
            this.tabCredentials.PerformLayout();
            this.tabAdditional.ResumeLayout(false);
            this.tabAdditional.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAdditional)).EndInit();
            this.tabExternalApps.ResumeLayout(false);
            this.tabDescription.ResumeLayout(false);
            this.grpConType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsAdditional)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
