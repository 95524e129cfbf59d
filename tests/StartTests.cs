using System;
using System.IO;
using System.Linq;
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
        /// has its root.
        /// </summary>
        [Fact]
        public void StartOnANewConfigLoadsTheTreeWithItsRoot()
        {
            var configPath = Path.Combine(SettingsBase.ConfigPath(), SettingsBase.GetFileNameString(SettingsBase.CurrentDirectory));
            Assert.Equal(configPath, ApplicationController.AppCtrl.ConfigPath);
            var root = _program.Tree.GetTreeNodes().Cast<TreeNode>().Select(n => n.Tag).OfType<Folder>().Single();
            Assert.Equal(new Guid(Consts.IdTreeRoot), root.Id);
        }
    }
}
