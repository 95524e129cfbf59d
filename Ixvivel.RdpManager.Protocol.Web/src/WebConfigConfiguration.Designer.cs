namespace Ixvivel.RdpManager.Protocol.Web {
  partial class WebConfigConfiguration {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Holds only a fixed label, because this connection type has no settings to edit.
    /// </summary>
    private void InitializeComponent() {
      this.lblNoConfig = new DevComponents.DotNetBar.LabelX();
      this.SuspendLayout();
      this.lblNoConfig.AutoSize = true;
      this.lblNoConfig.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblNoConfig.Location = new System.Drawing.Point(40, 18);
      this.lblNoConfig.Name = "lblNoConfig";
      this.lblNoConfig.Size = new System.Drawing.Size(271, 15);
      this.lblNoConfig.TabIndex = 2;
      this.lblNoConfig.Text = "Für dieses Protokoll sind keine Einstellungen verfügbar";
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.lblNoConfig);
      this.MinimumSize = new System.Drawing.Size(350, 50);
      this.Name = "WebConfigConfiguration";
      this.Size = new System.Drawing.Size(350, 50);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #region Steuerelement

    private DevComponents.DotNetBar.LabelX lblNoConfig;
    #endregion
  }
}
