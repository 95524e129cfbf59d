using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Forms;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Protocol.Rdp;
using Ixvivel.RdpManager.Protocol.Web;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;
using Mui = Ixvivel.RdpManager.Resources.Mui;

namespace RdpManager.Tests
{
    public class RdpTests
    {
        [Fact]
        public void SettingsSurviveTheDatabaseRoundTrip()
        {
            var settings = new RdpSettings
            {
                RdpPort = 3390,
                GwType = RdpGatewayType.TSC_PROXY_MODE_DETECT,
                Shortcuts = RdpShortcutMode.RemoteMachine,
                WindowResolution = "1280x1024",
                KeyboardLayout = "00000407"
            };
            settings.LocalDrives.AllDrives = true;
            settings.LocalDrives.Add(@"C:\");
            var stored = new RdpSettingsBase { BinarySettings = settings };

            var loaded = new RdpSettingsBase();
            loaded.SetBinSettings(stored.GetBinSettings());

            var back = (RdpSettings)loaded.BinarySettings;
            Assert.Equal(3390, back.RdpPort);
            Assert.Equal(RdpGatewayType.TSC_PROXY_MODE_DETECT, back.GwType);
            Assert.Equal(RdpShortcutMode.RemoteMachine, back.Shortcuts);
            Assert.Equal(new System.Drawing.Size(1280, 1024), back.GetResolution());
            Assert.Equal("00000407", back.KeyboardLayout);
            Assert.True(back.LocalDrives.AllDrives);
            Assert.Equal(new[] { @"C:\" }, back.LocalDrives);
        }

        [Fact]
        public void TargetLosesRefusedCharacters()
        {
            using (var page = new RdpConfigGeneral())
            {
                page.InitOnce();
                var target = (TextBox)page.Controls.Find("txtConTarget", true).Single();

                target.Text = "srv-01.example:3390";
                Assert.Equal("srv-01.example:3390", target.Text);

                target.Text = "srv 01";
                Assert.Equal("srv", target.Text);
                Assert.Equal("srv", page.GetConnectionObj().Target);
            }
        }

        [Fact]
        public void ViewConnectsToAnOpenPortAndOffersReconnectWhenTheServerDrops()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                using (var host = new Host())
                {
                    // A redirected local drive whose name is shorter than "C:" (this machine's "/").
                    var settings = new RdpSettings();
                    settings.LocalDrives.Add("/");
                    var view = host.Open(((IPEndPoint)listener.LocalEndpoint).Port, settings: settings);
                    host.WaitFor(() => host.States.Contains(ConnectionState.LoginComplete));
                    Assert.Equal(new[] { ConnectionState.Connect, ConnectionState.Connected, ConnectionState.LoginComplete }, host.States.ToArray());
                    // The tab's picture, as the overview and the screenshot command take it.
                    Assert.NotNull(view.TakeScreenshot());
                    // The tree's Logoff keeps the view listed as open (StartAction drops a view answering false).
                    Assert.True(view.DoAction(view.ActionList.Logoff));

                    listener.AcceptTcpClient().Close();
                    host.WaitFor(() => view.Controls.OfType<ReconnectPanel>().Any());
                    Assert.False(view.IsDisposed);
                    Assert.NotNull(host.Error);

                    // Disconnected by the user, the session's time is counted once.
                    view = host.Open(((IPEndPoint)listener.LocalEndpoint).Port);
                    host.WaitFor(() => host.States.Contains(ConnectionState.LoginComplete));
                    view.DoAction(view.ActionList.Disconnect);
                    host.WaitFor(() => view.IsDisposed);
                    Assert.Equal(view.ConnInfo.LastConTime, view.ConnInfo.ConTime);
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void ViewReportsAClosedPort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            using (var host = new Host())
            {
                // Settings saved without a drive list.
                var view = host.Open(port, settings: new RdpSettings { LocalDrives = null });
                host.WaitFor(() => host.States.Contains(ConnectionState.Disconnected));
                Assert.Contains("refused", host.Error);
                Assert.True(view.IsDisposed);

                // In self-reconnect mode the view stays and waits for the port.
                view = host.Open(port, new ActionListBase().SelfReconnect);
                host.WaitFor(() => view.Controls.OfType<ReconnectPanel>().Any());
                Assert.False(view.IsDisposed);
            }
        }

        /// <summary>
        /// What the requirement check tab asks each protocol and shows in its box.
        /// </summary>
        [Fact]
        public void RequirementCheckFindsTheRdpClientAndNoInternetExplorer()
        {
            var rdp = new RdpConnection();
            Assert.True(rdp.CheckProtocolRequirements());
            Assert.Contains(Mui.Protocol.rdpStrClient6Found, rdp.RequirementsInfo.Controls.OfType<Label>().Select(l => l.Text));

            var web = new WebConnection();
            Assert.False(web.CheckProtocolRequirements());
            Assert.Equal(Mui.Protocol.webStrIeNotFound, web.RequirementsInfo.Controls.Find("lblIeVersion", true)[0].Text);
        }

        /// <summary>
        /// A main window with a dock panel, as the program hands to its views; closes the error box a view
        /// shows and keeps its text.
        /// </summary>
        private sealed class Host : IDisposable
        {
            private readonly Form _form = new Form();
            private readonly DockPanel _dock = new DockPanel { Dock = DockStyle.Fill, Theme = new VS2015BlueTheme() };
            private readonly Timer _timer = new Timer { Interval = 100 };

            public Host()
            {
                _form.IsMdiContainer = true;
                _form.Controls.Add(_dock);
                _form.Show();
                _timer.Tick += CloseErrorBox;
                _timer.Start();
            }

            public List<ConnectionState> States { get; } = new List<ConnectionState>();

            public string Error { get; private set; }

            public RdpView Open(int port, Guid action = default(Guid), RdpSettings settings = null)
            {
                States.Clear();
                var view = new RdpView
                {
                    ConnInfo = new RdpConnection { Id = Guid.NewGuid(), Name = "test", Target = "127.0.0.1:" + port },
                    SettingInfo = settings == null ? null : new RdpSettingsBase { BinarySettings = settings },
                    CredInfo = new RdpCredential { Username = "user" },
                    Target = _dock,
                    ShowConnectionErrors = true
                };
                view.OnConnStateChanged += (conn, state) => States.Add(state);
                view.DoAction(action == default(Guid) ? view.ActionList.Connect : action);
                return view;
            }

            public void WaitFor(Func<bool> condition)
            {
                var watch = Stopwatch.StartNew();
                while (!condition() && watch.ElapsedMilliseconds < 10000)
                    Application.DoEvents();
                Assert.True(condition());
            }

            private void CloseErrorBox(object sender, EventArgs e)
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (box == null)
                    return;
                Error = Texts(box);
                box.Close();
            }

            private static string Texts(Control control)
            {
                return control.Text + " " + string.Join(" ", control.Controls.Cast<Control>().Select(Texts));
            }

            public void Dispose()
            {
                _timer.Dispose();
                _form.Dispose();
            }
        }
    }

    [Collection("MainProgram")]
    public class RdpProgramTests
    {
        [Fact]
        public void RdpPageValuesSavedByTheConfigurationDialogAreReadBack()
        {
            var gui = GuiManager.MainInstance;
            // The program's provider knows the configurations of the protocols found beside its exe.
            var db = (BaseDb)typeof(GuiManager).GetProperty("DbManager", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            db.ConfigTypes.Add(new RdpConfiguration());
            var type = new RdpConfiguration().ConfigurationType;

            using (var dialog = new frmConnectionConfiguration())
            {
                // The dialog lists the protocols beside the exe (the test host's lies elsewhere); the
                // RDP page is loaded as it loads each and handed to its list.
                var page = new RdpConfigConfiguration();
                page.SetConfigObj(gui.GetConfigurationById(type));
                page.InitOnce();
                dialog.Show();
                ((ComboBox)dialog.Controls.Find("cmbTypes", true)[0]).DataSource = new UcItems { new UcItem { Configuration = page } };

                // Focused as a user's clicks do: leaving the check box hands its value to the binding.
                var chk = (CheckBox)page.Controls.Find("chkHighDpi", true)[0];
                chk.Focus();
                chk.Checked = true;
                ((NumericUpDown)page.Controls.Find("intVmAutoRefresh", true)[0]).Value = 42;
                var save = (Button)dialog.Controls.Find("btnSave", true)[0];
                save.Focus();
                MainProgramTests.AnswerYes(save.PerformClick);
            }

            var stored = (RdpConfigurations)gui.GetConfigurationById(type).BinaryConfigurations;
            Assert.Equal(42, stored.HyperVAutoRefreshTime);
            Assert.True(stored.HighDpiSupport);
        }
    }
}
