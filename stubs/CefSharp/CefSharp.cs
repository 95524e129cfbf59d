// Stand-in for CefSharp (Chromium Embedded Framework for .NET): the types and members the web
// protocol calls, written from its calls. No Chromium runs behind them; the handler interfaces
// exist so the module's handlers compile.
using System;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace CefSharp
{
    public interface IWebBrowser
    {
        void SetZoomLevel(double zoomLevel);
        Task<double> GetZoomLevelAsync();
    }

    public interface IBrowser
    {
        IBrowserHost GetHost();
    }

    public interface IBrowserHost
    {
        void SendKeyEvent(KeyEvent keyEvent);
    }

    public interface IFrame { }
    public interface IRequest { }
    public interface IResponse { }
    public interface IResponseFilter { }
    public interface IResourceRequestHandler { }

    /// <summary>
    /// Only Char is defined, with value 0; CefSharp's KeyEventType also has RawKeyDown, KeyDown and
    /// KeyUp, and numbers Char 3.
    /// </summary>
    public enum KeyEventType { Char }
    /// <summary>
    /// KeyDown is left out, so KeyUp and Char are 1 and 2 here, where CefSharp numbers them 2 and
    /// 3.
    /// </summary>
    public enum KeyType { RawKeyDown, KeyUp, Char }

    /// <summary>
    /// Only None is defined; CefSharp also names modifiers such as ShiftDown, ControlDown and
    /// AltDown.
    /// </summary>
    [Flags]
    public enum CefEventFlags { None = 0 }

    public enum CefReturnValue { Continue }
    public enum CefErrorCode { None = 0 }
    public enum CertStatus { None = 0 }
    public enum WindowOpenDisposition { Unknown }
    public enum CefTerminationStatus { AbnormalTermination }
    public enum UrlRequestStatus { Unknown }

    public class KeyEvent
    {
        public KeyEventType Type { get; set; }
        public int WindowsKeyCode { get; set; }
        public bool FocusOnEditableField { get; set; }
        public bool IsSystemKey { get; set; }
    }

    public class Cookie { }

    public class LoadingStateChangedEventArgs : EventArgs
    {
        public LoadingStateChangedEventArgs(bool isLoading)
        {
            IsLoading = isLoading;
        }

        public bool IsLoading { get; private set; }
    }

    public class DownloadItem
    {
        public int Id { get; set; }
        public string SuggestedFileName { get; set; }
        public string FullPath { get; set; }
        public int PercentComplete { get; set; }
        public long ReceivedBytes { get; set; }
        public long TotalBytes { get; set; }
        public long CurrentSpeed { get; set; }
        public bool IsInProgress { get; set; }
        public bool IsCancelled { get; set; }
        public bool IsComplete { get; set; }
    }

    public interface ISslInfo
    {
        CertStatus CertStatus { get; }
        X509Certificate2 X509Certificate { get; }
    }

    public interface IAuthCallback
    {
        void Continue(string username, string password);
    }

    public interface IRequestCallback : IDisposable
    {
        void Continue(bool allow);
        void Cancel();
    }

    public interface ISelectClientCertificateCallback : IDisposable { }

    public interface IBeforeDownloadCallback : IDisposable
    {
        bool IsDisposed { get; }
        void Continue(string downloadPath, bool showDialog);
    }

    public interface IDownloadItemCallback
    {
        void Cancel();
    }

    public interface IRequestHandler
    {
        bool GetAuthCredentials(IWebBrowser chromiumWebBrowser, IBrowser browser, string originUrl, bool isProxy, string host, int port, string realm, string scheme, IAuthCallback callback);
        bool OnCertificateError(IWebBrowser chromiumWebBrowser, IBrowser browser, CefErrorCode errorCode, string requestUrl, ISslInfo sslInfo, IRequestCallback callback);
    }

    public interface IDownloadHandler
    {
        void OnBeforeDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback);
        void OnDownloadUpdated(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback);
    }

    public interface IKeyboardHandler
    {
        bool OnPreKeyEvent(IWebBrowser chromiumWebBrowser, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey, ref bool isKeyboardShortcut);
        bool OnKeyEvent(IWebBrowser chromiumWebBrowser, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey);
    }
}
