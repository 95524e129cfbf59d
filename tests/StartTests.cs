using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.DbManager;
using Ixvivel.RdpManager.Forms;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using NLog;
using Xunit;
using SettingsBase = Ixvivel.Common.Settings.SettingsBase;

namespace RdpManager.Tests
{
    public class StartTests : IDisposable
    {
        /// <summary>
        /// The started controller writes every log entry into its database; the tests after this
        /// one open the same provider on other files.
        /// </summary>
        public void Dispose()
        {
            LogManager.Configuration = null;
        }

        /// <summary>
        /// The start on a config the first run wrote: fileConfig.xml and a database made by the
        /// database tool in the user's config folder, then the controller's initialisation and the
        /// tree the main window docks.
        /// </summary>
        [Fact]
        public void StartOnANewConfigLoadsTheTreeWithItsRoot()
        {
            var home = Path.Combine(Path.GetTempPath(), "RdpManagerStartTests", Guid.NewGuid().ToString());
            Environment.SetEnvironmentVariable("APPDATA", home);
            Environment.SetEnvironmentVariable("TEMP", Path.GetTempPath());
            var configPath = Path.Combine(SettingsBase.ConfigPath(), SettingsBase.GetFileNameString(SettingsBase.CurrentDirectory));
            Directory.CreateDirectory(configPath);
            // The test host runs from elsewhere, so the provider is named with the path of bin/.
            var provider = Path.Combine(Path.GetDirectoryName(typeof(DbManagerController).Assembly.Location), "Ixvivel.RdpManager.Db.SqLite.dll");
            ApplicationController.WriteFileConfig(Path.Combine(configPath, "fileConfig.xml"), new FileConfig { DbProvider = provider });
            Assert.True(new DbManagerController { ProviderFile = provider, Action = ValidationActions.CreateNew, DbPath = configPath }.Run());

            ApplicationController.Initialize();

            Assert.Equal(configPath, ApplicationController.AppCtrl.ConfigPath);
            using (var tree = new frmTreeView())
            {
                tree.InitForm();
                var root = tree.GetTreeNodes().Cast<TreeNode>().Select(n => n.Tag).OfType<Folder>().Single();
                Assert.Equal(new Guid(Consts.IdTreeRoot), root.Id);
            }
        }
    }
}
