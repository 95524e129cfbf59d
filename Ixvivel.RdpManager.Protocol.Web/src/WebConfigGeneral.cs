/*
 * Editor page for a web connection's name and target address. The constructor sets the caption
 * from the protocol name and builds two text boxes. InitOnce creates a WebConnection if none is
 * held yet and data-binds the boxes to its Name and Target, so edits go straight into the object
 * that GetConnectionObj returns.
 */
using System;
using System.Windows.Forms;
using Ixvivel.RdpManager.Interface.ConfigBase;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using Mui = Ixvivel.RdpManager.Resources.Mui;

namespace Ixvivel.RdpManager.Protocol.Web
{
    /// <summary>
    /// General page of a web connection: its name and the address it opens.
    /// </summary>
    public class WebConfigGeneral : UcGeneralBase
    {
        private TextBox txtConName;
        private TextBox txtConTarget;
        private Label lblName;
        private Label lblTarget;

        public WebConfigGeneral()
        {
            ConnectionName = Mui.Protocol.webStrProtocolName;
            InitializeComponent();
        }

        /// <summary>
        /// The same GUID as the default icon's Id, WebConnection.ConnectionType and
        /// WebSettingsBase.SettingType.
        /// </summary>
        public override Guid ConnectionType => new Guid("8FC21DE3-EA31-4125-97F7-E191BA32EE9B");

        public override IconBase GetDefaultIcon()
        {
            return new IconBase { Id = new Guid("{8FC21DE3-EA31-4125-97F7-E191BA32EE9B}"), Value = Images.webConnection };
        }

        public override ConnectionBase GetConnectionObj()
        {
            // Returns the bound object itself, not a copy, so it reflects every edit made in the
            // text boxes.
            return _currentConnection;
        }

        public override void InitOnce()
        {
            if (_currentConnection == null)
                _currentConnection = new WebConnection();

            // Binding "Text" a second time on a control that already has that binding throws, so
            // the bindings are cleared before each re-add.
            txtConTarget.DataBindings.Clear();
            txtConTarget.DataBindings.Add("Text", _currentConnection, "Target");
            txtConName.DataBindings.Clear();
            txtConName.DataBindings.Add("Text", _currentConnection, "Name");
        }

        private void InitializeComponent()
        {
            this.txtConName = new System.Windows.Forms.TextBox();
            this.txtConTarget = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblTarget = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(10, 13);
            this.lblName.Name = "lblName";
            this.lblName.Text = Mui.MainLng.columnHeadName;
            // 
            // txtConName
            // 
            this.txtConName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtConName.Location = new System.Drawing.Point(100, 10);
            this.txtConName.Name = "txtConName";
            this.txtConName.Size = new System.Drawing.Size(340, 20);
            this.txtConName.TabIndex = 0;
            // 
            // lblTarget
            // 
            this.lblTarget.AutoSize = true;
            this.lblTarget.Location = new System.Drawing.Point(10, 43);
            this.lblTarget.Name = "lblTarget";
            this.lblTarget.Text = Mui.MainLng.columnHeadTarget;
            // 
            // txtConTarget
            // 
            this.txtConTarget.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtConTarget.Location = new System.Drawing.Point(100, 40);
            this.txtConTarget.Name = "txtConTarget";
            this.txtConTarget.Size = new System.Drawing.Size(340, 20);
            this.txtConTarget.TabIndex = 1;
            // 
            // WebConfigGeneral
            // 
            this.Controls.Add(this.lblTarget);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtConTarget);
            this.Controls.Add(this.txtConName);
            this.MinimumSize = new System.Drawing.Size(450, 70);
            this.Name = "WebConfigGeneral";
            this.Size = new System.Drawing.Size(450, 70);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
