// Stand-in for CefSharp.WinForms' ChromiumWebBrowser: a plain control that takes Load(url), keeps
// the address and its history, raises LoadingStateChanged around each navigation and paints the
// address it shows. No page is fetched or rendered and no script runs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control, IWebBrowser
    {
        private readonly List<string> _history = new List<string>();
        private readonly BrowserHost _browser = new BrowserHost();
        private int _current = -1;
        private double _zoomLevel;

        public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;

        public string Address { get; private set; }

        public bool IsLoading { get; private set; }

        public bool CanExecuteJavascriptInMainFrame
        {
            get { return Address != null && !IsLoading; }
        }

        public IRequestHandler RequestHandler { get; set; }

        public IDownloadHandler DownloadHandler { get; set; }

        public IKeyboardHandler KeyboardHandler { get; set; }

        /// <summary>
        /// The scripts handed to the page, in order; without an engine none of them runs.
        /// </summary>
        public List<string> Scripts { get; } = new List<string>();

        public void Load(string url)
        {
            // A new address drops the forward history, as in any browser.
            _history.RemoveRange(_current + 1, _history.Count - _current - 1);
            _history.Add(url);
            _current = _history.Count - 1;
            Navigate(url);
        }

        public void Back()
        {
            if (_current > 0)
                Navigate(_history[--_current]);
        }

        public void Forward()
        {
            if (_current < _history.Count - 1)
                Navigate(_history[++_current]);
        }

        public void Reload()
        {
            if (_current >= 0)
                Navigate(_history[_current]);
        }

        private void Navigate(string url)
        {
            Address = url;
            IsLoading = true;
            LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(true));
            IsLoading = false;
            Invalidate();
            LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(false));
        }

        public void ExecuteScriptAsync(string script)
        {
            Scripts.Add(script);
        }

        public Task EvaluateScriptAsync(string script)
        {
            Scripts.Add(script);
            return Task.FromResult(0);
        }

        /// <summary>
        /// Chromium's developer tools are not part of the stand-in.
        /// </summary>
        public void ShowDevTools()
        {
        }

        public IBrowser GetBrowser()
        {
            return _browser;
        }

        public void SetZoomLevel(double zoomLevel)
        {
            _zoomLevel = zoomLevel;
            Invalidate();
        }

        public Task<double> GetZoomLevelAsync()
        {
            return Task.FromResult(_zoomLevel);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Each zoom level step scales the shown address by a fifth.
            using (var font = new Font(Font.FontFamily, (float)(Font.Size * Math.Pow(1.2, _zoomLevel))))
            {
                TextRenderer.DrawText(e.Graphics, Address, font, ClientRectangle, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        /// <summary>
        /// No page takes keys, so a key event sent to the browser goes nowhere.
        /// </summary>
        private class BrowserHost : IBrowser, IBrowserHost
        {
            public IBrowserHost GetHost()
            {
                return this;
            }

            public void SendKeyEvent(KeyEvent keyEvent)
            {
            }
        }
    }
}
