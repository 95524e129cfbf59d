using System;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Text;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Protocol.ExternalApp;
using Ixvivel.RdpManager.Protocol.Rdp;
using RdpManager.Plugin.DataSync2;
using Xunit;

namespace RdpManager.Tests
{
    /// <summary>
    /// Three clients of one shared folder, each with its own database.
    /// </summary>
    public class DataSyncTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "RdpManagerDataSyncTests", Guid.NewGuid().ToString());

        public void Dispose()
        {
            // The controller stays subscribed to GuiManager; without a shared folder it writes nothing.
            DsController.Instance.Settings.SharedPath = null;
            SQLiteConnection.ClearAllPools();
            Directory.Delete(_dir, true);
        }

        // As ApplicationController opens the client's database and hands it to GuiManager and
        // ConnectionManager (made here without the rest of the program's start).
        private BaseDb OpenClientDatabase(string name)
        {
            var db = DatabaseTests.CreateDatabase(Path.Combine(_dir, name));
            // BaseDb finds the protocols beside the program, which the test host is not.
            db.ConnectionTypes = new ConnectionList { new ExtAppConnection(), new RdpConnection() };
            db.CredentialTypes = new CredentialList { new ExtAppCredential() };
            GuiManager.DbManager = db;
            ConnectionManager.DbManager = db;
            typeof(ConnectionManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Activator.CreateInstance(typeof(ConnectionManager), true));
            return db;
        }

        [Fact]
        public void ChangeOfOneClientIsAppliedByTheOthersAndDeletedWhenAllHaveIt()
        {
            var ctrl = DsController.Instance;
            ctrl.GuiManager = GuiManager.MainInstance;
            ctrl.ConfigPath = _dir;
            ctrl.Init();
            ctrl.Settings.SharedPath = Directory.CreateDirectory(Path.Combine(_dir, "share")).FullName;
            Guid clientA = Guid.NewGuid(), clientB = Guid.NewGuid(), clientC = Guid.NewGuid();
            foreach (var client in new[] { clientC, clientB, clientA })
            {
                ctrl.Settings.ClientId = client;
                ctrl.UpdateGlobalSettings();
            }

            OpenClientDatabase("a");
            var cred = new ExtAppCredential { Name = "admin", Username = "admin", Password = "pass-1234" };
            GuiManager.MainInstance.SaveOrUpdateCredential(cred, true);
            var conn = new RdpConnection { Name = "server1", Target = "host1", CredentialsId = cred.Id };
            GuiManager.MainInstance.SaveOrUpdateConnection(conn, false, true);
            Assert.Equal("pass-1234", cred.Password);

            var dbB = OpenClientDatabase("b");
            ctrl.Settings.ClientId = clientB;
            ctrl.CheckFiles();
            Assert.Equal("server1", dbB.GetConnectionById(conn.Id).Name);
            Assert.Equal("pass-1234", dbB.GetCredentialsById(cred.Id).Password);
            // Client C has not had them yet; the password on the share stays encrypted.
            var packages = Directory.GetFiles(Path.Combine(ctrl.Settings.SharedPath, "Changes"));
            Assert.Equal(2, packages.Length);
            Assert.DoesNotContain(packages, p => Encoding.UTF8.GetString(File.ReadAllBytes(p)).Contains("pass-1234"));

            OpenClientDatabase("c");
            ctrl.Settings.ClientId = clientC;
            ctrl.CheckFiles();
            Assert.Empty(Directory.GetFiles(Path.Combine(ctrl.Settings.SharedPath, "Changes")));

            // A package on the share holding a type that is not the program's own is not read.
            var foreign = Path.Combine(ctrl.Settings.SharedPath, "Changes", "foreign.bin");
            ctrl.ObjectToFile(new DsPackage { TargetObj = new System.Collections.ArrayList() }, foreign);
            Assert.Null(DsController.DeSerialize(foreign));
        }
    }
}
