/*
 * Answers Chromium's request callbacks for a web connection. It gives the stored username and
 * password to HTTP authentication challenges, and it asks the user about certificate errors
 * through the static WebView.Instance. Most other callbacks return the browser's defaults or do
 * nothing, and callbacks the handler does not use are disposed at once.
 */
using CefSharp;
namespace Ixvivel.RdpManager.Protocol.Web
{
    public class CefSharpRequestHandler : IRequestHandler
    {
        /// <summary>
        /// Both fields stay null when the parameterless constructor is used, so GetAuthCredentials
        /// then declines every challenge.
        /// </summary>
        private readonly string _username;
        private readonly string _password;

        public CefSharpRequestHandler()
        {
        }

        public CefSharpRequestHandler(string username, string password)
        {
            _username = username;
            _password = password;
        }

        /// <summary>
        /// Answers when at least one of the two values is non-empty, and passes both exactly as
        /// stored. With both null or empty it returns false without calling the callback.
        /// </summary>
        public bool GetAuthCredentials(IWebBrowser browserControl, IBrowser browser, IFrame frame, bool isProxy, string host, int port, string realm, string scheme, IAuthCallback callback)
        {
            if (!string.IsNullOrEmpty(_username) || !string.IsNullOrEmpty(_password))
            {
                callback.Continue(_username, _password);
                return true;
            }
            return false;
        }

        public CefReturnValue OnBeforeResourceLoad(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, IRequestCallback callback)
        {
            // The callback is disposed unused because the returned Continue alone lets every
            // resource load go on.
            callback.Dispose();
            return CefReturnValue.Continue;
        }

        public bool OnCertificateError(IWebBrowser browserControl, IBrowser browser, CefErrorCode errorCode, string requestUrl, ISslInfo sslInfo, IRequestCallback callback)
        {
            // The dialog must run on the view's UI thread, so Invoke marshals ShowCertError there
            // and blocks this callback until it returns. It returns at once when errors are
            // ignored. Instance is the most recently initialised Chromium view, so with several
            // views open the question goes through that one.
            bool bResult = (bool)WebView.Instance.Invoke(new System.Func<bool>(() => WebView.Instance.ShowCertError(errorCode, requestUrl, sslInfo)));

            // True continues the request despite the error and false cancels it; either way the
            // callback is answered before it is disposed.
            if(bResult)
            {
                callback.Continue(true);
            }
            else
            {
                callback.Cancel();
            }

            callback.Dispose();
            return bResult;
        }

        public bool OnBeforeBrowse(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool userGesture, bool isRedirect)
        {
            // False lets every navigation, redirects included, go ahead unchanged.
            return false;
        }

        public bool OnOpenUrlFromTab(IWebBrowser browserControl, IBrowser browser, IFrame frame, string targetUrl, WindowOpenDisposition targetDisposition, bool userGesture)
        {
            return false;
        }

        public void OnPluginCrashed(IWebBrowser browserControl, IBrowser browser, string pluginPath)
        {
        }

        public bool OnProtocolExecution(IWebBrowser browserControl, IBrowser browser, string url)
        {
            return false;
        }

        public bool CanSetCookie(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, Cookie cookie)
        {
            // Cookies are accepted from, and sent with, every request.
            return true;
        }

        public bool OnQuotaRequest(IWebBrowser browserControl, IBrowser browser, string originUrl, long newSize, IRequestCallback callback)
        {
            // The callback is disposed without an answer and false is returned; client-certificate
            // selection below is handled the same way.
            callback.Dispose();
            return false;
        }

        public void OnRenderProcessTerminated(IWebBrowser browserControl, IBrowser browser, CefTerminationStatus status)
        {
        }

        public bool CanGetCookies(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request)
        {
            return true;
        }

        public void OnRenderViewReady(IWebBrowser browserControl, IBrowser browser)
        {
        }

        public void OnResourceLoadComplete(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, IResponse response, UrlRequestStatus status, long receivedContentLength)
        {
        }

        public void OnResourceRedirect(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, ref string newUrl)
        {

        }

        public bool OnResourceResponse(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, IResponse response)
        {
            return false;
        }

        public IResponseFilter GetResourceResponseFilter(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, IResponse response)
        {
            return null;
        }

        public void OnResourceRedirect(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, IResponse response, ref string newUrl)
        {
        }

        public bool OnSelectClientCertificate(IWebBrowser browserControl, IBrowser browser, bool isProxy, string host, int port, System.Security.Cryptography.X509Certificates.X509Certificate2Collection certificates, ISelectClientCertificateCallback callback)
        {
            callback.Dispose();
            return false;
        }

        public IResourceRequestHandler GetResourceRequestHandler(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool isNavigation, bool isDownload, string requestInitiator, ref bool disableDefaultHandling)
        {
            // Null supplies no per-request handler for any request.
            return null;
        }

        public bool GetAuthCredentials(IWebBrowser chromiumWebBrowser, IBrowser browser, string originUrl, bool isProxy, string host, int port, string realm, string scheme, IAuthCallback callback)
        {
            // Forwards with a null frame; the frame is never read, so both overloads give the same
            // answer.
            return GetAuthCredentials(chromiumWebBrowser, browser, (IFrame)null, isProxy, host, port, realm, scheme, callback);
        }

        public void OnDocumentAvailableInMainFrame(IWebBrowser chromiumWebBrowser, IBrowser browser)
        {
        }
    }
}
