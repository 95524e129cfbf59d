using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml.Serialization;
using Ixvivel.RdpManager.Resources;
using NLog;

namespace Ixvivel.RdpManager.Controller
{
    /// <summary>
    /// Asks the update and news services (Consts.urlUpdatePath, Consts.urlNews) in the background,
    /// through the proxy of the options, and raises its events on the thread that started the
    /// check.
    /// </summary>
    internal sealed class UpdateController
    {
        #region Variablen

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private readonly ApplicationController _appCtrl;

        internal static UpdateController Instance { get; private set; }

        public event EventHandler UpdateSearchDone;
        public event EventHandler NewsSearchDone;

        /// <summary>
        /// The last answer of the update service; null when none came.
        /// </summary>
        public UpdateObject CurrentUpdate { get; private set; }

        /// <summary>
        /// The last answer of the news service; an inactive one when none came.
        /// </summary>
        public NewsObject CurrentNews { get; private set; }

        #endregion

        private UpdateController(ApplicationController appCtrl)
        {
            _appCtrl = appCtrl;
            CurrentNews = new NewsObject();
        }

        internal static void Init(ApplicationController appCtrl)
        {
            Instance = new UpdateController(appCtrl);
        }

        #region Update

        /// <summary>
        /// An automatic check runs only when AutoUpdate is on. Without force an earlier answer is
        /// reported again instead of asking the service.
        /// </summary>
        public void CheckUpdate(bool autoCheck, bool force)
        {
            if (autoCheck && !_appCtrl.AutoUpdate)
                return;

            if (!force && CurrentUpdate != null)
            {
                UpdateSearchDone?.Invoke(this, EventArgs.Empty);
                return;
            }

            var url = $"{Consts.urlUpdatePath}?appVersion={Application.ProductVersion}";
            Query<UpdateObject>(url, result =>
            {
                CurrentUpdate = result;
                UpdateSearchDone?.Invoke(this, EventArgs.Empty);
            });
        }

        #endregion

        #region News

        public void AutoNewsCheck()
        {
            if (_appCtrl.NewsCheck)
                CheckNews(true);
        }

        /// <summary>
        /// An automatic check reports news only once: news of the version last shown counts as
        /// inactive.
        /// </summary>
        public void CheckNews(bool autoCheck)
        {
            Query<NewsObject>(Consts.urlNews, result =>
            {
                CurrentNews = result ?? new NewsObject();
                if (result != null)
                {
                    _appCtrl.LastNewsTime = DateTime.Now;
                    if (autoCheck && result.Active && result.NewsVersion == _appCtrl.WhatsNewNewsVersion)
                        CurrentNews.Active = false;
                    else if (result.Active)
                        _appCtrl.WhatsNewNewsVersion = result.NewsVersion;
                }
                NewsSearchDone?.Invoke(this, EventArgs.Empty);
            });
        }

        #endregion

        #region Service

        /// <summary>
        /// Downloads the XML answer in a BackgroundWorker; the callback runs on the calling thread
        /// and gets null when the service could not be asked.
        /// </summary>
        private void Query<T>(string url, Action<T> done) where T : class
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                using (var client = new WebClient())
                {
                    if (_appCtrl.UseProxy)
                    {
                        client.Proxy = new WebProxy(_appCtrl.ProxyServer, _appCtrl.ProxyPort);
                        if (!string.IsNullOrEmpty(_appCtrl.ProxyUser))
                            client.Proxy.Credentials = new NetworkCredential(_appCtrl.ProxyUser, _appCtrl.GetProxyPass());
                    }

                    var answer = client.DownloadString(url);
                    e.Result = new XmlSerializer(typeof(T)).Deserialize(new StringReader(answer));
                }
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (e.Error != null)
                    Log.Error(e.Error, "Query {0} failed", url);

                done(e.Error == null ? (T)e.Result : null);
                worker.Dispose();
            };
            worker.RunWorkerAsync();
        }

        #endregion
    }
}
