using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ixvivel.Common.ErrorManager
{
    partial class frmSend
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSend));
			this.prgSend = new System.Windows.Forms.ProgressBar();
			this.lblCurrentAction = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// prgSend
			// 
			resources.ApplyResources(this.prgSend, "prgSend");
			this.prgSend.Name = "prgSend";
			this.prgSend.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			// 
			// lblCurrentAction
			// 
			resources.ApplyResources(this.lblCurrentAction, "lblCurrentAction");
			this.lblCurrentAction.Name = "lblCurrentAction";
			// 
			// frmSend
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.lblCurrentAction);
			this.Controls.Add(this.prgSend);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSend";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

		private ProgressBar prgSend;
		private Label lblCurrentAction;
    }
}
