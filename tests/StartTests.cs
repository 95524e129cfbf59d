using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using Xunit;
using SettingsBase = Ixvivel.Common.Settings.SettingsBase;

namespace RdpManager.Tests
{
    [Collection("MainProgram")]
    public class StartTests
    {
        private readonly MainProgramFixture _program;

        public StartTests(MainProgramFixture program)
        {
            _program = program;
        }

        /// <summary>
        /// The start on a config the first run wrote (MainProgramFixture: fileConfig.xml and a
        /// database made by the database tool in the user's config folder, then the controller's
        /// initialisation and the tree the main window docks): it finds that folder, and the tree
        /// has its root. Reopening the last session passes over a connection deleted since.
        /// </summary>
        [Fact]
        public void StartOnANewConfigLoadsTheTreeWithItsRoot()
        {
            var configPath = Path.Combine(SettingsBase.ConfigPath(), SettingsBase.GetFileNameString(SettingsBase.CurrentDirectory));
            Assert.Equal(configPath, ApplicationController.AppCtrl.ConfigPath);
            var root = _program.Tree.GetTreeNodes().Cast<TreeNode>().Select(n => n.Tag).OfType<Folder>().Single();
            Assert.Equal(new Guid(Consts.IdTreeRoot), root.Id);

            _program.AppCtrl.GetType().GetProperty("StartOpenConnections").SetValue(_program.AppCtrl, UserQuestion.Yes);
            _program.AppCtrl.GetType().GetProperty("ReconnectInfosList").SetValue(_program.AppCtrl, new ReconnectInfos { new ReconnectInfo { ConnectionId = Guid.NewGuid() } });
            // Made again as on the program's first use of it: the data sync tests replace it.
            typeof(ConnectionManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            ConnectionManager.Instance.CheckConnectionRestart();
        }

        /// <summary>
        /// With the overview node shown first (manual sorting), the tree's search filters the root
        /// folder: the connection whose name holds the term is in the search tree, the other one not.
        /// </summary>
        [Fact]
        public void SearchFindsAConnectionUnderTheRootWhileTheOverviewNodeIsFirst()
        {
            var gui = GuiManager.MainInstance;
            var hit = _program.NewWebConnection("search-hit", Guid.Empty);
            var miss = _program.NewWebConnection("other", Guid.Empty);
            gui.SaveOrUpdateConnection(hit, false, false);
            gui.SaveOrUpdateConnection(miss, false, false);
            var showOverview = _program.AppCtrl.GetType().GetProperty("ShowOverviewInTree");
            var tree = _program.Tree;
            showOverview.SetValue(_program.AppCtrl, true);
            tree.conTreeView.Sorted = false;
            try
            {
                gui.LoadFullTree();
                Assert.Equal(Consts.IdTreeOverview, tree.conTreeView.Nodes[0].Name);
                tree.DoSearch("arch-h", false);
                var root = tree.tvSearch.Nodes.Cast<TreeNode>().Single();
                Assert.NotNull(root.Nodes[hit.Id.ToString()]);
                Assert.Null(root.Nodes[miss.Id.ToString()]);
            }
            finally
            {
                showOverview.SetValue(_program.AppCtrl, false);
                tree.conTreeView.Sorted = true;
                tree.ResetSearch();
                gui.LoadFullTree();
            }
        }
    }
}
