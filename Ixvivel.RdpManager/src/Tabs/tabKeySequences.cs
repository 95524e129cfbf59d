/*
 * A tab page for maintaining key sequences: it loads them from the database into one
 * BindingSource, which feeds both a filterable grid and the detail group's text boxes,
 * connection-type combo and restriction check box. Edit and New switch to edit mode, which unlocks
 * the details and locks the grid. Save commits the bound edits and stores the current item through
 * GuiManager, then returns to browse mode. Delete removes the current item from storage and, on
 * success, from the list. Items in a drop-down append their Tag text to the sequence field.
 */
using System;
using System.Windows.Forms;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using Ixvivel.RdpManager.Resources.Mui;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

// ReSharper disable VirtualMemberCallInContructor

namespace Ixvivel.RdpManager.Tabs
{
    public class tabKeySequences : TabBase
    {
        /// <summary>
        /// Shared by the grid and every detail binding, so the grid's selected row is the Current
        /// item that Save, Edit and Delete act on.
        /// </summary>
        private BindingSource _bsSequences;
        /// <summary>
        /// Loaded once in InitData and never reloaded here, so after saves and deletes the grid
        /// shows this in-memory list.
        /// </summary>
        private KeySequenceList _sequences;
        private readonly GuiManager _guiMgr = GuiManager.MainInstance;

        /// <summary>
        /// InitializeComponent must run first because InitDesign and InitData use the controls it
        /// creates.
        /// </summary>
        public tabKeySequences()
        {
            InitializeComponent();
            InitDesign();
            InitData();
        }

        /// <summary>
        /// These images are set in code after the designer resources have been applied, so they win
        /// over any image those resources set.
        /// </summary>
        private void InitDesign()
        {
            Icon = Icons.script_text;
            btnSave.Image = Images.accept;
            btnEdit.Image = Images.edit;
            btnNew.Image = Images.add;
            btnDelete.Image = Images.delete;
        }

        private void InitData()
        {
            var allConfigs = GuiManager.MainInstance.GetAllConfigs();

            // Collects only the configs that can restrict a sequence; an empty result leaves the
            // combo with no items.
            var typesWithSettings = new UcItems();
            foreach (var item in allConfigs)
            {
                // Only configs with a Setting are offered as connection types.
                if (item.Setting != null)
                {
                    typesWithSettings.Add(item);
                }
            }

            // ValueMember makes SelectedValue a config's ConnectionType, so a sequence whose
            // ConnectionType matches a config shows that config's DescriptionName.
            cmbConTypes.DataSource = typesWithSettings;
            cmbConTypes.DisplayMember = "DescriptionName";
            cmbConTypes.ValueMember = "ConnectionType";

            // The DataSource is set before any binding is added, so every control binds to the
            // loaded list and shares one Current position.
            _bsSequences = new BindingSource();
            _sequences = _guiMgr.GetAllKeySequencesFromDb();
            _bsSequences.DataSource = _sequences;
            dgvKeySequences.PrimaryGrid.DataSource = _bsSequences;

            // OnPropertyChanged pushes each change at once, including text appended by
            // btnAddText_Click. The name and description boxes use the default mode, so their
            // edits reach the item on validation or at EndEdit.
            txtSequence.DataBindings.Add("Text", _bsSequences, "Sequence", true, DataSourceUpdateMode.OnPropertyChanged);
            txtDescription.DataBindings.Add("Text", _bsSequences, "Description");
            txtName.DataBindings.Add("Text", _bsSequences, "Name");
            // The combo writes its selected ConnectionType value straight into the bound sequence;
            // an unrestricted sequence's Guid.Empty is no item of the combo, so its empty selection
            // goes back as Guid.Empty.
            cmbConTypes.DataBindings.Add("SelectedValue", _bsSequences, "ConnectionType", true).DataSourceNullValue = Guid.Empty;
            // Changing the bound Checked value raises CheckedChanged, which keeps the combo's
            // Enabled state in step with each row.
            chkConnectionType.DataBindings.Add("Checked", _bsSequences, "ConnectionRestricted");

            dgvKeySequences.ArrangeGrid();
            // Columns are looked up by KeySequence property name, so renaming a property breaks
            // these lookups.
            dgvKeySequences.PrimaryGrid.Columns["Id"].Visible = false;

            dgvKeySequences.PrimaryGrid.Columns["Name"].HeaderText = MainLng.columnHeadName;
            dgvKeySequences.PrimaryGrid.Columns["Description"].HeaderText = MainLng.strDescription;
            dgvKeySequences.PrimaryGrid.Columns["Sequence"].HeaderText = MainLng.strKeySequence;

            // These two properties are edited only through the combo and check box, so their grid
            // columns stay hidden.
            dgvKeySequences.PrimaryGrid.Columns["ConnectionType"].Visible = false;
            dgvKeySequences.PrimaryGrid.Columns["ConnectionRestricted"].Visible = false;
        }

