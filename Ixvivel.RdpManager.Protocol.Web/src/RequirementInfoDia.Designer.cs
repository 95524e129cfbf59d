namespace Ixvivel.RdpManager.Protocol.Web {
    partial class RequirementInfoDia {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.picIeVersion = new System.Windows.Forms.PictureBox();
            this.lblIeCompatibility = new System.Windows.Forms.Label();
            this.lblIeVersion = new System.Windows.Forms.Label();
            this.picIeCompatibility = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picIeVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIeCompatibility)).BeginInit();
            this.SuspendLayout();
            // 
            // picIeVersion
            // 
            this.picIeVersion.Location = new System.Drawing.Point(10, 10);
            this.picIeVersion.Name = "picIeVersion";
            this.picIeVersion.Size = new System.Drawing.Size(16, 16);
            this.picIeVersion.TabIndex = 0;
            this.picIeVersion.TabStop = false;
            // 
            // lblIeCompatibility
            // 
            this.lblIeCompatibility.AutoSize = true;
            this.lblIeCompatibility.Location = new System.Drawing.Point(30, 30);
            this.lblIeCompatibility.Name = "lblIeCompatibility";
            this.lblIeCompatibility.Size = new System.Drawing.Size(35, 13);
            this.lblIeCompatibility.TabIndex = 1;
            this.lblIeCompatibility.Text = "label1";
            // 
            // lblIeVersion
            // 
            this.lblIeVersion.AutoSize = true;
            this.lblIeVersion.Location = new System.Drawing.Point(30, 10);
            this.lblIeVersion.Name = "lblIeVersion";
            this.lblIeVersion.Size = new System.Drawing.Size(35, 13);
            this.lblIeVersion.TabIndex = 2;
            this.lblIeVersion.Text = "label2";
            // 
            // picIeCompatibility
            // 
            this.picIeCompatibility.Location = new System.Drawing.Point(10, 30);
            this.picIeCompatibility.Name = "picIeCompatibility";
            this.picIeCompatibility.Size = new System.Drawing.Size(16, 16);
            this.picIeCompatibility.TabIndex = 3;
            this.picIeCompatibility.TabStop = false;
            // 
            // RequirementInfoDia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.picIeCompatibility);
            this.Controls.Add(this.lblIeVersion);
            this.Controls.Add(this.lblIeCompatibility);
            this.Controls.Add(this.picIeVersion);
            this.MinimumSize = new System.Drawing.Size(456, 84);
            this.Name = "RequirementInfoDia";
            this.Size = new System.Drawing.Size(456, 84);
            ((System.ComponentModel.ISupportInitialize)(this.picIeVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIeCompatibility)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox picIeVersion;
        private System.Windows.Forms.Label lblIeCompatibility;
        private System.Windows.Forms.Label lblIeVersion;
        private System.Windows.Forms.PictureBox picIeCompatibility;
    }
}
