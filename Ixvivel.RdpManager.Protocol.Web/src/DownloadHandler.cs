/*
 * Lets the user pick where each Chromium download is saved, then passes the download's start and
 * each progress update to subscribers through two events. The web view uses these events to drive
 * its download window.
 */
using CefSharp;
using System.Windows.Forms;
using Ixvivel.RdpManager.Resources.Mui;

namespace Ixvivel.RdpManager.Protocol.Web
{    
    public class DownloadHandler : IDownloadHandler
    {
        public event DownloadStartEvent OnBeforeDownloadFired;
        public event DownloadRunEvent OnDownloadUpdatedFired;
        public delegate void DownloadStartEvent(object sender, DownloadItem downloadItem, IBeforeDownloadCallback callback);
        public delegate void DownloadRunEvent(object sender, DownloadItem downloadItem, IDownloadItemCallback callback);
        
        public void OnBeforeDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback)
        {
            // A disposed callback can no longer be answered, so the download is left alone.
            if (callback.IsDisposed)
                return;

            using (callback)
            {
                SaveFileDialog sSaveFileDialog = new SaveFileDialog();
                sSaveFileDialog.FileName = downloadItem.SuggestedFileName;
                sSaveFileDialog.Filter = Ixvivel.RdpManager.Resources.Mui.Protocol.webDownloadFilter;
                // On Cancel or an empty name the suggested name is kept, and the download still
                // starts with it.
                if (sSaveFileDialog.ShowDialog() == DialogResult.OK && sSaveFileDialog.FileName != "")
                {
                    downloadItem.SuggestedFileName = sSaveFileDialog.FileName;
                    downloadItem.FullPath = sSaveFileDialog.FileName;
                }

                // False suppresses Chromium's own save dialog, since the path is already chosen;
                // subscribers run afterwards, with the callback already answered.
                callback.Continue(downloadItem.SuggestedFileName, false);
                OnBeforeDownloadFired?.Invoke(this, downloadItem, callback);
            }
        }

        public void OnDownloadUpdated(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback)
        {
            OnDownloadUpdatedFired?.Invoke(this, downloadItem, callback);
        }
    }
}
