using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices.WindowsRuntime;
using NLog;
using System.Windows.Forms;

using Ixvivel.Common;
using Ixvivel.Common.FormsEx;
using Ixvivel.Common.SecurityEx;
using Ixvivel.Common.SystemEx;
using Ixvivel.RdpManager.Forms;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Interface.ConfigBase;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using Ixvivel.RdpManager.Resources.Mui;

using DevComponents.DotNetBar;

using WeifenLuo.WinFormsUI.Docking;

using Windows.Foundation;
using Windows.UI.Notifications;

using AppSettings = Ixvivel.Common.Settings.SettingsBase;
using MessageBoxEx = Ixvivel.Common.FormsEx.MessageBoxEx;

namespace Ixvivel.RdpManager.Controller
{
    public class GuiManager : IGuiManager
    {
        #region Membervariablen

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private static GuiManager _mainInstance;
        private ConnectionBase _storedConnection;

        #endregion

        #region Database Functionality

        /// <summary>
        /// Deletes every disabled Connection and every disabled Folder from database
        /// </summary>
        /// <returns></returns>
        public int CleanDatabase()
        {
            // In restore mode the tree also shows disabled entries, so purging them then would
            // pull rows out from under visible nodes; -1 tells the caller nothing was done.
            if (TreeViewRestoreMode)
            {
                return -1;
            }

            // Counts every removed row: folders, private settings, private credentials and
            // connections each add one, so a single connection can add up to three.
            var cleaned = 0;

            // Only folders already flagged as disabled are purged; enabled folders and their
            // children stay untouched.
            foreach (Folder folderInfo in DbManager.GetAllFolders(DbEntryState.Deleted))
            {
                cleaned++;
                DbManager.RemoveFolderById(folderInfo.Id);
            }

            foreach (ConnectionBase connInfo in DbManager.GetAllConnections(DbEntryState.Deleted))
            {
                // Settings marked as inherited belong to a parent folder and must survive the
                // connection that points at them.
                if (!connInfo.SettingsId.Equals(SettingsBase.InheritId))
                {
                    var settings = DbManager.GetSettingsById(connInfo.SettingsId);
                    // Group settings are shared by several connections, so only a connection's
                    // private settings row is deleted with it.
                    if (settings != null && settings.Group == false)
                    {
                        DbManager.RemoveSettingById(settings.Id);
                        cleaned++;
                    }
                }
                if (!connInfo.CredentialsId.Equals(CredentialBase.InheritId))
                {
                    var credentials = DbManager.GetCredentialsById(connInfo.CredentialsId);
                    // Group credentials are shared and kept; only private credentials go with the
                    // connection.
                    if (credentials != null && credentials.Group == false)
                    {
                        DbManager.RemoveCredentialById(credentials.Id);
                        cleaned++;
                    }
                }

                // The connection row is removed last, after its private settings and credentials
                // have been looked up through its ids.
                DbManager.RemoveConnectionById(connInfo.Id);
                cleaned++;
            }

            return cleaned;
        }

        #endregion

        #region Interface IGuiManager

        #region General

        #region Balloon Notification

        /// <summary>
        /// Shows a custom info baloon notification at the lower right corner of given parent screen
        /// </summary>
        /// <param name="message">The info message to display</param>
        /// <param name="parent">The parent control, the balloon will belongs to (optional - default: MainMenu)</param>
        /// <param name="bottomMessage">An optional second message</param>
        /// <param name="title">The custom title text (default: 'RDP-Manager')</param>
        public void ShowInfoBalloon(string message, Control parent = null, string bottomMessage = null,
                                    string title = "RDP-Manager")
        {
            ShowInfoBalloonS(message, parent, bottomMessage, title);
        }


        /// <summary>
        /// Shows a custom warning baloon notification at the lower right corner of given parent screen
        /// </summary>
        /// <param name="message">The warning message to display</param>
        /// <param name="parent">The parent control, the balloon will belongs to (optional - default: MainMenu)</param>
        /// <param name="bottomMessage">An optional second message</param>
        /// <param name="title">The custom title text (default: 'RDP-Manager')</param>
        public void ShowWarningBalloon(string message, Control parent = null, string bottomMessage = null,
                                       string title = "RDP-Manager")
        {
            ShowWarningBalloonS(message, parent, bottomMessage, title);
        }

        /// <summary>
        /// Shows a custom alert baloon notification at the lower right corner of given parent screen
        /// </summary>
        /// <param name="message">The alert message to display</param>
        /// <param name="parent">The parent control, the balloon will belongs to (optional - default: MainMenu)</param>
        /// <param name="bottomMessage">An optional second message</param>
        /// <param name="title">The custom title text (default: 'RDP-Manager')</param>
        public void ShowErrorBalloon(string message, Control parent = null, string bottomMessage = null,
                                     string title = "RDP-Manager")
        {
            ShowErrorBalloonS(message, parent, bottomMessage, title);
        }

        public static void ShowErrorBalloonS(string message, Control parent = null, string bottomMessage = null,
           string title = "RDP-Manager")
        {
            // On Windows 10 a system toast replaces the custom popup; the title goes into the
            // first text element and the message, with an optional second line, into the second.
            if (OperatingSystemEx.OsVersion == OperatingSystemEx.osVersionEnum.Windows_10)
            {
                if (!string.IsNullOrEmpty(bottomMessage)) message = $"{message}\n\r{bottomMessage}";

                var template = ToastNotificationManager.GetTemplateContent(ToastTemplateType.ToastImageAndText04);

                var toastTextElements = template.GetElementsByTagName("text");
                toastTextElements[0].InnerText = title;
                toastTextElements[1].InnerText = message;

                var imagePath = Path.Combine(Application.StartupPath, "Res", "exclamation.png");
                var toastImageAttributes = template.GetElementsByTagName("image")[0] as Windows.Data.Xml.Dom.XmlElement;
                toastImageAttributes.SetAttribute("src", imagePath);

                var notifier = ToastNotificationManager.CreateToastNotifier("RDP-Manager");
                var notification = new ToastNotification(template);
                notifier.Show(notification);
            }
            else
            {
                // The popup needs a window to find a screen; with no open form and no parent there
                // is nothing to position against, so the call only logs.
                if (Application.OpenForms.Count == 0 && parent == null)
                {
                    Log.Warn("No Windows found");
                    return;
                }

                var frm = new AlertCustom();
                frm.Message = message;
                frm.BottomMessage = bottomMessage;

                var screenRect = new Rectangle();

                screenRect =
                    Screen.GetWorkingArea(parent ?? Application.OpenForms[0]);

                // Places the popup flush with the bottom right corner of the working area, which
                // excludes the taskbar. For a 1920x1040 area and a 300x100 popup it lands at
                // (1620, 940).
                frm.Location =
                    new Point(screenRect.Right - frm.Width,
                              screenRect.Bottom - frm.Height);
                frm.AutoClose = true;
                frm.AutoCloseTimeOut = 15;
                frm.AlertAnimation = eAlertAnimation.BottomToTop;
                frm.TopMost = true;

                frm.Show(false);
            }
        }

        public static void ShowWarningBalloonS(string message, Control parent = null, string bottomMessage = null,
          string title = "RDP-Manager")
        {
            if (OperatingSystemEx.OsVersion == OperatingSystemEx.osVersionEnum.Windows_10)
            {
                if (!string.IsNullOrEmpty(bottomMessage)) message = $"{message}\n\r{bottomMessage}";

                var template = ToastNotificationManager.GetTemplateContent(ToastTemplateType.ToastImageAndText04);

                var toastTextElements = template.GetElementsByTagName("text");
                toastTextElements[0].InnerText = title;
                toastTextElements[1].InnerText = message;

                var imagePath = Path.Combine(Application.StartupPath, "Res", "warning.png");
                var toastImageAttributes = template.GetElementsByTagName("image")[0] as Windows.Data.Xml.Dom.XmlElement;
                toastImageAttributes.SetAttribute("src", imagePath);

                var notifier = ToastNotificationManager.CreateToastNotifier("RDP-Manager");
                var notification = new ToastNotification(template);
                notifier.Show(notification);
            }
            else
            {
                if (Application.OpenForms.Count == 0 && parent == null)
                {
                    Log.Warn("No Windows found");
                    return;
                }

                var frm = new AlertCustom(AlertEnum.Warning);
                frm.Message = message;
                frm.BottomMessage = bottomMessage;

                Rectangle screenRect = new Rectangle();
                screenRect = Screen.GetWorkingArea(parent ?? Application.OpenForms[0]);

                frm.Location = new Point(screenRect.Right - frm.Width, screenRect.Bottom - frm.Height);
                frm.AutoClose = true;
                frm.AutoCloseTimeOut = 15;
                frm.AlertAnimation = eAlertAnimation.BottomToTop;
                frm.TopMost = true;

                frm.Show(false);
            }
        }

