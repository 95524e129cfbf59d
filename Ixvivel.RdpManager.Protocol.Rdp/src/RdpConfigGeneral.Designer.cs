namespace Ixvivel.RdpManager.Protocol.Rdp
{
  partial class RdpConfigGeneral
  {
    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private bool newCon;

    /// <summary>
    /// Bereinigung aller verwendeten Ressourcen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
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
      var resources = new System.ComponentModel.ComponentResourceManager(typeof (RdpConfigGeneral));
      this.lblConName = new System.Windows.Forms.Label();
      this.lblConTarget = new System.Windows.Forms.Label();
      this.txtConName = new System.Windows.Forms.TextBox();
      this.txtConTarget = new System.Windows.Forms.TextBox();
      this.chkHyperVHost = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.SuspendLayout();
      // 
      // lblConName
      // 
      resources.ApplyResources(this.lblConName, "lblConName");
      this.lblConName.Name = "lblConName";
      // 
      // lblConTarget
      // 
      resources.ApplyResources(this.lblConTarget, "lblConTarget");
      this.lblConTarget.Name = "lblConTarget";
      // 
      // txtConName
      // 
      resources.ApplyResources(this.txtConName, "txtConName");
      this.txtConName.Name = "txtConName";
      this.txtConName.TextChanged += new System.EventHandler(this.TxtConNameTextChanged);
      // 
      // txtConTarget
      // 
      resources.ApplyResources(this.txtConTarget, "txtConTarget");
      this.txtConTarget.Name = "txtConTarget";
      this.txtConTarget.TextChanged += new System.EventHandler(this.TxtServerTextChanged);
      this.txtConTarget.Enter += new System.EventHandler(this.TxtServerEnter);
      // 
      // chkHyperVHost
      // 
      resources.ApplyResources(this.chkHyperVHost, "chkHyperVHost");
      this.chkHyperVHost.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.chkHyperVHost.Name = "chkHyperVHost";
      this.chkHyperVHost.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // RdpConfigGeneral
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.chkHyperVHost);
      this.Controls.Add(this.txtConTarget);
      this.Controls.Add(this.txtConName);
      this.Controls.Add(this.lblConTarget);
      this.Controls.Add(this.lblConName);
      this.Name = "RdpConfigGeneral";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private bool _conTargetFocus;
    private System.Windows.Forms.Label lblConName;
    private System.Windows.Forms.Label lblConTarget;
    private System.Windows.Forms.TextBox txtConName;
    private DevComponents.DotNetBar.Controls.CheckBoxX chkHyperVHost;
    private System.Windows.Forms.TextBox txtConTarget;
  }
}
