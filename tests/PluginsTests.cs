/*
 * Drives the import, demo, external-link and SCCM plugins through their own forms and commands.
 * Private handlers and fields are reached by reflection. A RealProxy answers IGuiManager calls in
 * place of the program's GUI manager and records the setting, the connection and the thread of
 * each save. PluginProgramTests instead works with the main window and its database, switching one
 * plugin on through the menu, loading it and switching it off again.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Windows.Forms;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Forms;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Protocol.Rdp;
using Ixvivel.RdpManager.Resources.Mui;
using RdpManager.Plugin.AdImport;
using RdpManager.Plugin.DemoPlugin;
using RdpManager.Plugin.ExternalLink;
using RdpManager.Plugin.RdpImport;
using RdpManager.Plugin.SccmRemote;
using Xunit;

namespace RdpManager.Tests
{
    public class PluginsTests
    {
        [Fact]
        public void RdpImportMapsRdpFileKeysOntoRdpSettings()
        {
            // The file name without its extension becomes the connection name srv01, as asserted
            // below.
            var file = Path.Combine(Path.GetTempPath(), "srv01.rdp");
            // The asserts below pin how the keys map: disable wallpaper 1 turns BackgroundPicture
            // off, keyboardhook 2 gives RemoteMachine, and gatewayusagemethod 2 gives
            // TSC_PROXY_MODE_DETECT.
            File.WriteAllLines(file, new[] { "full address:s:srv01.example.org", "redirectprinters:i:1", "disable wallpaper:i:1",
                "redirectdrives:i:1", "keyboardhook:i:2", "gatewayhostname:s:gw.example.org", "gatewayusagemethod:i:2" });
            var host = new Host();
            // The plugin reaches the GUI manager only through GuiManagerMain, so every save it
            // makes arrives at the proxy's Invoke.
            using (var wizard = new frmImportWzd(new RdpImport { GuiManagerMain = host.Proxy }))
            {
                var files = Field<CheckedListBox>(wizard, "listFiles");
                // Items.Add returns the new item's index, and the item at that index is checked at
                // once.
                files.SetItemChecked(files.Items.Add(file), true);
                // The page's commit handler is invoked by name with a null sender and null event
                // args.
                Call(wizard, "wzPageChoose_Commit", null, null);
                // host.Setting is filled only when SaveOrUpdateSetting is called, and the setting
                // asserts below read it.
                Field<CheckBox>(wizard, "chkImportSettings").Checked = true;
                RunImport(wizard, host);
            }

            var settings = (RdpSettings)host.Setting.BinarySettings;
            Assert.Equal("srv01", host.Saved.Name);
            Assert.Equal("srv01.example.org", host.Saved.Target);
            // The connection must carry the id the proxy returned for the saved setting.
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
                // With FQDN switched on, the target is the computer name, a dot and this domain
                // text, which gives PC01 plus the domain below.
                Field<TextBox>(wizard, "txtAd").Text = "ad.example.org";
                var pcs = Field<CheckedListBox>(wizard, "choosePcList");
                pcs.SetItemChecked(pcs.Items.Add("PC01"), true);
                // The import page's init handler is called by name, with no sender or event args.
                Call(wizard, "WzStartImportInit", null, null);
                Field<CheckBox>(wizard, "chkUseFqdn").Checked = true;
                RunImport(wizard, host);
            }

            Assert.Equal("PC01", host.Saved.Name);
            Assert.Equal("PC01.ad.example.org", host.Saved.Target);
        }

        [Fact]
        public void DemoPluginDeletesTheConnectionItCreated()
        {
            var host = new Host();
            var plugin = new DemoPlugin { GuiManagerMain = host.Proxy };
            // createCon saves a connection named Test through the proxy, and the plugin keeps its
            // id in the private field _lastCon.
            plugin.DoCommand("createCon");
            Assert.Equal("Test", host.Saved.Name);
            // Without the kept id, Delete would stop at its hint box.
            Assert.Equal(host.Saved.Id, Field<Guid>(plugin, "_lastCon"));

            plugin.DoCommand("deleteCon");
            // deleteCon fetched the connection by that id, which the proxy answers with Saved, and
            // passed that same object on to RemoveConnection.
            Assert.Same(host.Saved, host.Removed);
        }

        [Fact]
        public void ExternalLinkSavesTwoNewLinksAndStartsThemFromItsToolbar()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ExternalLinkTests", Guid.NewGuid().ToString())).FullName;
            // The link settings' folder is static, so it must be set before the tab saves and
            // before the plugin reads.
            LinkSettings.ConfigPath = dir;
            using (var tab = new TabSettings())
            {
                // Showing the tab creates the form and its controls before the private handlers
                // are called.
                tab.Show();
                foreach (var name in new[] { "one", "two" })
                {
                    // Each pass adds one link and fills in its fields; the single save after the
                    // loop stores both links.
                    Call(tab, "BtnAddClick", null, null);
                    Field<TextBox>(tab, "txtName").Text = name;
                    Field<TextBox>(tab, "txtPath").Text = "/usr/bin/touch";
                    // touch creates the file named in its arguments, which is how the test sees
                    // that a link ran.
                    Field<TextBox>(tab, "txtArgs").Text = Path.Combine(dir, name);
                }
                Call(tab, "BtnSaveClick", null, null);
            }

            var plugin = new ExternalLink();
            // DoInitialize reads the saved links back, and the assert expects one toolbar button
            // per link in the order they were saved.
            plugin.DoInitialize();
            Assert.Equal(new[] { "one", "two" }, plugin.ToolbarButtons.Select(button => button.Name));
            // Starting the second button must create the file two, not one.
            plugin.DoCommand(plugin.ToolbarButtons[1].Command);
            // SpinUntil gives the started process up to five seconds to create its file; the
            // assert after it fails if the file never appears.
            SpinWait.SpinUntil(() => File.Exists(Path.Combine(dir, "two")), 5000);
            Assert.True(File.Exists(Path.Combine(dir, "two")));
        }

        [Fact]
        public void SccmSettingsAreSavedAndReadBackWithThePasswordEncrypted()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "SccmTests", Guid.NewGuid().ToString())).FullName;
            // ConfigPath decides where Sccmconfig.xml is written and read.
            var plugin = new SccmRemote { ConfigPath = folder };
            plugin.DoInitialize();

            // DoCommand returns while the dialog stays open, so the dialog can be found among the
            // open forms.
            plugin.DoCommand("sccmConfig");
            using (var dialog = Application.OpenForms.OfType<frmConfig>().Single())
            {
                dialog.Controls.Find("txtDbServer", true)[0].Text = "sccm01";
                dialog.Controls.Find("txtDbPass1", true)[0].Text = "sccm-pw";
                dialog.Controls.Find("txtDbPass2", true)[0].Text = "sccm-pw";
                ((Button)dialog.Controls.Find("btnSave", true)[0]).PerformClick();
            }
            // The saved XML must not hold the password as plain text.
            Assert.DoesNotContain("sccm-pw", File.ReadAllText(Path.Combine(folder, "Sccmconfig.xml")));

            // Opening the dialog again must load the server name and decrypt the password into the
            // first password box.
            plugin.DoCommand("sccmConfig");
            using (var dialog = Application.OpenForms.OfType<frmConfig>().Single())
            {
                Assert.Equal("sccm01", dialog.Controls.Find("txtDbServer", true)[0].Text);
                Assert.Equal("sccm-pw", dialog.Controls.Find("txtDbPass1", true)[0].Text);
            }
        }

        /// <summary>
        /// Starts the wizard's import and runs the message loop until its worker is done; the host
        /// must have been called on this, the UI thread.
        /// </summary>
        private static void RunImport(Form wizard, Host host)
        {
            // The wizard is shown first, and then its private StartImport is called by name.
            wizard.Show();
            Call(wizard, "StartImport");
            // While the worker is busy, DoEvents keeps this thread's message loop running, so work
            // the worker posts back to this thread can still run.
            var worker = Field<BackgroundWorker>(wizard, "_importWorker");
            while (worker.IsBusy)
                Application.DoEvents();
            // SaveOrUpdateConnection must have run on this UI thread, not on the worker's thread.
            Assert.Equal(Thread.CurrentThread.ManagedThreadId, host.SavedOnThread);
        }

        private static T Field<T>(object owner, string name)
        {
            // Reads a private instance field by name. A wrong name makes GetField return null, and
            // the call then throws NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static void Call(object owner, string name, params object[] args)
        {
            // Invokes a private instance method by name. Call(x, name) passes an empty array,
            // while Call(x, name, null, null) passes two nulls for an event handler's sender and
            // args.
            owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>
        /// The program's GUI manager as the import wizards use it: one folder, the RDP protocol, and
        /// the saved setting and connection kept with the thread that saved the connection.
        /// </summary>
        private class Host : RealProxy
        {
            /// <summary>
            /// Returned from SaveOrUpdateSetting, so the test can check that the saved connection
            /// was linked to this setting.
            /// </summary>
            public readonly Guid SettingId = Guid.NewGuid();
            public SettingsBase Setting;
            public ConnectionBase Saved;
            public ConnectionBase Removed;
            /// <summary>
            /// The managed thread id of the last caller of SaveOrUpdateConnection.
            /// </summary>
            public int SavedOnThread;

            public Host() : base(typeof(IGuiManager))
            {
            }

            /// <summary>
            /// The transparent proxy implements IGuiManager, and each call made on it arrives at
            /// Invoke below.
            /// </summary>
            public IGuiManager Proxy => (IGuiManager)GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object result = null;
                // Dispatch goes by method name only; any method not listed gets null as its
                // result.
                switch (call.MethodName)
                {
                    // Each call answers with a new list holding one folder with a fresh id.
                    case "GetAllFoldersFromDb": result = new FolderList { new Folder { Id = Guid.NewGuid() } }; break;
                    case "GetAvailableProtocols": result = new ConnectionList { new RdpConnection() }; break;
                    // Each created connection gets a new id, and SaveOrUpdateConnection later
                    // returns that id as its result.
                    case "CreateConnectionByType": result = new RdpConnection { Id = Guid.NewGuid() }; break;
                    case "SaveOrUpdateSetting": Setting = (SettingsBase)call.Args[0]; result = SettingId; break;
                    case "SaveOrUpdateConnection":
                        Saved = (ConnectionBase)call.Args[0];
                        SavedOnThread = Thread.CurrentThread.ManagedThreadId;
                        result = Saved.Id;
                        break;
                    // Returns the last saved connection whatever id is asked for; the demo
                    // plugin's delete depends on this.
                    case "GetConnectionFromDbById": result = Saved; break;
                    case "RemoveConnection": Removed = (ConnectionBase)call.Args[0]; result = true; break;
                }
                // The reply carries the result, no out arguments and the caller's call context
                // back through the proxy.
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }
    }

    /// <summary>
    /// Being in the MainProgram collection keeps this class from running at the same time as the
    /// other classes of that collection.
    /// </summary>
    [Collection("MainProgram")]
    public class PluginProgramTests
    {
        [Fact]
        public void PluginSwitchedOnIsStoredAndLoadedWithItsMenuAndSwitchedOffIsRemoved()
        {
            // The private static DbManager property is the database the GUI manager uses, so the
            // plugin's row can be looked up directly.
            var db = (BaseDb)typeof(GuiManager).GetProperty("DbManager", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            const string file = "RdpManager.Plugin.SccmRemote.dll";
            // What the start finds beside the program's exe (the test host's lies elsewhere): the
            // plugin, with no row, so switched off.
            var sccm = new PluginContainer { Plugin = new SccmRemote(), FileName = file };
            // AvaiablePlugins is static; replacing it makes the main window list only this plugin.
            PluginManager.AvaiablePlugins = new PluginList { sccm };

            // Clicking the list entry in a fresh main window switches the plugin on and stores its
            // row, and GetPluginByName then returns a positive value.
            using (var main = new frmMain())
                Switch(main).PerformClick();
            Assert.True(db.GetPluginByName(file) > 0);

            // The next start loads the switched-on plugin, and the main window shows its menu.
            PluginManager.LoadPlugins();
            // A main window built after LoadPlugins must show the plugin's submenu, including its
            // Konfigurieren item; clicking the switch again turns the plugin off.
            using (var main = new frmMain())
            {
                var menu = PluginsMenu(main).DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == sccm.Name);
                Assert.Contains("Konfigurieren", menu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                Switch(main).PerformClick();
            }
            // Once the plugin is switched off, the lookup returns 0.
            Assert.Equal(0, db.GetPluginByName(file));
        }

        private static ToolStripMenuItem PluginsMenu(frmMain main)
        {
            // Menus are found by their shown text from the MainLng resources, so these lookups
            // follow the language of the interface.
            return main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == MainLng.strMenuPlugins);
        }

        /// <summary>
        /// The plugin's entry in the menu's plugin list, which switches it on or off.
        /// </summary>
        private static ToolStripItem Switch(frmMain main)
        {
            // The first item under the plugin list is taken; with AvaiablePlugins holding only
            // SCCM, that item is SCCM's entry.
            return PluginsMenu(main).DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == MainLng.strPluginList).DropDownItems[0];
        }
    }
}