        private void chkConnectionType_CheckedChanged(object sender, EventArgs e)
        {
            // The combo is usable only while the restriction box is checked. This also follows the
            // binding when the current row changes.
            cmbConTypes.Enabled = chkConnectionType.Checked;
        }

        /// <summary>
        /// Undoes every state change StartEditMode makes, so the buttons, details group and grid
        /// end up exactly as they were before editing.
        /// </summary>
        private void SaveApp()
        {
            // EndEdit pushes pending values from the bound text boxes, combo and check box into
            // the current KeySequence and commits a row added by AddNew. Reading Current before it
            // would save stale values.
            _bsSequences.EndEdit();
            var curSeq = _bsSequences.Current as KeySequence;
            if (curSeq != null)
            {
                if (!chkConnectionType.Checked)
                {
                    // An unchecked box means no restriction, stored as Guid.Empty, whatever the
                    // combo still shows.
                    curSeq.ConnectionType = Guid.Empty; // save without any restriction
                }

                // The item is stored whether it came from AddNew or from the loaded list.
                _guiMgr.SaveOrUpdateKeySequence(curSeq, true);
            }

            // The form returns to browse state even when nothing was current and nothing was
            // saved.
            grpDetails.Enabled = false;
            btnEdit.Enabled = true;
            btnNew.Enabled = true;
            btnDelete.Enabled = true;
            btnSave.Enabled = false;
            dgvKeySequences.Enabled = true;
        }

        /// <summary>
        /// Only the designer container is disposed here. The BindingSource is not added to it and
        /// is left to the base class and the garbage collector.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Designer

