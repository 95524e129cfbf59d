using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ixvivel.Common.Interactive
{
    public partial class frmFeedback
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFeedback));
            this.txtMail = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.trackRating = new System.Windows.Forms.TrackBar();
            this.lblName = new System.Windows.Forms.Label();
            this.lblRating = new System.Windows.Forms.Label();
            this.lblMail = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblRatingValue = new System.Windows.Forms.Label();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblDesc = new System.Windows.Forms.Label();
            this.chkNoMail = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnProxy = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.trackRating)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtMail
            // 
            resources.ApplyResources(this.txtMail, "txtMail");
            this.txtMail.Name = "txtMail";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // txtMessage
            // 
            resources.ApplyResources(this.txtMessage, "txtMessage");
            this.txtMessage.Name = "txtMessage";
            // 
            // trackRating
            // 
            resources.ApplyResources(this.trackRating, "trackRating");
            this.trackRating.Name = "trackRating";
            this.trackRating.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackRating.Value = 5;
            this.trackRating.Scroll += new System.EventHandler(this.TrackRatingScroll);
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // lblRating
            // 
            resources.ApplyResources(this.lblRating, "lblRating");
            this.lblRating.Name = "lblRating";
            // 
            // lblMail
            // 
            resources.ApplyResources(this.lblMail, "lblMail");
            this.lblMail.Name = "lblMail";
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            // 
            // lblRatingValue
            // 
            resources.ApplyResources(this.lblRatingValue, "lblRatingValue");
            this.lblRatingValue.Name = "lblRatingValue";
            // 
            // btnSend
            // 
            resources.ApplyResources(this.btnSend, "btnSend");
            this.btnSend.Name = "btnSend";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.BtnSendClick);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // lblDesc
            // 
            resources.ApplyResources(this.lblDesc, "lblDesc");
            this.lblDesc.Name = "lblDesc";
            // 
            // chkNoMail
            // 
            resources.ApplyResources(this.chkNoMail, "chkNoMail");
            this.chkNoMail.Name = "chkNoMail";
            this.chkNoMail.UseVisualStyleBackColor = true;
            this.chkNoMail.CheckedChanged += new System.EventHandler(this.ChkNoMailCheckedChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.btnProxy);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnSend);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnProxy
            // 
            resources.ApplyResources(this.btnProxy, "btnProxy");
            this.btnProxy.Name = "btnProxy";
            this.btnProxy.UseVisualStyleBackColor = true;
            this.btnProxy.Click += new System.EventHandler(this.btnProxy_Click);
            // 
            // frmFeedback
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.chkNoMail);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblRatingValue);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblMail);
            this.Controls.Add(this.lblRating);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.trackRating);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.txtMail);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFeedback";
            ((System.ComponentModel.ISupportInitialize)(this.trackRating)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Variables

        private IContainer components;
        private TextBox txtMail;
        private TextBox txtName;
        private TextBox txtMessage;
        private TrackBar trackRating;
        private Label lblName;
        private Label lblRating;
        private Label lblMail;
        private Label lblMessage;
        private Label lblRatingValue;
        private Button btnSend;
        private Button btnCancel;
        private Label lblStatus;
        private Label lblDesc;
        private CheckBox chkNoMail;
        private Panel panel1;
        private Button btnProxy;

        #endregion
    }
}
