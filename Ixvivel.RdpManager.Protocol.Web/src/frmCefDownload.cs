/*
 * Download window that gives each browser download its own tab. NewDownload creates an
 * ucDownloadTab tagged with the download id and fills it. UpdateDownload finds it again by that
 * id, refreshes progress, size, speed and remaining time, and turns the user's cancel flag into a
 * callback cancel, or shows the final state once the item stops running. Closing only hides the
 * window, so the list and tabs survive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;

namespace Ixvivel.RdpManager.Protocol.Web
{
    public partial class frmCefDownload : Form
    {
        /// <summary>
        /// Every tab panel added so far; GetDownload scans it by Tag, and entries stay here even
        /// after their tab page is removed.
        /// </summary>
        readonly List<ucDownloadTab> _downloads = new List<ucDownloadTab>();

        public frmCefDownload(string title)
        {
            InitializeComponent();
            this.Text = string.Format("{0} - Downloads", title);
        }

        /// <summary>
        /// Picks the unit by range: under 1024 bytes KB, under 1e9 MB, else GB, each rounded to two
        /// places; e.g. 512 gives 0.5KB and 3,145,728 gives 3MB.
        /// </summary>
        private string GetSizeString(long bytes)
        {
            if (bytes < 1024)
            {
                var dKb = bytes / 1024f;
                return string.Format("{0}KB", Math.Round(dKb, 2));
            }
            if (bytes < 1e+9)
            {
                var dMb = bytes / 1024f / 1024f;
                return string.Format("{0}MB", Math.Round(dMb, 2));
            }
            else
            {
                var dGb = bytes / 1024f / 1024f / 1024f;
                return string.Format("{0}GB", Math.Round(dGb, 2));
            }
        }

        /// <summary>
        /// Remaining seconds are the whole-number division of the missing bytes by the current
        /// speed; e.g. 10,000,000 total and 4,000,000 received at 2,000,000/s gives 3 s, shown as
        /// 00:00:03. Zero speed returns an empty string instead of dividing by zero.
        /// </summary>
        private string GetTime(long bytesTotal, long bytesReceived, long speed)
        {
            if (speed == 0)
                return string.Empty;
            var bytesRest = bytesTotal - bytesReceived;
            var iSec = (int)(bytesRest / speed);
            var span = new TimeSpan(0, 0, 0, iSec);
            return span.ToString();
        }

        public void NewDownload(DownloadItem downloadItem)
        {
            // A download without a target path gets no tab, so later updates for its id find
            // nothing and are ignored.
            if (string.IsNullOrEmpty(downloadItem.FullPath)) return;
            var file = new FileInfo(downloadItem.FullPath);
            var tabPage = new TabPage(file.Name);
            var ucTab = new ucDownloadTab(tabPage);
            ucTab.Tag = downloadItem.Id;
            _downloads.Add(ucTab);
            tabPage.Tag = downloadItem.Id;
            tabPage.Controls.Add(ucTab);
            ucTab.Dock = DockStyle.Fill;
            tabDownloads.TabPages.Add(tabPage);
            ucTab.SetDownloadName(file.Name);
            ucTab.SetDownloadPath(downloadItem.FullPath);
            ucTab.SetProgress(downloadItem.PercentComplete);
            ucTab.SetSize(string.Format("{0} / {1}", GetSizeString(downloadItem.ReceivedBytes), GetSizeString(downloadItem.TotalBytes)));
            ucTab.SetSpeed(string.Format("{0}/s", GetSizeString(downloadItem.CurrentSpeed)));
            ucTab.SetTime(GetTime(downloadItem.TotalBytes, downloadItem.ReceivedBytes, downloadItem.CurrentSpeed));
        }

        private ucDownloadTab GetDownload(int id)
        {
            foreach (var download in _downloads)
            {
                // Tag holds the int id set in NewDownload.
                if ((int)download.Tag == id)
                {
                    return download;
                }
            }
            return null;
        }

        public void UpdateDownload(DownloadItem downloadItem, IDownloadItemCallback callback)
        {
            var download = GetDownload(downloadItem.Id);
            if (download != null)
            {
                // The cancel flag is checked only while the item is in progress, so a click takes
                // effect on the next progress update.
                if (downloadItem.IsInProgress)
                {
                    download.SetProgress(downloadItem.PercentComplete);
                    download.SetSize(string.Format("{0} / {1}", GetSizeString(downloadItem.ReceivedBytes), GetSizeString(downloadItem.TotalBytes)));
                    download.SetSpeed(string.Format("{0}/s", GetSizeString(downloadItem.CurrentSpeed)));
                    download.SetTime(GetTime(downloadItem.TotalBytes, downloadItem.ReceivedBytes, downloadItem.CurrentSpeed));

                    if (download._bCancel)
                    {
                        callback.Cancel();
                    }
                }
                else
                {
                    // Only a complete item is shown as done; a cancelled or failed one as cancelled.
                    if (downloadItem.IsCancelled || !downloadItem.IsComplete)
                    {
                        download.DownloadCanceled();
                    }
                    else
                    {
                        download.DownloadDone();
                    }
                }
            }
        }

        /// <summary>
        /// Cancelling the close keeps the form instance and its download tabs for reuse.
        /// </summary>
        private void frmCefDownload_FormClosing(object sender, FormClosingEventArgs e)
        {
            Hide();
            e.Cancel = true;
        }
    }
}
