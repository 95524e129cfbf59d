/*
 * Designer layout of the download window: a single tab control fills the client area, and the
 * closing handler that turns close into hide is attached here.
 */
namespace Ixvivel.RdpManager.Protocol.Web
{
    partial class frmCefDownload
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this layout, so it stays null and only base disposal
            // runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows-Formular-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabDownloads = new System.Windows.Forms.TabControl();
            this.SuspendLayout();
            // 
            // tabDownloads
            // 
            this.tabDownloads.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabDownloads.Location = new System.Drawing.Point(0, 0);
            this.tabDownloads.Name = "tabDownloads";
            this.tabDownloads.SelectedIndex = 0;
            this.tabDownloads.Size = new System.Drawing.Size(618, 242);
            this.tabDownloads.TabIndex = 3;
            // 
            // frmCefDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(618, 242);
            this.Controls.Add(this.tabDownloads);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(595, 173);
            this.Name = "frmCefDownload";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Download";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCefDownload_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Holds one tab page per download, added by NewDownload.
        /// </summary>
        private System.Windows.Forms.TabControl tabDownloads;
    }
}
