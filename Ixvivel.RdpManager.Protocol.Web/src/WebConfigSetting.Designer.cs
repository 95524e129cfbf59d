namespace Ixvivel.RdpManager.Protocol.Web {
    partial class WebConfigSetting {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebConfigSetting));
            this.chkUseChromium = new System.Windows.Forms.CheckBox();
            this.cmbWindowMode = new System.Windows.Forms.ComboBox();
            this.lblWindowMode = new System.Windows.Forms.Label();
            this.cmbPopupMode = new System.Windows.Forms.ComboBox();
            this.lblPopupMode = new System.Windows.Forms.Label();
            this.chkIgnoreSsl = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chkUseChromium
            // 
            resources.ApplyResources(this.chkUseChromium, "chkUseChromium");
            this.chkUseChromium.Name = "chkUseChromium";
            this.chkUseChromium.UseVisualStyleBackColor = true;
            this.chkUseChromium.CheckedChanged += new System.EventHandler(this.chkUseChromium_CheckedChanged);
            // 
            // cmbWindowMode
            // 
            resources.ApplyResources(this.cmbWindowMode, "cmbWindowMode");
            this.cmbWindowMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWindowMode.FormattingEnabled = true;
            this.cmbWindowMode.Name = "cmbWindowMode";
            // 
            // lblWindowMode
            // 
            resources.ApplyResources(this.lblWindowMode, "lblWindowMode");
            this.lblWindowMode.Name = "lblWindowMode";
            // 
            // cmbPopupMode
            // 
            resources.ApplyResources(this.cmbPopupMode, "cmbPopupMode");
            this.cmbPopupMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPopupMode.FormattingEnabled = true;
            this.cmbPopupMode.Name = "cmbPopupMode";
            // 
            // lblPopupMode
            // 
            resources.ApplyResources(this.lblPopupMode, "lblPopupMode");
            this.lblPopupMode.Name = "lblPopupMode";
            // 
            // chkIgnoreSsl
            // 
            resources.ApplyResources(this.chkIgnoreSsl, "chkIgnoreSsl");
            this.chkIgnoreSsl.Name = "chkIgnoreSsl";
            this.chkIgnoreSsl.UseVisualStyleBackColor = true;
            // 
            // WebConfigSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkIgnoreSsl);
            this.Controls.Add(this.lblPopupMode);
            this.Controls.Add(this.cmbPopupMode);
            this.Controls.Add(this.lblWindowMode);
            this.Controls.Add(this.cmbWindowMode);
            this.Controls.Add(this.chkUseChromium);
            this.Name = "WebConfigSetting";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkUseChromium;
        private System.Windows.Forms.ComboBox cmbWindowMode;
        private System.Windows.Forms.Label lblWindowMode;
        private System.Windows.Forms.ComboBox cmbPopupMode;
        private System.Windows.Forms.Label lblPopupMode;
        private System.Windows.Forms.CheckBox chkIgnoreSsl;
    }
}