        public static void ShowInfoBalloonS(string message, Control parent = null, string bottomMessage = null,
                                            string title = "RDP-Manager", TypedEventHandler<ToastNotification, object> clicked = null,
                                            bool useFallback = false)
        {
            // The toast path is taken only on Windows 10 for a non-administrator and when no
            // fallback was requested; otherwise the custom popup is shown.
            if (OperatingSystemEx.OsVersion == OperatingSystemEx.osVersionEnum.Windows_10 && !Uac.IsUserAdministrator &&
                !useFallback)
            {
                if (!string.IsNullOrEmpty(bottomMessage)) message = $"{message}{Environment.NewLine}{bottomMessage}";

                var template = ToastNotificationManager.GetTemplateContent(ToastTemplateType.ToastImageAndText04);

                var toastTextElements = template.GetElementsByTagName("text");
                // Text nodes are appended here rather than setting InnerText as the warning and
                // error variants do.
                toastTextElements[0].AppendChild(template.CreateTextNode(title));
                toastTextElements[1].AppendChild(template.CreateTextNode(message));

                var imagePath = Path.Combine(Application.StartupPath, "Res", "rdpManager-Icon.png");
                var toastImageAttributes = template.GetElementsByTagName("image")[0] as Windows.Data.Xml.Dom.XmlElement;
                toastImageAttributes.SetAttribute("src", imagePath);

                var notifier = ToastNotificationManager.CreateToastNotifier("RDP-Manager");
                var notification = new ToastNotification(template);

                // The click handler is attached only when given, so the toast can reopen a part of
                // the program when activated.
                if (clicked != null)
                {
                    notification.Activated += clicked;
                }

                // If the system refuses to show the toast, the same message is shown again with
                // useFallback set, which forces the popup branch and stops further recursion.
                try
                {
                    notifier.Show(notification);
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "Create Toast Notification failed");
                    // The message passed on already contains the bottom message, and bottomMessage
                    // is passed again, so the popup shows that second line twice.
                    ShowInfoBalloonS(message, parent, bottomMessage, title, clicked, true);
                }
            }
            else
            {
                if (Application.OpenForms.Count == 0 && parent == null)
                {
                    Log.Warn("No Windows found");
                    return;
                }

                var frm = new AlertCustom(AlertEnum.Info);
                frm.Message = message;
                frm.BottomMessage = bottomMessage;

                Rectangle screenRect = new Rectangle();
                screenRect = Screen.GetWorkingArea(parent ?? Application.OpenForms[0]);

                frm.Location = new Point(screenRect.Right - frm.Width, screenRect.Bottom - frm.Height);
                frm.AutoClose = true;
                frm.AutoCloseTimeOut = 15;
                frm.AlertAnimation = eAlertAnimation.BottomToTop;
                frm.TopMost = true;

                frm.Show(false);
            }
        }
        #endregion


        /// <summary>
        /// Set from outside before use; every database call in this class, static helpers included,
        /// goes through it.
        /// </summary>
        internal static BaseDb DbManager { private get; set; }

        /// <summary>
        /// Lazily created on first access; there is no locking, so it is meant to be first touched
        /// from the UI thread.
        /// </summary>
        public static GuiManager MainInstance => _mainInstance ?? (_mainInstance = new GuiManager());

        #region Tree Manager

        /// <summary>
        /// Notify TreeNodeView about an incoming TreeNodeEvent
        /// </summary>
        public event TreeNodeEvent OnTreeNodeEvent;

        /// <summary>
        /// Notify TreeNodeView about an incoming ImageListEvent
        /// </summary>
        public event ImageListEvent OnImageListEvent;

        /// <summary>
        /// When true, the tree loads disabled folders and connections as well, each with a restore
        /// menu entry.
        /// </summary>
        public bool TreeViewRestoreMode { get; set; }

        #endregion

        #region Folder

        /// <summary>
        /// Notify other Gui components about an incoming FolderEvent
        /// </summary>
        public event FolderEvent OnFolderEvent;

        private void FireFolderEvent(Folder folderInfo, EventAction action)
        {
            if (OnFolderEvent != null)
                OnFolderEvent.Invoke(folderInfo, action);
        }

        #endregion

        #region Connection

        /// <summary>
        /// Notify other Gui components about an incoming ConnectionEvent
        /// </summary>
        public event ConnectionEvent OnConnectionEvent;

        private void FireConnectionEvent(ConnectionBase connInfo, EventAction action)
        {
            if (OnConnectionEvent != null)
                OnConnectionEvent.Invoke(connInfo, action);
        }

        #endregion

        #region Credential

        /// <summary>
        /// Notify other Gui components about an incoming CredentialEvent
        /// </summary>
        public event CredentialEvent OnCredentialEvent;

        private void FireCredentialEvent(CredentialBase credInfo, EventAction action)
        {
            if (OnCredentialEvent != null)
                OnCredentialEvent.Invoke(credInfo, action);
        }

        #endregion

        #region Setting

        /// <summary>
        /// Notify other Gui components about an incoming SettingEvent
        /// </summary>
        public event SettingEvent OnSettingEvent;

        private void FireSettingEvent(SettingsBase settInfo, EventAction action)
        {
            if (OnSettingEvent != null)
                OnSettingEvent.Invoke(settInfo, action);
        }

        #endregion

        #region Icon

        /// <summary>
        /// Notify other Gui components about an incoming IconEvent
        /// </summary>
        public event IconEvent OnIconEvent;


        private void FireIconEvent(IconBase iconInfo, EventAction action)
        {
            if (OnIconEvent != null)
                OnIconEvent.Invoke(iconInfo, action);
        }

        #endregion

        #region ExternalApp

        /// <summary>
        /// Notify other Gui components about an incoming ExternalAppEvent
        /// </summary>
        public event ExternalAppEvent OnExternalAppEvent;

        /// <summary>
        /// Notify other Gui components about a changed ExternalApp
        /// </summary>
        /// <param name="appInfo">The external app which gets modified or added</param>
        private void FireExternalAppEvent(ExternalApp appInfo, EventAction action)
        {
            if (OnExternalAppEvent != null)
                OnExternalAppEvent.Invoke(appInfo, action);
        }

        #endregion

        #region KeySequence

        /// <summary>
        /// Notify other Gui components about an incoming KeySequenceEvent
        /// </summary>
        public event KeySequenceEvent OnKeySequenceEvent;

        /// <summary>
        /// Notify other Gui components about a changed KeySequence
        /// </summary>
        /// <param name="sequenceInfo">The keySequence which gets modified or added</param>
        private void FireKeySequenceEvent(KeySequence sequenceInfo, EventAction action)
        {
            if (OnKeySequenceEvent != null)
                OnKeySequenceEvent.Invoke(sequenceInfo, action);
        }

        #endregion

        /// <summary>
        /// Moves the given connection up in the tree
        /// </summary>
        /// <param name="connInfo"></param>
        public void MoveItemUp(ConnectionBase connInfo)
        {
            MoveItemUp(connInfo.ToTreeNode());
        }

        /// <summary>
        /// Moves the given folder up in the tree
        /// </summary>
        /// <param name="folderInfo"></param>
        public void MoveItemUp(Folder folderInfo)
        {
            MoveItemUp(folderInfo.ToTreeNode());
        }

        /// <summary>
        /// Moves the given treenode up
        /// </summary>
        /// <param name="moveNode">The tree node to move</param>
        public void MoveItemUp(TreeNode moveNode)
        {
            // Moving is meaningful only under manual sorting, since any automatic order would put
            // the node back.
            if (ApplicationController.AppCtrl.TreeSortingMode != SortingMode.ManualSorting)
            {
                ShowWarningBalloon("Funktion nur bei Manueller Sortierung verfügbar!");
                return;
            }
            FireTreeNodeEvent(moveNode, TreeNodeEventType.MoveUp);
        }

        /// <summary>
        /// Moves the given folder down in the tree
        /// </summary>
        /// <param name="folderInfo"></param>
        public void MoveItemDown(Folder folderInfo)
        {
            MoveItemDown(folderInfo.ToTreeNode());
        }

        /// <summary>
        /// Moves the given connection down in the tree
        /// </summary>
        /// <param name="connInfo"></param>
        public void MoveItemDown(ConnectionBase connInfo)
        {
            MoveItemDown(connInfo.ToTreeNode());
        }

        /// <summary>
        /// Moves the given treenode down
        /// </summary>
        /// <param name="moveNode">The tree node to move</param>
        public void MoveItemDown(TreeNode moveNode)
        {
            if (ApplicationController.AppCtrl.TreeSortingMode != SortingMode.ManualSorting)
            {
                ShowWarningBalloon("Funktion nur bei Manueller Sortierung verfügbar!");
                return;
            }
            FireTreeNodeEvent(moveNode, TreeNodeEventType.MoveDown);
        }

        public TreeViewEx MainConnectionTreeView { private get; set; }
        public void InitalizeManualSorting()
        {
            if (MainConnectionTreeView != null)
                InitalizeManualSorting(MainConnectionTreeView.Nodes);
        }

        /// <summary>
        /// Writes each node's position among its siblings back to the database as its sorting
        /// value, recursing into child nodes so every level keeps its own 0-based order.
        /// </summary>
        public void InitalizeManualSorting(TreeNodeCollection treeView)
        {
            Folder folderInfo;
            ConnectionBase connInfo;

            foreach (TreeNode node in treeView)
            {
                folderInfo = null;
                connInfo = null;
                folderInfo = node.Tag as Folder;
                connInfo = node.Tag as ConnectionBase;
                if (connInfo != null)
                {
                    connInfo.Sorting = node.Index;
                    DbManager.SaveConnectionSorting(connInfo.Id, connInfo.Sorting);
                }
                if (folderInfo != null)
                {
                    folderInfo.Sorting = node.Index;
                    DbManager.SaveFolderSorting(folderInfo.Id, folderInfo.Sorting);
                }
                if (node.Nodes.Count > 0)
                {
                    InitalizeManualSorting(node.Nodes);
                }
            }

        }

        public bool ChangeRestoreMode()
        {
            // Switching modes reloads the whole tree, which would drop nodes of open sessions, so
            // it is refused while any connection is active.
            if (ConnectionManager.Instance.CurrentConnections.Count > 0)
            {
                MessageBoxEx.Show(MainLng.strRestore,
                                  MainLng.strRestore,
                                  MainLng.msgBoxChangeRestoreModeMsg,
                                  MessageBoxButtons.OK,
                                  MessageBoxExIcon.Warning);
                return false;
            }

            TreeViewRestoreMode = !TreeViewRestoreMode;
            LoadFullTree();
            return true;
        }

