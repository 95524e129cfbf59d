// Stand-in for the Internet Explorer ActiveX interop (AxSHDocVw/SHDocVw): the members the web
// protocol's pop-up windows call. Internet Explorer is not rebuilt: the control keeps and paints
// the address it was sent to and never opens a window of its own.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SHDocVw
{
    public delegate void DWebBrowserEvents_NewWindowEventHandler(string URL, int Flags, string TargetFrameName, ref object PostData, string Headers, ref bool Processed);

    public interface WebBrowser_V1
    {
        event DWebBrowserEvents_NewWindowEventHandler NewWindow;
    }
}

namespace AxSHDocVw
{
    public class DWebBrowserEvents2_NewWindow3Event
    {
        public string bstrUrl;
        public bool cancel;
    }

    public delegate void DWebBrowserEvents2_NewWindow3EventHandler(object sender, DWebBrowserEvents2_NewWindow3Event e);

    public class AxWebBrowser : Control, ISupportInitialize
    {
        private string _url;

        public event DWebBrowserEvents2_NewWindow3EventHandler NewWindow3;

        public bool RegisterAsBrowser { get; set; }

        public AxHost.State OcxState { get; set; }

        public void Navigate(string url)
        {
            _url = url;
            Invalidate();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, _url, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
