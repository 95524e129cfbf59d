/*
 * Panel for one download inside its own tab page. The owning form pushes name, path, progress and
 * status text through the setters, and calls DownloadDone or DownloadCanceled at the end. The
 * buttons open the file or its folder, remove the tab page, or set _bCancel, which the form reads
 * on its next update.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Ixvivel.RdpManager.Resources;
using Mui = Ixvivel.RdpManager.Resources.Mui;

namespace Ixvivel.RdpManager.Protocol.Web
{
    public partial class ucDownloadTab : UserControl
    {
        /// <summary>
        /// Tab page this panel sits in; the remove button takes it out of its TabControl.
        /// </summary>
        readonly TabPage _parentTab;
        /// <summary>
        /// Set only by the cancel button and polled by frmCefDownload.UpdateDownload; it is never
        /// reset.
        /// </summary>
        public bool _bCancel;

        public ucDownloadTab(TabPage parentTab)
        {
            _parentTab = parentTab;

            InitializeComponent();

            btnFolder.Image = Ixvivel.RdpManager.Resources.Images.folder;
            btnRemove.Image = Ixvivel.RdpManager.Resources.Images.bin;
            btnOpen.Image = Ixvivel.RdpManager.Resources.Images.newPage;
            btnCancel.Image = Ixvivel.RdpManager.Resources.Images.cancel;
        }

        public void DownloadDone()
        {
            btnOpen.Enabled = true;
            btnRemove.Visible = true;
        }

        public void SetDownloadName(string name)
        {
            lblFileNameValue.Text = name;
        }

        public void SetDownloadPath(string name)
        {
            lblFullPathValue.Text = name;
        }

        public void SetTime(string name)
        {
            lblTimeValue.Text = name;
        }

        public void SetSize(string name)
        {
            lblSizeValue.Text = name;
        }

        public void SetSpeed(string name)
        {
            lblSpeedValue.Text = name;
        }

        /// <summary>
        /// The text and the bar value take the same percentage, e.g. 42 shows "42 %".
        /// </summary>
        public void SetProgress(int iProgress)
        {
            progressDownload.Text = string.Format("{0} %", iProgress);
            progressDownload.Value = iProgress;
        }

        /// <summary>
        /// Assumes the tab page still sits in a TabControl, since its Parent is cast directly.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            ((TabControl)(_parentTab.Parent)).TabPages.Remove(_parentTab);
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // Nothing happens when the path names no existing file; a failing shell start is
            // reported with the exception message.
            if (File.Exists(lblFullPathValue.Text))
            {
                try
                {
                    Process.Start(lblFullPathValue.Text);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Mui.Protocol.webErrorOpenDownloadBody + ex.Message, Mui.Protocol.webErrorOpenDownloadTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnFolder_Click(object sender, EventArgs e)
        {
            if (File.Exists(lblFullPathValue.Text))
            {
                var file = new FileInfo(lblFullPathValue.Text);
                try
                {
                    // Starts the containing directory, which the shell opens in a file window.
                    Process.Start(file.DirectoryName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Mui.Protocol.webErrorOpenFolderBody + ex.Message, Mui.Protocol.webErrorOpenFolderTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _bCancel = true;
        }

        /// <summary>
        /// Clears speed and time, hides cancel and resets the bar so a stopped download no longer
        /// looks active, and shows the remove button.
        /// </summary>
        public void DownloadCanceled()
        {
            lblSpeedValue.Text = string.Empty;
            lblTimeValue.Text = string.Empty;
            btnCancel.Visible = false;
            btnRemove.Visible = true;
            progressDownload.Value = 0;
            progressDownload.Text = string.Empty;
        }
    }
}