        /// <summary>
        /// Every item in btnAddVar's drop-down is wired to btnAddText_Click. Items set Visible =
        /// false keep the handler but cannot be clicked.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(tabKeySequences));
            this.grpOverview = new System.Windows.Forms.GroupBox();
            this.dgvKeySequences = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.grpDetails = new System.Windows.Forms.GroupBox();
            this.btnAddVar = new DevComponents.DotNetBar.ButtonX();
            this.btnReturn = new DevComponents.DotNetBar.ButtonItem();
            this.btnUsername = new DevComponents.DotNetBar.ButtonItem();
            this.btnPassword = new DevComponents.DotNetBar.ButtonItem();
            this.btnDomain = new DevComponents.DotNetBar.ButtonItem();
            this.btnTab = new DevComponents.DotNetBar.ButtonItem();
            this.btnCustomField = new DevComponents.DotNetBar.ButtonItem();
            this.btnWait = new DevComponents.DotNetBar.ButtonItem();
            this.btnCtrl = new DevComponents.DotNetBar.ButtonItem();
            this.btnAlt = new DevComponents.DotNetBar.ButtonItem();
            this.btnDel = new DevComponents.DotNetBar.ButtonItem();
            this.btnWin = new DevComponents.DotNetBar.ButtonItem();
            this.btnEnd = new DevComponents.DotNetBar.ButtonItem();
            this.btnInsert = new DevComponents.DotNetBar.ButtonItem();
            this.btnArrowLeft = new DevComponents.DotNetBar.ButtonItem();
            this.btnArrowUp = new DevComponents.DotNetBar.ButtonItem();
            this.btnArrowRight = new DevComponents.DotNetBar.ButtonItem();
            this.btnArrowDown = new DevComponents.DotNetBar.ButtonItem();
            this.btnPos1 = new DevComponents.DotNetBar.ButtonItem();
            this.lblDescription = new DevComponents.DotNetBar.LabelX();
            this.lblSequence = new DevComponents.DotNetBar.LabelX();
            this.lblName = new DevComponents.DotNetBar.LabelX();
            this.txtName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtDescription = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtSequence = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.chkConnectionType = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cmbConTypes = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.galleryContainer1 = new DevComponents.DotNetBar.GalleryContainer();
            this.grpOverview.SuspendLayout();
            this.grpDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpOverview
            // 
            resources.ApplyResources(this.grpOverview, "grpOverview");
            this.grpOverview.Controls.Add(this.dgvKeySequences);
            this.grpOverview.Name = "grpOverview";
            this.grpOverview.TabStop = false;
            // 
            // dgvKeySequences
            // 
            resources.ApplyResources(this.dgvKeySequences, "dgvKeySequences");
            this.dgvKeySequences.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.dgvKeySequences.LicenseKey = "YOUR-SUPERGRID-LICENSE-KEY";
            this.dgvKeySequences.Name = "dgvKeySequences";
            // 
            // dgvKeySequences.PrimaryGrid
            // 
            this.dgvKeySequences.PrimaryGrid.AllowEdit = false;
            this.dgvKeySequences.PrimaryGrid.AllowRowResize = true;
            this.dgvKeySequences.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.dgvKeySequences.PrimaryGrid.EnableFiltering = true;
            this.dgvKeySequences.PrimaryGrid.Filter.Visible = true;
            this.dgvKeySequences.PrimaryGrid.MultiSelect = false;
            this.dgvKeySequences.PrimaryGrid.SelectionGranularity = DevComponents.DotNetBar.SuperGrid.SelectionGranularity.Row;
            // 
            // grpDetails
            // 
            resources.ApplyResources(this.grpDetails, "grpDetails");
            this.grpDetails.Controls.Add(this.btnAddVar);
            this.grpDetails.Controls.Add(this.lblDescription);
            this.grpDetails.Controls.Add(this.lblSequence);
            this.grpDetails.Controls.Add(this.lblName);
            this.grpDetails.Controls.Add(this.txtName);
            this.grpDetails.Controls.Add(this.txtDescription);
            this.grpDetails.Controls.Add(this.txtSequence);
            this.grpDetails.Controls.Add(this.chkConnectionType);
            this.grpDetails.Controls.Add(this.cmbConTypes);
            this.grpDetails.Name = "grpDetails";
            this.grpDetails.TabStop = false;
            // 
            // btnAddVar
            // 
            this.btnAddVar.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAddVar, "btnAddVar");
            this.btnAddVar.AutoExpandOnClick = true;
            this.btnAddVar.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnAddVar.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnAddVar.Name = "btnAddVar";
            this.btnAddVar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAddVar.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnReturn,
            this.btnUsername,
            this.btnPassword,
            this.btnDomain,
            this.btnTab,
            this.btnCustomField,
            this.btnWait,
            this.btnCtrl,
            this.btnAlt,
            this.btnDel,
            this.btnWin,
            this.btnEnd,
            this.btnInsert,
            this.btnArrowLeft,
            this.btnArrowUp,
            this.btnArrowRight,
            this.btnArrowDown,
            this.btnPos1});
            // 
            // btnReturn
            // 
            this.btnReturn.GlobalItem = false;
            this.btnReturn.Name = "btnReturn";
            resources.ApplyResources(this.btnReturn, "btnReturn");
            this.btnReturn.Click += new System.EventHandler(this.btnAddText_Click);
            // 
            // btnUsername
            // 
            this.btnUsername.Name = "btnUsername";
            resources.ApplyResources(this.btnUsername, "btnUsername");
            this.btnUsername.Click += new System.EventHandler(this.btnAddText_Click);
            // 
            // btnPassword
            // 
            this.btnPassword.GlobalItem = false;
            this.btnPassword.Name = "btnPassword";
            resources.ApplyResources(this.btnPassword, "btnPassword");
            this.btnPassword.Click += new System.EventHandler(this.btnAddText_Click);
            // 
            // btnDomain
            // 
            this.btnDomain.Name = "btnDomain";
            resources.ApplyResources(this.btnDomain, "btnDomain");
            this.btnDomain.Click += new System.EventHandler(this.btnAddText_Click);
            // 
            // btnTab
            // 
            this.btnTab.GlobalItem = false;
            this.btnTab.Name = "btnTab";
            resources.ApplyResources(this.btnTab, "btnTab");
            this.btnTab.Click += new System.EventHandler(this.btnAddText_Click);
            // 
            // btnCustomField
            // 
            this.btnCustomField.Name = "btnCustomField";
            resources.ApplyResources(this.btnCustomField, "btnCustomField");
            this.btnCustomField.Click += new System.EventHandler(this.btnAddText_Click);
            // 
            // btnWait
            // 
            this.btnWait.GlobalItem = false;
            this.btnWait.Name = "btnWait";
            resources.ApplyResources(this.btnWait, "btnWait");
            this.btnWait.Click += new System.EventHandler(this.btnAddText_Click);
            // 
            // btnCtrl
            // 
            this.btnCtrl.Name = "btnCtrl";
            resources.ApplyResources(this.btnCtrl, "btnCtrl");
            this.btnCtrl.Click += new System.EventHandler(this.btnAddText_Click);
            // 
            // btnAlt
            // 
            this.btnAlt.Name = "btnAlt";
            resources.ApplyResources(this.btnAlt, "btnAlt");
            this.btnAlt.Click += new System.EventHandler(this.btnAddText_Click);
            // 
            // btnDel
            // 
            this.btnDel.Name = "btnDel";
            resources.ApplyResources(this.btnDel, "btnDel");
            this.btnDel.Click += new System.EventHandler(this.btnAddText_Click);
            // 
            // btnWin
            // 
            this.btnWin.Name = "btnWin";
            resources.ApplyResources(this.btnWin, "btnWin");
            this.btnWin.Visible = false;
            this.btnWin.Click += new System.EventHandler(this.btnAddText_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.Name = "btnEnd";
            resources.ApplyResources(this.btnEnd, "btnEnd");
            this.btnEnd.Visible = false;
            this.btnEnd.Click += new System.EventHandler(this.btnAddText_Click);
            // 
            // btnInsert
            // 
            this.btnInsert.Name = "btnInsert";
            resources.ApplyResources(this.btnInsert, "btnInsert");
            this.btnInsert.Click += new System.EventHandler(this.btnAddText_Click);
            // 
            // btnArrowLeft
            // 
            this.btnArrowLeft.Name = "btnArrowLeft";
            resources.ApplyResources(this.btnArrowLeft, "btnArrowLeft");
            this.btnArrowLeft.Visible = false;
            this.btnArrowLeft.Click += new System.EventHandler(this.btnAddText_Click);
            // 
            // btnArrowUp
            // 
            this.btnArrowUp.Name = "btnArrowUp";
            resources.ApplyResources(this.btnArrowUp, "btnArrowUp");
            this.btnArrowUp.Visible = false;
            this.btnArrowUp.Click += new System.EventHandler(this.btnAddText_Click);
            // 
            // btnArrowRight
            // 
            this.btnArrowRight.Name = "btnArrowRight";
            resources.ApplyResources(this.btnArrowRight, "btnArrowRight");
            this.btnArrowRight.Visible = false;
            this.btnArrowRight.Click += new System.EventHandler(this.btnAddText_Click);
            // 
            // btnArrowDown
            // 
            this.btnArrowDown.Name = "btnArrowDown";
            resources.ApplyResources(this.btnArrowDown, "btnArrowDown");
            this.btnArrowDown.Visible = false;
            this.btnArrowDown.Click += new System.EventHandler(this.btnAddText_Click);
            // 
            // btnPos1
            // 
            this.btnPos1.GlobalItem = false;
            this.btnPos1.Name = "btnPos1";
            resources.ApplyResources(this.btnPos1, "btnPos1");
            this.btnPos1.Visible = false;
            this.btnPos1.Click += new System.EventHandler(this.btnAddText_Click);
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDescription.Name = "lblDescription";
            // 
            // lblSequence
            // 
            resources.ApplyResources(this.lblSequence, "lblSequence");
            this.lblSequence.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSequence.Name = "lblSequence";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblName.Name = "lblName";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Border.Class = "TextBoxBorder";
            this.txtName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtName.Name = "txtName";
            this.txtName.PreventEnterBeep = true;
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Border.Class = "TextBoxBorder";
            this.txtDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.PreventEnterBeep = true;
            // 
            // txtSequence
            // 
            resources.ApplyResources(this.txtSequence, "txtSequence");
            this.txtSequence.Border.Class = "TextBoxBorder";
            this.txtSequence.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtSequence.Name = "txtSequence";
            this.txtSequence.PreventEnterBeep = true;
            // 
            // chkConnectionType
            // 
            resources.ApplyResources(this.chkConnectionType, "chkConnectionType");
            this.chkConnectionType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkConnectionType.Name = "chkConnectionType";
            this.chkConnectionType.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.chkConnectionType.CheckedChanged += new System.EventHandler(this.chkConnectionType_CheckedChanged);
            // 
            // cmbConTypes
            // 
            resources.ApplyResources(this.cmbConTypes, "cmbConTypes");
            this.cmbConTypes.DisplayMember = "Text";
            this.cmbConTypes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbConTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConTypes.FormattingEnabled = true;
            this.cmbConTypes.Name = "cmbConTypes";
            this.cmbConTypes.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.Name = "btnNew";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // galleryContainer1
            // 
            this.galleryContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.galleryContainer1.EnableGalleryPopup = false;
            this.galleryContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.galleryContainer1.MinimumSize = new System.Drawing.Size(150, 200);
            this.galleryContainer1.MultiLine = false;
            this.galleryContainer1.Name = "galleryContainer1";
            this.galleryContainer1.PopupUsesStandardScrollbars = false;
            this.galleryContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tabKeySequences
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.grpDetails);
            this.Controls.Add(this.grpOverview);
            this.Name = "tabKeySequences";
            this.grpOverview.ResumeLayout(false);
            this.grpDetails.ResumeLayout(false);
            this.grpDetails.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Variables

        private System.ComponentModel.IContainer components;
        private GroupBox grpOverview;
        private GroupBox grpDetails;
        private ComboBoxEx cmbConTypes;
        private CheckBoxX chkConnectionType;
        private LabelX lblDescription;
        private LabelX lblSequence;
        private LabelX lblName;
        private TextBoxX txtName;
        private TextBoxX txtDescription;
        private TextBoxX txtSequence;
        private Button btnDelete;
        private Button btnNew;
        private Button btnEdit;
        private Button btnSave;
        private SuperGridControl dgvKeySequences;
        private GalleryContainer galleryContainer1;
        private ButtonX btnAddVar;
        private ButtonItem btnReturn;
        private ButtonItem btnPassword;
        private ButtonItem btnUsername;
        private ButtonItem btnDomain;
        private ButtonItem btnCustomField;
        private ButtonItem btnWait;
        private ButtonItem btnTab;
        private ButtonItem btnCtrl;
        private ButtonItem btnAlt;
        private ButtonItem btnDel;
        private ButtonItem btnWin;
        private ButtonItem btnEnd;
        private ButtonItem btnInsert;
        private ButtonItem btnArrowLeft;
        private ButtonItem btnArrowUp;
        private ButtonItem btnArrowRight;
        private ButtonItem btnArrowDown;
        private ButtonItem btnPos1;

        #endregion

        #region Methods

        /// <summary>
        /// A null Current, for example in an empty list, makes this do nothing.
        /// </summary>
        private void DeleteApp()
        {
            var deleteSequence = _bsSequences.Current as KeySequence;
            if (deleteSequence == null)
            {
                return;
            }

            // The row leaves the list only when the removal reports success, so a refused or
            // failed delete keeps it visible.
            var result = _guiMgr.RemoveKeySequence(deleteSequence, true, true);
            if (result)
            {
                _bsSequences.RemoveCurrent();
            }
        }

        /// <summary>
        /// Called by both Edit and New. SaveApp is the only way shown back to browse mode, since
        /// nothing here cancels an edit.
        /// </summary>
        private void StartEditMode()
        {
            // Without a current item there is nothing bound to edit, so the form stays in browse
            // state.
            if (_bsSequences.Current == null)
            {
                return;
            }

            grpDetails.Enabled = true;
            btnEdit.Enabled = false;
            btnNew.Enabled = false;
            btnDelete.Enabled = false;
            btnSave.Enabled = true;
            // Locking the grid keeps the current row fixed while the bound detail fields are
            // edited, so Save writes the same item that editing started on.
            dgvKeySequences.Enabled = false;
        }

        #endregion

        #region Events

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveApp();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            StartEditMode();
        }

        /// <summary>
        /// On an empty list this adds the first row, so StartEditMode always finds a Current item.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            // AddNew appends a blank KeySequence; moving the position to it (Mono's BindingSource
            // does not) switches the detail fields to it before editing starts.
            _bsSequences.Position = _bsSequences.IndexOf(_bsSequences.AddNew());
            StartEditMode();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DeleteApp();
        }

        /// <summary>
        /// btnAddVar sits inside grpDetails, which is disabled outside edit mode, so appends happen
        /// only while an item is being edited. The binding then writes the new text to that item
        /// straight away.
        /// </summary>
        private void btnAddText_Click(object sender, EventArgs e)
        {
            var item = sender as ButtonItem;
            if (item != null)
            {
                // The button's Tag text is appended at the end of the sequence, not at the caret.
                // A null Tag appends nothing.
                txtSequence.Text += item.Tag?.ToString();
            }
        }
        #endregion
    }
}
