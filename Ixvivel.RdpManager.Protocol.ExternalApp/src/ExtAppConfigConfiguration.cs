using System;
using Ixvivel.RdpManager.Interface.ConfigBase;

namespace Ixvivel.RdpManager.Protocol.ExternalApp
{
	/// <summary>
	/// Configuration panel for this connection type; it holds only a label saying no settings are
	/// available.
	/// </summary>
	public class ExtAppConfigConfiguration : UcConfigurationBase
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.LabelX lblNoConfig;

		public override Guid ConnectionType
		{
			get
			{
				// Must equal the Guid returned by the credential, general and setting panels, so
				// all four panels belong to the same connection type.
				return new Guid("{ACC5553A-3334-40FF-AD95-1AE7D4F931A5}");
			}
		}

		public ExtAppConfigConfiguration()
		{
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();
		}

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblNoConfig = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // lblNoConfig
            // 
            this.lblNoConfig.AutoSize = true;
            // 
            // 
            // 
            this.lblNoConfig.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNoConfig.Location = new System.Drawing.Point(13, 18);
            this.lblNoConfig.Name = "lblNoConfig";
            this.lblNoConfig.Size = new System.Drawing.Size(271, 15);
            this.lblNoConfig.TabIndex = 1;
            this.lblNoConfig.Text = "Für dieses Protokoll sind keine Einstellungen verfügbar";
            // 
            // ExtAppConfigConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblNoConfig);
            this.MinimumSize = new System.Drawing.Size(350, 50);
            this.Name = "ExtAppConfigConfiguration";
            this.Size = new System.Drawing.Size(350, 50);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion
    }
}
