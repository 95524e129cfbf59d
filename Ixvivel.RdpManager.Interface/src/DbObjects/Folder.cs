/*
 * Tree folder: a serializable record holding name, descriptions, ordering, parent, icon, color,
 * credentials, settings and external app lists, plus a WinForms context menu whose items forward
 * clicks to injected GUI and connection managers. The menu is built in the constructor from the
 * Id, which gives the root folder a checkbox toggle and every other folder delete and sort
 * entries. ToTreeNode turns the folder into a TreeNode that carries the menu and a reference back
 * to the folder. DefaultAdditional is stored as a byte array through Helper.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Ixvivel.Common.SecurityEx;
using Ixvivel.Common.SystemEx;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Resources;
using Ixvivel.RdpManager.Resources.Mui;
using NLog;

namespace Ixvivel.RdpManager.Interface.DbObjects
{
    [Serializable]
    public class Folder
    {
        #region ---- attributes ---
        /// <summary>
        /// NonSerialized keeps these runtime-only references out of binary serialization, and the
        /// matching properties carry XmlIgnore for XML; after binary deserialization no constructor
        /// runs, so all three start out null.
        /// </summary>
        [NonSerialized] private ContextMenuStrip _treeContextMenu;
        [NonSerialized] private IGuiManager _guiMgr;
        [NonSerialized] private IConnectionManager _conMgr;

        /// <summary>
        /// Also serves as the TreeNode Name and is what the menu handlers pass to the managers.
        /// </summary>
        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string DescriptionEx { get; set; }

        public int Sorting { get; set; }

        public bool Deleted { get; set; }

        public CredentialList Credentials { get; set; }

        public SettingsList Settings { get; set; }

        public ExternalAppList StartAppBefore { get; set; }

        public ExternalAppList StartAppAfter { get; set; }

        public Guid FolderIcon { get; set; }

        public Guid Parent { get; set; }

        public Color TextColor { get; set; }

        public bool Expandet { get; set; }

        public DefaultAdditionalList DefaultAdditional { get; set; }

        [XmlIgnore]
        public ContextMenuStrip TreeContextMenu
        {
            get { return _treeContextMenu; }
            set { _treeContextMenu = value; }
        }

        [XmlIgnore]
        public IGuiManager GuiMgr
        {
            get { return _guiMgr; }
            set { _guiMgr = value; }
        }

        [XmlIgnore]
        public IConnectionManager ConMgr
        {
            get { return _conMgr; }
            set { _conMgr = value; }
        }

        #endregion

        /// <summary>
        /// Static, so a single logger is shared by all folders.
        /// </summary>
        private static Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Id is assigned before InitContextMenu because the menu depends on whether the Id is the
        /// tree root id; passing that id gives the root menu.
        /// </summary>
        public Folder(Guid id)
        {
            Id = id;
            // init stuff
            Credentials = new CredentialList();
            Settings = new SettingsList();
            StartAppBefore = new ExternalAppList();
            StartAppAfter = new ExternalAppList();
            DefaultAdditional = new DefaultAdditionalList();
            InitContextMenu();
        }

        /// <summary>
        /// A freshly generated Id is not the root id, so this constructor yields the non-root menu;
        /// the menu is built only once, so assigning Id later does not change it.
        /// </summary>
        public Folder()
        {
            Id = Guid.NewGuid();
            // init stuff
            Credentials = new CredentialList();
            Settings = new SettingsList();
            StartAppBefore = new ExternalAppList();
            StartAppAfter = new ExternalAppList();
            DefaultAdditional = new DefaultAdditionalList();
            InitContextMenu();
        }

        /// <summary>
        /// Each call replaces TreeContextMenu with a new strip. Example: the root folder gets New
        /// (Folder, Connection), Edit, Connect all, Paste and the checkbox toggle, five top-level
        /// items; any other folder gets New, Edit, Connect all, Paste, Delete and Sort (Move up,
        /// Move down), six top-level items.
        /// </summary>
        private void InitContextMenu()
        {
            TreeContextMenu = new ContextMenuStrip();

            #region *** new ***
            ToolStripMenuItem newItem = new ToolStripMenuItem(MainLng.strNew, Images.newPage);
            TreeContextMenu.Items.Add(newItem);
            #region *** new Folder ***
            ToolStripMenuItem newFolder = new ToolStripMenuItem(MainLng.strFolder, Images.folderAdd);
            newFolder.Click += TvNewFolder;
            newItem.DropDownItems.Add(newFolder);
            #endregion

            #region *** new Connection	***
            ToolStripMenuItem newConnection = new ToolStripMenuItem(MainLng.strConnection, Images.serverAdd);
            newConnection.Click += TvNewConnection;
            newItem.DropDownItems.Add(newConnection);
            #endregion

            #endregion

            #region *** edit ***
            ToolStripMenuItem editItem = new ToolStripMenuItem(MainLng.strEdit, Images.edit);
            editItem.Click += TvEdit;
            TreeContextMenu.Items.Add(editItem);
            #endregion

            #region *** open all connections ***
            ToolStripMenuItem connectAllItem = new ToolStripMenuItem(MainLng.strConnectAll, Images.connect);
            connectAllItem.Click += TvOpenAll;
            TreeContextMenu.Items.Add(connectAllItem);
            #endregion

            #region *** paste connection ***
            ToolStripMenuItem pasteConnection = new ToolStripMenuItem(MainLng.strPaste, Images.page_paste);
            pasteConnection.Click += TvPasteConnection;
            TreeContextMenu.Items.Add(pasteConnection);
            #endregion

            // Delete and sorting are offered for every folder except the root.
            if (!Id.Equals(new Guid(Consts.IdTreeRoot)))
            {
                #region *** delete	***
                ToolStripMenuItem deleteItem = new ToolStripMenuItem(MainLng.strDelete, Images.delete);
                deleteItem.Click += TvDelete;
                TreeContextMenu.Items.Add(deleteItem);
                #endregion

                #region *** sort ***
                ToolStripMenuItem sortItem = new ToolStripMenuItem(MainLng.strSort, Images.arrow_switch);
                TreeContextMenu.Items.Add(sortItem);
                #region *** move up	***
                ToolStripMenuItem moveUpItem = new ToolStripMenuItem(MainLng.strMoveUp, Images.arrow_up);
                moveUpItem.Click += TvMoveUp;
                sortItem.DropDownItems.Add(moveUpItem);
                #endregion

                #region *** move down ***
                ToolStripMenuItem tsMoveDown = new ToolStripMenuItem(MainLng.strMoveDown, Images.arrow_down);
                tsMoveDown.Click += TvMoveDown;
                sortItem.DropDownItems.Add(tsMoveDown);
                #endregion

                #endregion
            }

            #region *** check boxes ***
            // Only the root folder gets the checkbox toggle.
            if (Id.Equals(new Guid(Consts.IdTreeRoot)))
            {
                ToolStripMenuItem checkBoxes = new ToolStripMenuItem(MainLng.strCheckbox, Images.check_boxes);
                checkBoxes.Click += TvToggleCheckbox;
                TreeContextMenu.Items.Add(checkBoxes);
            }
            #endregion

        }

        /// <summary>
        /// The paste and checkbox handlers skip the call when GuiMgr is null, but the move, delete,
        /// edit and new handlers call GuiMgr directly, so it must be set before those menu items
        /// are used.
        /// </summary>
        private void TvPasteConnection(object sender, EventArgs e)
        {
            if (GuiMgr != null)
            {
                GuiMgr.PasteConnection(Id);
            }
        }

        private void TvToggleCheckbox(object sender, EventArgs e)
        {
            if (GuiMgr != null)
            {
                GuiMgr.ToggleCheckbox();
            }
        }

        private void TvMoveUp(object sender, EventArgs e)
        {
            GuiMgr.MoveItemUp(this);
        }

        private void TvMoveDown(object sender, EventArgs e)
        {
            GuiMgr.MoveItemDown(this);
        }

        private void TvDelete(object sender, EventArgs e)
        {
            GuiMgr.RemoveFolder(this, true, true, true);
        }

        private void TvEdit(object sender, EventArgs e)
        {
            GuiMgr.ShowEditFolderDialog(this);
        }

        private void TvNewFolder(object sender, EventArgs e)
        {
            GuiMgr.ShowNewFolderDialog(Id);
        }

        private void TvNewConnection(object sender, EventArgs e)
        {
            GuiMgr.ShowNewConnectionDialog(Id);
        }

        /// <summary>
        /// Without a connection manager the click only writes an error to the log.
        /// </summary>
        private void TvOpenAll(object sender, EventArgs e)
        {
            if (ConMgr != null)
            {
                ConMgr.OpenAllConnections(Id);
            }
            else
            {
                _log.Error("ConMgr not set!");
            }
        }

        /// <summary>
        /// The node Name is the Id string, so the node can be looked up by key, and Tag holds this
        /// folder so that code handling the node can reach it again.
        /// </summary>
        public TreeNode ToTreeNode()
        {
            TreeNode folderNodeTemp = new TreeNode();

            folderNodeTemp.Name = Id.ToString();
            folderNodeTemp.ToolTipText = Description;

            // Rebuilds the menu when it is missing, as after binary deserialization, which
            // bypasses the constructor and leaves the NonSerialized field null.
            if (TreeContextMenu == null)
            {
                InitContextMenu();
            }
            folderNodeTemp.ContextMenuStrip = TreeContextMenu;
            // Deleted folders show their name in brackets (Name "Servers" gives "[Servers]"), use
            // the DeletedFolder icon key and gray text; other folders use their FolderIcon Guid
            // string as image key, which must match a key in the tree's image list, and their
            // TextColor.
            if (this.Deleted)
            {
                folderNodeTemp.Text = $"[{Name}]";
                folderNodeTemp.SelectedImageKey = IconBase.DeletedFolder.Id.ToString();
                folderNodeTemp.ImageKey = IconBase.DeletedFolder.Id.ToString();
                folderNodeTemp.ForeColor = Color.Gray;
            }
            else
            {
                folderNodeTemp.Text = Name;

                folderNodeTemp.SelectedImageKey = FolderIcon.ToString();
                folderNodeTemp.ImageKey = FolderIcon.ToString();
                folderNodeTemp.ForeColor = this.TextColor;
            }

            folderNodeTemp.Tag = this;
            return folderNodeTemp;
        }

        /// <summary>
		/// gets the byte array of the default additionals
		/// </summary>
		public byte[] GetBinDefaultAdditional()
        {
            return Helper.GetByteArray(DefaultAdditional);
        }

        /// <summary>
        /// sets the default additionals from a byte array
        /// </summary>
        /// <param name="buffer">object as byte array</param>
        public void SetDefaultAdditional(byte[] buffer)
        {
            DefaultAdditional = (DefaultAdditionalList)Helper.GetClassFromByteArray(buffer);
            // A null result is replaced by an empty list, so this method never leaves
            // DefaultAdditional null.
            if (DefaultAdditional == null)
            {
                DefaultAdditional = new DefaultAdditionalList();
            }
        }
    }
}
