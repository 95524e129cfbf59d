/*
 * Tree of folders and connections whose nodes are found by Name, by upper-cased label text, or by
 * the connection Id stored in Tag. AddNode hangs a node under the folder whose Name equals the
 * Parent of the node's Folder or ConnectionBase tag, searching below an optional overview root.
 * Moving, updating and deleting go through the same Name lookup, so the first matching node in
 * depth-first order is the one acted on. When the overlay setting is on, connected connections get
 * a small icon drawn to the left of their text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ixvivel.Common.FormsEx;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using NLog;

namespace Ixvivel.RdpManager.Components
{
    public class TreeViewEx : Common.FormsEx.TreeViewEx
    {
        #region private fields

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Read once when the type is first used, so every tree shares the same controller
        /// instance.
        /// </summary>
        private static readonly ApplicationController AppCtrl = ApplicationController.AppCtrl;

        #endregion private fields


        #region Constructor + private Methods

        public TreeViewEx()
        {
            InitDesign();
            // The overlay setting is read only at construction; changing it later does not affect
            // existing trees.
            if (AppCtrl.UseTreeIconOverlay)
            {
                DrawMode = TreeViewDrawMode.OwnerDrawText;
                DrawNode += MyTree_DrawNode;
            }
        }

        private void InitDesign()
        {
            HotTracking = true;
            FullRowSelect = true;
            ShowNodeToolTips = true;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The theme is set once the native window exists, not in the constructor, where
            // reading Handle would create the window before the tree has a parent.
            SetWindowTheme(Handle, "explorer", null);
        }

        private void MyTree_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            ConnectionBase connInfo = e.Node.Tag as ConnectionBase;
            if (connInfo != null && connInfo.TreeStateConnected)
            {
                // The overlay sits 15 pixels left of the text bounds, over the node image; e.g.
                // text starting at x=40 puts the 16x16 icon at x=25.
                e.Graphics.DrawImage(Images.server_lightning_overlay_16, e.Node.Bounds.X - 15, e.Node.Bounds.Y, 16, 16);
            }
            // Letting the system draw the text after the overlay keeps normal label rendering.
            e.DrawDefault = true;
        }

        /// <summary>
        /// Native uxtheme call; the theme name "explorer" gives the tree the Windows Explorer look.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("uxtheme.dll", EntryPoint = "SetWindowTheme", ExactSpelling = true,
            CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern int SetWindowTheme(IntPtr hWnd, string appName, string partList);

        #endregion Constructor + private Methods


        public TreeNode FindNode(string search)
        {
            return FindNodeInHierarchy(Nodes, search);
        }

        public TreeNode FindNode(ConnectionBase connInfo)
        {
            return FindNodeInHierarchy(Nodes, connInfo);
        }

        /// <summary>
        /// Depth-first search over Tag ids; nodes whose Tag is not a ConnectionBase, such as
        /// folders, are passed over but their children are still searched. A null connInfo throws
        /// as soon as a connection node is met.
        /// </summary>
        private static TreeNode FindNodeInHierarchy(TreeNodeCollection nodes, ConnectionBase connInfo)
        {
            foreach (TreeNode node in nodes)
            {
                ConnectionBase connBase = node.Tag as ConnectionBase;
                if (connBase != null)
                {
                    if (connBase.Id.Equals(connInfo.Id))
                    {
                        return node;
                    }
                }
                if (node.Nodes.Count > 0)
                {
                    TreeNode foundNode = FindNodeInHierarchy(node.Nodes, connInfo);
                    if (foundNode != null)
                    {
                        return foundNode;
                    }
                }
            }
            return null;
        }

        private static TreeNode FindNodeInHierarchy(TreeNodeCollection nodes, string strSearchValue)
        {
            foreach (TreeNode node in nodes)
            {
                // Name must match exactly, while the label is upper-cased first, so text matches
                // need an upper-case search: label Srv01 matches SRV01 but not Srv01.
                if (node.Name.Equals(strSearchValue) || node.Text.ToUpper().Equals(strSearchValue))
                {
                    return node;
                }
                if (node.Nodes.Count > 0)
                {
                    TreeNode foundNode = FindNodeInHierarchy(node.Nodes, strSearchValue);
                    if (foundNode != null)
                    {
                        return foundNode;
                    }
                }
            }
            return null;
        }

        public void MoveUp(TreeNode node)
        {
            // The node is looked up again by Name, so a detached copy with the same Name moves the
            // tree's own node.
            TreeNode currNode = FindNode(node.Name);
            if (currNode != null)
            {
                // A root node moves among the tree's own nodes.
                TreeNodeCollection parentNodes = currNode.Parent != null ? currNode.Parent.Nodes : Nodes;
                // The first child stays first.
                int desiredIndex = Math.Max(currNode.Index - 1, 0);
                // Remove comes before Insert because a TreeNode can belong to only one collection.
                // For children A,B,C, moving B gives index 0 and the order B,A,C.
                currNode.Remove();
                parentNodes.Insert(desiredIndex, currNode);
                SelectedNode = currNode;
            }
        }

        public void MoveDown(TreeNode node)
        {
            TreeNode currNode = FindNode(node.Name);
            if (currNode != null)
            {
                TreeNodeCollection parentNodes = currNode.Parent != null ? currNode.Parent.Nodes : Nodes;
                // Index is taken before removal; for A,B,C, moving B leaves A,C and inserts at 2,
                // giving A,C,B.
                int desiredIndex = currNode.Index + 1;
                currNode.Remove();
                // The last child stays last.
                parentNodes.Insert(Math.Min(desiredIndex, parentNodes.Count), currNode);
                SelectedNode = currNode;
            }
        }

        public void AddNodeImage(IconBase iconInfo)
        {
            // Created on demand, so the first icon also gives the tree its image list.
            if (ImageList == null)
            {
                ImageList = new ImageList();
            }
            if (iconInfo.Value != null)
            {
                // Removing the key first makes a repeat call replace the image; an icon with no
                // Value changes nothing.
                ImageList.Images.RemoveByKey(iconInfo.Id.ToString());
                ImageList.Images.Add(iconInfo.Id.ToString(), iconInfo.Value);
            }
        }

        public bool SetCurrentNodeColor()
        {
            // Returns false both with no selection and when the color dialog is cancelled; only OK
            // sets the label color.
            if (SelectedNode == null)
            {
                Log.Warn("SetColor -> Kein Knoten gewählt");
                return false;
            }
            var cd = new ColorDialog();
            if (cd.ShowDialog() == DialogResult.OK)
            {
                SelectedNode.ForeColor = cd.Color;
                return true;
            }
            return false;
        }

        #region delegates

        private delegate TreeNode NodeParameterDelegate(TreeNode node);

        #endregion delegates

        #region AddNode

        /// <summary>
        /// Add Node to Treeview
        /// </summary>
        /// <param name="node"></param>
        /// <returns>Added Node</returns>
        public TreeNode AddNode(TreeNode node)
        {
            // Off the UI thread the call is rerun synchronously on the owning thread through
            // Invoke, and this caller gets null whatever that run returned.
            if (InvokeRequired)
            {
                //This Method may be called by a different than the main thread. The main windows thread is the only thread that may
                //call the UI. Please view this as a magical method call to forward the call to the main thread.
                //very important or you will see strange results issues.This is actually calling this method again but it is constantlly
                //creating delgates which propagate the call through the InvokeRequired call over and over allowing you to call this
                //method from any thread.
                Invoke(new NodeParameterDelegate(AddNode), node);
                return null;
            }

            #region IsFolderNode

            // The parent key is the Parent id of a Folder or ConnectionBase tag, as a string; with
            // any other tag it stays empty.
            string newParent = String.Empty;
            var folderInfo = node.Tag as Folder;
            var connInfo = node.Tag as ConnectionBase;
            if (folderInfo != null)
            {
                newParent = folderInfo.Parent.ToString();
            }
            if (connInfo != null)
            {
                newParent = connInfo.Parent.ToString();
            }

            #endregion IsFolderNode

            TreeNode newNode = null;
            // An empty tree, or an overview root standing alone, takes the node as a new root and
            // null is returned. Otherwise the node goes under the second root when the first is
            // the overview, else under the first root.
            if (Nodes.Count == 0)
            {
                Nodes.Add(node);
            }
            else if (Nodes[0].Tag.Equals(Consts.IdTreeOverview) && Nodes.Count < 2)
            {
                Nodes.Add(node);
            }
            else if (Nodes[0].Tag.Equals(Consts.IdTreeOverview) && Nodes.Count > 1)
            {
                newNode = AddNodeAt(Nodes[1], newParent, node);
            }
            else
            {
                newNode = AddNodeAt(Nodes[0], newParent, node);
            }

            //Expand parent node
            if (newNode != null && newNode.Parent != null)
            {
                // Only a parent folder flagged Expandet is opened, so collapsed folders stay
                // collapsed when filled.
                folderInfo = newNode.Parent.Tag as Folder;
                if (folderInfo != null)
                {
                    //Expand node if selected
                    if (folderInfo.Expandet)
                    {
                        newNode.Parent.Expand();
                    }
                }
            }

            return newNode;
        }

        public TreeNode MoveItem(TreeNode node, int index)
        {
            #region IsFolderNode

            // Moves a node within its parent folder, found by the Parent id from the tag, and
            // refreshes its Tag.
            Folder folderInfo = node.Tag as Folder;
            ConnectionBase connInfo = node.Tag as ConnectionBase;

            string newParent = String.Empty;
            if (folderInfo != null)
            {
                newParent = folderInfo.Parent.ToString();
            }
            if (connInfo != null)
            {
                newParent = connInfo.Parent.ToString();
            }

            #endregion IsFolderNode

            TreeNode parent = FindNode(newParent);
            TreeNode currNode = null;
            if (parent != null)
            {
                // Only descendants of that parent are searched, so a node whose tag now names
                // another parent is not found and null is returned.
                currNode = FindNodeInHierarchy(parent.Nodes, node.Name);
            }

            if (currNode != null)
            {
                currNode.Tag = node.Tag;
                currNode.Remove();
                // index counts positions without the moved node: for A,B,C, moving A to 2 leaves
                // B,C and gives B,C,A.
                parent.Nodes.Insert(index, currNode);
                return currNode;
            }

            return null;
        }

        /// <summary>
        /// Try to add node to specific parent
        /// </summary>
        /// <param name="node">Node</param>
        /// <param name="parent">Parent</param>
        /// <param name="newNode">Node to add</param>
        /// <returns>Added Node</returns>
        private static TreeNode AddNodeAt(TreeNode node, string parent, TreeNode newNode)
        {
            //Add Node to parent if parent type is Folder... NOT Connection!
            if (node.Tag is Folder)
            {
                // Matches the folder itself first, then each child by Name, descending into
                // children that have children; recursion into a non-folder returns null at once.
                if (node.Name.Equals(parent))
                {
                    // Nodes.Add returns the position, so the node actually held in the collection
                    // is returned.
                    int index = node.Nodes.Add(newNode);
                    return node.Nodes[index];
                }
                foreach (TreeNode childNode in node.Nodes)
                {
                    if (childNode.Name.Equals(parent))
                    {
                        int index = childNode.Nodes.Add(newNode);
                        return childNode.Nodes[index];
                    }
                    if (childNode.Nodes.Count > 0)
                    {
                        TreeNode added = AddNodeAt(childNode, parent, newNode);
                        if (added != null)
                        {
                            return added;
                        }
                    }
                }
            }
            return null;
        }

        #endregion AddNode


        public bool UpdateNode(TreeNode node)
        {
            if (Nodes.Count < 1)
            {
                Log.Error("Keine Knoten im TreeView gefunden");
                return false;
            }
            else
            {
                // Every root node is searched, so an overview node shown first does not hide the
                // folders and connections under the second root.
                var updated = false;
                foreach (TreeNode root in Nodes)
                    updated |= UpdateNodeAt(root, node);
                return updated;
            }
        }

        private static bool UpdateNodeAt(TreeNode current, TreeNode updateNode)
        {
            // A matching node is refreshed and its own children are not visited. Otherwise every
            // child subtree is walked, so every match not nested under another match is refreshed.
            if (current.Name.Equals(updateNode.Name))
            {
                // Copies display properties and Tag only; position, children and expansion stay as
                // they are.
                current.Text = updateNode.Text;
                current.Tag = updateNode.Tag;
                current.ContextMenuStrip = updateNode.ContextMenuStrip;
                current.ForeColor = updateNode.ForeColor;
                current.ImageKey = updateNode.ImageKey;
                current.SelectedImageKey = updateNode.SelectedImageKey;
                current.ToolTipText = updateNode.ToolTipText;
                return true;
            }
            foreach (TreeNode childNode in current.Nodes)
            {
                UpdateNodeAt(childNode, updateNode);
            }
            return false;
        }

        public bool DeleteNode(TreeNode node)
        {
            if (Nodes.Count < 1)
            {
                Log.Error("Keine Knoten im TreeView gefunden");
                return false;
            }
            else
            {
                // The lookup is by Name or upper-case text, and the first hit is removed together
                // with its subtree.
                node = FindNode(node.Name);
                if (node != null)
                {
                    node.Remove();
                    return true;
                }
                return false;
            }
        }
    }
}
