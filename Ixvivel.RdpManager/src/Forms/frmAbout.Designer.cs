using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ixvivel.RdpManager.Forms
{
    partial class frmAbout
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbout));
            this.picRdpMan = new System.Windows.Forms.PictureBox();
            this.lblRdpMan = new System.Windows.Forms.Label();
            this.lblLine = new System.Windows.Forms.Label();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.picDonate = new System.Windows.Forms.PictureBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.linkPd = new System.Windows.Forms.Label();
            this.lblEMail = new System.Windows.Forms.Label();
            this.lblEMailValue = new System.Windows.Forms.Label();
            this.lblLicense = new System.Windows.Forms.Label();
            this.rtfCredits = new Ixvivel.Common.FormsEx.RichTextBoxEx();
            ((System.ComponentModel.ISupportInitialize)(this.picRdpMan)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDonate)).BeginInit();
            this.SuspendLayout();
            // 
            // picRdpMan
            // 
            resources.ApplyResources(this.picRdpMan, "picRdpMan");
            this.picRdpMan.Name = "picRdpMan";
            this.picRdpMan.TabStop = false;
            // 
            // lblRdpMan
            // 
            resources.ApplyResources(this.lblRdpMan, "lblRdpMan");
            this.lblRdpMan.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(137)))), ((int)(((byte)(193)))));
            this.lblRdpMan.Name = "lblRdpMan";
            // 
            // lblLine
            // 
            resources.ApplyResources(this.lblLine, "lblLine");
            this.lblLine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLine.Name = "lblLine";
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.SystemColors.Control;
            this.panelBottom.Controls.Add(this.picDonate);
            this.panelBottom.Controls.Add(this.btnClose);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // picDonate
            // 
            this.picDonate.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.picDonate, "picDonate");
            this.picDonate.Name = "picDonate";
            this.picDonate.TabStop = false;
            this.picDonate.Click += new System.EventHandler(this.picDonate_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblCopyright
            // 
            resources.ApplyResources(this.lblCopyright, "lblCopyright");
            this.lblCopyright.Name = "lblCopyright";
            // 
            // linkPd
            // 
            resources.ApplyResources(this.linkPd, "linkPd");
            this.linkPd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkPd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.linkPd.Name = "linkPd";
            this.linkPd.Click += new System.EventHandler(this.linkPd_Click);
            // 
            // lblEMail
            // 
            resources.ApplyResources(this.lblEMail, "lblEMail");
            this.lblEMail.Name = "lblEMail";
            // 
            // lblEMailValue
            // 
            resources.ApplyResources(this.lblEMailValue, "lblEMailValue");
            this.lblEMailValue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblEMailValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.lblEMailValue.Name = "lblEMailValue";
            this.lblEMailValue.Click += new System.EventHandler(this.lblEMailValue_Click);
            // 
            // lblLicense
            // 
            resources.ApplyResources(this.lblLicense, "lblLicense");
            this.lblLicense.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblLicense.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.lblLicense.Name = "lblLicense";
            this.lblLicense.Click += new System.EventHandler(this.lblLicense_Click);
            // 
            // rtfCredits
            // 
            this.rtfCredits.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.rtfCredits.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.rtfCredits, "rtfCredits");
            this.rtfCredits.Name = "rtfCredits";
            this.rtfCredits.ReadOnly = true;
            this.rtfCredits.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtfCredits_LinkClicked);
            // 
            // frmAbout
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.rtfCredits);
            this.Controls.Add(this.lblLicense);
            this.Controls.Add(this.lblEMailValue);
            this.Controls.Add(this.lblEMail);
            this.Controls.Add(this.linkPd);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.lblLine);
            this.Controls.Add(this.lblRdpMan);
            this.Controls.Add(this.picRdpMan);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            ((System.ComponentModel.ISupportInitialize)(this.picRdpMan)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picDonate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PictureBox picRdpMan;
        private Label lblRdpMan;
        private Label lblLine;
        private Panel panelBottom;
        private Button btnClose;
        private Label lblCopyright;
        private Label linkPd;
        private Label lblEMail;
        private Label lblEMailValue;
        private Label lblLicense;
        private PictureBox picDonate;
        private Common.FormsEx.RichTextBoxEx rtfCredits;
    }
}