        /// <summary>
        /// Restores a deleted folder or connection from its context menu; the menu item's Tag holds
        /// the tree node and the node's Tag holds the entry.
        /// </summary>
        private void RestoreDbItemClick(object sender, EventArgs e)
        {
            var menuItem = sender as ToolStripMenuItem;
            if (menuItem == null)
            {
                return;
            }

            var node = menuItem.Tag as TreeNode;
            if (node == null)
            {
                return;
            }

            var item = node.Tag as Folder;
            if (item != null)
            {
                // Parents are restored first so the restored entry has a visible folder to hang
                // under.
                UndeleteParent(item.Parent);
                // Only the direct child connections of the folder are restored, not subfolders.
                UndeleteChildren(item.Id);
                item.Deleted = false;
                DbManager.SaveOrUpdateFolder(item);
                FireTreeNodeEvent(item.ToTreeNode(), TreeNodeEventType.Edit);
                return;
            }

            var conn = node.Tag as ConnectionBase;
            if (conn != null)
            {
                UndeleteParent(conn.Parent);
                conn.Deleted = false;
                DbManager.SaveOrUpdateConnection(conn);
                FireTreeNodeEvent(conn.ToTreeNode(), TreeNodeEventType.Edit);
            }
        }

        /// <summary>
        /// After the jump list entry is created, the menu item is turned into its opposite so the
        /// next click removes it again.
        /// </summary>
        private void CreateJumpItemClick(object sender, EventArgs e)
        {
            var menuItem = sender as ToolStripMenuItem;
            if (menuItem == null)
            {
                return;
            }

            var node = menuItem.Tag as TreeNode;
            if (node == null)
            {
                return;
            }

            var connInfo = node.Tag as ConnectionBase;
            if (connInfo != null)
            {
                if (!ApplicationController.AppCtrl.CreateJumplistEntry(connInfo))
                {
                    ShowErrorBalloon(MainLng.strCreateJumpListEntryFailed);
                    return;
                }

                connInfo.JumpList = true;

                // The clicked item itself is switched; it sits in the additional sub-menu.
                var item = menuItem;
                {
                    if (item.Name.Equals("jumplistAdd"))
                    {
                        item.Text = MainLng.strRemoveJumpList;
                        // The old handler is removed before the new one is added, so one click
                        // never triggers both.
                        item.Click -= CreateJumpItemClick;
                        item.Click += DeleteJumpItemClick;
                        item.Image = Images.tabClose;
                        item.Name = "jumplistRemove";
                    }
                }
                SaveOrUpdateConnection(connInfo, true, true);
            }
        }

        private void DeleteJumpItemClick(object sender, EventArgs e)
        {
            var menuItem = sender as ToolStripMenuItem;
            if (menuItem == null)
            {
                return;
            }

            var node = menuItem.Tag as TreeNode;
            if (node == null)
            {
                return;
            }

            var connInfo = node.Tag as ConnectionBase;
            if (connInfo != null)
            {
                if (!ApplicationController.AppCtrl.DeleteJumplistEntry(connInfo))
                {
                    ShowErrorBalloon(MainLng.strDeleteJumpListEntryFailed);
                    return;
                }

                connInfo.JumpList = false;

                var item = menuItem;
                {
                    if (item.Name.Equals("jumplistRemove"))
                    {
                        item.Text = MainLng.strAddJumpList;
                        item.Click -= DeleteJumpItemClick;
                        item.Click += CreateJumpItemClick;
                        item.Image = Images.tabOpen;
                        item.Name = "jumplistAdd";
                    }
                }
                SaveOrUpdateConnection(connInfo, true, true);
            }
        }

        private void UndeleteChildren(Guid folderId)
        {
            foreach (ConnectionBase connInfo in DbManager.GetConnectionByParent(folderId, DbEntryState.Deleted))
            {
                connInfo.Deleted = false;
                DbManager.SaveOrUpdateConnection(connInfo);
                FireTreeNodeEvent(connInfo.ToTreeNode(), TreeNodeEventType.Edit);
            }
        }

        /// <summary>
        /// Climbs the parent chain and re-enables each deleted folder, stopping at the first folder
        /// that is not deleted or at a missing parent.
        /// </summary>
        private void UndeleteParent(Guid parentId)
        {
            var parent = DbManager.GetFolderById(parentId);
            if (parent != null)
            {
                if (parent.Deleted == false)
                    return;

                parent.Deleted = false;
                DbManager.SaveOrUpdateFolder(parent);
                FireTreeNodeEvent(parent.ToTreeNode(), TreeNodeEventType.Edit);
                UndeleteParent(parent.Parent);
            }
        }

        /// <summary>
        /// Rebuilds the tree from scratch: clears nodes and images, adds icons, the optional
        /// overview node, the root folder, then folders and connections in that order.
        /// </summary>
        public void LoadFullTree()
        {
            var appCtrl = ApplicationController.AppCtrl;
            var conMgr = ConnectionManager.Instance;

            FireTreeNodeEvent(null, TreeNodeEventType.Clear);
            FireImageListEvent(null, TreeNodeEventType.Clear);

            foreach (IconBase icon in GetAllIcons())
            {
                FireImageListEvent(icon, TreeNodeEventType.Add);
            }

            if (appCtrl.ShowOverviewInTree)
            {
                FireImageListEvent(IconBase.Overview, TreeNodeEventType.Add);

                var node = new TreeNode(MainLng.strTreeOverview);
                node.Tag = Consts.IdTreeOverview;
                node.Name = Consts.IdTreeOverview;
                node.SelectedImageKey = Consts.IconTreeOverview;
                node.ImageKey = Consts.IconTreeOverview;

                FireTreeNodeEvent(node, TreeNodeEventType.Add);
            }

            // If the database holds no root folder, an in-memory one is made so the tree always
            // has a root; it is not saved here.
            var rootFolder = DbManager.GetFolderById(new Guid(Consts.IdTreeRoot));
            if (rootFolder == null)
            {
                rootFolder = new Folder(new Guid(Consts.IconRoot));
                rootFolder.Id = new Guid(Consts.IdTreeRoot);
                rootFolder.FolderIcon = IconBase.TreeRoot.Id;
                rootFolder.TextColor = Color.Black;
                rootFolder.Parent = new Guid(Consts.IdTreeNoParent);
                rootFolder.Name = MainLng.treeViewRootNode;
            }

            rootFolder.GuiMgr = this;
            rootFolder.ConMgr = ConnectionManager.Instance;

            var rootNode = rootFolder.ToTreeNode();
            FireTreeNodeEvent(rootNode, TreeNodeEventType.Add);

            // Restore mode pulls disabled entries too, so they can be shown with a restore option.
            var list = DbManager.GetAllFolders(TreeViewRestoreMode ? DbEntryState.All : DbEntryState.Normal);

            // SortList moves children behind their parents; it runs until a pass moves nothing,
            // capped at 20 passes so a parent cycle cannot loop forever.
            int passes = 0;
            while ((SortList(ref list) > 0) && (passes < 20))
            {
                passes ++;
            }

            Log.Debug("SordFolder done! SaveExit -> {0}", passes);
            foreach (Folder folderInfo in list)
            {
                // The root was already added above and is skipped here to avoid a duplicate node.
                if (!folderInfo.Id.Equals(new Guid(Consts.IdTreeRoot)))
                {

                    // Without restored folder state every folder starts collapsed.
                    if (!appCtrl.RestoreFolderState)
                    {
                        folderInfo.Expandet = false;
                    }

                    folderInfo.GuiMgr = this;
                    folderInfo.ConMgr = ConnectionManager.Instance;

                    var node = folderInfo.ToTreeNode();
                    if (folderInfo.Deleted)
                    {
                        var item = new ToolStripMenuItem(MainLng.strRestore, Images.bin, RestoreDbItemClick);
                        item.Tag = node;
                        node.ContextMenuStrip.Items.Add(item);
                    }
                    FireTreeNodeEvent(node, TreeNodeEventType.Add);
                }
            }

            foreach (ConnectionBase connInfo in
                DbManager.GetAllConnections(TreeViewRestoreMode ? DbEntryState.All : DbEntryState.Normal))
            {
                connInfo.ConMgr = conMgr;

                TreeNode node = connInfo.ToTreeNode();

                if (appCtrl.ShowTargetInTree)
                {
                    node.Text += $" / {connInfo.Target}";
                }

                
                // These menus are built per connection on every load, since each carries the
                // connection's id in its Tag.
                CreateConnectWithMenu(connInfo);
                CreateExternalAppsMenu(connInfo);

                if (connInfo.Deleted)
                {
                    var item = new ToolStripMenuItem(MainLng.strRestore, Images.bin, RestoreDbItemClick);
                    item.Tag = node;
                    node.ContextMenuStrip.Items.Add(item);
                }

                // Jump list entries exist only on systems newer than Windows 8; the item goes into
                // the sub-menu tagged as the additional context entry.
                if (connInfo.JumpList && OperatingSystemEx.OsVersion > OperatingSystemEx.osVersionEnum.Windows_8)
                {
                    var item = new ToolStripMenuItem(MainLng.strRemoveJumpList, Images.tabClose, DeleteJumpItemClick);
                    item.Tag = node;
                    item.Name = "jumplistRemove";

                    foreach (ToolStripMenuItem tsItem in node.ContextMenuStrip.Items)
                    {
                        if (tsItem.Tag != null && tsItem.Tag.ToString() == Consts.IdContextAdditional)
                            tsItem.DropDownItems.Add(item);
                    }
                }
                else if (OperatingSystemEx.OsVersion > OperatingSystemEx.osVersionEnum.Windows_8)
                {
                    var item = new ToolStripMenuItem(MainLng.strAddJumpList, Images.tabOpen, CreateJumpItemClick);
                    item.Tag = node;
                    item.Name = "jumplistAdd";

                    foreach (ToolStripMenuItem tsItem in node.ContextMenuStrip.Items)
                    {
                        if (tsItem.Tag != null && tsItem.Tag.ToString() == Consts.IdContextAdditional)
                            tsItem.DropDownItems.Add(item);
                    }
                }

                FireTreeNodeEvent(node, TreeNodeEventType.Add);
            }
        }

