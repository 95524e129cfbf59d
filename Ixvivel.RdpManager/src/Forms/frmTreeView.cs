/*
 * Hosts the connection tree as a dockable panel with two tree views stacked in one place:
 * conTreeView holds the full tree, and tvSearch shows a pruned clone of it while a search is
 * active, with only one of them visible at a time. InitForm must run after construction; it links
 * the form to the shared GuiManager and ConnectionManager, subscribes to their node, image and
 * connection-state events, and has the full tree loaded through those events. Node and image
 * events are mirrored into both views, and connection-state changes swap node icons. Clicks, keys
 * and drag-and-drop become connection actions, folder moves or saves through the two managers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Ixvivel.RdpManager.Components;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using NLog;
using WeifenLuo.WinFormsUI.Docking;

namespace Ixvivel.RdpManager.Forms
{
    public class frmTreeView : DockContent
    {
        #region *** Declares ***
        /// <summary>
        /// Shared application settings, read here for sorting mode, tree font, icon overlay mode
        /// and the two search options.
        /// </summary>
        private static readonly ApplicationController AppObj = ApplicationController.AppCtrl;

        /// <summary>
        /// Win32 message and scroll-bar codes that DragScroll sends through SendMessage to scroll
        /// the tree by one line while something is dragged over it.
        /// </summary>
        private const int WM_VSCROLL = 0x115;
        private const int SB_LINEUP = 0;
        private const int SB_LINEDOWN = 1;

        private IContainer components;
        public TreeViewEx conTreeView;
        public TreeViewEx tvSearch;

        /// <summary>
        /// Posts WM_VSCROLL straight to the tree's window handle, because a TreeView does not
        /// scroll by itself during a drag.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

        #region Properties
        /// <summary>
        /// Gui and ConMgr stay null until InitForm assigns them, so every handler that calls into
        /// them relies on InitForm having run first.
        /// </summary>
        private GuiManager Gui { get; set; }
        private ConnectionManager ConMgr { get; set; }
        #endregion
        #endregion

        #region *** Constructor ***
        /// <summary>
        /// The constructor builds the controls and applies the stored settings, and it hooks only
        /// the drag-over auto-scroll; all wiring to the managers waits for InitForm.
        /// </summary>
        public frmTreeView()
        {
            InitializeComponent();
            InitDesign();
            this.conTreeView.DragOver += new DragEventHandler(DragScroll);
        }

        public TreeNodeCollection GetTreeNodes()
        {
            return this.conTreeView.Nodes;
        }

        /// <summary>
        /// Unknown, for example when no saved layout exists, falls back to docking on the left.
        /// </summary>
        public void RestoreDockState(DockState state)
        {
            if (state == DockState.Unknown)
                state = DockState.DockLeft;
            DockState = state;
        }

        /// <summary>
        /// Sorted is true only in alphabetical mode; in any other mode the tree keeps the order in
        /// which nodes are added. The close button is both disabled and hidden, so the user cannot
        /// close the panel. The font is replaced only when one is configured.
        /// </summary>
        private void InitDesign()
        {
            this.conTreeView.Sorted = AppObj.TreeSortingMode == SortingMode.AlphabeticSorting;
            this.CloseButton = false;
            this.CloseButtonVisible = false;
            this.Icon = Icons.server_connection;
            if (AppObj.TreeFont != null)
                this.conTreeView.Font = AppObj.TreeFont;
        }

        public void InitForm()
        {
            Gui = GuiManager.MainInstance;
            ConMgr = ConnectionManager.Instance;

            Gui.MainConnectionTreeView = conTreeView;

            // Both handlers are subscribed before LoadFullTree, so the Add events raised while the
            // tree loads reach conTreeView.
            Gui.OnTreeNodeEvent += OnTreeNodeEvent;
            Gui.OnImageListEvent += OnImageListEvent;
            Gui.LoadFullTree();

            ConMgr.OnConnStateChanged += OnConnStateChanged;

            this.conTreeView.NodeMouseDoubleClick += NodeMouseDblClick;
            this.conTreeView.NodeMouseClick += NodeMouseClick;
            this.conTreeView.DragDrop += ConTreeViewDragDrop;
            this.conTreeView.DragEnter += ConTreeViewDragEnter;
            this.conTreeView.ItemDrag += ConTreeViewItemDrag;
            // The root is looked up by its key, not by index 0, and only when loading produced any
            // nodes at all.
            if (this.conTreeView.Nodes.Count > 0)
                this.conTreeView.Nodes[Consts.IdTreeRoot].Expand();

            // These handlers are attached after the initial Expand above, so that expansion is
            // never written back as saved folder state.
            this.conTreeView.AfterCollapse += FolderExpandCollapse;
            this.conTreeView.AfterExpand += FolderExpandCollapse;

            this.tvSearch.NodeMouseDoubleClick += NodeMouseDblClick;
            this.tvSearch.NodeMouseClick += NodeMouseClick;
            // The search view shares the main view's ImageList, so image keys set on cloned nodes
            // resolve to the same images.
            this.tvSearch.ImageList = conTreeView.ImageList;
        }

        /// <summary>
        /// Acts on the search view's selection while it is visible, otherwise on the main view's.
        /// Both views route their KeyDown here, and several key checks can run for one press.
        /// </summary>
        private void ConTreeViewKeyDown(object sender, KeyEventArgs e)
        {
            var node = conTreeView.SelectedNode;
            if (this.tvSearch.Visible)
                node = this.tvSearch.SelectedNode;

            // A folder tag is checked before a connection tag, and the early return stops a
            // removed folder from being handled any further.
            if (e.KeyCode.Equals(Keys.Delete) && node != null)
            {
                var folder = node.Tag as Folder;
                if (folder != null)
                {
                    Gui.RemoveFolder(folder, true, true, true);
                    return;
                }

                var conn = node.Tag as ConnectionBase;
                if (conn != null)
                {
                    Gui.RemoveConnection(conn, true, true, true);
                }
            }

            // Enter connects through the Connect action of a new ActionListBase, not through the
            // connection's own action list as a double-click does.
            if (e.KeyCode.Equals(Keys.Return) && node != null)
            {
                var conn = node.Tag as ConnectionBase;
                if (conn != null)
                {
                    ConMgr.StartAction(conn, new ActionListBase().Connect);
                }
            }

            // Modifiers must equal Control exactly, so Ctrl+Shift+Up or Ctrl+Shift+Down moves
            // nothing.
            if (e.KeyCode.Equals(Keys.Up))
            {
                if (e.Modifiers.Equals(Keys.Control) && node != null)
                {
                    Gui.MoveItemUp(node);
                }
            }

            if (e.KeyCode.Equals(Keys.Down))
            {
                if (e.Modifiers.Equals(Keys.Control) && node != null)
                {
                    Gui.MoveItemDown(node);
                }
            }
        }

        /// <summary>
        /// Stores whether a folder is open and persists it; Collapse therefore stores false. Nodes
        /// whose Tag is not a Folder, such as connections, are ignored.
        /// </summary>
        private void FolderExpandCollapse(object sender, TreeViewEventArgs e)
        {
            var folder = e.Node.Tag as Folder;
            if (folder != null)
            {
                folder.Expandet = e.Action == TreeViewAction.Expand;
                Gui.SaveOrUpdateFolder(folder, false, false);
            }
        }

        /// <summary>
        /// May be raised on any thread. If the tree is already gone the event is dropped; otherwise
        /// the call is re-run on the UI thread, and only there are node icons changed in both
        /// views.
        /// </summary>
        private void OnConnStateChanged(ConnectionBase conninfo, ConnectionState state)
        {
            if (this.conTreeView == null || this.conTreeView.IsDisposed)
                return;

            // Invoke blocks until the UI thread has run this same method with the same arguments,
            // which then passes this check and does the work.
            if (this.InvokeRequired)
            {
                ConnectionManager.DelOnConnStateChanged d = OnConnStateChanged;
                Invoke(d, new object[] { conninfo, state });
                return;
            }

            // On connect, the active icon is set only when overlay mode is off; TreeStateConnected
            // is set in either mode.
            if (state.Equals(ConnectionState.Connect))
            {
                conninfo.TreeStateConnected = true;
                var node = conTreeView.FindNode(conninfo);
                if (node != null && !AppObj.UseTreeIconOverlay)
                {
                    node.ImageKey = Consts.IconConnectionActive;
                    node.SelectedImageKey = Consts.IconConnectionActive;
                }

                if (this.tvSearch.Visible)
                {
                    node = tvSearch.FindNode(conninfo);
                    if (node != null && !AppObj.UseTreeIconOverlay)
                    {
                        node.ImageKey = Consts.IconConnectionActive;
                        node.SelectedImageKey = Consts.IconConnectionActive;
                    }
                }
            }
            else
            {
                // The connection's own icon is restored only once ConMgr lists no open session
                // with this id, so a connection with another session still open keeps its active
                // icon.
                if (state.Equals(ConnectionState.Disconnected) && !conninfo.ReconnectActive)
                {
                    if (ConMgr.CurrentConnections.GetByConnectionId(conninfo.Id) == null)
                    {
                        conninfo.TreeStateConnected = false;
                        var node = conTreeView.FindNode(conninfo);
                        if (node != null && !AppObj.UseTreeIconOverlay)
                        {
                            // A failure while setting the main tree's icon is logged, and the
                            // search view is still updated afterwards.
                            try
                            {
                                node.ImageKey = conninfo.ConnIcon.ToString();
                                node.SelectedImageKey = conninfo.ConnIcon.ToString();
                            }
                            catch (Exception error)
                            {
                                _log.Error(error);
                            }
                        }
                        if (this.tvSearch.Visible)
                        {
                            node = tvSearch.FindNode(conninfo);
                            if (node != null && !AppObj.UseTreeIconOverlay)
                            {
                                node.ImageKey = conninfo.ConnIcon.ToString();
                                node.SelectedImageKey = conninfo.ConnIcon.ToString();
                            }
                        }
                    }
                }

                // While a reconnect is pending, the reconnect icon is shown even in overlay mode.
                if (state.Equals(ConnectionState.Disconnected) && conninfo.ReconnectActive)
                {
                    if (ConMgr.CurrentConnections.GetByConnectionId(conninfo.Id) == null)
                    {
                        var node = conTreeView.FindNode(conninfo);
                        if (node != null)
                        {
                            node.ImageKey = Consts.IconReconnectOn;
                            node.SelectedImageKey = Consts.IconReconnectOn;
                        }

                        if (this.tvSearch.Visible)
                        {
                            node = tvSearch.FindNode(conninfo);
                            if (node != null)
                            {
                                node.ImageKey = Consts.IconReconnectOn;
                                node.SelectedImageKey = Consts.IconReconnectOn;
                            }
                        }
                    }
                }
            }

            // Both views are repainted for every state, including states that changed no icon.
            this.tvSearch.Refresh();
            this.conTreeView.Refresh();
        }

        /// <summary>
        /// Mirrors node events from GuiManager into both views. Clear empties both trees, and
        /// Remove, Edit and the two moves are passed to both. An added node reaches the search view
        /// only while a search is shown.
        /// </summary>
        private void OnTreeNodeEvent(TreeNode node, TreeNodeEventType type, int index)
        {
            if (type == TreeNodeEventType.Clear)
            {
                this.conTreeView.Nodes.Clear();
                this.tvSearch.Nodes.Clear();
            }

            if (type == TreeNodeEventType.Add)
            {
                this.conTreeView.AddNode(node);
                if (this.tvSearch.Visible)
                {
                    // A TreeNode can belong to only one TreeView at a time, so the search view
                    // gets a clone of the node.
                    var newNode = (TreeNode)node.Clone();
                    this.tvSearch.AddNode(newNode);
                }
            }

            if (type == TreeNodeEventType.Remove)
            {
                this.conTreeView.DeleteNode(node);
                this.tvSearch.DeleteNode(node);
            }

            if (type == TreeNodeEventType.Edit)
            {
                this.conTreeView.UpdateNode(node);
                this.tvSearch.UpdateNode(node);
            }

            if (type == TreeNodeEventType.MoveDown)
            {
                this.conTreeView.MoveDown(node);
                this.tvSearch.MoveDown(node);
            }

            if (type == TreeNodeEventType.MoveUp)
            {
                this.conTreeView.MoveUp(node);
                this.tvSearch.MoveUp(node);
            }
        }

        /// <summary>
        /// Add adds the icon to both views' image lists. Clear gives each view its own new, empty
        /// ImageList, so after a clear the two views no longer share the list that InitForm set up.
        /// </summary>
        private void OnImageListEvent(IconBase iconInfo, TreeNodeEventType type)
        {
            if (type == TreeNodeEventType.Add)
            {
                this.conTreeView.AddNodeImage(iconInfo);
                this.tvSearch.AddNodeImage(iconInfo);
            }

            if (type == TreeNodeEventType.Clear)
            {
                this.conTreeView.ImageList = new ImageList();
                this.tvSearch.ImageList = new ImageList();
            }
        }

        /// <summary>
        /// Shared by both views. A connection node runs the Connect of its own action list and
        /// returns. Any other node opens the overview page only when its Tag's string equals
        /// IdTreeOverview.
        /// </summary>
        private void NodeMouseDblClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            var conn = e.Node.Tag as ConnectionBase;
            if (conn != null)
            {
                ConMgr.StartAction(conn, conn.ActionList.Connect);
                return;
            }

            if (e.Node.Tag.ToString().Equals(Consts.IdTreeOverview))
            {
                this.ConMgr.ShowOverviewPage();
            }
        }

        /// <summary>
        /// A single click on a connection only runs ActivateView from its action list; folders and
        /// other nodes do nothing here.
        /// </summary>
        private void NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            var conn = e.Node.Tag as ConnectionBase;
            if (conn != null)
            {
                ConMgr.StartAction(conn, conn.ActionList.ActivateView);
                return;
            }
        }

        /// <summary>
        /// Selects the node under the mouse before other handlers run, so key presses and the
        /// shortcut drag in conTreeView_ItemDrag act on the clicked node. Hit-testing uses tvSearch
        /// instead while a search is shown.
        /// </summary>
        private void ConTreeViewMouseDown(object sender, MouseEventArgs e)
        {
            var node = this.conTreeView.GetNodeAt(e.Location);
            if (this.tvSearch.Visible)
                node = this.tvSearch.GetNodeAt(e.Location);

            if (node != null)
                this.conTreeView.SelectedNode = node;
        }

        /// <summary>
        /// Scrolls one line per DragOver event while the cursor is near an edge, and the bottom
        /// edge is checked first. Example: with a height of 300, a cursor at client Y 285 gives 305
        /// &gt; 300, so the tree scrolls down a line.
        /// </summary>
        private void DragScroll(object sender, DragEventArgs e)
        {
            Point pt = this.conTreeView.PointToClient(Cursor.Position);

            if (pt.Y + 20 > conTreeView.Height)
            {
                SendMessage(this.conTreeView.Handle, WM_VSCROLL, SB_LINEDOWN, 0);
                return;
            }
            
            if (pt.Y < conTreeView.Top + 20)
                SendMessage(this.conTreeView.Handle, WM_VSCROLL, SB_LINEUP, 0);
        }

        private void ConTreeViewDragDrop(object sender, DragEventArgs e)
        {
            TreeViewDragDropVerarbeiten(e);
        }

        /// <summary>
        /// Any drag entering the tree is allowed as a move, except a TreeNode whose Name is the
        /// root key.
        /// </summary>
        private static void ConTreeViewDragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
            var node = e.Data.GetData(typeof(TreeNode)) as TreeNode;
            if (node != null && node.Name.Equals(Consts.IdTreeRoot))
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// The dragged TreeNode itself is the drag data; DragEnter and the drop handler read it
        /// back with GetData(typeof(TreeNode)).
        /// </summary>
        private void ConTreeViewItemDrag(object sender, ItemDragEventArgs e)
        {
            var node = (TreeNode)e.Item;
            DoDragDrop(node, DragDropEffects.Move | DragDropEffects.Copy);
        }

        /// <summary>
        /// The drop point arrives in screen coordinates and is converted to tree coordinates to
        /// find the target node. The root is never moved, and only a folder can take the dragged
        /// node. The dragged node cannot be the target or one of its ancestors. Example: dragging
        /// folder A onto its own child B finds A in B's parent chain, so nothing happens instead of
        /// A's subtree being moved into itself.
        /// </summary>
        private void TreeViewDragDropVerarbeiten(DragEventArgs dragEventArgs)
        {
            dragEventArgs.Effect = DragDropEffects.Move;

            var receiver = dragEventArgs.Data.GetData(typeof(TreeNode)) as TreeNode;
            var point = new Point(dragEventArgs.X, dragEventArgs.Y);
            var targetpoint = this.conTreeView.PointToClient(point);
            var parent = this.conTreeView.GetNodeAt(targetpoint);
            
            if (receiver != null && parent != null)
            {
                if (receiver.Name == Consts.IdTreeRoot) return;

                var folder = parent.Tag as Folder;
                if (folder != null && parent != receiver && !IsDescendantOf(parent, receiver))
                {
                    // The clone is added under the target before the original is removed, and the
                    // Tag of the clone gets the new parent id and is saved.
                    var newNode = (TreeNode)receiver.Clone();
                    parent.Nodes.Add(newNode);
                    receiver.Remove();
                    this.conTreeView.Invalidate();

                    var newFolder = newNode.Tag as Folder;
                    if (newFolder != null)
                    {
                        newFolder.Parent = folder.Id;
                        Gui.SaveOrUpdateFolder(newFolder, false, true);
                    }

                    var newConn = newNode.Tag as ConnectionBase;
                    if (newConn != null)
                    {
                        newConn.Parent = folder.Id;
                        Gui.SaveOrUpdateConnection(newConn, true, true);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when node lies somewhere below ancestor in the tree.
        /// </summary>
        private static bool IsDescendantOf(TreeNode node, TreeNode ancestor)
        {
            // Walks up from the node's parent until the root's null Parent ends the loop. A node
            // is not counted as its own descendant, so the caller checks for equality separately.
            for (var n = node.Parent; n != null; n = n.Parent)
            {
                if (n == ancestor)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A drag with Ctrl held on a selected connection asks ConMgr for a shortcut and offers the
        /// returned path as a file drop, for example onto the desktop. Without Ctrl, with no
        /// selected connection or with an empty path, this handler does nothing.
        /// </summary>
        private void conTreeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (!Control.ModifierKeys.HasFlag(Keys.Control))
                return;

            if (this.conTreeView == null)
                return;

            if (this.conTreeView.SelectedNode == null)
                return;

            var node = this.conTreeView.SelectedNode.Tag as ConnectionBase;
            if (node == null)
                return;

            var result = ConMgr.CreateConnectionShortcut(node);
            if (string.IsNullOrEmpty(result))
                return;

            var fileDropList = new string[1];
            fileDropList[0] = result;
            DoDragDrop(new DataObject(DataFormats.FileDrop, fileDropList),
                DragDropEffects.Copy);
        }
        #endregion

        /// <summary>
        /// Logger for errors raised while setting icons and while searching.
        /// </summary>
        private Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// An empty term or an empty tree only resets to the main view. Otherwise the root subtree
        /// is cloned into tvSearch, that view replaces the main tree, and the clone is pruned to
        /// matches.
        /// </summary>
        public void DoSearch(string sSearchTerm, bool bOpenFirst)
        {
            if (!string.IsNullOrEmpty(sSearchTerm) && this.conTreeView.Nodes.Count > 0)
            {
                this.tvSearch.Nodes.Clear();
                // The root node, not the overview node that may come first.
                var newNode = (TreeNode)this.conTreeView.Nodes[Consts.IdTreeRoot].Clone();
                this.tvSearch.Nodes.Add(newNode);
                this.tvSearch.Visible = true;
                this.conTreeView.Visible = false;
                this.tvSearch.BringToFront();
                // The term is upper-cased once here, and SearchNodes upper-cases each text it
                // compares. Example: "web" becomes "WEB" and matches a node named "Webserver01".
                var foundNodes = this.SearchNodes(this.tvSearch.Nodes[0], sSearchTerm.ToUpper());
                // With exactly one match and bOpenFirst set, the match is connected and the main
                // tree is shown again. With zero or several matches, the search view stays.
                if (bOpenFirst && foundNodes.Count == 1)
                {
                    ConMgr.StartAction(foundNodes[0], new ActionListBase().Connect);
                    ResetSearch();
                }
                this.tvSearch.ExpandAll();
                foundNodes.Clear();
            }
            else
            {
                ResetSearch();
            }
        }

        /// <summary>
        /// Safe to call before the controls exist. It only swaps visibility, and the next DoSearch
        /// clears the old search nodes.
        /// </summary>
        public void ResetSearch()
        {
            if (this.tvSearch != null && this.conTreeView != null)
            {
                this.tvSearch.Visible = false;
                this.conTreeView.Visible = true;
                this.conTreeView.BringToFront();
            }
        }

        /// <summary>
        /// Depth-first: each child's subtree is searched and pruned before the child itself is
        /// judged, so deeper matches come first in the list. Connection nodes that match nowhere
        /// are removed, and folders are never removed. An exception on one child is logged, and the
        /// loop goes on with the next child.
        /// </summary>
        private ConnectionList SearchNodes(TreeNode node, string sSearchTerm)
        {
            var foundNodes = new ConnectionList();
            var removeNodes= new List<TreeNode>();
            foreach (TreeNode subNode in node.Nodes)
            {
                try
                {
                    if (subNode != null)
                    {
                        foundNodes.AddRange(SearchNodes(subNode, sSearchTerm));
                        if (subNode.Tag != null)
                        {
                            // Example with both options off: the node "DB01" and the term "WEB"
                            // fail the text test, both option checks are true, and the node is
                            // queued for removal.
                            var conn = subNode.Tag as ConnectionBase;
                            // remove treeview entries with no match
                            if (conn != null && !subNode.Text.ToUpper().Contains(sSearchTerm))
                            {
                                if (!AppObj.SearchDescription || (conn.Description != null && !conn.Description.ToUpper().Contains(sSearchTerm)))
                                {
                                    if (!AppObj.SearchAdditionData || (conn.DefaultAdditional != null && !conn.DefaultAdditional.DoSearch(sSearchTerm)))
                                    {
                                        // Removal waits until after the loop, because removing
                                        // from node.Nodes inside the foreach would break the
                                        // enumeration.
                                        removeNodes.Add(subNode);
                                        continue;
                                    }
                                }
                            }

                            if (conn != null)
                            {
                                if (
                                    subNode.Text.ToUpper().Contains(sSearchTerm)
                                    || (AppObj.SearchDescription && conn.Description != null && conn.Description.ToUpper().Contains(sSearchTerm))
                                    || (AppObj.SearchAdditionData && conn.DefaultAdditional != null && conn.DefaultAdditional.DoSearch(sSearchTerm))
                                    )
                                {
                                    foundNodes.Add(conn);
                                    continue;
                                }
                            }
                            
                            // A folder whose description or extra data matches stays and is marked
                            // with the found icon in red text; a folder with no match also stays.
                            var folder = subNode.Tag as Folder;
                            if (folder != null && (AppObj.SearchDescription && folder.Description != null && folder.Description.ToUpper().Contains(sSearchTerm) 
                                || (AppObj.SearchAdditionData && folder.DefaultAdditional != null && folder.DefaultAdditional.DoSearch(sSearchTerm))))
                            {
                                subNode.ImageKey = Consts.IconFolderFound;
                                subNode.ForeColor = Color.Red;
                            }
                        }
                    }
                }
                catch (Exception error)
                {
                    _log.Error(error, "SearchNodes error");
                }
            }

            foreach (var removeNode in removeNodes)
            {
                // From its own parent: Mono's tvSearch.Nodes.Remove drops only the tree's top nodes.
                removeNode.Remove();
            }

            return foundNodes;
        }

        private void conTreeView_GiveFeedback(object sender, System.Windows.Forms.GiveFeedbackEventArgs e)
        {
            // Use the default cursor.
        }

        /// <summary>
        /// Subscribed in InitializeComponent, before InitForm adds ConTreeViewDragEnter. Both run
        /// on DragEnter in that order, so the later handler can still set None for the root node.
        /// </summary>
        private void conTreeView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Disposes the designer container when one exists, then the base DockContent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both tree views are added to the same Controls collection with layouts from the
        /// resources, and the form swaps their Visible flags to choose which one shows. MouseClick
        /// and MouseDown both select through ConTreeViewMouseDown. KeyPreview lets the form see key
        /// events before the focused control does.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmTreeView));
            this.conTreeView = new TreeViewEx();
            this.tvSearch = new TreeViewEx();
            this.SuspendLayout();
            // 
            // conTreeView
            // 
            this.conTreeView.AllowDrop = true;
            resources.ApplyResources(this.conTreeView, "conTreeView");
            this.conTreeView.FullRowSelect = true;
            this.conTreeView.HotTracking = true;
            this.conTreeView.Name = "conTreeView";
            this.conTreeView.ShowNodeToolTips = true;
            this.conTreeView.ItemDrag += new ItemDragEventHandler(this.conTreeView_ItemDrag);
            this.conTreeView.DragEnter += new DragEventHandler(this.conTreeView_DragEnter);
            this.conTreeView.GiveFeedback += new GiveFeedbackEventHandler(this.conTreeView_GiveFeedback);
            this.conTreeView.KeyDown += new KeyEventHandler(this.ConTreeViewKeyDown);
            this.conTreeView.MouseClick += new MouseEventHandler(this.ConTreeViewMouseDown);
            this.conTreeView.MouseDown += new MouseEventHandler(this.ConTreeViewMouseDown);
            // 
            // tvSearch
            // 
            this.tvSearch.AllowDrop = true;
            resources.ApplyResources(this.tvSearch, "tvSearch");
            this.tvSearch.FullRowSelect = true;
            this.tvSearch.HotTracking = true;
            this.tvSearch.Name = "tvSearch";
            this.tvSearch.ShowNodeToolTips = true;
            this.tvSearch.KeyDown += new KeyEventHandler(this.ConTreeViewKeyDown);
            // 
            // frmTreeView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.conTreeView);
            this.Controls.Add(this.tvSearch);
            this.KeyPreview = true;
            this.Name = "frmTreeView";
            this.ResumeLayout(false);
        }
    }
}
