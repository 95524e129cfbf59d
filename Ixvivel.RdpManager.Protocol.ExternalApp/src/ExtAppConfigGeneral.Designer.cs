using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixvivel.RdpManager.Interface.ConfigBase;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using Mui = Ixvivel.RdpManager.Resources.Mui;

namespace Ixvivel.RdpManager.Protocol.ExternalApp
{
	public class ExtAppConfigGeneral : UcGeneralBase
	{
		#region Designer code

		private System.ComponentModel.IContainer components = null;
		private TextBox txtConName;
		private TextBox txtConTarget;
		private Label lblName;
		private Label lblTarget;

        public ExtAppConfigGeneral()
		{
			ConnectionName = Mui.Protocol.extAppStrProtocolName;
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();
		}

	    public override Guid ConnectionType => new Guid("ACC5553A-3334-40FF-AD95-1AE7D4F931A5");

		public override IconBase GetDefaultIcon()
		{
			return new IconBase { Id = new Guid("{ACC5553A-3334-40FF-AD95-1AE7D4F931A5}"), Value = Images.application_form };
		}

		public override ConnectionBase GetConnectionObj()
		{
			return _currentConnection;
		}

		public override void InitOnce()
		{
			if(_currentConnection == null)
				_currentConnection = new ExtAppConnection();

			this.txtConTarget.DataBindings.Clear();
			this.txtConTarget.DataBindings.Add("Text", _currentConnection, "Target");
			this.txtConName.DataBindings.Clear();
			this.txtConName.DataBindings.Add("Text", _currentConnection, "Name");
		}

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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtAppConfigGeneral));
        this.txtConName = new System.Windows.Forms.TextBox();
        this.txtConTarget = new System.Windows.Forms.TextBox();
        this.lblName = new System.Windows.Forms.Label();
        this.lblTarget = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // txtConName
        // 
        resources.ApplyResources(this.txtConName, "txtConName");
        this.txtConName.Name = "txtConName";
        // 
        // txtConTarget
        // 
        resources.ApplyResources(this.txtConTarget, "txtConTarget");
        this.txtConTarget.Name = "txtConTarget";
        // 
        // lblName
        // 
        resources.ApplyResources(this.lblName, "lblName");
        this.lblName.Name = "lblName";
        // 
        // lblTarget
        // 
        resources.ApplyResources(this.lblTarget, "lblTarget");
        this.lblTarget.Name = "lblTarget";
        // 
        // ExtAppConfigGeneral
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        this.Controls.Add(this.lblTarget);
        this.Controls.Add(this.lblName);
        this.Controls.Add(this.txtConTarget);
        this.Controls.Add(this.txtConName);
        this.MinimumSize = new System.Drawing.Size(450, 98);
        this.Name = "ExtAppConfigGeneral";
        resources.ApplyResources(this, "$this");
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    #endregion
  }
}
