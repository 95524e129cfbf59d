/*
 * Runs the update dialog: on opening it asks the shared update controller for a new version, and
 * the controller's completion event fills in the status, enables the download buttons and may show
 * a news page. A button click picks a package address from the current update and passes it to
 * DownloadFile, which asks where to save it and starts an asynchronous download. Progress events
 * show a rate measured by the shared stopwatch, and the completion event offers to launch the
 * saved file. Closing the form detaches it from the controller's event.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Windows.Forms;
using Ixvivel.Common.FormsEx;
using Ixvivel.RdpManager.Components;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Resources.Mui;
using NLog;

namespace Ixvivel.RdpManager.Forms
{
    public class frmUpdate : FormBase
    {
        /// <summary>
        /// Shared instances: proxy settings are read from the application controller, and update
        /// searches and their results come from the update controller.
        /// </summary>
        private ApplicationController _appCtrl = ApplicationController.AppCtrl;
        private UpdateController _updateCtrl = UpdateController.Instance;
        private Logger _log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Started when a download begins and reset when it ends, so each download's transfer rate
        /// is measured from zero.
        /// </summary>
        private Stopwatch sw = new Stopwatch();
        /// <summary>
        /// Save path chosen in the dialog; Completed later launches the file at this path.
        /// </summary>
        private string _sFileName;

        private IContainer components;
        private ProgressBar progressBar1;
        private Button btnDownload;
        private Label lblSize;
        private LinkLabel lblSearch;
        private WebBrowser newsBrowser;
        private Button btnSetup;
        private Button btnSearch;

        public frmUpdate()
        {
            InitializeComponent();
            Size = new System.Drawing.Size(460, 150);
            // Init must run before SearchUpdate so the handler is already attached when the
            // controller raises its completion event.
            Init();

            SearchUpdate();
        }

        private void Init()
        {
            _updateCtrl.UpdateSearchDone += SearchDone;
        }

        /// <summary>
        /// bForce is passed through to the controller; only the Search button passes true.
        /// </summary>
        private void SearchUpdate(bool bForce = false)
        {
            // Search for Update
            lblSize.Text = MainLng.strSearchUpdates;
            progressBar1.Style = ProgressBarStyle.Marquee;
            btnSearch.Enabled = false;
            btnDownload.Enabled = false;
            // All three action buttons stay disabled until SearchDone runs; it enables Download
            // and Setup only when an active update is found.
            btnSetup.Enabled = false;
            _updateCtrl.CheckUpdate(false, bForce);
        }

        private void SearchDone(object sender, EventArgs e)
        {
            // Three outcomes: an active update, an inactive update (nothing new), or null, which
            // is shown as a failed search.
            UpdateObject currentUpdate = _updateCtrl.CurrentUpdate;
            progressBar1.Style = ProgressBarStyle.Blocks;
            btnSearch.Enabled = true;

            // New Version available
            if (currentUpdate != null && currentUpdate.Active)
            {
                Text = @"RDP-Manager Update - Update verfügbar!";
                lblSize.Text = $"Es ist ein Update verfügbar! Aktuelle Version: {Application.ProductVersion} " +
                               $"| Neue Version: {currentUpdate.UpdateVersion} | Beschreibung: {currentUpdate.Description}";
                btnDownload.Enabled = true;
                btnSetup.Enabled = true;

                if (!string.IsNullOrEmpty(currentUpdate.NewsUrl))
                {
                    // The window only grows to make room for the news browser when a news address
                    // is given; otherwise it keeps the compact 460x150 size.
                    Size = new System.Drawing.Size(880, 580);
                    newsBrowser.Visible = true;
                    newsBrowser.Navigate(currentUpdate.NewsUrl);
                }
                else
                {
                    Size = new System.Drawing.Size(460, 150);
                    newsBrowser.Visible = false;
                }
            }

            // No new version available
            else if (currentUpdate != null && !currentUpdate.Active)
                lblSize.Text = MainLng.strNoUpdateFound;

            // Server connection or other error
            else
                lblSize.Text = MainLng.strUpdateSearchFailed;
        }

        private void DownloadFile(string sUrl)
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.FileName = "setup.exe";
                sfd.Filter = @"RDP-Manager Setup|setup.exe";
                // Addresses ending in ".zip", in any letter case, get the portable archive name
                // and filter; all others default to setup.exe.
                if (sUrl.ToLower().EndsWith(".zip"))
                {
                    sfd.FileName = "rdpmanager.zip";
                    sfd.Filter = @"RDP-Manager Portable|rdpmanager.zip";
                }

                // Cancelling the dialog leaves the form unchanged and starts no download.
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    _sFileName = sfd.FileName;

                    // The buttons are disabled so a second download cannot start while this one
                    // runs; Completed or the catch block enables them again.
                    btnDownload.Enabled = false;
                    btnSetup.Enabled = false;

                    WebClient wc = new System.Net.WebClient();

                    // Set proxy data if using own proxy
                    if (_appCtrl.UseProxy)
                    {
                        // The proxy is built from the server and port stored in the application
                        // controller.
                        wc.Proxy = new WebProxy(_appCtrl.ProxyServer, _appCtrl.ProxyPort);

                        if (!string.IsNullOrEmpty(_appCtrl.ProxyUser))
                        {
                            wc.Proxy.Credentials = new NetworkCredential(_appCtrl.ProxyUser, _appCtrl.GetProxyPass());
                        }
                        else
                        {
                            wc.Proxy.Credentials = new NetworkCredential(_appCtrl.ProxyUser, _appCtrl.ProxyPass);
                        }
                    }

                    // Handlers are attached before the async start, so no progress or completion
                    // event is missed.
                    wc.DownloadFileCompleted += Completed;
                    wc.DownloadProgressChanged += ProgressChanged;
                    sw.Start();
                    wc.DownloadFileAsync(new Uri(sUrl), _sFileName);
                }
            }
            catch (Exception ex)
            {
                // Errors raised before or while starting the download land here; errors during the
                // transfer arrive in Completed instead.
                MessageBoxEx.Show(this, MainLng.msgBoxUpdateFailedInstruction,
                            MainLng.msgBoxUpdateFailedTitle, ex.Message,
                            MessageBoxButtons.OK, MessageBoxExIcon.Error);
                _log.Error(ex, "Download Update file failed");
                progressBar1.Value = 0;
                btnDownload.Enabled = true;
                btnSetup.Enabled = true;
            }
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            // Download 64-Bit process "64 Bit download link"
            if (Environment.Is64BitProcess)
            {
                // CurrentUpdate is non-null here in the normal flow, because this button is only
                // enabled in SearchDone's active-update branch.
                DownloadFile(_updateCtrl.CurrentUpdate.Zip64Url);
            }

            // Download 32-Bit process "32 Bit download link"
            else
            {
                DownloadFile(_updateCtrl.CurrentUpdate.Zip86Url);
            }
        }

        private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;
            // Sizes use integer division by 1024; the rate divides KB received by elapsed seconds,
            // e.g. 2,048,000 bytes after 4 s shows "2000KB" and "500.00 kb/s".
            lblSize.Text = $@"{e.BytesReceived / 1024}KB / {e.TotalBytesToReceive / 1024}KB ({((e.BytesReceived / 1024d) / sw.Elapsed.TotalSeconds).ToString("0.00")} kb/s)";
        }

        private void Completed(object sender, AsyncCompletedEventArgs e)
        {
            // Reset stops the stopwatch and sets it to zero before the next download.
            sw.Reset();
            if (e.Error != null || e.Cancelled)
            {
                // On cancellation Error can be null, so an empty string is used as the detail
                // text.
                MessageBoxEx.Show(this, MainLng.msgBoxUpdateFailedInstruction,
                            MainLng.msgBoxUpdateFailedTitle, e.Error?.Message ?? string.Empty,
                            MessageBoxButtons.OK, MessageBoxExIcon.Error);
                _log.Error(e.Error, "Download Update file failed");
                progressBar1.Value = 0;
                btnDownload.Enabled = true;
                btnSetup.Enabled = true;
                return;
            }
            if (MessageBoxEx.Show(this, MainLng.msgBoxUpdateDownloadOkInstruction,
                           MainLng.msgBoxUpdateDownloadOkTitle, MainLng.msgBoxUpdateDownloadOkContent,
                           MessageBoxButtons.YesNo, MessageBoxExIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    // Launches the saved file through the shell, running setup.exe or opening the
                    // zip with its associated program.
                    Process.Start(_sFileName);
                }
                catch (Exception ex)
                {
                    MessageBoxEx.Show(this, @"Die Updatedatei konnte nicht geöffnet werden",
                                MainLng.msgBoxUpdateDownloadOkTitle, ex.Message,
                                MessageBoxButtons.OK, MessageBoxExIcon.Error);
                    _log.Error(ex, "Start Update file failed");
                }
            }
        }

        private void lblSearch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the update listing for the running version in the default browser.
            Process.Start($"https://api.vendor.example/updates/getupdates?appVersion={Application.ProductVersion}");
        }

        private void btnSetup_Click(object sender, EventArgs e)
        {
                DownloadFile(_updateCtrl.CurrentUpdate.SetupUrl);
        }

        private void frmUpdate_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removes the handler so the long-lived controller does not keep this closed form
            // alive or call into its disposed controls.
            _updateCtrl.UpdateSearchDone -= SearchDone;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // A manual search passes bForce = true to the controller.
            SearchUpdate(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and text come from the form's resources; the news browser has its context menu
        /// and shortcuts turned off and script errors suppressed.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmUpdate));
            this.progressBar1 = new ProgressBar();
            this.btnDownload = new Button();
            this.lblSize = new Label();
            this.lblSearch = new LinkLabel();
            this.newsBrowser = new WebBrowser();
            this.btnSetup = new Button();
            this.btnSearch = new Button();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // btnDownload
            // 
            resources.ApplyResources(this.btnDownload, "btnDownload");
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new EventHandler(this.btnDownload_Click);
            // 
            // lblSize
            // 
            resources.ApplyResources(this.lblSize, "lblSize");
            this.lblSize.Name = "lblSize";
            // 
            // lblSearch
            // 
            resources.ApplyResources(this.lblSearch, "lblSearch");
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.TabStop = true;
            this.lblSearch.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblSearch_LinkClicked);
            // 
            // newsBrowser
            // 
            resources.ApplyResources(this.newsBrowser, "newsBrowser");
            this.newsBrowser.IsWebBrowserContextMenuEnabled = false;
            this.newsBrowser.Name = "newsBrowser";
            this.newsBrowser.ScriptErrorsSuppressed = true;
            this.newsBrowser.WebBrowserShortcutsEnabled = false;
            // 
            // btnSetup
            // 
            resources.ApplyResources(this.btnSetup, "btnSetup");
            this.btnSetup.Name = "btnSetup";
            this.btnSetup.UseVisualStyleBackColor = true;
            this.btnSetup.Click += new EventHandler(this.btnSetup_Click);
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // frmUpdate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnSetup);
            this.Controls.Add(this.newsBrowser);
            this.Controls.Add(this.lblSearch);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.progressBar1);
            this.Name = "frmUpdate";
            this.ShowIcon = false;
            this.FormClosed += new FormClosedEventHandler(this.frmUpdate_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
