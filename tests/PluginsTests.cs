using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Windows.Forms;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Protocol.Rdp;
using RdpManager.Plugin.AdImport;
using RdpManager.Plugin.RdpImport;
using Xunit;

namespace RdpManager.Tests
{
    public class PluginsTests
    {
        [Fact]
        public void RdpImportMapsRdpFileKeysOntoRdpSettings()
        {
            var file = Path.Combine(Path.GetTempPath(), "srv01.rdp");
            File.WriteAllLines(file, new[] { "full address:s:srv01.example.org", "redirectprinters:i:1", "disable wallpaper:i:1",
                "redirectdrives:i:1", "keyboardhook:i:2", "gatewayhostname:s:gw.example.org", "gatewayusagemethod:i:2" });
            var host = new Host();
            using (var wizard = new frmImportWzd(new RdpImport { GuiManagerMain = host.Proxy }))
            {
                var files = Field<CheckedListBox>(wizard, "listFiles");
                files.SetItemChecked(files.Items.Add(file), true);
                Call(wizard, "wzPageChoose_Commit", null, null);
                Field<CheckBox>(wizard, "chkImportSettings").Checked = true;
                RunImport(wizard, host);
            }

            var settings = (RdpSettings)host.Setting.BinarySettings;
            Assert.Equal("srv01", host.Saved.Name);
            Assert.Equal("srv01.example.org", host.Saved.Target);
            Assert.Equal(host.SettingId, host.Saved.SettingsId);
            Assert.True(settings.Printer);
            Assert.False(settings.BackgroundPicture);
            Assert.True(settings.LocalDrives.AllDrives);
            Assert.Equal(RdpShortcutMode.RemoteMachine, settings.Shortcuts);
            Assert.Equal("gw.example.org", settings.GwServer);
            Assert.Equal(RdpGatewayType.TSC_PROXY_MODE_DETECT, settings.GwType);
        }

        [Fact]
        public void AdImportWithFqdnTargetsNameDotDomain()
        {
            var host = new Host();
            using (var wizard = new frmImportWizard(new AdImport { GuiManagerMain = host.Proxy }))
            {
                Field<TextBox>(wizard, "txtAd").Text = "ad.example.org";
                var pcs = Field<CheckedListBox>(wizard, "choosePcList");
                pcs.SetItemChecked(pcs.Items.Add("PC01"), true);
                Call(wizard, "WzStartImportInit", null, null);
                Field<CheckBox>(wizard, "chkUseFqdn").Checked = true;
                RunImport(wizard, host);
            }

            Assert.Equal("PC01", host.Saved.Name);
            Assert.Equal("PC01.ad.example.org", host.Saved.Target);
        }

        /// <summary>
        /// Starts the wizard's import and runs the message loop until its worker is done; the host
        /// must have been called on this, the UI thread.
        /// </summary>
        private static void RunImport(Form wizard, Host host)
        {
            wizard.Show();
            Call(wizard, "StartImport");
            var worker = Field<BackgroundWorker>(wizard, "_importWorker");
            while (worker.IsBusy)
                Application.DoEvents();
            Assert.Equal(Thread.CurrentThread.ManagedThreadId, host.SavedOnThread);
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static void Call(object owner, string name, params object[] args)
        {
            owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>
        /// The program's GUI manager as the import wizards use it: one folder, the RDP protocol, and
        /// the saved setting and connection kept with the thread that saved the connection.
        /// </summary>
        private class Host : RealProxy
        {
            public readonly Guid SettingId = Guid.NewGuid();
            public SettingsBase Setting;
            public ConnectionBase Saved;
            public int SavedOnThread;

            public Host() : base(typeof(IGuiManager))
            {
            }

            public IGuiManager Proxy => (IGuiManager)GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object result = null;
                switch (call.MethodName)
                {
                    case "GetAllFoldersFromDb": result = new FolderList { new Folder { Id = Guid.NewGuid() } }; break;
                    case "GetAvailableProtocols": result = new ConnectionList { new RdpConnection() }; break;
                    case "CreateConnectionByType": result = new RdpConnection(); break;
                    case "SaveOrUpdateSetting": Setting = (SettingsBase)call.Args[0]; result = SettingId; break;
                    case "SaveOrUpdateConnection":
                        Saved = (ConnectionBase)call.Args[0];
                        SavedOnThread = Thread.CurrentThread.ManagedThreadId;
                        result = Saved.Id;
                        break;
                }
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
