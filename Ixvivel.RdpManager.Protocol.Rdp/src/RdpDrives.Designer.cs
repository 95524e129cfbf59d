using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ixvivel.RdpManager.Protocol.Rdp
{
	partial class RdpDrives
	{
		private IContainer components;
		private GroupBox grpDrives;
		private CheckedListBox chkListLocalDr;
		private CheckBox chkAllDrives;
		private Button btnOk;

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(RdpDrives));
			grpDrives = new GroupBox();
			chkListLocalDr = new CheckedListBox();
			chkAllDrives = new CheckBox();
			btnOk = new Button();
			grpDrives.SuspendLayout();
			SuspendLayout();
			// 
			// grpDrives
			// 
			resources.ApplyResources(grpDrives, "grpDrives");
			grpDrives.Controls.Add(chkListLocalDr);
			grpDrives.Controls.Add(chkAllDrives);
			grpDrives.Name = "grpDrives";
			grpDrives.TabStop = false;
			// 
			// chkListLocalDr
			// 
			resources.ApplyResources(chkListLocalDr, "chkListLocalDr");
			chkListLocalDr.CheckOnClick = true;
			chkListLocalDr.FormattingEnabled = true;
			chkListLocalDr.Name = "chkListLocalDr";
			// 
			// chkAllDrives
			// 
			resources.ApplyResources(chkAllDrives, "chkAllDrives");
			chkAllDrives.Name = "chkAllDrives";
			chkAllDrives.UseVisualStyleBackColor = true;
			chkAllDrives.CheckedChanged += new EventHandler(ChkAllDrivesCheckedChanged);
			// 
			// btnOk
			// 
			resources.ApplyResources(btnOk, "btnOk");
			btnOk.Name = "btnOk";
			btnOk.UseVisualStyleBackColor = true;
			btnOk.Click += new EventHandler(BtnOkClick);
			// 
			// RdpDrives
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(btnOk);
			Controls.Add(grpDrives);
			Name = "RdpDrives";
			grpDrives.ResumeLayout(false);
			grpDrives.PerformLayout();
			ResumeLayout(false);
		}
	}
}
