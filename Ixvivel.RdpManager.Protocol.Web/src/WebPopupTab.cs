using AxSHDocVw;
using System.ComponentModel;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Ixvivel.RdpManager.Protocol.Web {
    /// <summary>
    /// Pop-up of the legacy engine shown as a tab beside its view (PopupModes.Tab); the docked
    /// twin of WebPopupForm. Not a ViewBase, so the protocol scan does not take it for a view.
    /// </summary>
    public class WebPopupTab : DockContent {
        private readonly WebView _parent;

        public AxWebBrowser axBrowser;

        public WebPopupTab(WebView parent) {
            _parent = parent;
            // Every popup, nested ones included, closes when the original view closes.
            parent.Closing += ParentClosing;
            InitializeComponent();
            axBrowser.NewWindow3 += OnNewWindows3;
        }

        private void ParentClosing(object sender, CancelEventArgs e) {
            Close();
        }

        private void OnNewWindows3(object sender, DWebBrowserEvents2_NewWindow3Event e) {
            var popTab = new WebPopupTab(_parent);
            popTab.axBrowser.RegisterAsBrowser = true;
            popTab.axBrowser.Navigate(e.bstrUrl);
            popTab.Icon = Icon;
            popTab.Text = Text;

            popTab.Show(DockPanel);
            // Cancelling stops the browser from opening its own window.
            e.cancel = true;
        }

        private void InitializeComponent() {
            this.axBrowser = new AxSHDocVw.AxWebBrowser();
            ((System.ComponentModel.ISupportInitialize)(this.axBrowser)).BeginInit();
            this.SuspendLayout();
            // 
            // axBrowser
            // 
            this.axBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axBrowser.Name = "axBrowser";
            // 
            // WebPopupTab
            // 
            this.ClientSize = new System.Drawing.Size(533, 478);
            this.Controls.Add(this.axBrowser);
            this.Name = "WebPopupTab";
            ((System.ComponentModel.ISupportInitialize)(this.axBrowser)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
