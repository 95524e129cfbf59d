/*
 * Shows every icon returned by GuiManager.GetAllIcons in a list and lets the user pick one, add
 * one from an image file, delete one, or rename one. A rename is only stored when the selection
 * moves, when the user confirms, or when the user double-clicks an item. SelectedIcon and
 * _iconTxtChanged are the state these steps share. InitializeComponent must run before InitForm
 * and InitDesign because both of them use the controls it creates.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixvivel.Common.FormsEx;
using Ixvivel.Common.SystemEx;
using Ixvivel.RdpManager.Components;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using Ixvivel.RdpManager.Resources.Mui;

#endregion

namespace Ixvivel.RdpManager.Forms
{
    public class frmIcons : FormBase
    {
        #region Private Fields

        /// <summary>
        /// Shared controller that loads, saves and removes icons for this dialog.
        /// </summary>
        private readonly GuiManager _gui = GuiManager.MainInstance;
        /// <summary>
        /// Set by every description text change, including changes made in code, and cleared only
        /// after a successful save or after a new selection's name is loaded.
        /// </summary>
        private bool _iconTxtChanged;
        /// <summary>
        /// Images are keyed by the icon Id string, so each list item finds its picture through
        /// ImageKey.
        /// </summary>
        private ImageList _listImages;

        private IContainer components;
        private ListView listIcons;
        private Button btnCancel;
        private Button btnAdd;
        private Button btnOk;
        private Button btnRemove;
        private TextBox txtDescription;
        private Label lblDescription;
        private OpenFileDialog openIconDialog;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// On OK this holds the chosen icon; Cancel sets it to null.
        /// </summary>
        public IconBase SelectedIcon { get; set; }

        #endregion Public Properties

        #region Public Constructors

        public frmIcons()
        {
            InitializeComponent();
            InitForm();
            InitDesign();
        }

        /// <summary>
        /// If the user confirms without clicking any item, the preset icon is what the caller gets
        /// back.
        /// </summary>
        public frmIcons(IconBase selectedIcon)
        {
            SelectedIcon = selectedIcon;
            InitializeComponent();
            InitForm();
            InitDesign();
        }

        #endregion Public Constructors

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion Protected Methods

        #region Private Methods

        private void InitDesign()
        {
            btnAdd.Image = Images.add;
            btnCancel.Image = Images.cancel;
            btnOk.Image = Images.accept;
            btnRemove.Image = Images.delete;

            Icon = Icons.images;

            openIconDialog.Filter = string.Format("{0} (*.bmp;*.jpg;*.jpeg;*.gif;*.tif;*.png)|*.bmp;*.jpg;*.jpeg;*.gif;*.tif;*.png|Bitmaps (*.bmp)|*.bmp|GIFs (*.gif)|*.gif|JPEGs (*.jpg)|*.jpg;*.jpeg|TIFs (*.tif)|*.tif|PNGs (*.png)|*.png", MainLng.strAllImageFormats);


        }

        private void InitForm()
        {
            _listImages = new ImageList();

            var icons = _gui.GetAllIcons();

            // One image list backs the large, small and state views, so the picture appears
            // whichever view is active.
            listIcons.LargeImageList = _listImages;
            listIcons.SmallImageList = _listImages;
            listIcons.StateImageList = _listImages;

            foreach (var objIcon in icons)
            {
                _listImages.Images.Add(objIcon.Id.ToString(), objIcon.Value);

                var objListItem = new ListViewItem
                {
                    Text = objIcon.Name,
                    Tag = objIcon,
                    ImageKey = objIcon.Id.ToString()
                };

                listIcons.Items.Add(objListItem);
            }
        }

        private void RemoveIcon()
        {
            // Does nothing when no item is selected.
            if (listIcons.SelectedItems.Count < 1)
                return;

            var objIcon = listIcons.SelectedItems[0].Tag as IconBase;
            // Items whose Tag is not an IconBase are left alone.
            if (objIcon == null) return;
            if (
                MessageBoxEx.Show(this, MainLng.msgBoxDelIconBody, MainLng.msgBoxDelIconTitle, MainLng.msgBoxDelIconMsg,
					MessageBoxButtons.YesNo, MessageBoxExIcon.None) != DialogResult.Yes) return;
			// The list item is removed only when the controller reports success, so a failed
			// delete leaves the icon visible.
			if (_gui.RemoveIconById(objIcon, true) == false) return;
            listIcons.SelectedItems[0].Remove();
        }

        private void ChangeDescription()
        {
            // Renames the list item as the user types, but the stored icon changes only in
            // SaveIconChanges.
            if (listIcons.SelectedItems.Count > 0)
                listIcons.SelectedItems[0].Text = txtDescription.Text;
            _iconTxtChanged = true;
        }

        private void SaveIconChanges()
        {
            // Nothing is stored unless the text changed and an icon is selected.
            if (_iconTxtChanged == false || SelectedIcon == null) return;
            SelectedIcon.Name = txtDescription.Text;
            // An empty Guid means the save failed; the flag stays set, so the next call tries the
            // save again.
            if (_gui.SaveOrUpdateIcon(SelectedIcon, true) == Guid.Empty)
            {
                MessageBoxEx.Show(this, MainLng.msgBoxIconSaveFailedBody, MainLng.msgBoxIconSaveFailedTitle,
                    MainLng.msgBoxIconSaveFailedMsg, MessageBoxButtons.OK,
                    MessageBoxExIcon.Error);
                return;
            }
            _iconTxtChanged = false;
        }

        private void ChangeSelectedIcon()
        {
            // The pending rename must be saved first, because it belongs to the previous
            // SelectedIcon, which the next lines replace.
            SaveIconChanges();
            if (listIcons.SelectedItems.Count > 0)
            {
                SelectedIcon = listIcons.SelectedItems[0].Tag as IconBase;
                if (SelectedIcon != null)
                {
                    txtDescription.Text = SelectedIcon.Name;
                    // Setting the text above fires TextChanged and sets the flag, so the flag is
                    // cleared here; otherwise every selection would count as an edit.
                    _iconTxtChanged = false;
                    // System icons cannot be renamed or deleted.
                    txtDescription.Enabled = !SelectedIcon.System;
                    btnRemove.Enabled = !SelectedIcon.System;
                }
            }
            else
                SelectedIcon = null;
        }

        private void AddIcon()
        {
            // Returns with no change if the file dialog is dismissed.
            if (openIconDialog.ShowDialog() != DialogResult.OK) return;
            Image objImage;
            try
            {
                // An unreadable or unsupported file shows the save-failed message instead of
                // adding an item.
                objImage = Image.FromFile(openIconDialog.FileName);
            }
            catch (Exception)
            {
                MessageBoxEx.Show(this, MainLng.msgBoxIconSaveFailedBody, MainLng.msgBoxIconSaveFailedTitle,
                    MainLng.msgBoxIconSaveFailedMsg, MessageBoxButtons.OK,
                    MessageBoxExIcon.Error);
                return;
            }
            // Name is not assigned here, so the new item's text is whatever IconBase gives by
            // default.
            var objIconBase = new IconBase
            {
                Id = Guid.NewGuid(),
                Value = objImage
            };

            // The Id returned by the controller replaces the temporary one, and later steps use
            // the returned value.
            objIconBase.Id = _gui.SaveOrUpdateIcon(objIconBase, true);

            if (objIconBase.Id == Guid.Empty)
            {
                MessageBoxEx.Show(this, MainLng.msgBoxIconSaveFailedBody, MainLng.msgBoxIconSaveFailedTitle,
                    MainLng.msgBoxIconSaveFailedMsg, MessageBoxButtons.OK,
                    MessageBoxExIcon.Error);
                return;
            }

            // Keyed by the returned Id so that this image matches the item's ImageKey.
            _listImages.Images.Add(objIconBase.Id.ToString(), objIconBase.Value);

            var objListItem = new ListViewItem
            {
                Tag = objIconBase,
                Text = objIconBase.Name,
                ImageKey = objIconBase.Id.ToString()
            };

            listIcons.Items.Add(objListItem);
        }

        /// <summary>
        /// Stores any pending rename, then closes with OK only if an icon is selected; otherwise
        /// the dialog stays open.
        /// </summary>
        private void CloseDialog()
        {
            SaveIconChanges();

            if (SelectedIcon == null)
            {
                MessageBoxEx.Show(this, MainLng.msgBoxNoIconChoosedBody, MainLng.msgBoxNoIconChoosedTitle,
                    MainLng.msgBoxNoIconChoosedMsg, MessageBoxButtons.OK,
                    MessageBoxExIcon.Information);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void BtnAddClick(object sender, EventArgs e)
        {
            AddIcon();
        }

        private void BtnRemoveClick(object sender, EventArgs e)
        {
            RemoveIcon();
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            // Clears the choice so the caller cannot take a half-made selection from a cancelled
            // dialog.
            SelectedIcon = null;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void ListIconsSelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeSelectedIcon();
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            CloseDialog();
        }

        private void TxtDescriptionTextChanged(object sender, EventArgs e)
        {
            ChangeDescription();
        }

        /// <summary>
        /// The click has already selected the item, so this loads it and then confirms in one step.
        /// </summary>
        private void ListIconsMouseDoubleClick(object sender, MouseEventArgs e)
        {
            ChangeSelectedIcon();
            CloseDialog();
        }

        /// <summary>
        /// Lays out the controls and wires their events. MultiSelect is false, so SelectedItems[0]
        /// is always the only selection.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmIcons));
            listIcons = new ListView();
            btnCancel = new Button();
            btnAdd = new Button();
            btnOk = new Button();
            btnRemove = new Button();
            txtDescription = new TextBox();
            lblDescription = new Label();
            openIconDialog = new OpenFileDialog();
            SuspendLayout();
            // 
            // listIcons
            // 
            resources.ApplyResources(listIcons, "listIcons");
            listIcons.GridLines = true;
            listIcons.HeaderStyle = ColumnHeaderStyle.None;
            listIcons.MultiSelect = false;
            listIcons.Name = "listIcons";
            listIcons.ShowGroups = false;
            listIcons.UseCompatibleStateImageBehavior = false;
            listIcons.View = View.SmallIcon;
            listIcons.SelectedIndexChanged += ListIconsSelectedIndexChanged;
            listIcons.MouseDoubleClick += ListIconsMouseDoubleClick;
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += BtnCancelClick;
            // 
            // btnAdd
            // 
            resources.ApplyResources(btnAdd, "btnAdd");
            btnAdd.Name = "btnAdd";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += BtnAddClick;
            // 
            // btnOk
            // 
            resources.ApplyResources(btnOk, "btnOk");
            btnOk.Name = "btnOk";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += BtnOkClick;
            // 
            // btnRemove
            // 
            resources.ApplyResources(btnRemove, "btnRemove");
            btnRemove.Name = "btnRemove";
            btnRemove.UseVisualStyleBackColor = true;
            btnRemove.Click += BtnRemoveClick;
            // 
            // txtDescription
            // 
            resources.ApplyResources(txtDescription, "txtDescription");
            txtDescription.Name = "txtDescription";
            txtDescription.TextChanged += TxtDescriptionTextChanged;
            // 
            // lblDescription
            // 
            resources.ApplyResources(lblDescription, "lblDescription");
            lblDescription.Name = "lblDescription";
            // 
            // openIconDialog
            // 
            resources.ApplyResources(openIconDialog, "openIconDialog");
            // 
            // frmIcons
            // 
            AcceptButton = btnOk;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(lblDescription);
            Controls.Add(txtDescription);
            Controls.Add(btnRemove);
            Controls.Add(btnOk);
            Controls.Add(btnAdd);
            Controls.Add(btnCancel);
            Controls.Add(listIcons);
            Name = "frmIcons";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Private Methods
    }
}
