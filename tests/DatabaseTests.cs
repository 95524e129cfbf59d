/*
 * Tests the SQLite database provider together with the database tool. Each test has the tool
 * create a fresh database in its own temporary folder, then opens it through the loaded provider
 * and saves and reads rows of each kind. CreateDatabase is shared with the sync tests. RunTool
 * runs the tool against the same folder, so a test can change the file behind the provider's back
 * and then check what the tool's validation restores.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using Ixvivel.RdpManager.DbManager;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Protocol.ExternalApp;
using Ixvivel.RdpManager.Resources;
using Xunit;

namespace RdpManager.Tests
{
    /// <summary>
    /// The SQLite provider keeps its connection settings in static fields, so all of its tests
    /// stay in this one class and run one after another.
    /// </summary>
    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// Each test gets a new class instance and so its own GUID-named folder, which keeps the
        /// tests from opening one another's database files.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "RdpManagerDbTests", Guid.NewGuid().ToString());

        public void Dispose()
        {
            // Pooled SQLite connections can keep the database file open, so the pools are cleared
            // before the folder and its file are deleted recursively.
            SQLiteConnection.ClearAllPools();
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Runs the tool on this test's folder and passes out its error count. The returned bool is
        /// Run's own result, so a caller checks both it and the count.
        /// </summary>
        private bool RunTool(ValidationActions action, out int errors)
        {
            // The provider is named by its dll file; DbPath is the folder that holds the database,
            // not the database file itself.
            var tool = new DbManagerController { ProviderFile = "Ixvivel.RdpManager.Db.SqLite.dll", Action = action, DbPath = _dir };
            // ErrorCount is read only after Run has returned.
            var ok = tool.Run();
            errors = tool.ErrorCount;
            return ok;
        }

        /// <summary>
        /// As the first run does: the database tool creates the database in dir, then the provider opens it.
        /// </summary>
        internal static BaseDb CreateDatabase(string dir)
        {
            // The tool must have created the file before the provider is loaded, since Initialize
            // opens an existing database in dir.
            Assert.True(new DbManagerController { ProviderFile = "Ixvivel.RdpManager.Db.SqLite.dll", Action = ValidationActions.CreateNew, DbPath = dir }.Run());
            var db = DbManagerController.LoadProvider("Ixvivel.RdpManager.Db.SqLite.dll");
            // Opens it with no encryption and the program's fixed password from Consts. A false
            // result means the provider could not open the file.
            Assert.True(db.Initialize(dir, EncryptionTypes.NoEncryption, Consts.EncryptionPassword, false));
            return db;
        }

        [Fact]
        public void CreateThenCheckFindsNoError()
        {
            var db = CreateDatabase(_dir);
            int errors;

            // The tool names the file SqLiteDatabase.db3; the raw-SQL test below opens the file by
            // the same name.
            Assert.True(File.Exists(Path.Combine(_dir, "SqLiteDatabase.db3")));
            // The version the tool writes into the app settings must match the version this build
            // expects.
            Assert.Equal(Consts.DatabaseVersion, db.ReadAppSettings()["DatabaseVersion"]);
            // Validate on a database that was just created must both succeed and count no errors.
            Assert.True(RunTool(ValidationActions.Validate, out errors));
            Assert.Equal(0, errors);
        }

        /// <summary>
        /// The program finds these types in the protocol dlls beside its exe; the test host runs
        /// elsewhere, so the External application protocol's types are handed in.
        /// </summary>
        private BaseDb CreateProtocolDatabase()
        {
            var db = CreateDatabase(_dir);
            db.ConnectionTypes = new ConnectionList { new ExtAppConnection() };
            db.CredentialTypes = new CredentialList { new ExtAppCredential() };
            db.SettingTypes = new SettingsList { new ExtAppSettingsBase() };
            return db;
        }

        [Fact]
        public void ProtocolRowsAreSavedAndReadBack()
        {
            var db = CreateProtocolDatabase();
            // The program's EncryptionType when none is set.
            db.EncryptionType = default(EncryptionTypes);

            var credential = new ExtAppCredential { Id = Guid.NewGuid(), Name = "admin", Username = "admin", Password = "secret" };
            // SaveOrUpdate returns the number of rows written, so 1 means exactly one row was
            // inserted.
            Assert.Equal(1, db.SaveOrUpdateCredentials(credential));
            Assert.Equal("secret", db.GetCredentialsById(credential.Id).Password);

            var setting = new ExtAppSettingsBase { Id = Guid.NewGuid(), Name = "default", Group = true };
            Assert.Equal(1, db.SaveOrUpdateSettings(setting));
            // Single also proves that the group setting is the only setting stored.
            Assert.Equal("default", db.GetAllSettings(true).Single().Name);

            var connection = new ExtAppConnection { Id = Guid.NewGuid(), Name = "server", Target = "host1", CredentialsId = credential.Id, SettingsId = setting.Id };
            Assert.Equal(1, db.SaveOrUpdateConnection(connection));
            // The connection keeps only the IDs of its credential and setting, and both must
            // survive the round trip.
            var read = db.GetConnectionById(connection.Id);
            Assert.Equal("host1", read.Target);
            Assert.Equal(credential.Id, read.CredentialsId);
            Assert.Equal(setting.Id, read.SettingsId);
        }

        [Fact]
        public void SoftDeletedConnectionsAreFilteredByState()
        {
            var db = CreateProtocolDatabase();
            db.SaveOrUpdateConnection(new ExtAppConnection { Id = Guid.NewGuid(), Name = "kept" });
            // Deleted only marks the row, so both rows stay in the table, as the count of 2 under
            // All shows.
            db.SaveOrUpdateConnection(new ExtAppConnection { Id = Guid.NewGuid(), Name = "deleted", Deleted = true });

            Assert.Equal("kept", db.GetAllConnections(DbEntryState.Normal).Single().Name);
            Assert.Equal("deleted", db.GetAllConnections(DbEntryState.Deleted).Single().Name);
            Assert.Equal(2, db.GetAllConnections(DbEntryState.All).Count);
        }

        [Fact]
        public void UntypedRowsAreSavedAndReadBack()
        {
            var db = CreateDatabase(_dir);

            var folder = new Folder { Name = "servers", Description = "all", TextColor = Color.Red };
            Assert.Equal(1, db.SaveOrUpdateFolder(folder));
            Assert.Equal("servers", db.GetFolderById(folder.Id).Name);
            // The colors are compared as ARGB values because Color equality also compares a
            // color's name, and a color rebuilt from the database need not carry it.
            Assert.Equal(Color.Red.ToArgb(), db.GetAllFolders().Single().TextColor.ToArgb());
            // A binary column holding a type that is not the program's own reads as empty.
            folder.SetDefaultAdditional(Helper.GetByteArray(new System.Collections.ArrayList()));
            Assert.Empty(folder.DefaultAdditional);

            // A blank 16 by 16 bitmap is enough to store and read back an icon row.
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
            // Once saved, the plugin's row is found by its file name with a positive id.
            Assert.True(db.GetPluginByName("RdpManager.Plugin.DemoPlugin.dll") > 0);
        }

        [Fact]
        public void CheckAddsBackADroppedColumn()
        {
            var db = CreateDatabase(_dir);
            db.SaveOrUpdateExternalApp(new ExternalApp { Name = "editor", ShowInContextmenu = true });
            // A separate raw connection changes the file under the open provider, making the table
            // look like one from an older schema.
            using (var conn = new SQLiteConnection("Data Source=" + Path.Combine(_dir, "SqLiteDatabase.db3")))
            {
                conn.Open();
                new SQLiteCommand("ALTER TABLE Apps DROP COLUMN ShowInContext", conn).ExecuteNonQuery();
            }
            // With the column gone, the provider reads no app back at all.
            Assert.Empty(db.GetAllExternalApps());

            int errors;
            // Validate puts the missing column back, so the app saved before the drop is read
            // again by its name.
            Assert.True(RunTool(ValidationActions.Validate, out errors));

            Assert.Equal("editor", db.GetAllExternalApps().Single().Name);
        }
    }
}
