/*
 * Builds and runs the program's main window. The constructor creates the controls and then fills
 * the menu and the toolbar in code. The Load event restores the window bounds and the dock layout,
 * then hands the dock panel to the connection manager, the GUI manager and the application
 * controller. Shown runs the start-up steps once the window is visible. Each toolbar item is
 * stored with a getter and a toggle of its setting in one dictionary, which both
 * ApplyToolbarSettings and the toolbar's context menu read. Closing stores the open connections,
 * the tree's dock state and the window bounds in the controller, then shuts down the active
 * plugins.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixvivel.Common.FormsEx;
using Ixvivel.RdpManager.Class;
using Ixvivel.RdpManager.Components;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using Ixvivel.RdpManager.Resources.Mui;
using Ixvivel.RdpManager.Tabs;
using WeifenLuo.WinFormsUI.Docking;

namespace Ixvivel.RdpManager.Forms
{
    /// <summary>
    /// The main window: the dock panel with the connection tree and the tabs, a menu that reaches
    /// every screen and action of the program, the toolbar and the status strip.
    /// </summary>
    public class frmMain : FormBase
    {
        #region *** Declares ***

        /// <summary>
        /// Shared instances that the form reads its settings from; during Load they also receive
        /// the dock panel.
        /// </summary>
        private readonly ApplicationController _appCtrl = ApplicationController.AppCtrl;
        private readonly GuiManager _gui = GuiManager.MainInstance;
        private readonly ConnectionManager _conMgr = ConnectionManager.Instance;

        /// <summary>
        /// Each toolbar item with the setting that shows it and the switch of that setting.
        /// </summary>
        private readonly Dictionary<ToolStripItem, Tuple<Func<bool>, Action>> _toolbarItems = new Dictionary<ToolStripItem, Tuple<Func<bool>, Action>>();

        private IContainer components;
        private DockPanelEx dockPanel;
        private MenuStrip mainMenu;
        private ToolStrip mainToolbar;
        private ContextMenuStrip toolbarMenu;
        private StatusStrip mainStatus;
        private ToolStripStatusLabel lblActiveConnection;
        private ToolStripMenuItem mnuFile;
        private ToolStripMenuItem mnuView;
        private ToolStripMenuItem mnuTools;
        private ToolStripMenuItem mnuDatabase;
        private ToolStripMenuItem mnuPlugins;
        private ToolStripMenuItem mnuHelp;
        private ToolStripMenuItem mnuRestoreMode;
        private ToolStripMenuItem mnuShowToolbar;
        private ToolStripMenuItem mnuShowStatusStrip;
        private ToolStripTextBox txtSearch;
        /// <summary>
        /// Set in InitDockPanel, either taken from a restored layout or newly created. It stays
        /// null until Load has run; the search handler uses it without a check, and the closing
        /// handler checks it first.
        /// </summary>
        private frmTreeView _treeView;

        #endregion

        #region *** Constructor ***

        public frmMain()
        {
            // The strips and menus must exist before InitMenu and InitToolbar add items to them.
            InitializeComponent();
            _appCtrl.InitFormDesign();
            InitMenu();
            // InitToolbar ends with ApplyToolbarSettings, which sets the check marks of
            // mnuShowToolbar and mnuShowStatusStrip, so InitMenu must run first to create those
            // items.
            InitToolbar();
        }

        #endregion

        #region *** Init ***

        /// <summary>
        /// Restores the saved layout; without one the tree is docked where it was last.
        /// </summary>
        private void InitDockPanel()
        {
            dockPanel.Theme = _appCtrl.GetDockDesign();
            dockPanel.Theme.Extender.FloatWindowFactory = new CustomFloatWindowFactory();
            // The current size is kept in the panel's Tag; FrmMainResize updates it whenever the
            // window is not minimized.
            dockPanel.Tag = Size;

            // When a saved layout loads, the tree view is looked up among the restored contents.
            // The ?? keeps an earlier match when a later content is of another type, so the last
            // frmTreeView found wins.
            if (dockPanel.InitConfig(_appCtrl.ConfigPath))
                foreach (var content in dockPanel.Contents)
                    _treeView = content as frmTreeView ?? _treeView;

            // Reached when there is no saved layout or the layout holds no tree. A new tree is
            // shown and docked by the state stored on the last close.
            if (_treeView == null)
            {
                _treeView = new frmTreeView();
                _treeView.Show(dockPanel);
                _treeView.RestoreDockState(_appCtrl.ConnectionTreeState);
            }
            // InitForm runs for a restored tree and a new tree alike.
            _treeView.InitForm();

            // The three shared instances get the panel only after the layout and the tree are in
            // place.
            _conMgr.Target = dockPanel;
            _gui.MainDockPanel = dockPanel;
            _appCtrl.MainDock = dockPanel;
        }

        private void InitMenu()
        {
            // New connections and folders created from the File menu go under the tree's root id.
            var rootId = new Guid(Consts.IdTreeRoot);

            mnuFile.DropDownItems.Add(MainLng.strJumpListTaskNewConnection, Images.serverAdd, (s, e) => _gui.ShowNewConnectionDialog(rootId));
            mnuFile.DropDownItems.Add(MainLng.strJumpListTaskNewFolder, Images.folderAdd, (s, e) => _gui.ShowNewFolderDialog(rootId));
            mnuFile.DropDownItems.Add(new ToolStripSeparator());
            var quickConnect = new ToolStripMenuItem(MainLng.strQuickConnectTitle, Images.connect);
            // This is a separate quick connect box from the toolbar's. Both are built by the same
            // helper, so they share the Enter handler and load the same history.
            quickConnect.DropDownItems.Add(CreateQuickConnectBox());
            mnuFile.DropDownItems.Add(quickConnect);
            mnuFile.DropDownItems.Add(MainLng.strJumpListLockApplication, Images._lock, (s, e) => _appCtrl.LockApplication(true));
            mnuFile.DropDownItems.Add(new ToolStripSeparator());
            mnuFile.DropDownItems.Add(MainLng.strExit, Images.doorExit, (s, e) => Close());

            mnuView.DropDownItems.Add(MainLng.strTreeOverview, Images.tabOverview, (s, e) => _conMgr.ShowOverviewPage());
            mnuView.DropDownItems.Add(MainLng.strSessions, Images.user_gray, (s, e) => _conMgr.ShowRdpSessionManagement());
            // Each click creates and shows a new tab instance.
            mnuView.DropDownItems.Add(MainLng.strLog, Images.logTable, (s, e) => new tabLog().Show(dockPanel));
            mnuView.DropDownItems.Add(MainLng.strConnectionLog, Images.server_chart, (s, e) => new tabServerlog().Show(dockPanel));
            mnuView.DropDownItems.Add(MainLng.strKeySequences, Images.keyboard_16, (s, e) => new tabKeySequences().Show(dockPanel));
            // Only the constructor is called here; the start-up call in FrmMainShown passes true
            // instead of false.
            mnuView.DropDownItems.Add(MainLng.strNews, Images.news, (s, e) => new tabNews(dockPanel, false));
            mnuView.DropDownItems.Add(new ToolStripSeparator());
            // The check mark starts from the setting; the click writes it back, and
            // ApplyToolbarSettings then shows or hides the strip.
            mnuShowToolbar = new ToolStripMenuItem(MainLng.strToolbar) { CheckOnClick = true, Checked = _appCtrl.ShowToolbar };
            mnuShowToolbar.Click += (s, e) => { _appCtrl.ShowToolbar = mnuShowToolbar.Checked; ApplyToolbarSettings(); };
            mnuShowStatusStrip = new ToolStripMenuItem(MainLng.strStatusStrip) { CheckOnClick = true, Checked = _appCtrl.ShowStatusStrip };
            mnuShowStatusStrip.Click += (s, e) => { _appCtrl.ShowStatusStrip = mnuShowStatusStrip.Checked; ApplyToolbarSettings(); };
            mnuView.DropDownItems.AddRange(new ToolStripItem[] { mnuShowToolbar, mnuShowStatusStrip });

            mnuTools.DropDownItems.Add(MainLng.strGroupSettings, Images.groupSettings, (s, e) => _gui.ShowGroupSettingsDialog());
            mnuTools.DropDownItems.Add(MainLng.strGroupCredentials, Images.groupCredentials, (s, e) => _gui.ShowGroupCredentialsDialog());
            mnuTools.DropDownItems.Add(MainLng.strProtocolConfiguration, Images.server_configuration_16, (s, e) => OpenDialog(new frmConnectionConfiguration()));
            mnuTools.DropDownItems.Add(MainLng.strOptions, Images.options, OptionsClick);
            mnuTools.DropDownItems.Add(new ToolStripSeparator());
            mnuTools.DropDownItems.Add(MainLng.strBackup, Images.database_save, (s, e) => _appCtrl.CreateBackup(false));
            mnuTools.DropDownItems.Add(MainLng.strRestore, Images.database_refresh, (s, e) => _appCtrl.Restore());
            // mnuDatabase is created in InitializeComponent and only becomes a submenu of Tools
            // here.
            mnuTools.DropDownItems.Add(mnuDatabase);
            mnuDatabase.DropDownItems.Add(MainLng.strDbCheck, Images.database_go, (s, e) => _appCtrl.CallDbTool(ValidationActions.Validate));
            mnuDatabase.DropDownItems.Add(MainLng.strDbRepair, Images.database_error_16, (s, e) => _appCtrl.CallDbTool(ValidationActions.Repair));
            mnuDatabase.DropDownItems.Add(MainLng.strDbCompress, Images.compress_16, (s, e) => _appCtrl.CallDbTool(ValidationActions.Shrink));
            mnuDatabase.DropDownItems.Add(new ToolStripSeparator());
            mnuRestoreMode = new ToolStripMenuItem(MainLng.strRestoreMode, Images.arrow_rotate_anticlockwise_16);
            // The check mark is read back from the GUI manager after the switch rather than taken
            // from the click.
            mnuRestoreMode.Click += (s, e) => { _gui.ChangeRestoreMode(); mnuRestoreMode.Checked = _gui.TreeViewRestoreMode; };
            mnuDatabase.DropDownItems.Add(mnuRestoreMode);
            mnuDatabase.DropDownItems.Add(MainLng.strCleanDatabase, Images.bin, CleanDatabaseClick);

            var pluginList = new ToolStripMenuItem(MainLng.strPluginList, Images.plugin_edit);
            // Every plugin gets a check entry in the plugin list. Only active plugins may also add
            // their own menu to the Plugins menu.
            foreach (var plugin in PluginManager.AvaiablePlugins)
            {
                // An inactive plugin gets no menu, and neither does an active one whose generator
                // returns null.
                var pluginMenu = plugin.Active ? PluginManager.GeneratePluginMenu(plugin) : null;
                if (pluginMenu != null)
                    mnuPlugins.DropDownItems.Add(pluginMenu);

                var entry = new ToolStripMenuItem(plugin.Name) { CheckOnClick = true, Checked = plugin.Active, Tag = plugin };
                entry.Click += PluginSwitchClick;
                pluginList.DropDownItems.Add(entry);
            }
            // The separator is added only after at least one plugin menu, so with none the Plugins
            // menu starts directly with the list.
            if (mnuPlugins.DropDownItems.Count > 0)
                mnuPlugins.DropDownItems.Add(new ToolStripSeparator());
            mnuPlugins.DropDownItems.Add(pluginList);

            mnuHelp.DropDownItems.Add(MainLng.strHelp, Images.help, (s, e) => ApplicationController.OpenHelp(string.Empty));
            mnuHelp.DropDownItems.Add(MainLng.strRequirementCheck, Images.tabRequirement, (s, e) => new tabRequirementCheck().Show(dockPanel));
            mnuHelp.DropDownItems.Add(MainLng.strFeedback, Images.feedback, (s, e) => _appCtrl.ShowFeedbackForm());
            mnuHelp.DropDownItems.Add(MainLng.strSupportReport, Images.email, (s, e) => _appCtrl.SendSupportBundle());
            mnuHelp.DropDownItems.Add(new ToolStripSeparator());
            mnuHelp.DropDownItems.Add(MainLng.strUpdate, Images.update, (s, e) => OpenDialog(new frmUpdate()));
            mnuHelp.DropDownItems.Add(MainLng.strAbout, Images.information_16, (s, e) => OpenDialog(new frmAbout()));
        }

        /// <summary>
        /// Every item stays in the toolbar; its setting decides whether it is shown.
        /// </summary>
        private void InitToolbar()
        {
            // One ActionListBase is captured by the screenshot button's handler and used on every
            // click.
            var alb = new ActionListBase();

            // Each item pairs a getter of its setting with a toggle that inverts it;
            // ApplyToolbarSettings and the context menu both call these.
            AddToolbarItem(CreateQuickConnectBox(), () => _appCtrl.ToolbarQuickConnect, () => _appCtrl.ToolbarQuickConnect = !_appCtrl.ToolbarQuickConnect);
            // Kept in a field because Load fills its suggestions and the key handlers read it. Its
            // suggestion list stays empty until Load.
            txtSearch = new ToolStripTextBox
            {
                TextBox = { MinimumSize = new Size(150, 0) },
                ToolTipText = MainLng.strSearch,
                AutoCompleteMode = AutoCompleteMode.SuggestAppend,
                AutoCompleteSource = AutoCompleteSource.CustomSource
            };
            txtSearch.KeyUp += SearchKeyUp;
            AddToolbarItem(txtSearch, () => _appCtrl.ToolbarSearch, () => _appCtrl.ToolbarSearch = !_appCtrl.ToolbarSearch);
            AddToolbarItem(new ToolStripButton(MainLng.strTreeOverview, Images.tabOverview, (s, e) => _conMgr.ShowOverviewPage()),
                () => _appCtrl.ToolbarOverview, () => _appCtrl.ToolbarOverview = !_appCtrl.ToolbarOverview);
            AddToolbarItem(new ToolStripButton(MainLng.strJumpListLockApplication, Images._lock, (s, e) => _appCtrl.LockApplication(true)),
                () => _appCtrl.ToolbarLock, () => _appCtrl.ToolbarLock = !_appCtrl.ToolbarLock);
            AddToolbarItem(new ToolStripButton(MainLng.strLog, Images.logTable, (s, e) => new tabLog().Show(dockPanel)),
                () => _appCtrl.ToolbarLog, () => _appCtrl.ToolbarLog = !_appCtrl.ToolbarLog);
            AddToolbarItem(new ToolStripButton(MainLng.strConnectionLog, Images.server_chart, (s, e) => new tabServerlog().Show(dockPanel)),
                () => _appCtrl.ToolbarSrvLog, () => _appCtrl.ToolbarSrvLog = !_appCtrl.ToolbarSrvLog);
            var tabSwap = new ToolStripButton(MainLng.strTabSwap, Images.switch_windows_16, (s, e) => _conMgr.ToggleTabSwap());
            // CheckOnClick lets the button show the swap as on or off, flipped by its own clicks.
            tabSwap.CheckOnClick = true;
            AddToolbarItem(tabSwap, () => _appCtrl.ToolbarTabSwap, () => _appCtrl.ToolbarTabSwap = !_appCtrl.ToolbarTabSwap);
            // The screenshot action runs on the active connection through the connection manager.
            AddToolbarItem(new ToolStripButton(MainLng.strScreenshot, Images.picture_save_16, (s, e) => _conMgr.DoActionOnActive(alb.TakeScreenshot)),
                () => _appCtrl.ToolbarScreenshot, () => _appCtrl.ToolbarScreenshot = !_appCtrl.ToolbarScreenshot);

            foreach (var plugin in PluginManager.AvaiablePlugins)
            {
                // Only active plugins add buttons, as in the Plugins menu.
                if (!plugin.Active)
                    continue;
                // The name is read once and captured, so both lambdas of this plugin's buttons use
                // the per-plugin setting stored under it.
                var name = plugin.Name;
                foreach (var button in PluginManager.GeneratePluginToolbar(plugin))
                    AddToolbarItem(button, () => _appCtrl.ToolbarPlugins.GetValue(name), () => _appCtrl.ToolbarPlugins.Switch(name));
            }

            // The context menu is rebuilt each time it opens.
            toolbarMenu.Opening += ToolbarMenuOpening;
            // Applies the saved visibility before the form is first shown.
            ApplyToolbarSettings();
        }

        /// <summary>
        /// Dictionary.Add throws on a key that is already present, so every call must pass a new
        /// item instance.
        /// </summary>
        private void AddToolbarItem(ToolStripItem item, Func<bool> visible, Action toggle)
        {
            mainToolbar.Items.Add(item);
            _toolbarItems.Add(item, Tuple.Create(visible, toggle));
        }

        /// <summary>
        /// A text box that starts a quick connect to the entered target on Enter, with the last
        /// targets as suggestions.
        /// </summary>
        private ToolStripTextBox CreateQuickConnectBox()
        {
            // Loads the history as it is at creation; QuickConnectKeyDown reloads it after each
            // connect.
            var box = new ToolStripTextBox
            {
                TextBox = { MinimumSize = new Size(150, 0) },
                ToolTipText = MainLng.strQuickConnectTitle,
                AutoCompleteMode = AutoCompleteMode.SuggestAppend,
                AutoCompleteSource = AutoCompleteSource.CustomSource,
                AutoCompleteCustomSource = _appCtrl.GetQuickConnectHistory()
            };
            box.KeyDown += QuickConnectKeyDown;
            return box;
        }

        /// <summary>
        /// Pushes the current settings to both strips, to the two View menu check marks and to each
        /// toolbar item. Available set to false takes an item out of the layout, and PerformLayout
        /// then rearranges the remaining items.
        /// </summary>
        private void ApplyToolbarSettings()
        {
            mainToolbar.Visible = _appCtrl.ShowToolbar;
            mainStatus.Visible = _appCtrl.ShowStatusStrip;
            mnuShowToolbar.Checked = _appCtrl.ShowToolbar;
            mnuShowStatusStrip.Checked = _appCtrl.ShowStatusStrip;
            foreach (var item in _toolbarItems)
                item.Key.Available = item.Value.Item1();
            mainToolbar.PerformLayout();
        }

        /// <summary>
        /// A saved size is used only if both sides are positive; for example, a stored 0 by 700
        /// keeps the designer size. A location equal to the default point counts as none saved and
        /// leaves CenterScreen. Otherwise StartPosition must become Manual so that the location is
        /// honoured. The saved window state is applied in every case.
        /// </summary>
        private void RestoreWindow()
        {
            if (_appCtrl.MainFormSize.Width > 0 && _appCtrl.MainFormSize.Height > 0)
                Size = _appCtrl.MainFormSize;
            if (!_appCtrl.MainFormLocation.Equals(default(RdpPoint)))
            {
                StartPosition = FormStartPosition.Manual;
                Location = _appCtrl.MainFormLocation;
            }
            WindowState = _appCtrl.MainFormState;
        }

        /// <summary>
        /// Shows the dialog modally over the main window and disposes it when it closes, whatever
        /// the result.
        /// </summary>
        private void OpenDialog(Form dialog)
        {
            using (dialog)
                dialog.ShowDialog(this);
        }

        #endregion

        #region *** Events ***

        private void FrmMainLoad(object sender, EventArgs e)
        {
            // Bounds are restored before the dock layout, so InitDockPanel stores the restored
            // size in the panel's Tag.
            RestoreWindow();
            InitDockPanel();
            txtSearch.AutoCompleteCustomSource = _gui.GetConnectionSearchList();
            // From here on, the status label and the title follow the active connection.
            _conMgr.OnActiveConnectionChanged += ActiveConnectionChanged;
        }

        private void FrmMainShown(object sender, EventArgs e)
        {
            // Runs when the window is first shown: the splash closes first, then connections may
            // be reopened and the start tabs shown.
            ApplicationController.CloseSplash();
            _conMgr.CheckConnectionRestart();

            if (_appCtrl.ShowOverviewOnStart)
                _conMgr.ShowOverviewPage();
            if (_appCtrl.NewsCheck)
                new tabNews(dockPanel, true);
            if (_appCtrl.AutoUpdate)
            {
                // The handler is attached just before the check and detaches itself in
                // UpdateSearchDone.
                UpdateController.Instance.UpdateSearchDone += UpdateSearchDone;
                UpdateController.Instance.CheckUpdate(true, false);
            }
            if (_appCtrl.ShowRequirementsCheck)
                new tabRequirementCheck().ShowOnError(dockPanel);

            _appCtrl.CheckFileAssociation();
            _appCtrl.CreateJumpList();
        }

        /// <summary>
        /// The open connections are stored before the application's exit saves the settings.
        /// </summary>
        private void FrmMainFormClosing(object sender, FormClosingEventArgs e)
        {
            // With the warning on, any answer other than Yes cancels the close, and nothing below
            // is stored.
            if (_appCtrl.WarningOnClose &&
                MessageBoxEx.Show(MainLng.msgBoxCloseWarningMsg, MainLng.msgBoxCloseWarningTitle,
                    string.Format(MainLng.msgBoxCloseOpenConnections, _conMgr.CurrentConnections.Count),
                    MessageBoxButtons.YesNo, MessageBoxExIcon.Question) != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }

            _conMgr.SaveOpenConnections();
            if (_treeView != null)
                _appCtrl.ConnectionTreeState = _treeView.DockState;
            // A minimized window stores the last non-minimized state, which FrmMainResize keeps,
            // so the next start does not open minimized.
            _appCtrl.MainFormState = WindowState == FormWindowState.Minimized ? _appCtrl.LastWindowsState : WindowState;
            // Size and location are stored only in the Normal state, so closing while maximized
            // keeps the bounds to restore to.
            if (WindowState == FormWindowState.Normal)
            {
                _appCtrl.MainFormSize = Size;
                _appCtrl.MainFormLocation = Location;
            }

            // Active plugins get their shutdown call last, after everything else is stored.
            foreach (var plugin in PluginManager.AvaiablePlugins)
            {
                if (plugin.Active)
                    plugin.Plugin.DoShutdownPlugin();
            }
        }

        /// <summary>
        /// Keeps the last non-minimized state and the size. When the window is minimized with
        /// MinimizeToTray on, it calls ShowHideApp instead.
        /// </summary>
        private void FrmMainResize(object sender, EventArgs e)
        {
            if (WindowState != FormWindowState.Minimized)
            {
                _appCtrl.LastWindowsState = WindowState;
                dockPanel.Tag = Size;
            }
            else if (_appCtrl.MinimizeToTray)
            {
                _appCtrl.ShowHideApp();
            }
        }

        private void FrmMainKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+F focuses the search box only while the hotkey option is on and the box is part
            // of the toolbar layout.
            if (_appCtrl.UseSearchHotkey && e.Control && e.KeyCode == Keys.F && txtSearch.Available)
                txtSearch.Focus();
        }

        private void ActiveConnectionChanged(ConnectionBase connInfo)
        {
            // The status label always follows the active connection; the title does so only with
            // the option on. For example, a connection shown as Server1 gives a title of Server1,
            // a dash, then the application title.
            lblActiveConnection.Text = connInfo.DisplayText;
            if (_appCtrl.ShowActiveConnInTitle)
                Text = $"{connInfo.DisplayText} - {Consts.strAppTitle}";
        }

        private void QuickConnectKeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter acts; any other key passes through unchanged.
            if (e.KeyCode != Keys.Return)
                return;

            var box = (ToolStripTextBox)sender;
            // The text is trimmed before it is handed over; an empty box passes an empty string.
            _conMgr.StartQuickConnect(box.Text.Trim());
            box.Text = string.Empty;
            // Reloads the suggestions so that the target just used can appear among them.
            box.AutoCompleteCustomSource = _appCtrl.GetQuickConnectHistory();
            // Stops the Enter key press from going on to the text box.
            e.SuppressKeyPress = true;
        }

        /// <summary>
        /// The classic search filters the tree on Enter only; otherwise with every key. Enter
        /// connects a single match, Escape shows the whole tree again.
        /// </summary>
        private void SearchKeyUp(object sender, KeyEventArgs e)
        {
            // Escape clears the box first, so the search below runs with empty text.
            if (e.KeyCode == Keys.Escape)
                txtSearch.Text = string.Empty;

            // With classic search, a letter key does nothing, Enter searches with the flag true,
            // and Escape searches with empty text and the flag false. Without classic search every
            // key searches, and the flag is true only for Enter.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape || !_appCtrl.UseClassicSearch)
                _treeView.DoSearch(txtSearch.Text, e.KeyCode == Keys.Return);
        }

        private void OptionsClick(object sender, EventArgs e)
        {
            // The options dialog may change toolbar settings, so they are applied after it closes.
            OpenDialog(new frmOptions());
            ApplyToolbarSettings();
            // After "Reset windows" the program ends through its normal exit.
            if (_appCtrl.ResetWindowSettings)
                Application.Exit();
        }

        private void CleanDatabaseClick(object sender, EventArgs e)
        {
            // A negative result shows the restore mode warning; zero or more is put into the done
            // message as the count.
            var cleaned = _gui.CleanDatabase();
            if (cleaned < 0)
                _gui.ShowWarningBalloon(MainLng.strCleanDatabaseRestoreMode);
            else
                _gui.ShowInfoBalloon(string.Format(MainLng.strCleanDatabaseDone, cleaned));
        }

        /// <summary>
        /// A plugin switched on or off is loaded or left out from the next start on.
        /// </summary>
        private void PluginSwitchClick(object sender, EventArgs e)
        {
            // Tag holds the plugin container, set in InitMenu. The menus and toolbar of the
            // running session are not rebuilt.
            var entry = (ToolStripMenuItem)sender;
            ((PluginContainer)entry.Tag).Active = entry.Checked;
            PluginManager.UpdateDbEntries();
            _gui.ShowInfoBalloon(MainLng.strOptionsReboot);
        }

        /// <summary>
        /// The toolbar's context menu lists its items; a click shows or hides one.
        /// </summary>
        private void ToolbarMenuOpening(object sender, CancelEventArgs e)
        {
            // Entries are created fresh on each opening, so the check marks show the current
            // settings.
            toolbarMenu.Items.Clear();
            foreach (var item in _toolbarItems)
            {
                var toggle = item.Value.Item2;
                // The label is the tooltip text if set, otherwise the item's text; the two text
                // boxes carry only a tooltip.
                var entry = new ToolStripMenuItem(string.IsNullOrEmpty(item.Key.ToolTipText) ? item.Key.Text : item.Key.ToolTipText)
                {
                    Checked = item.Value.Item1()
                };
                // Each entry calls its own item's toggle, then reapplies every setting.
                entry.Click += (s, a) => { toggle(); ApplyToolbarSettings(); };
                toolbarMenu.Items.Add(entry);
            }
            // The menu holds no items before this handler fills it, and WinForms sets Cancel for
            // an empty drop-down; clearing it lets the filled menu open.
            e.Cancel = false;
        }

        private void UpdateSearchDone(object sender, EventArgs e)
        {
            // Detaches first, so a later update search does not run this handler again.
            UpdateController.Instance.UpdateSearchDone -= UpdateSearchDone;
            var update = UpdateController.Instance.CurrentUpdate;
            // Only an active update opens the update dialog.
            if (update != null && update.Active)
                OpenDialog(new frmUpdate());
        }

        #endregion

        /// <summary>
        /// Disposes the container that owns toolbarMenu, then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of Controls.Add matters for docking: the controls added later dock first, so
        /// the status strip, the menu and the toolbar take the edges and the dock panel fills the
        /// rest.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            dockPanel = new DockPanelEx();
            mainMenu = new MenuStrip();
            mainToolbar = new ToolStrip();
            toolbarMenu = new ContextMenuStrip(components);
            mainStatus = new StatusStrip();
            lblActiveConnection = new ToolStripStatusLabel();
            mnuFile = new ToolStripMenuItem(MainLng.strMenuFile);
            mnuView = new ToolStripMenuItem(MainLng.strMenuView);
            mnuTools = new ToolStripMenuItem(MainLng.strMenuTools);
            mnuDatabase = new ToolStripMenuItem(MainLng.strMenuDatabase, Images.database_link);
            mnuPlugins = new ToolStripMenuItem(MainLng.strMenuPlugins);
            mnuHelp = new ToolStripMenuItem(MainLng.strMenuHelp);
            SuspendLayout();
            // 
            // dockPanel
            // 
            dockPanel.Dock = DockStyle.Fill;
            dockPanel.Name = "dockPanel";
            // 
            // mainMenu
            // 
            mainMenu.Items.AddRange(new ToolStripItem[] { mnuFile, mnuView, mnuTools, mnuPlugins, mnuHelp });
            mainMenu.Name = "mainMenu";
            // 
            // mainToolbar
            // 
            mainToolbar.ContextMenuStrip = toolbarMenu;
            mainToolbar.Name = "mainToolbar";
            // 
            // mainStatus
            // 
            mainStatus.Items.Add(lblActiveConnection);
            mainStatus.MinimumSize = new Size(0, 22);
            mainStatus.Name = "mainStatus";
            // 
            // frmMain
            // 
            ClientSize = new Size(1024, 700);
            Controls.Add(dockPanel);
            Controls.Add(mainToolbar);
            Controls.Add(mainMenu);
            Controls.Add(mainStatus);
            Icon = Icons.rdpManager_Icon;
            MainMenuStrip = mainMenu;
            Name = "frmMain";
            StartPosition = FormStartPosition.CenterScreen;
            Text = Consts.strAppTitle;
            Load += FrmMainLoad;
            Shown += FrmMainShown;
            FormClosing += FrmMainFormClosing;
            Resize += FrmMainResize;
            KeyDown += FrmMainKeyDown;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
