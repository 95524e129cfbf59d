namespace Ixvivel.RdpManager.Protocol.Web {
    using System.ComponentModel;
    using System.Windows.Forms;

    partial class WebPopupForm {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebPopupForm));
            this.axBrowser = new AxSHDocVw.AxWebBrowser();
            ((System.ComponentModel.ISupportInitialize)(this.axBrowser)).BeginInit();
            this.SuspendLayout();
            // 
            // axBrowser
            // 
            this.axBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axBrowser.Enabled = true;
            this.axBrowser.Location = new System.Drawing.Point(0, 0);
            this.axBrowser.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axBrowser.OcxState")));
            this.axBrowser.Size = new System.Drawing.Size(533, 478);
            this.axBrowser.TabIndex = 0;
            // 
            // WebPopupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(533, 478);
            this.Controls.Add(this.axBrowser);
            this.Name = "WebPopupForm";
            this.Text = "WebPopupForm";
            ((System.ComponentModel.ISupportInitialize)(this.axBrowser)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public AxSHDocVw.AxWebBrowser axBrowser;
    }
}