        /// <summary>
        /// The real items are filled in only when the sub-menu opens; the dummy item is there so
        /// the arrow and drop-down appear at all.
        /// </summary>
        private static void CreateConnectWithMenu(ConnectionBase connInfo)
        {
            var menuNode = new ToolStripMenuItem();
            menuNode.Text = MainLng.strConnectWith;
            menuNode.Image = Images.group_go;
            menuNode.Tag = connInfo.Id;
            menuNode.DropDownOpening += OpenConnectWith;
            var dummyItem = new ToolStripMenuItem("DummyItem");
            menuNode.DropDownItems.Add(dummyItem);

            // Inserted at position 3, so the context menu must already have at least three items.
            connInfo.TreeContextMenu.Items.Insert(3, menuNode);
        }

        /// <summary>
        /// Rebuilds the list of group settings and group credentials of the connection's type each
        /// time it opens, so changes made since loading show up.
        /// </summary>
        private static void OpenConnectWith(object sender, EventArgs e)
        {
            var menuItem = sender as ToolStripMenuItem;
            if (menuItem == null)
            {
                return;
            }

            if (menuItem.Tag == null)
            {
                return;
            }

            // The Tag holds the connection id; the connection is reread from the database so the
            // menu uses its current state.
            Guid id = new Guid(menuItem.Tag.ToString());

            ConnectionBase connInfo = DbManager.GetConnectionById(id);
            if (connInfo == null)
            {
                return;
            }

            connInfo.ConMgr = ConnectionManager.Instance;

            menuItem.DropDownItems.Clear();

            SettingsList settingsList = DbManager.GetSettingsByType(connInfo.ConnectionType, true);
            if (settingsList.Count > 0)
            {
                ToolStripMenuItem itemSettings = new ToolStripMenuItem(MainLng.strSettings);
                itemSettings.Image = Images.groupSettings;

                foreach (SettingsBase setting in settingsList)
                {
                    ToolStripMenuItem subItem = new ToolStripMenuItem(setting.Name);
                    subItem.Tag = setting;
                    subItem.Click += connInfo.TvConnectWithSettins;
                    itemSettings.DropDownItems.Add(subItem);
                }

                menuItem.DropDownItems.Add(itemSettings);
            }

            CredentialList credList = DbManager.GetCredentialsByType(connInfo.ConnectionType, true);
            if (credList.Count > 0)
            {
                ToolStripMenuItem itemCredentials = new ToolStripMenuItem(MainLng.strCredentials);
                itemCredentials.Image = Images.groupCredentials;

                foreach (CredentialBase credentials in credList)
                {
                    ToolStripMenuItem subItem = new ToolStripMenuItem(credentials.Name);
                    subItem.Tag = credentials;
                    subItem.Click += connInfo.TvConnectWithCredentials;
                    itemCredentials.DropDownItems.Add(subItem);
                }

                menuItem.DropDownItems.Add(itemCredentials);
            }
        }


        /// <summary>
        /// Filled lazily on opening, like the connect-with menu, with a dummy item so the drop-down
        /// shows.
        /// </summary>
        private static void CreateExternalAppsMenu(ConnectionBase connInfo)
        {
            var menuApps = new ToolStripMenuItem(MainLng.strExternalApps);
            menuApps.Image = Images.externalApp;
            menuApps.DropDownOpening += OpenExternalApps;
            menuApps.Tag = connInfo.Id;
            var dummyItem = new ToolStripMenuItem("DummyItem");
            menuApps.DropDownItems.Add(dummyItem);
            connInfo.TreeContextMenu.Items.Add(menuApps);
        }

        private static void OpenExternalApps(object sender, EventArgs e)
        {
            var menuItem = sender as ToolStripMenuItem;
            if (menuItem == null)
            {
                return;
            }

            if (menuItem.Tag == null)
            {
                return;
            }

            Guid id = new Guid(menuItem.Tag.ToString());

            ConnectionBase connInfo = DbManager.GetConnectionById(id);
            if (connInfo == null)
            {
                return;
            }

            connInfo.ConMgr = ConnectionManager.Instance;

            menuItem.DropDownItems.Clear();

            ToolStripMenuItem itemRemote = new ToolStripMenuItem(MainLng.strRemote);
            itemRemote.Image = Images.terminal;
            menuItem.DropDownItems.Add(itemRemote);

            // Each app shown in the context menu appears twice: directly, and under the remote
            // sub-menu where the item name marks it as a remote call.
            foreach (ExternalApp app in DbManager.GetAllExternalApps())
            {
                if (app.ShowInContextmenu)
                {
                    var item = new ToolStripMenuItem(app.Name);
                    item.Click += connInfo.ExternalAppCallback;
                    item.Tag = app;
                    menuItem.DropDownItems.Add(item);

                    item = new ToolStripMenuItem(app.Name);
                    item.Click += connInfo.ExternalAppCallback;
                    item.Tag = app;
                    item.Name = MainLng.strRemote;
                    itemRemote.DropDownItems.Add(item);
                }
            }
        }

        /// <summary>
        /// One pass that moves each folder right after its parent when the parent comes later in
        /// the list, so parents are added to the tree before their children. Returns the number of
        /// moves; 0 means the order is settled.
        /// </summary>
        private static int SortList(ref FolderList folderList)
        {
            int moves = 0;
            Folder[] container = new Folder[folderList.Count];
            folderList.CopyTo(container);

            foreach (Folder folder in container)
            {
                if (folder.Parent != Guid.Empty)
                {
                    // A parent not in the list gives index -1, which is never greater than the
                    // folder's index, so such a folder stays put.
                    Folder parent = folderList.GetItemById(folder.Parent);
                    int nParent = folderList.IndexOf(parent);
                    int nFolder = folderList.IndexOf(folder);
                    if (nParent > nFolder)
                    {
                        folderList.Remove(folder);
                        folderList.Insert(folderList.IndexOf(parent) + 1, folder);
                        moves++;
                    }
                }
            }
            Log.Info("Folder Sorting done -> {0}", moves);
            return moves;
        }

        private void FireTreeNodeEvent(TreeNode node, TreeNodeEventType type, int index = -1)
        {
            if (OnTreeNodeEvent != null)
                OnTreeNodeEvent.Invoke(node, type, index);
        }

        private void FireImageListEvent(IconBase icon, TreeNodeEventType type)
        {
            if (OnImageListEvent != null)
                OnImageListEvent.Invoke(icon, type);
        }

        /// <summary>
        /// Change the icon int the given connection TreeNode temporary
        /// </summary>
        /// <param name="iconId">The Guid of the new icon</param>
        /// <param name="connInfo">The ConnectionBase class to get a TreeNode</param>
        public void SetTreeNodeIcon(Guid iconId, ConnectionBase connInfo)
        {
            // The icon is swapped only long enough to build the node, then restored, so the saved
            // connection keeps its real icon.
            Guid oldIconId = connInfo.ConnIcon;
            connInfo.ConnIcon = iconId;

            TreeNode node = connInfo.ToTreeNode();
            FireTreeNodeEvent(node, TreeNodeEventType.Edit); ;

            connInfo.ConnIcon = oldIconId;
        }

        /// <summary>
        /// Reset the icon int the given connection TreeNode to its origin icon
        /// </summary>
        /// <param name="connInfo">The ConnectionBase class to get a TreeNode</param>
        public void ResetTreeNodeIcon(ConnectionBase connInfo)
        {
            // The stored copy is reread so the node shows the icon kept in the database, not a
            // temporary one.
            ConnectionBase newInfo = GetConnectionFromDbById(connInfo.Id);
            if (newInfo != null)
                FireTreeNodeEvent(newInfo.ToTreeNode(), TreeNodeEventType.Edit);
        }

        /// <summary>
        /// Change the icon in the given connection TreeNode temporary to the given image
        /// </summary>
        /// <param name="icon">The new image, added to the tree's images</param>
        /// <param name="connInfo">The ConnectionBase class to get a TreeNode</param>
        public void SetTreeNodeIcon(Image icon, ConnectionBase connInfo)
        {
            SetTreeNodeIcon(AddTreeNodeImage(icon), connInfo);
        }

        /// <summary>
        /// Change the icon in the given folder TreeNode temporary
        /// </summary>
        /// <param name="iconId">The Guid of the new icon</param>
        /// <param name="folderInfo">The Folder class to get a TreeNode</param>
        public void SetTreeNodeIcon(Guid iconId, Folder folderInfo)
        {
            // Like the connection variant: the folder keeps its real icon.
            Guid oldIconId = folderInfo.FolderIcon;
            folderInfo.FolderIcon = iconId;

            TreeNode node = folderInfo.ToTreeNode();
            FireTreeNodeEvent(node, TreeNodeEventType.Edit);

            folderInfo.FolderIcon = oldIconId;
        }

        /// <summary>
        /// Change the icon in the given folder TreeNode temporary to the given image
        /// </summary>
        /// <param name="icon">The new image, added to the tree's images</param>
        /// <param name="folderInfo">The Folder class to get a TreeNode</param>
        public void SetTreeNodeIcon(Image icon, Folder folderInfo)
        {
            SetTreeNodeIcon(AddTreeNodeImage(icon), folderInfo);
        }

        /// <summary>
        /// Reset the icon in the given folder TreeNode to its origin icon
        /// </summary>
        /// <param name="folderInfo">The Folder class to get a TreeNode</param>
        public void ResetTreeNodeIcon(Folder folderInfo)
        {
            Folder newInfo = GetFolderById(folderInfo.Id);
            if (newInfo != null)
                FireTreeNodeEvent(newInfo.ToTreeNode(), TreeNodeEventType.Edit);
        }

