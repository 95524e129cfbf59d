/*
 * Drives the main program's controller end to end. A shared fixture points the per-user folders at
 * a fresh temp home and writes a config that names the SQLite provider. It has the database tool
 * create the database, starts ApplicationController through reflection and builds one tree view.
 * The tests run one at a time in a single collection. They act through GuiManager.MainInstance,
 * through the fixture's reflective Call, or through the program's own forms and tabs, and then
 * read the database back. AnswerYes lets a step that shows a modal message box run to its end by
 * closing each box it shows.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.DbManager;
using Ixvivel.RdpManager.Forms;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Protocol.Web;
using Ixvivel.RdpManager.Resources;
using Ixvivel.RdpManager.Tabs;
using NLog;
using Xunit;
using AppSettings = Ixvivel.Common.Settings.SettingsBase;

namespace RdpManager.Tests
{
    /// <summary>
    /// Starts the main program's controller the way RDP_Manager.exe does, on a config folder with
    /// a database made by the database tool. Its singletons live for the whole test process.
    /// </summary>
    public class MainProgramFixture : IDisposable
    {
        /// <summary>
        /// The controller's type is internal to the program, so the fixture holds it as object and
        /// reaches it through reflection.
        /// </summary>
        public object AppCtrl { get; }

        public MainProgramFixture()
        {
            // A new GUID folder per test run, so settings and databases from earlier runs are
            // never read.
            var home = Path.Combine(Path.GetTempPath(), "RdpManagerMainTests", Guid.NewGuid().ToString());
            // The per-user folder variables are set before anything reads them, so the config path
            // below resolves under this run's temp home.
            Environment.SetEnvironmentVariable("APPDATA", Path.Combine(home, "appdata"));
            Environment.SetEnvironmentVariable("LOCALAPPDATA", Path.Combine(home, "local"));
            Environment.SetEnvironmentVariable("TEMP", Path.GetTempPath());

            // The config folder is the program's config root plus a file-name form of the current
            // directory, as RDP_Manager.exe itself derives it.
            var configPath = Path.Combine(AppSettings.ConfigPath(), AppSettings.GetFileNameString(AppSettings.CurrentDirectory));
            Directory.CreateDirectory(configPath);
            // The program looks for its provider beside its exe; here that is the test host, so the
            // config names the provider in the test's folder by its full path.
            var provider = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ixvivel.RdpManager.Db.SqLite.dll");
            // The config file and the database must both exist before Initialize runs, because the
            // controller reads the provider's path from fileConfig.xml.
            using (var file = File.Create(Path.Combine(configPath, "fileConfig.xml")))
                new XmlSerializer(typeof(FileConfig)).Serialize(file, new FileConfig { DbProvider = provider });
            // The tool creates the database in the config folder itself, which is where the
            // controller then looks for it.
            Assert.True(new DbManagerController { ProviderFile = "Ixvivel.RdpManager.Db.SqLite.dll", Action = ValidationActions.CreateNew, DbPath = configPath }.Run());

            var type = typeof(GuiManager).Assembly.GetType("Ixvivel.RdpManager.Controller.ApplicationController");
            // Initialize is static and non-public; it is passed no arguments and sets up the
            // static AppCtrl read on the next line.
            type.GetMethod("Initialize", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            AppCtrl = type.GetProperty("AppCtrl", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

            // The database provider, too, knows the protocols found beside the exe; it is told of
            // the one these tests use.
            var db = (BaseDb)typeof(GuiManager).GetProperty("DbManager", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            // Added to the provider's existing lists, so any types it already found stay
            // registered.
            db.ConnectionTypes.Add(new WebConnection());
            db.CredentialTypes.Add(new WebCredentialBase());
            db.SettingTypes.Add(new WebSettingsBase());

            // GuiManager hands each tree node to every tree that listens, so the tests share one.
            Tree = new frmTreeView();
            // InitForm subscribes the tree to GuiManager, so every later LoadFullTree fills this
            // same tree.
            Tree.InitForm();
        }

        /// <summary>
        /// The connection tree, made once as the main window makes it.
        /// </summary>
        public frmTreeView Tree { get; }

        /// <summary>
        /// The controller writes every log entry into its database; the database tests after these
        /// open the same provider on other files.
        /// </summary>
        public void Dispose()
        {
            // Clearing NLog's configuration removes its targets, so the controller stops writing
            // entries into this database.
            LogManager.Configuration = null;
        }

        /// <summary>
        /// Looks up a public method of the controller by name and invokes it; a method name with
        /// several overloads would make GetMethod throw.
        /// </summary>
        public object Call(string method, params object[] args) => AppCtrl.GetType().GetMethod(method).Invoke(AppCtrl, args);

        /// <summary>
        /// GuiManager.CreateConnectionByType finds the protocols beside the exe, too, so the
        /// connection is made here.
        /// </summary>
        public ConnectionBase NewWebConnection(string name, Guid parent)
        {
            // The target is built from the name, so each test's connection gets its own URL.
            return new WebConnection { Name = name, Target = "http://" + name + ".test/", Parent = parent };
        }
    }

    /// <summary>
    /// The SQLite provider keeps its connection in static fields, so these tests run apart from
    /// the other database tests.
    /// </summary>
    [CollectionDefinition("MainProgram", DisableParallelization = true)]
    public class MainProgramCollection : ICollectionFixture<MainProgramFixture>
    {
    }

    [Collection("MainProgram")]
    public class MainProgramTests
    {
        /// <summary>
        /// One fixture instance is shared by every test in the collection, so data saved by one
        /// test stays visible to the next.
        /// </summary>
        private readonly MainProgramFixture _program;
        private readonly GuiManager _gui = GuiManager.MainInstance;

        public MainProgramTests(MainProgramFixture program)
        {
            _program = program;
        }

        [Fact]
        public void ConnectionSavedUnderAFolderIsInTheTreeReadBack()
        {
            var folder = new Folder { Name = "Servers" };
            // An empty Guid back from a save would mean nothing was stored.
            Assert.NotEqual(Guid.Empty, _gui.SaveOrUpdateFolder(folder, true, true));
            var conn = _program.NewWebConnection("intranet", folder.Id);
            Assert.NotEqual(Guid.Empty, _gui.SaveOrUpdateConnection(conn, true, true));

            // Rebuilds the shared tree from the database; nodes are keyed by the ID string, so the
            // connection is found under its folder's node.
            _gui.LoadFullTree();
            var root = _program.Tree.GetTreeNodes()[0];
            var node = root.Nodes[folder.Id.ToString()].Nodes[conn.Id.ToString()];
            Assert.Equal("intranet", node.Text);
            // The node's Tag holds the connection object itself, whose Parent must be the folder.
            Assert.Equal(folder.Id, ((ConnectionBase)node.Tag).Parent);

            // Dragged onto its own subfolder, a folder stays where it is.
            var inner = new Folder { Name = "Inner", Parent = folder.Id };
            _gui.SaveOrUpdateFolder(inner, true, true);
            var folderNode = root.Nodes[folder.Id.ToString()];
            var tree = (TreeView)_program.Tree.Controls.Find("conTreeView", true)[0];
            // The tree is shown so node bounds and screen points are real, and it is hidden in
            // finally so later tests find it in the same state.
            _program.Tree.Show();
            try
            {
                var innerNode = folderNode.Nodes[inner.Id.ToString()];
                innerNode.EnsureVisible();
                // A point 2 pixels inside the inner node's bounds is sure to land on that node; it
                // is converted to screen coordinates, which DragEventArgs carries.
                var bounds = innerNode.Bounds;
                var at = tree.PointToScreen(new System.Drawing.Point(bounds.X + 2, bounds.Y + 2));
                var drop = new DragEventArgs(new DataObject(folderNode), 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move);
                // The drop handler is called directly with the folder's own node as the dragged
                // data, as a drop of that node onto its subfolder would deliver it.
                typeof(frmTreeView).GetMethod("TreeViewDragDropVerarbeiten", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_program.Tree, new object[] { drop });
            }
            finally
            {
                _program.Tree.Hide();
            }
            // The same node object still sits under the root, and the stored parent is unchanged,
            // so the move was refused in both the tree and the database.
            Assert.Same(folderNode, root.Nodes[folder.Id.ToString()]);
            Assert.NotEqual(inner.Id, _gui.GetFolderById(folder.Id).Parent);
        }

        [Fact]
        public void InheritedSettingsAndCredentialsComeFromTheNearestFolderUp()
        {
            var settings = new WebSettingsBase { Name = "Kiosk", Group = true, BinarySettings = new WebSettings() };
            var credentials = new WebCredentialBase { Name = "Admin", Group = true, Username = "admin", Password = "secret" };
            // Both are saved as groups so a folder can link them.
            Assert.NotEqual(Guid.Empty, _gui.SaveOrUpdateSetting(settings, true));
            Assert.NotEqual(Guid.Empty, _gui.SaveOrUpdateCredential(credentials, true));

            var top = new Folder { Name = "Top" };
            top.Settings.Add(settings);
            top.Credentials.Add(credentials);
            // Only the top folder links the settings and credentials; the subfolder links none, so
            // the lookup has to pass it and climb one level.
            _gui.SaveOrUpdateFolder(top, false, false);
            var sub = new Folder { Name = "Sub", Parent = top.Id };
            _gui.SaveOrUpdateFolder(sub, false, false);

            var conn = _program.NewWebConnection("inherits", sub.Id);
            // InheritId on both the settings and the credentials tells GuiManager to take them
            // from the folders above instead of from an ID.
            conn.SettingsId = SettingsBase.InheritId;
            conn.CredentialsId = CredentialBase.InheritId;
            _gui.SaveOrUpdateConnection(conn, false, false);

            var stored = _gui.GetConnectionFromDbById(conn.Id);
            // The connection is read back from the database, so the inherit markers are the stored
            // ones and not the object kept in memory.
            Assert.Equal(settings.Id, _gui.GetConnectionSettings(stored).Id);
            var inherited = _gui.GetConnectionCredentials(stored);
            Assert.Equal("admin", inherited.Username);
            Assert.Equal("secret", inherited.Password);

            // Under the root folder, which holds none, there is nothing to inherit.
            var alone = _program.NewWebConnection("alone", Guid.Empty);
            _gui.SaveOrUpdateConnection(alone, false, false);
            // Root parent is Guid.Empty; with no folder above holding settings, the settings
            // lookup yields null.
            Assert.Null(_gui.GetConnectionSettings(_gui.GetConnectionFromDbById(alone.Id)));

            // A folder that still links a removed credential keeps its other links when saved again.
            var removed = new WebCredentialBase { Name = "Old", Group = true, Username = "old" };
            _gui.SaveOrUpdateCredential(removed, true);
            var linked = new Folder { Name = "Linked" };
            linked.Credentials.Add(removed);
            linked.Credentials.Add(credentials);
            _gui.SaveOrUpdateFolder(linked, false, false);
            // The credential is removed while the folder row still links it.
            _gui.RemoveCredential(removed, false);
            // A failed save shows the provider's error box, which is answered.
            AnswerYes(() => _gui.SaveOrUpdateFolder(_gui.GetFolderById(linked.Id), false, false));
            // Of the folder's links only the surviving one is non-null, and Single proves it is
            // the only one left.
            Assert.Equal(credentials.Id, _gui.GetFolderById(linked.Id).Credentials.Single(c => c != null).Id);
        }

        [Fact]
        public void QuickConnectHistoryKeepsTheLastTwenty()
        {
            // Twenty-five distinct hosts are added, five more than the history keeps.
            for (var i = 1; i <= 25; i++)
                _program.Call("AddQuickConnectHistory", "host" + i);

            var offered = (AutoCompleteStringCollection)_program.Call("GetQuickConnectHistory");
            Assert.True(offered.Contains("host25"));

            // QuickConnectHistory is the stored semicolon-separated text, read directly to see the
            // order and the length.
            var kept = ((string)_program.AppCtrl.GetType().GetProperty("QuickConnectHistory").GetValue(_program.AppCtrl)).Split(';');
            Assert.Equal("host6", kept[0]);
            Assert.Equal("host25", kept[19]);
            // Host1 to host5 were dropped: host6 comes first and host25 sits at index 19, and the
            // length of 21 counts one more piece after the last host.
            Assert.Equal(21, kept.Length);
        }

        [Fact]
        public void StoredPasswordsStayReadableAfterTheAppPasswordIsSetAndTheProgramUnlocked()
        {
            var credentials = new WebCredentialBase { Name = "Locked", Group = true, Username = "admin", Password = "server-pw" };
            _gui.SaveOrUpdateCredential(credentials, true);
            try
            {
                // As the options dialog sets it (no proxy password stored), then the lock screen's unlock.
                _program.Call("ChangeAppPw", "app-pw");
                Assert.True((bool)_program.Call("CheckAppPw", "app-pw"));
                Assert.Equal("server-pw", _gui.GetCredentialsFromDbById(credentials.Id).Password);
            }
            finally
            {
                // Resets to no app password, so later tests in the shared program are not locked
                // out.
                _program.Call("ChangeAppPw", "");
            }
        }

        [Fact]
        public void ExternalAppsDefinedInOptionsAreSavedAndRemovedOnSave()
        {
            using (var options = new frmOptions())
            {
                // Shown so that the tab page, the grid and the buttons are created and respond to
                // clicks.
                options.Show();
                ((TabControl)options.Controls.Find("optionsTab", true)[0]).SelectedTab = (TabPage)options.Controls.Find("tabExternalApps", true)[0];
                ((Button)options.Controls.Find("btnNewExternalApp", true)[0]).PerformClick();
                var grid = (DataGridView)options.Controls.Find("dgvExternalApps", true)[0];
                // The new-app button appends the row at the end of the grid, which is where it is
                // filled in.
                var row = grid.Rows[grid.Rows.Count - 1];
                row.Cells["colExtAppName"].Value = "ssh";
                row.Cells["colExtAppArgs"].Value = "%hostname%";
                row.Cells["colExtAppShowInContextmenu"].Value = true;
                ((Button)options.Controls.Find("btnSave", true)[0]).PerformClick();
            }
            // The save writes the row to the database; Single by name fails if the app was saved
            // twice or not at all.
            var saved = _gui.GetAllExternalAppsFomDb().Single(a => a.Name == "ssh");
            Assert.Equal("%hostname%", saved.Args);
            Assert.True(saved.ShowInContextmenu);

            using (var options = new frmOptions())
            {
                options.Show();
                ((TabControl)options.Controls.Find("optionsTab", true)[0]).SelectedTab = (TabPage)options.Controls.Find("tabExternalApps", true)[0];
                var grid = (DataGridView)options.Controls.Find("dgvExternalApps", true)[0];
                // The row is chosen by its bound ExternalApp's Id, since other tests may have
                // stored apps in the same database.
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => ((ExternalApp)r.DataBoundItem).Id == saved.Id).Cells[0];
                ((Button)options.Controls.Find("btnRemoveExternalApp", true)[0]).PerformClick();
                ((Button)options.Controls.Find("btnSave", true)[0]).PerformClick();
            }
            // Only this app's Id is checked, so apps from other tests do not matter.
            Assert.DoesNotContain(_gui.GetAllExternalAppsFomDb(), a => a.Id == saved.Id);
        }

        [Fact]
        public void WindowSizeAndPlaceParseTheirOwnText()
        {
            var size = new RdpSize(1024, 768);
            var point = new RdpPoint(-8, 40);
            // ToString and Parse must round-trip, including the negative coordinate.
            Assert.Equal(size, RdpSize.Parse(size.ToString()));
            Assert.Equal(point, RdpPoint.Parse(point.ToString()));
        }

        [Fact]
        public void WakeOnLanFromTheTreeMenuSendsTheMagicPacketForTheConnectionsMac()
        {
            var conn = _program.NewWebConnection("sleeper", Guid.Empty);
            // The MAC is set before saving so the tree menu entry reads it from the stored
            // connection.
            conn.Mac = "00:11:22:aa:bb:cc";
            _gui.SaveOrUpdateConnection(conn, true, true);
            _gui.LoadFullTree();
            var node = _program.Tree.GetTreeNodes()[0].Nodes[conn.Id.ToString()];

            using (var listener = new UdpClient())
            {
                // ReuseAddress lets the listener bind port 9, the wake-on-LAN port, even if
                // another socket holds it.
                listener.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                listener.Client.Bind(new IPEndPoint(IPAddress.Any, 9));
                // Receive throws after 5 seconds instead of blocking the test run when no packet
                // comes.
                listener.Client.ReceiveTimeout = 5000;
                // The first item of the Additional submenu, found by its Tag, is the entry that
                // sends the packet.
                var additional = node.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => Consts.IdContextAdditional.Equals(i.Tag));
                additional.DropDownItems[0].PerformClick();

                var from = new IPEndPoint(IPAddress.Any, 0);
                var mac = new byte[] { 0x00, 0x11, 0x22, 0xAA, 0xBB, 0xCC };
                // The magic packet is 6 bytes of 0xFF followed by the 6-byte MAC repeated 16
                // times, 102 bytes in all.
                Assert.Equal(Enumerable.Repeat((byte)0xFF, 6).Concat(Enumerable.Repeat(mac, 16).SelectMany(b => b)), listener.Receive(ref from));
            }
        }

        [Fact]
        public void LogTabDeletesTheEntriesOfItsDatesAndKeepsNewerOnes()
        {
            // Written straight through the provider so the entries carry fixed dates rather than
            // the time of the test.
            var db = (BaseDb)typeof(GuiManager).GetProperty("DbManager", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            db.WriteLog(new LogEntry { Class = "Info", Message = "older", Date = new DateTime(2001, 1, 10) });
            db.WriteLog(new LogEntry { Class = "Info", Message = "newer", Date = new DateTime(2001, 3, 10) });

            using (var tab = new tabLog())
            {
                tab.Show();
                ((DateTimePicker)tab.Controls.Find("dateStart", true)[0]).Value = new DateTime(2001, 1, 1);
                ((DateTimePicker)tab.Controls.Find("dateEnd", true)[0]).Value = new DateTime(2001, 2, 1);
                // Delete asks for confirmation in a message box, which AnswerYes answers; the
                // chosen range covers only the older entry.
                AnswerYes(((Button)tab.Controls.Find("btnDelete", true)[0]).PerformClick);
            }

            var left = ApplicationController.AppCtrl.GetLogEntrys(new DateTime(2000, 1, 1), new DateTime(2002, 1, 1));
            // The wide range reads back every entry of those years, and only the newer one
            // remains.
            Assert.Equal("newer", left.Single().Message);
        }

        [Fact]
        public void KeySequencesTabWithAnUnrestrictedSequenceCloses()
        {
            // The sequence is saved for all connection types before the tab is opened.
            _gui.SaveOrUpdateKeySequence(new KeySequence { Id = Guid.NewGuid(), Name = "seq-x", Sequence = "x{TAB}" }, true);

            var tab = new tabKeySequences();
            tab.Show();
            // Focus leaves the tab's type list, so closing runs whatever the tab does when that
            // list loses focus.
            tab.Controls.Find("cmbConTypes", true)[0].Focus();
            tab.Close();
            // A tab that refused to close would not be disposed.
            Assert.True(tab.IsDisposed);
        }

        /// <summary>
        /// Runs the action, answering each message box it shows with Yes (which closes an OK box, too).
        /// </summary>
        /// <summary>
        /// Log off (the tree's and the tab's) looks up the session of the connection's user on its
        /// server through the session helper; where that user has none, nothing is logged off and
        /// the call reports it. (No helper stands beside the test host, so the list is empty here.)
        /// </summary>
        [Fact]
        public void LogoffOfAUserWithNoSessionOnTheServerReportsFailure()
        {
            var credentials = new WebCredentialBase { Name = "NoSession", Username = "no-such-user" };
            _gui.SaveOrUpdateCredential(credentials, true);
            var conn = _program.NewWebConnection("sessions", Guid.Empty);
            conn.Target = "localhost";
            conn.CredentialsId = credentials.Id;

            var loggedOff = true;
            // LogoffSession may show a message box, so it runs under AnswerYes, and the flag
            // starts true so that only the call's own result can turn it false.
            AnswerYes(() => loggedOff = ConnectionManager.Instance.LogoffSession(conn));
            Assert.False(loggedOff);
        }

        internal static void AnswerYes(Action action)
        {
            using (var timer = new Timer { Interval = 200 })
            {
                // A WinForms timer ticks on the UI thread, so it can set DialogResult on forms
                // that are running modal message loops.
                timer.Tick += (s, e) =>
                {
                    // Copied to a list first, since closing a modal form changes
                    // Application.OpenForms while it is being enumerated.
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        form.DialogResult = DialogResult.Yes;
                };
                timer.Start();
                // The action runs on this thread; the timer's ticks are handled inside any modal
                // loop it opens, and the using block stops the timer once the action has returned.
                action();
            }
        }
    }
}
