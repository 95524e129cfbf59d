using System;
using System.ComponentModel;
using System.Windows.Forms;

using Mui = Ixvivel.RdpManager.Resources.Mui;

namespace Ixvivel.RdpManager.Forms
{
    partial class frmConnectionConfiguration
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmConnectionConfiguration));
            this.cmbTypes = new ComboBox();
            this.lblConfType = new Label();
            this.grpConfiguration = new GroupBox();
            this.btnClose = new Button();
            this.btnSave = new Button();
            this.SuspendLayout();
            // 
            // cmbTypes
            // 
            resources.ApplyResources(this.cmbTypes, "cmbTypes");
            this.cmbTypes.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTypes.FormattingEnabled = true;
            this.cmbTypes.Name = "cmbTypes";
            this.cmbTypes.SelectedIndexChanged += new System.EventHandler(this.cmbTypes_SelectedIndexChanged);
            // 
            // lblConfType
            // 
            resources.ApplyResources(this.lblConfType, "lblConfType");
            this.lblConfType.Name = "lblConfType";
            // 
            // grpConfiguration
            // 
            resources.ApplyResources(this.grpConfiguration, "grpConfiguration");
            this.grpConfiguration.Name = "grpConfiguration";
            this.grpConfiguration.TabStop = false;
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = DialogResult.OK;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // frmConnectionConfiguration
            // 
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.btnSave;
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.grpConfiguration);
            this.Controls.Add(this.cmbTypes);
            this.Controls.Add(this.lblConfType);
            this.Name = "frmConnectionConfiguration";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ComboBox cmbTypes;
        private Label lblConfType;
        private GroupBox grpConfiguration;
        private Button btnClose;
        private Button btnSave;
    }
}