        /// <summary>
        /// Hands an image to the tree's image list under a new key, which is returned
        /// </summary>
        private Guid AddTreeNodeImage(Image icon)
        {
            var iconInfo = new IconBase { Id = Guid.NewGuid(), Value = icon };
            FireImageListEvent(iconInfo, TreeNodeEventType.Add);
            return iconInfo.Id;
        }

        /// <summary>
        /// Clears the whole TreeView GuiElement
        /// </summary>
        public void ClearTreeView()
        {
            FireTreeNodeEvent(null, TreeNodeEventType.Clear);
        }

        /// <summary>
        /// Turning checkboxes off rebuilds the tree handles, which collapses nodes, so the saved
        /// expansion state is applied again.
        /// </summary>
        public void ToggleCheckbox()
        {
            if (MainConnectionTreeView.CheckBoxes)
            {
                MainConnectionTreeView.CheckBoxes = false;
                RestoreState(MainConnectionTreeView.Nodes);
            }
            else
            {
                MainConnectionTreeView.CheckBoxes = true;
            }
        }

        /// <summary>
        /// Re-expands every folder node whose stored state says it was expanded, recursing into
        /// children.
        /// </summary>
        private void RestoreState(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Nodes.Count > 0)
                {
                    var folderInfo = node.Tag as Folder;
                    if (folderInfo != null)
                    {
                        if (folderInfo.Expandet)
                        {
                            node.Expand();
                        }
                    }
                    RestoreState(node.Nodes);
                }
            }
        }

        #endregion

        #region Setting

        /// <summary>
        /// Returns the nearest SettingsBase from given ConnectionBase
        /// </summary>
        /// <param name="connInfo">The connection the settings should be from</param>
        /// <returns>The settings class, null if nothing is found</returns>
        public SettingsBase GetConnectionSettings(ConnectionBase connInfo)
        {
            // An empty settings id is treated as inherit and written back onto the connection.
            if (connInfo.SettingsId == Guid.Empty)
            {
                connInfo.SettingsId = SettingsBase.InheritId;
            }

            // Inherited settings are found by walking up the folder chain and taking the first
            // folder settings that match the connection type.
            if (connInfo.SettingsId.Equals(SettingsBase.InheritId))
            {
                if (connInfo.Parent.Equals(Guid.Empty))
                {
                    return null;
                }

                var parent = DbManager.GetFolderById(connInfo.Parent);
                if (parent == null)
                {
                    return null;
                }

                SettingsBase result = null;
                if (parent.Settings != null)
                {
                    result = parent.Settings.GetByType(connInfo.ConnectionType);
                }

                if (result != null)
                {
                    return result;
                }

                // Stops at a folder with no parent or one pointing at itself; a longer parent
                // cycle would not end this loop.
                while (!parent.Parent.Equals(Guid.Empty) && !parent.Parent.Equals(parent.Id))
                {
                    parent = DbManager.GetFolderById(parent.Parent);
                    if (parent == null)
                    {
                        return null;
                    }

                    if (parent.Settings != null)
                    {
                        result = parent.Settings.GetByType(connInfo.ConnectionType);
                        if (result != null)
                        {
                            return result;
                        }
                    }
                }

                return null;
            }

            return DbManager.GetSettingsById(connInfo.SettingsId);
        }

        /// <summary>
        /// Saves a SettingsBase class into the DB (insert or update), if the Guid is - Guid.Empty - create a new one
        /// </summary>
        /// <param name="settInfo">The SettingsBase class to save</param>
        /// <param name="fireEvent">Notify everyone about the event</param>
        /// <returns>The Guid of SettingsBase or Guid-Empty if false</returns>
        public Guid SaveOrUpdateSetting(SettingsBase settInfo, bool fireEvent)
        {
            if (settInfo.Id.Equals(Guid.Empty))
            {
                settInfo.Id = Guid.NewGuid();
            }

            if (string.IsNullOrEmpty(settInfo.Name))
            {
                settInfo.Name = settInfo.Id.ToString();
            }

            // The database returns -1 on error, 1 for an insert and 2 for an update; anything else
            // is treated as a failure.
            switch (DbManager.SaveOrUpdateSettings(settInfo))
            {
                case -1: // Error
                    return Guid.Empty;

                case 1: //Insert
                    if (fireEvent)
                        FireSettingEvent(settInfo, EventAction.Add);
                    return settInfo.Id;

                case 2: // Update
                    if (fireEvent)
                        FireSettingEvent(settInfo, EventAction.Edit);
                    return settInfo.Id;

                default:
                    return Guid.Empty;
            }
        }

        /// <summary>
        /// Get the SettingsBase information from Db by its Guid-Id
        /// </summary>
        /// <param name="settId">The Guid-Id of the SettingsBase</param>
        /// <returns>The SettingsBase from DB, Null if nothing is found</returns>
        public SettingsBase GetSettingFromDbById(Guid settId)
        {
            return DbManager.GetSettingsById(settId);
        }

        /// <summary>
        /// Get all SettingsBase from Db by given Connection-Type
        /// </summary>
        /// <param name="settType">The Guid-Id of the ConnectionBase type to get SettingsBase from</param>
        /// <param name="groupOnly">Get only group settings (true/false)</param>
        /// <returns>The List of SettingsBase from DB, empty list if nothing is found</returns>
        public SettingsList GetSettingsByType(Guid settType, bool groupOnly)
        {
            return DbManager.GetSettingsByType(settType, groupOnly);
        }

        /// <summary>
        /// Removes the given SettingsBase with Id from database
        /// </summary>
        /// <param name="settInfo">The SettingsBase information to remove</param>
        /// <param name="fireEvent">Notify everyone about the event</param>
        /// <returns>True if successful, false in case of error or warning</returns>
        public bool RemoveSetting(SettingsBase settInfo, bool fireEvent)
        {
            if (DbManager.RemoveSettingById(settInfo.Id))
            {
                if (fireEvent)
                    FireSettingEvent(settInfo, EventAction.Remove);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets all SettingsBase classes - only groupSettings if groupOnly is true (else all)
        /// </summary>
        /// <param name="groupOnly">Filter by group settings only (true/false)</param>
        /// <returns>The SettingsBase List from database, empty list if nothing is found</returns>
        public SettingsList GetAllSettingsFromDb(bool groupOnly)
        {
            return DbManager.GetAllSettings(groupOnly);
        }

        #endregion

        #region Credential

        /// <summary>
        /// Returns the nearest CredentialBase from given ConnectionBase
        /// </summary>
        /// <param name="connInfo">The connection the CredentialBase should be from</param>
        /// <returns>The IcredentialBase class, null if nothing is found</returns>
        public CredentialBase GetConnectionCredentials(ConnectionBase connInfo)
        {
            // An empty credentials id is treated as inherit and written back onto the connection.
            if (connInfo.CredentialsId == Guid.Empty)
            {
                connInfo.CredentialsId = CredentialBase.InheritId;
            }

            // Inherited credentials come from the nearest ancestor folder holding credentials of
            // the connection's type.
            if (connInfo.CredentialsId.Equals(CredentialBase.InheritId))
            {
                if (connInfo.Parent.Equals(Guid.Empty))
                {
                    return null;
                }

                var parent = DbManager.GetFolderById(connInfo.Parent);
                if (parent == null)
                {
                    return null;
                }

                CredentialBase result = null;
                if (parent.Credentials != null)
                {
                    result = parent.Credentials.GetByType(connInfo.ConnectionType);
                }

                if (result != null)
                {
                    return result;
                }

                while (!parent.Parent.Equals(Guid.Empty) && !parent.Parent.Equals(parent.Id))
                {
                    parent = DbManager.GetFolderById(parent.Parent);
                    if (parent == null)
                    {
                        return null;
                    }

                    if (parent.Credentials != null)
                    {
                        result = parent.Credentials.GetByType(connInfo.ConnectionType);
                        if (result != null)
                        {
                            return result;
                        }
                    }
                }

                return null;
            }

            return DbManager.GetCredentialsById(connInfo.CredentialsId);
        }

        /// <summary>
        /// Saves a CredentialBase class into the DB (insert or update), if the Guid is - Guid.Empty - create a new one
        /// </summary>
        /// <param name="credInfo">The CredntialBase class to save</param>
        /// <param name="fireEvent">Notify everyone about the event</param>
        /// <returns>The Guid of CredenitalBase or Guid-Empty if false</returns>
        public Guid SaveOrUpdateCredential(CredentialBase credInfo, bool fireEvent)
        {
            if (credInfo.Id.Equals(Guid.Empty))
            {
                credInfo.Id = Guid.NewGuid();
            }

            if (string.IsNullOrEmpty(credInfo.Name))
            {
                credInfo.Name = credInfo.Id.ToString();
            }

            switch (DbManager.SaveOrUpdateCredentials(credInfo))
            {
                case -1: // Error
                    return Guid.Empty;

                case 1: //Insert
                    if (fireEvent)
                        FireCredentialEvent(credInfo, EventAction.Add);
                    return credInfo.Id;

                case 2: // Update
                    if (fireEvent)
                        FireCredentialEvent(credInfo, EventAction.Edit);
                    return credInfo.Id;

                default:
                    return Guid.Empty;
            }
        }

        /// <summary>
        /// Get the CredentialBase information from Db by its Guid-Id
        /// </summary>
        /// <param name="credId">The Guid-Id of the CredentialBase</param>
        /// <returns>The CredentialBase from DB, Null if nothing is found</returns>
        public CredentialBase GetCredentialsFromDbById(Guid credId)
        {
            return DbManager.GetCredentialsById(credId);
        }

        /// <summary>
        /// Get all CredentialBase from Db by given Connection-Type
        /// </summary>
        /// <param name="credType">The Guid-Id of the ConnectionBase type to get SettingsBase from</param>
        /// <param name="groupOnly">Get only group credentials (true/false)</param>
        /// <returns>The List of CredentialBase from DB, empty list if nothing is found</returns>
        public CredentialList GetCredentialsByType(Guid credType, bool groupOnly)
        {
            return DbManager.GetCredentialsByType(credType, groupOnly);
        }

        /// <summary>
        /// Gets all CredentialBase classes - only groupSettings if groupOnly is true (else all)
        /// </summary>
        /// <param name="groupOnly">Filter by group settings only (true/false)</param>
        /// <returns>The CredentialBase List from database, empty list if nothing is found</returns>
        public CredentialList GetAllCredentialsFomDb(bool groupOnly)
        {
            return DbManager.GetAllCredentials(groupOnly);
        }

        /// <summary>
        /// Removes the given CredentialBase with Id from database
        /// </summary>
        /// <param name="credInfo">The CredentialBase information to remove</param>
        /// <param name="fireEvent">Notify everyone about the event</param>
        /// <returns>True if successful, false in case of error or warning</returns>
        public bool RemoveCredential(CredentialBase credInfo, bool fireEvent)
        {
            if (DbManager.RemoveCredentialById(credInfo.Id))
            {
                if (fireEvent)
                    FireCredentialEvent(credInfo, EventAction.Remove);
                return true;
            }

            return false;
        }

        #endregion

        #region Connection

        /// <summary>
        /// Gets a list of all connection types by scanning the current directory for Protocol*.dll and searching for ConnectionBase inheritance
        /// </summary>
        /// <returns>A list of types of all available connections</returns>
        public ConnectionList GetAvailableProtocols()
        {
            ConnectionList entries = new ConnectionList();

            // Loads every protocol plug-in in the program directory and creates one instance of
            // each type deriving directly from ConnectionBase; indirect subclasses are not picked
            // up.
            var files = Directory.GetFiles(AppSettings.CurrentDirectory, "Ixvivel.RdpManager.Protocol.*.dll");
            foreach (var fileName in files)
            {
                foreach (Type type in Assembly.LoadFile(fileName).GetTypes())
                {
                    if (type.BaseType == typeof(ConnectionBase))
                    {
                        ConnectionBase instance = (ConnectionBase)Activator.CreateInstance(type);
                        entries.Add(instance);
                    }
                }
            }

            return entries;
        }

        /// <summary>
        /// Create a new ConnectionBase class by type-id
        /// </summary>
        /// <param name="type">The connection type</param>
        /// <returns>No DB Entry, only a empty ConnectionBase object</returns>
        public ConnectionBase CreateConnectionByType(Guid type)
        {

            // The plug-ins are scanned again on every call, and the found instance only serves as
            // a template for an empty copy.
            ConnectionBase connInfo = GetAvailableProtocols().GetByType(type);
            if (connInfo == null)
            {
                return null;
            }

            ConnectionBase newConnInfo = connInfo.CreateEmpty();
            newConnInfo.ConMgr = ConnectionManager.Instance;
            newConnInfo.ConnIcon = IconBase.ConnectionIcon.Id;
            return newConnInfo;
        }

        /// <summary>
        /// Opens the new connection frmNewConnection dialog
        /// </summary>
        /// <param name="parentId">The parent folder id where the new connection should be added</param>
        public void ShowNewConnectionDialog(Guid parentId)
        {
            frmSingleItem frm = new frmSingleItem(parentId);
            frm.ShowDialog();
        }


        /// <summary>
        /// Save the gui stored connection
        /// </summary>
        public void CopyConnection(ConnectionBase connInfo)
        {
            _storedConnection = connInfo;
        }

        /// <summary>
        /// Paste the stored connection under the given folder id, into the database and adds it to the gui
        /// </summary>
        /// <param name="parentId"></param>
        public void PasteConnection(Guid parentId)
        {
            try
            {
                if (_storedConnection != null)
                {
                    // The copy gets its own private settings and credentials so editing the pasted
                    // connection does not change the original; group entries stay shared.
                    ConnectionBase newConnection = _storedConnection.Copy();

                    if (newConnection == null)
                    {
                        ShowWarningBalloon(MainLng.strLogNoStoredConnection);
                        Log.Warn(MainLng.strLogNoStoredConnection);
                        return;
                    }

                    if (!newConnection.CredentialsId.Equals(CredentialBase.InheritId))
                    {
                        var credentials = GetConnectionCredentials(newConnection);
                        if (credentials.Group == false)
                        {
                            var newCredentials = credentials.Copy();
                            SaveOrUpdateCredential(newCredentials, true);
                            newConnection.CredentialsId = newCredentials.Id;
                        }
                    }

                    if (!newConnection.SettingsId.Equals(SettingsBase.InheritId))
                    {
                        var settings = GetConnectionSettings(newConnection);
                        if (settings.Group == false)
                        {
                            var newSettings = settings.Copy();
                            SaveOrUpdateSetting(newSettings, true);
                            newConnection.SettingsId = newSettings.Id;
                        }
                    }

                    newConnection.Parent = parentId;

                    frmSingleItem frm = new frmSingleItem(newConnection);
                    frm.ShowDialog();
                }
                else
                {
                    ShowWarningBalloon(MainLng.strLogNoStoredConnection);
                    Log.Warn(MainLng.strLogNoStoredConnection);
                }
            }
            catch (Exception copyExcept)
            {
                ShowErrorBalloon(MainLng.strPasteConFailed);
                Log.Warn(copyExcept, "Paste Connection failed");
            }
        }

        /// <summary>
        /// Saves a ConnectionBase class into the DB (insert or update), if the Guid is - Guid.Empty - create a new one
        /// </summary>
        /// <param name="connInfo">The ConnectionBase class to save</param>
        /// <param name="informTreeView">Inform treeView about the event (true/false)</param>
        /// <param name="fireEvent">Notify everyone about the event</param>
        /// <returns>The Guid of ConnectionBase or Guid-Empty if false</returns>
        public Guid SaveOrUpdateConnection(ConnectionBase connInfo, bool informTreeView, bool fireEvent)
        {
            // New entries get a fresh id, entries without a parent go under the root, and a
            // missing icon falls back to the default connection icon.
            if (connInfo.Id.Equals(Guid.Empty))
            {
                connInfo.Id = Guid.NewGuid();
            }

            if (connInfo.Parent.Equals(Guid.Empty))
            {
                connInfo.Parent = new Guid(Consts.IdTreeRoot);
            }

            if (connInfo.ConnIcon.Equals(Guid.Empty))
            {
                connInfo.ConnIcon = IconBase.ConnectionIcon.Id;
            }

            int result = DbManager.SaveOrUpdateConnection(connInfo);

            if (connInfo.ConMgr == null)
            {
                connInfo.ConMgr = ConnectionManager.Instance;
            }
            // A connection read from outside (e.g. a synchronised copy) has no menu yet; it gets one below.
            var newMenu = connInfo.TreeContextMenu == null;
            var node = connInfo.ToTreeNode();
            node.ContextMenuStrip = connInfo.TreeContextMenu;
            // The caller's informTreeView is overridden: the tree is only updated when the
            // connection has no open session.
            informTreeView = !connInfo.ConMgr.IsConnected(connInfo);
            // A connection saved as deleted is taken out of the tree before the insert or update
            // handling below.
            if (connInfo.Deleted)
            {
                FireTreeNodeEvent(node, TreeNodeEventType.Remove);
            }

            switch (result)
            {
                case -1: // Error
                    return Guid.Empty;

                case 1: // Insert
                    // Only a newly inserted connection gets the extra menus, since an existing one
                    // already had them built at load.
                    CreateExternalAppsMenu(connInfo);
                    CreateConnectWithMenu(connInfo);
                    if (informTreeView == true)
                        FireTreeNodeEvent(node, TreeNodeEventType.Add);
                    if (fireEvent)
                        FireConnectionEvent(connInfo, EventAction.Add);
                    return connInfo.Id;

                case 2: // Update
                    if (newMenu)
                    {
                        CreateExternalAppsMenu(connInfo);
                        CreateConnectWithMenu(connInfo);
                    }
                    if (informTreeView == true)
                        FireTreeNodeEvent(node, TreeNodeEventType.Edit);
                    if (fireEvent)
                        FireConnectionEvent(connInfo, EventAction.Edit);
                    return connInfo.Id;

                default:
                    return Guid.Empty;
            }
        }

        /// <summary>
        /// Get the ConnectionBase information from Db by its Name
        /// </summary>
        /// <param name="name">The Name of the ConnectionBase</param>
        /// <returns>The ConnectionBase from DB, Null if nothing is found</returns>
        public ConnectionBase GetConnectionFromDbByName(string name)
        {
            return DbManager.GetConnectionByName(name);
        }

        /// <summary>
        /// Get the ConnectionBase information from Db by its Guid-Id
        /// </summary>
        /// <param name="connId">The Guid-Id of the ConnectionBase</param>
        /// <returns>The ConnectionBase from DB, Null if nothing is found</returns>
        public ConnectionBase GetConnectionFromDbById(Guid connId)
        {
            return DbManager.GetConnectionById(connId);
        }

        /// <summary>
        /// Removes the given ConnectionBase with Id from database and from TreeNode if requested
        /// </summary>
        /// <param name="connInfo">The ConnectionBase information to remove</param>
        /// <param name="interactiv">Alert User while deletion</param>
        /// <param name="informTreeView">Inform treeView about the event (true/false)</param>
        /// <param name="fireEvent">Notify everyone about the event</param>
        /// <returns>True if successful, false in case of error or warning</returns>
        public bool RemoveConnection(ConnectionBase connInfo, bool interactiv, bool informTreeView, bool fireEvent)
        {
            if (interactiv)
            {
                if (
                    MessageBoxEx.Show(MainLng.msgRemoveConnectionBody,
                                      connInfo.Name,
                                      connInfo.Name,
                                      MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return false;
                }
            }

            // Removal is a soft delete: the row is kept with Deleted set, so it can be restored or
            // later purged by CleanDatabase.
            connInfo.Deleted = true;
            if (connInfo.JumpList)
                ApplicationController.AppCtrl.DeleteJumplistEntry(connInfo);

            if (DbManager.SaveOrUpdateConnection(connInfo) > 0)
            {
                if (informTreeView)
                    FireTreeNodeEvent(connInfo.ToTreeNode(), TreeNodeEventType.Remove);
                if (fireEvent)
                    FireConnectionEvent(connInfo, EventAction.Remove);
                return true;
            }

            return false;
        }

        #endregion

        #region Folder

        /// <summary>
        /// Saves a Folder class into the DB (insert or update), if the Guid is - Guid.Empty - create a new one
        /// </summary>
        /// <param name="folderInfo">The Folder class to save</param>
        /// <param name="informTreeView">Inform treeView about the event (true/false)</param>
        /// <param name="fireEvent">Notify everyone about the event (true/false)</param>
        /// <returns>The Guid of Folder or Guid-Empty if false</returns>
        public Guid SaveOrUpdateFolder(Folder folderInfo, bool informTreeView, bool fireEvent)
        {
            if (folderInfo.Id.Equals(Guid.Empty))
            {
                folderInfo.Id = Guid.NewGuid();
            }

            if (folderInfo.Parent.Equals(Guid.Empty))
            {
                folderInfo.Parent = new Guid(Consts.IdTreeRoot);
            }

            if (folderInfo.FolderIcon.Equals(Guid.Empty))
            {
                folderInfo.FolderIcon = IconBase.FolderIcon.Id;
            }

            if (folderInfo.GuiMgr == null)
            {
                folderInfo.GuiMgr = this;
            }

            int result = DbManager.SaveOrUpdateFolder(folderInfo);
            var node = folderInfo.ToTreeNode();

            switch (result)
            {
                case -1: // Error
                    return Guid.Empty;

                case 1: // Insert
                    if (fireEvent)
                        FireFolderEvent(folderInfo, EventAction.Add);
                    if (informTreeView == true)
                        FireTreeNodeEvent(node, TreeNodeEventType.Add);
                    return folderInfo.Id;

                case 2: // Update
                    if (fireEvent)
                        FireFolderEvent(folderInfo, EventAction.Edit);
                    if (informTreeView == true)
                        FireTreeNodeEvent(node, TreeNodeEventType.Edit);
                    return folderInfo.Id;

                default:
                    return Guid.Empty;
            }
        }

        /// <summary>
        /// Removes the given Folder with Id from database and from TreeNode if requested
        /// </summary>
        /// <param name="folderInfo">The Folder information to remove</param>
        /// <param name="interativ">Alert User while deletion</param>
        /// <param name="informTreeView">Inform treeView about the event (true/false)</param>
        /// <param name="fireEvent">Notify everyone about the event</param>
        /// <returns>True if successful, false in case of error or warning</returns>
        public bool RemoveFolder(Folder folderInfo, bool interativ, bool informTreeView, bool fireEvent)
        {
            // The root folder can never be deleted.
            if (folderInfo.Id.Equals(new Guid(Consts.IdTreeRoot)))
            {
                return false;
            }

            if (interativ)
            {
                if (
                    MessageBoxEx.Show(MainLng.msgBoxFolderDeleteBody,
                                      string.Format(MainLng.msgBoxFolderDeleteTitle, folderInfo.Name),
                                      MainLng.msgBoxFolderDeleteMsg,
                                      MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return false;
                }
            }

            // Children are marked deleted before the folder itself, recursively, so no enabled
            // entry is left under a deleted folder.
            DisableFolderByParent(folderInfo.Id);
            DisableConnectionByParent(folderInfo.Id);

            folderInfo.Deleted = true;

            if (DbManager.SaveOrUpdateFolder(folderInfo) > 0)
            {
                if (informTreeView)
                    FireTreeNodeEvent(folderInfo.ToTreeNode(), TreeNodeEventType.Remove);
                if (fireEvent)
                    FireFolderEvent(folderInfo, EventAction.Remove);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Get the folder information from Db by its Guid-Id
        /// </summary>
        /// <param name="folderId">The Guid-Id of the Folder</param>
        /// <returns>The Folder from DB, Null if nothing is found</returns>
        public Folder GetFolderById(Guid folderId)
        {
            return DbManager.GetFolderById(folderId);
        }

        /// <summary>
        /// Get all folder information from Db - Where Folders are not "Deleted" 
        /// </summary>
        /// <returns>The FolderList from DB</returns>
        public FolderList GetAllFoldersFromDb()
        {
            // With an empty database a single in-memory root folder is returned so callers always
            // see a root.
            var list = DbManager.GetAllFolders();
            if (list.Count == 0)
            {
                list.Add(new Folder
                {
                    Id = Guid.Parse(Consts.IdTreeRoot),
                    Name = MainLng.treeViewRootNode
                });
            }
            return list;
        }

        /// <summary>
        /// Deletes all related connections from database (only marks deleted as true)
        /// </summary>
        /// <param name="parentId">The parent folder id of the connections to disable</param>
        private static void DisableConnectionByParent(Guid parentId)
        {
            var list = DbManager.GetConnectionByParent(parentId, DbEntryState.Normal);
            foreach (ConnectionBase connInfo in list)
            {
                connInfo.Deleted = true;
                DbManager.SaveOrUpdateConnection(connInfo);
            }
        }

        /// <summary>
        /// Deletes all related folders and with connections with parent-guid from database (only marks deleted as true)
        /// </summary>
        /// <param name="parentId">The parent folder id of the folders to disable</param>
        private static void DisableFolderByParent(Guid parentId)
        {
            var list = DbManager.GetFoldersByParent(parentId, DbEntryState.Normal);
            foreach (var folderInfo in list)
            {
                DisableConnectionByParent(folderInfo.Id);
                DisableFolderByParent(folderInfo.Id);

                folderInfo.Deleted = true;
                DbManager.SaveOrUpdateFolder(folderInfo);
            }
        }

        /// <summary>
        /// Opens the edit folder frmFolderDialog
        /// </summary>
        /// <param name="folderInfo">The folderInfo which should be shown in the edit dialog</param>
        public void ShowEditFolderDialog(Folder folderInfo)
        {
            frmFolder frm = new frmFolder(folderInfo);
            frm.ShowDialog();
        }

        /// <summary>
        /// Opens the new folder frmFolderDialog
        /// </summary>
        /// <param name="parentId">The parent folder id where the new folder should be added</param>
        public void ShowNewFolderDialog(Guid parentId)
        {
            frmFolder frm = new frmFolder(parentId, this);
            frm.ShowDialog();
        }

        /// <summary>
        /// Opens the global group settings dialog
        /// </summary>
        public void ShowGroupSettingsDialog()
        {
            frmGroupSettings frm = new frmGroupSettings();
            frm.ShowDialog();
        }

        /// <summary>
        /// Opens the global group credentials dialog
        /// </summary>
        public void ShowGroupCredentialsDialog()
        {
            frmGroupCredentials frm = new frmGroupCredentials();
            frm.ShowDialog();
        }

        #endregion

        #region External App

        /// <summary>
        /// Save or Update a ExternalApp class into database
        /// </summary>
        /// <param name="appInfo">The external App to save</param>
        /// <param name="fireEvent">Notify everyone about the event</param>
        /// <returns>1 if created, 2 if updated or -1 if an error occured</returns>
        public int SaveOrUpdateExternalApp(ExternalApp appInfo, bool fireEvent)
        {
            int result = DbManager.SaveOrUpdateExternalApp(appInfo);
            switch (result)
            {
                case 1:
                    if (fireEvent)
                        FireExternalAppEvent(appInfo, EventAction.Add);
                    break;
                case 2:
                    if (fireEvent)
                        FireExternalAppEvent(appInfo, EventAction.Edit);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Get all stored ExternalApps from DB
        /// </summary>
        /// <returns>A ExternalAppList, even if its empty</returns>
        public ExternalAppList GetAllExternalAppsFomDb()
        {
            return DbManager.GetAllExternalApps();
        }

        /// <summary>
        /// Removes the given from database
        /// </summary>
        /// <param name="appInfo">The ExternalAppBase information to remove</param>
        /// <param name="interativ">Alert User while deletion</param>
        /// <param name="fireEvent">Notify everyone about the event</param>
        /// <returns>True if successful, false in case of error or warning</returns>
        public bool RemoveExternalApp(ExternalApp appInfo, bool interativ, bool fireEvent)
        {
            if (interativ)
            {
                if (
                    MessageBoxEx.Show(MainLng.msgBoxRemoveExtAppInstruction,
                                      MainLng.msgBoxRemoveExtAppTitle,
                                      appInfo.Name,
                                      MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return false;
                }
            }

            if (DbManager.RemoveExternalApp(appInfo))
            {
                if (fireEvent)
                    FireExternalAppEvent(appInfo, EventAction.Remove);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets all the start before apps from the folders parent
        /// </summary>
        /// <param name="connInfo">The connectionInfo to get apps from</param>
        /// <returns>Returns the list of apps</returns>
        public ExternalAppList GetConnectionAppsBefore(ConnectionBase connInfo)
        {
            ExternalAppList list = new ExternalAppList();

            if (connInfo.Parent.Equals(Guid.Empty))
            {
                return list;
            }

            var parent = DbManager.GetFolderById(connInfo.Parent);
            if (parent == null)
            {
                return list;
            }

            return parent.StartAppBefore;
        }

        /// <summary>
        /// Gets all the start after apps from the folders parent
        /// </summary>
        /// <param name="connInfo">The connectionInfo to get apps from</param>
        /// <returns>Returns the list of apps</returns>
        public ExternalAppList GetConnectionAppsAfter(ConnectionBase connInfo)
        {
            ExternalAppList list = new ExternalAppList();

            if (connInfo.Parent.Equals(Guid.Empty))
            {
                return list;
            }

            var parent = DbManager.GetFolderById(connInfo.Parent);
            if (parent == null)
            {
                return list;
            }

            return parent.StartAppAfter;
        }

        #endregion

        #region Icons

        /// <summary>
        /// Gets all icons from DB
        /// </summary>
        /// <returns>Returns the List of all Icons</returns>
        public IconList GetAllIcons()
        {
            return DbManager.GetAllIcons();
        }

        /// <summary>
        /// Removes the given Icon by Id from database
        /// </summary>
        /// <param name="iconInfo">The iconInfo to remove</param>
        /// <param name="fireEvent">Notify everyone about the event</param>
        /// <returns>Returns positive value if sucessful</returns>
        public bool RemoveIconById(IconBase iconInfo, bool fireEvent)
        {
            if (DbManager.RemoveIconById(iconInfo.Id))
            {
                if (fireEvent)
                    FireIconEvent(iconInfo, EventAction.Remove);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Saves Icon to the DB (insert or update), if the Guid is - Guid.Empty - create a new one
        /// </summary>
        /// <param name="iconInfo">The Folder class to save</param>
        /// <param name="fireEvent">Notify everyone about the event</param>
        public Guid SaveOrUpdateIcon(IconBase iconInfo, bool fireEvent)
        {
            if (iconInfo.Value != null)
            {
                // Images larger than 16 pixels on either side are resized to 64x64 with a
                // transparent background; a failed resize aborts the save with Guid.Empty.
                if (iconInfo.Value.Size.Height > 16 || iconInfo.Value.Size.Width > 16)
                {
                    try
                    {
                        iconInfo.Value = ImageEx.ResizePic(iconInfo.Value, 64, 64, true, Color.Transparent, 1, 1);
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex, "ResizePic failed");
                        return Guid.Empty;
                    }
                }
            }

            if (iconInfo.Id.Equals(Guid.Empty))
            {
                iconInfo.Id = Guid.NewGuid();
            }

            if (string.IsNullOrEmpty(iconInfo.Name))
            {
                iconInfo.Name = "Icon";
            }

            int result = DbManager.SaveOrUpdateIcon(iconInfo);
            switch (result)
            {
                case -1: // Error
                    return Guid.Empty;

                case 1: // Insert
                    if (fireEvent)
                        FireIconEvent(iconInfo, EventAction.Add);
                    // The image list is always updated, whether or not other listeners are
                    // notified.
                    FireImageListEvent(iconInfo, TreeNodeEventType.Add);
                    return iconInfo.Id;

                case 2: // Update
                    if (fireEvent)
                        FireIconEvent(iconInfo, EventAction.Edit);
                    FireImageListEvent(iconInfo, TreeNodeEventType.Edit);
                    return iconInfo.Id;

                default:
                    return Guid.Empty;
            }
        }

        /// <summary>
        /// Get the Icon information from Db by its Guid-Id
        /// </summary>
        /// <param name="iconId">The Guid-Id of the Icon</param>
        /// <returns>The IconBase from DB, Null if nothing is found</returns>
        public IconBase GetIconById(Guid iconId)
        {
            return DbManager.GetIconById(iconId);
        }

        #endregion

        #region Config

        private UcItems ConfigList { get; set; }

        /// <summary>
        /// Builds one config item per protocol general control found in the plug-ins; each lookup
        /// scans all plug-ins again.
        /// </summary>
        internal UcItems GetAllConfigs()
        {
            ConfigList = new UcItems();

            var files = Directory.GetFiles(AppSettings.CurrentDirectory, "Ixvivel.RdpManager.Protocol.*.dll");
            foreach (var fileName in files)
            {
                foreach (Type type in Assembly.LoadFile(fileName).GetTypes())
                {
                    if (type.BaseType == typeof(UcGeneralBase))
                    {
                        UcGeneralBase instance = (UcGeneralBase)Activator.CreateInstance(type);
                        ConfigList.Add(GetConfigById(instance.ConnectionType));
                        // The probe instance only supplies the type id and is disposed;
                        // GetConfigById creates its own instances.
                        instance.Dispose();
                    }
                }
            }

            return ConfigList;
        }

        /// <summary>
        /// Collects the general, credential, setting and configuration controls whose type matches
        /// the id; a part with no match stays null, and a later match overwrites an earlier one.
        /// </summary>
        internal UcItem GetConfigById(Guid id)
        {
            UcItem item = new UcItem();

            var files = Directory.GetFiles(AppSettings.CurrentDirectory, "Ixvivel.RdpManager.Protocol.*.dll");
            foreach (var fileName in files)
            {
                foreach (Type type in Assembly.LoadFile(fileName).GetTypes())
                {
                    if (type.BaseType == typeof(UcGeneralBase))
                    {
                        UcGeneralBase instance = (UcGeneralBase)Activator.CreateInstance(type);
                        if (instance.ConnectionType.Equals(id))
                        {
                            item.General = instance;
                        }
                    }

                    if (type.BaseType == typeof(UcCredentialBase))
                    {
                        UcCredentialBase instance = (UcCredentialBase)Activator.CreateInstance(type);
                        if (instance.ConnectionType.Equals(id))
                        {
                            item.Credential = instance;
                        }
                    }

                    if (type.BaseType == typeof(UcSettingBase))
                    {
                        UcSettingBase instance = (UcSettingBase)Activator.CreateInstance(type);
                        if (instance.ConnectionType.Equals(id))
                        {
                            item.Setting = instance;
                        }
                    }

                    if (type.BaseType == typeof(UcConfigurationBase))
                    {
                        UcConfigurationBase instance = (UcConfigurationBase)Activator.CreateInstance(type);
                        if (instance.ConnectionType.Equals(id))
                        {
                            item.Configuration = instance;
                        }
                    }
                }
            }

            return item;
        }

        #endregion

        #region Key Sequence

        /// <summary>
        /// Save or Update a KeySequence class into database
        /// </summary>
        /// <param name="sequenceInfo">The keySequnce to save</param>
        /// <param name="fireEvent">Notify everyone about the event</param>
        /// <returns>1 if created, 2 if updated or -1 if an error occured</returns>
        public int SaveOrUpdateKeySequence(KeySequence sequenceInfo, bool fireEvent)
        {
            int result = DbManager.SaveOrUpdateKeySequence(sequenceInfo);
            switch (result)
            {
                case 1:
                    if (fireEvent)
                        FireKeySequenceEvent(sequenceInfo, EventAction.Add);
                    break;
                case 2:
                    if (fireEvent)
                        FireKeySequenceEvent(sequenceInfo, EventAction.Edit);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Get all stored KeySequence from DB
        /// </summary>
        /// <returns>A KeySequenceList, even if its empty</returns>
        public KeySequenceList GetAllKeySequencesFromDb()
        {
            return DbManager.GetAllKeySequences();
        }

        /// <summary>
        /// Removes the given from database
        /// </summary>
        /// <param name="sequenceInfo">The KeySequence information to remove</param>
        /// <param name="interativ">Alert User while deletion</param>
        /// <param name="fireEvent">Notify everyone about the event</param>
        /// <returns>True if successful, false in case of error or warning</returns>
        public bool RemoveKeySequence(KeySequence sequenceInfo, bool interativ, bool fireEvent)
        {
            if (interativ)
            {
                if (
                    MessageBoxEx.Show(@"Möchten sie die KeySequence wirklich entfernen?",
                                      MainLng.msgBoxRemoveExtAppTitle,
                                      sequenceInfo.Name,
                                      MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return false;
                }
            }

            if (DbManager.RemoveKeySequence(sequenceInfo))
            {
                if (fireEvent)
                    FireKeySequenceEvent(sequenceInfo, EventAction.Remove);
                return true;
            }

            return false;
        }

        #endregion

        #region Config / Internal

        /// <summary>
        /// Save or Update a ConfigurationBase class into database
        /// </summary>
        /// <param name="configInfo">The configInfo to save</param>
        /// <returns>1 if created, 2 if updated or -1 if an error occured</returns>
        public int SaveOrUpdateConfiguration(ConfigurationBase configInfo)
        {
            return DbManager.SaveOrUpdateConfiguration(configInfo);
        }

        /// <summary>
        /// Get the configuration information from Db by its Guid-Id
        /// </summary>
        /// <param name="configId">The Guid-Id of the Configuration</param>
        /// <returns>The ConfigurationBase from DB, Null if nothing is found</returns>
        public ConfigurationBase GetConfigurationById(Guid configId)
        {
            return DbManager.GetConfigurationById(configId);
        }

        #endregion

        #region Defaults: (HelpPage, MainDock)

        /// <summary>
        /// Opens the Help for the main application
        /// </summary>
        public void OpenHelp(string page)
        {
            ApplicationController.OpenHelp(page);
        }

        /// <summary>
        /// Opens the Help for the main application
        /// </summary>
        public void OpenHelp(int page)
        {
            ApplicationController.OpenHelp(page);
        }

        /// <summary>
        /// The main dock panel of the application
        /// </summary>
        public DockPanel MainDockPanel { get; set; }

        #endregion

        /// <summary>
        /// Gets the names of all connections for the search auto completion
        /// </summary>
        public AutoCompleteStringCollection GetConnectionSearchList()
        {
            AutoCompleteStringCollection result = new AutoCompleteStringCollection();

            // Every connection name is added, deleted entries included, as no state filter is
            // given.
            foreach (ConnectionBase conn in DbManager.GetAllConnections())
            {
                result.Add(conn.Name);
            }

            return result;
        }

        #endregion
    }
}
