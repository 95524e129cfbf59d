using System.ComponentModel;
using System.Windows.Forms;

namespace Ixvivel.Common.Interactive
{
    public partial class frmAbout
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbout));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.comp_box = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.linkLabel_web = new System.Windows.Forms.LinkLabel();
            this.linkLabel_mail = new System.Windows.Forms.LinkLabel();
            this.label_version = new System.Windows.Forms.Label();
            this.label_copy = new System.Windows.Forms.Label();
            this.picture = new System.Windows.Forms.PictureBox();
            this.grpOther = new System.Windows.Forms.GroupBox();
            this.comboOther = new System.Windows.Forms.ListBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picture)).BeginInit();
            this.grpOther.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // comp_box
            // 
            resources.ApplyResources(this.comp_box, "comp_box");
            this.comp_box.FormattingEnabled = true;
            this.comp_box.Name = "comp_box";
            this.comp_box.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.CompBoxMouseDoubleClick);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.comp_box);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // linkLabel_web
            // 
            resources.ApplyResources(this.linkLabel_web, "linkLabel_web");
            this.linkLabel_web.Name = "linkLabel_web";
            this.linkLabel_web.TabStop = true;
            this.linkLabel_web.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelWebLinkClicked);
            // 
            // linkLabel_mail
            // 
            resources.ApplyResources(this.linkLabel_mail, "linkLabel_mail");
            this.linkLabel_mail.Name = "linkLabel_mail";
            this.linkLabel_mail.TabStop = true;
            this.linkLabel_mail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelMailLinkClicked);
            // 
            // label_version
            // 
            resources.ApplyResources(this.label_version, "label_version");
            this.label_version.Name = "label_version";
            // 
            // label_copy
            // 
            resources.ApplyResources(this.label_copy, "label_copy");
            this.label_copy.Name = "label_copy";
            // 
            // picture
            // 
            resources.ApplyResources(this.picture, "picture");
            this.picture.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picture.Name = "picture";
            this.picture.TabStop = false;
            // 
            // grpOther
            // 
            resources.ApplyResources(this.grpOther, "grpOther");
            this.grpOther.Controls.Add(this.comboOther);
            this.grpOther.Name = "grpOther";
            this.grpOther.TabStop = false;
            // 
            // comboOther
            // 
            resources.ApplyResources(this.comboOther, "comboOther");
            this.comboOther.FormattingEnabled = true;
            this.comboOther.Name = "comboOther";
            // 
            // frmAbout
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpOther);
            this.Controls.Add(this.picture);
            this.Controls.Add(this.label_copy);
            this.Controls.Add(this.label_version);
            this.Controls.Add(this.linkLabel_mail);
            this.Controls.Add(this.linkLabel_web);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmAbout";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picture)).EndInit();
            this.grpOther.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Variables

        private IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label6;
        private ListBox comp_box;
        private GroupBox groupBox1;
        private LinkLabel linkLabel_web;
        private LinkLabel linkLabel_mail;
        private Label label_version;
        private Label label_copy;
        private PictureBox picture;
        private GroupBox grpOther;
        private ListBox comboOther;
        #endregion
    }
}
