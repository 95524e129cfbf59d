/*
 * Popup window that hosts the ActiveX browser. Each new-window request opens another popup on the
 * requested URL, tied to the same WebView, so that view's Closing event closes every popup.
 */
using AxSHDocVw;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ixvivel.RdpManager.Protocol.Web {
    public partial class WebPopupForm : Form {
        private readonly WebView _parent;

        public WebPopupForm(WebView parent) {
            _parent = parent;
            parent.Closing += ParentClosing;
            InitializeComponent();
        }

        private void ParentClosing(object sender, CancelEventArgs e) {
            Close();
        }

        protected override void OnShown(EventArgs e) {
            InitForm();
            base.OnShown(e);
        }

        private void InitForm() {
            // Attached in OnShown, which runs when the form is first shown.
            axBrowser.NewWindow3 += OnNewWindows3;
        }

        private void OnNewWindows3(object sender, DWebBrowserEvents2_NewWindow3Event e) {
            var popForm = new WebPopupForm(_parent);
            popForm.axBrowser.RegisterAsBrowser = true;
            popForm.axBrowser.Navigate(e.bstrUrl);
            popForm.Icon = Icon;
            popForm.Text = Text;

            popForm.Show();
            // Cancelling stops the browser from opening its own window, since the new popup
            // already navigates to the URL.
            e.cancel = true;
        }
    }
}
