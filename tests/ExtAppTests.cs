using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Protocol.ExternalApp;
using Xunit;

namespace RdpManager.Tests
{
    public class ExtAppTests
    {
        // As ConnectionManager.StartAction hands a connection, its credential and settings to a new view.
        private static ExtAppView NewView(SettingsBase settings, ExtAppCredential cred, ExtAppConnection conn)
        {
            return new ExtAppView { ConnInfo = conn, CredInfo = cred, SettingInfo = settings };
        }

        [Fact]
        public void ConnectStartsProgramWithPlaceholdersFilledReconnectRestartsItAndDisconnectEndsIt()
        {
            // sleep adds up its arguments, so the filled-in values make the program run about 35 s.
            string unique = "9." + new Random().Next(100000, 999999);
            var stored = new ExtAppSettingsBase();
            var payload = (ExtAppSettings)stored.BinarySettings;
            payload.ProcessFile = "/bin/sleep";
            payload.Args = "%target% %hostname% %name% %username% %password%";
            // Created as BaseDb creates setting types (Assembly.LoadFile) and read back from the bytes the
            // database keeps (BinaryFormatter): the view's cast to ExtAppSettings must hold.
            var loaded = Assembly.LoadFile(typeof(ExtAppView).Assembly.Location);
            var settings = (SettingsBase)Activator.CreateInstance(loaded.GetType(typeof(ExtAppSettingsBase).FullName));
            settings.SetBinSettings(stored.GetBinSettings());
            var view = NewView(settings, new ExtAppCredential { Username = "8", Password = unique },
                new ExtAppConnection { Name = "7", Target = "5" });
            var actions = new ExtAppActions();

            Assert.True(view.DoAction(actions.Connect));
            var started = FindProcess("/bin/sleep\05\05\07\08\0" + unique);
            Assert.NotNull(started);
            int menuItems = view.TabContextMenu.Items.Count;

            // The tab's Reconnect: the view stays open with a new process and no second menu item.
            Assert.True(view.DoAction(actions.Reconnect));
            Assert.True(started.WaitForExit(5000));
            var restarted = FindProcess("/bin/sleep\05\05\07\08\0" + unique);
            Assert.NotNull(restarted);
            Assert.Equal(menuItems, view.TabContextMenu.Items.Count);
            // Typing the credentials keeps the view listed as open (StartAction drops a view answering false).
            Assert.True(view.DoAction(actions.SetCredentials));

            Assert.True(view.DoAction(actions.Disconnect));
            Assert.True(restarted.WaitForExit(5000));
            Assert.True(view.IsDisposed);
        }

        [Fact]
        public void ConnectWithoutSettingsStartsNothing()
        {
            var view = NewView(null, null, new ExtAppConnection { Name = "n", Target = "t" });

            Assert.False(view.DoAction(new ExtAppActions().Connect));
            Assert.False(view.IsDisposed);
        }

        [Fact]
        public void PanelsShowAStoredConnectionAndReturnEnteredValues()
        {
            // As frmSingleItem hands objects to the panels and reads them back.
            var general = new ExtAppConfigGeneral();
            general.SetConnectionObj(new ExtAppConnection { Name = "n", Target = "t" });
            general.CreateControl();
            general.InitOnce();
            var settings = new ExtAppSettingsBase();
            ((ExtAppSettings)settings.BinarySettings).ProcessFile = "/bin/sleep";
            var setting = new ExtAppConfigSetting();
            setting.SetSettingObj(settings);
            setting.CreateControl();
            setting.InitOnce();
            var credential = new ExtAppConfigCredential();
            credential.SetCredentialObj(null);
            credential.InitOnce();
            ((PasswordBox)credential.Controls["txtPassword"]).Password = "pw";

            Assert.Equal("t", general.Controls["txtConTarget"].Text);
            Assert.Equal("/bin/sleep", setting.Controls["txtAppFile"].Text);
            var cred = Assert.IsType<ExtAppCredential>(credential.GetCredentialObj());
            Assert.Equal("pw", cred.Password);
        }

        // Waits a little, as the started program may not have replaced the forked runtime yet.
        private static Process FindProcess(string cmdline)
        {
            for (int attempt = 0; attempt < 20; attempt++, System.Threading.Thread.Sleep(100))
            {
                foreach (var dir in Directory.GetDirectories("/proc").Where(d => Path.GetFileName(d).All(char.IsDigit)))
                {
                    try
                    {
                        if (File.ReadAllText(Path.Combine(dir, "cmdline")).TrimEnd('\0') == cmdline)
                            return Process.GetProcessById(int.Parse(Path.GetFileName(dir)));
                    }
                    catch (IOException) { }
                    catch (UnauthorizedAccessException) { }
                }
            }
            return null;
        }
    }
}
