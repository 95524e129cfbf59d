using System.Linq;
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;
using Ixvivel.Common.FormsEx;
using Ixvivel.RdpManager.Protocol.Web;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace RdpManager.Tests
{
    public class WebTests
    {
        /// <summary>
        /// Connects a Chromium view the way ConnectionManager hands it over. Callers dispose it:
        /// Mono's finalizer of a tool strip text box that was laid out crashes the process.
        /// </summary>
        private static WebView Connect(string url, WebCredential credential)
        {
            var view = new WebView
            {
                ConnInfo = new WebConnection { Name = "Intranet", Target = url },
                CredInfo = new WebCredentialBase { Username = "a", Password = "p w", BinaryCredentials = credential },
                SettingInfo = new WebSettingsBase { BinarySettings = new WebSettings { UseChromiumEngine = true } },
                Target = new DockPanel { Theme = new VS2015BlueTheme() }
            };
            var host = new Form();
            host.Controls.Add(view.Target);
            host.Show();
            Assert.True(view.DoAction(view.ActionList.Connect));
            return view;
        }

        private static ChromiumWebBrowser Browser(WebView view) => view.Controls.OfType<ChromiumWebBrowser>().Single();

        private static ToolStrip Toolbar(WebView view) => view.Controls.OfType<ToolStrip>().Single();

        [Fact]
        public void ConnectBuildsToolbarAndLoadsTheAddress()
        {
            using (var view = Connect("http://intranet.test/", new WebCredential()))
            {
                var items = Toolbar(view).Items.Cast<ToolStripItem>().Select(i => i.Text).ToList();
                Assert.Contains("Back", items);
                Assert.Contains("Downloads", items);
                Assert.Equal("http://intranet.test/", Browser(view).Address);
                Assert.Equal("http://intranet.test/", Toolbar(view).Items.OfType<ToolStripSpringTextBox>().Single().Text);

                Browser(view).Load("http://intranet.test/next");
                Toolbar(view).Items[0].PerformClick();
                Assert.Equal("http://intranet.test/", Browser(view).Address);

                // A chosen credential whose stored part could not be read leaves the connection's own.
                view.ConnInfo._connectWithCredentials = new WebCredentialBase { Username = "b", BinaryCredentials = null };
                Assert.True(view.DoAction(view.ActionList.ConnectWithCredentials));
            }
        }

        [Fact]
        public void AddressBoxHidesTheStoredLogin()
        {
            using (var view = Connect("http://intranet.test/", new WebCredential { AuthenticationMode = AuthenticationModes.Default }))
            {
                Browser(view).Load("http://a:p+w@intranet.test/app");

                Assert.Equal("http://intranet.test/app", Toolbar(view).Items.OfType<ToolStripSpringTextBox>().Single().Text);
            }
        }

        [Fact]
        public void FormLoginScriptFillsTheCredentialsFieldIds()
        {
            using (var view = Connect("http://intranet.test/", new WebCredential { AuthenticationMode = AuthenticationModes.FormBased, UserId = "login", PassId = "pwd" }))
            {
                var scripts = Browser(view).Scripts;
                Assert.Contains(scripts, s => s.Contains("getElementById('login').value = 'a'"));
                Assert.Contains(scripts, s => s.Contains("getElementById('pwd').value = 'p w'"));
            }
        }

        [Fact]
        public void SettingsPanelAttachesTheSettingsItEdits()
        {
            var panel = new WebConfigSetting();
            panel.SetSettingObj(new WebSettingsBase { BinarySettings = null });
            panel.InitOnce();

            Assert.IsType<WebSettings>(panel.GetSettingObj().BinarySettings);
        }

        [Fact]
        public void HttpAuthAnswersWithTheCredential()
        {
            var callback = new AuthCallback();
            IRequestHandler handler = new CefSharpRequestHandler("a", "pw");

            Assert.True(handler.GetAuthCredentials(null, null, "http://intranet.test/", false, "intranet.test", 80, "realm", "basic", callback));
            Assert.Equal("a:pw", callback.Given);
        }

        private class AuthCallback : IAuthCallback
        {
            public string Given;
            public void Continue(string username, string password) => Given = username + ":" + password;
        }
    }
}
