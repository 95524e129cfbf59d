using System;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using Ixvivel.RdpManager.DbManager;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using Xunit;

namespace RdpManager.Tests
{
    /// <summary>
    /// The SQLite provider keeps its connection settings in static fields, so all of its tests
    /// stay in this one class and run one after another.
    /// </summary>
    [Collection("SqLite database")]
    public class DatabaseTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "RdpManagerDbTests", Guid.NewGuid().ToString());

        public void Dispose()
        {
            SQLiteConnection.ClearAllPools();
            Directory.Delete(_dir, true);
        }

        private bool RunTool(ValidationActions action, out int errors)
        {
            var tool = new DbManagerController { ProviderFile = "Ixvivel.RdpManager.Db.SqLite.dll", Action = action, DbPath = _dir };
            var ok = tool.Run();
            errors = tool.ErrorCount;
            return ok;
        }

        private BaseDb CreateDatabase()
        {
            int errors;
            Assert.True(RunTool(ValidationActions.CreateNew, out errors));
            var db = DbManagerController.LoadProvider("Ixvivel.RdpManager.Db.SqLite.dll");
            Assert.True(db.Initialize(_dir, EncryptionTypes.NoEncryption, Consts.EncryptionPassword, false));
            return db;
        }

        [Fact]
        public void CreateThenCheckFindsNoError()
        {
            var db = CreateDatabase();
            int errors;

            Assert.True(File.Exists(Path.Combine(_dir, "SqLiteDatabase.db3")));
            Assert.Equal(Consts.DatabaseVersion, db.ReadAppSettings()["DatabaseVersion"]);
            Assert.True(RunTool(ValidationActions.Validate, out errors));
            Assert.Equal(0, errors);
        }

        [Fact]
        public void UntypedRowsAreSavedAndReadBack()
        {
            var db = CreateDatabase();

            var folder = new Folder { Name = "servers", Description = "all", TextColor = Color.Red };
            Assert.Equal(1, db.SaveOrUpdateFolder(folder));
            Assert.Equal("servers", db.GetFolderById(folder.Id).Name);
            Assert.Equal(Color.Red.ToArgb(), db.GetAllFolders().Single().TextColor.ToArgb());

            var icon = new IconBase { Id = Guid.NewGuid(), Name = "blank", Value = new Bitmap(16, 16) };
            Assert.Equal(1, db.SaveOrUpdateIcon(icon));
            Assert.Equal("blank", db.GetIconById(icon.Id).Name);

            db.SaveOrUpdateExternalApp(new ExternalApp { Name = "editor", Path = "/usr/bin/editor", MaxWaitTime = 5, Integrate = true });
            var app = db.GetAllExternalApps().Single();
            Assert.Equal("/usr/bin/editor", app.Path);
            Assert.True(app.Integrate);
            Assert.Equal(5, db.GetExternalAppById(app.Id).MaxWaitTime);

            var sequence = new KeySequence { Id = Guid.NewGuid(), Name = "login", Sequence = "{USERNAME}{TAB}" };
            db.SaveOrUpdateKeySequence(sequence);
            Assert.Equal("{USERNAME}{TAB}", db.GetKeySequenceById(sequence.Id).Sequence);

            Assert.True(db.WriteLog(new LogEntry { Class = "Test", Message = "written", Date = DateTime.Now, Target = "host" }));
            Assert.Equal("written", db.GetLogEntrys(DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1)).Single().Message);

            db.SaveOrUpdatePlugin("RdpManager.Plugin.DemoPlugin.dll");
            Assert.True(db.GetPluginByName("RdpManager.Plugin.DemoPlugin.dll") > 0);
        }

        [Fact]
        public void CheckAddsBackADroppedColumn()
        {
            var db = CreateDatabase();
            db.SaveOrUpdateExternalApp(new ExternalApp { Name = "editor", ShowInContextmenu = true });
            using (var conn = new SQLiteConnection("Data Source=" + Path.Combine(_dir, "SqLiteDatabase.db3")))
            {
                conn.Open();
                new SQLiteCommand("ALTER TABLE Apps DROP COLUMN ShowInContext", conn).ExecuteNonQuery();
            }
            Assert.Empty(db.GetAllExternalApps());

            int errors;
            Assert.True(RunTool(ValidationActions.Validate, out errors));

            Assert.Equal("editor", db.GetAllExternalApps().Single().Name);
        }
    }
}
