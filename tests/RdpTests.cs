using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Protocol.Rdp;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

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
                var view = host.Open(port);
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
}
