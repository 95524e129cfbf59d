/*
 * Shows a borderless, always-on-top message strip with an icon, centred horizontally at the top
 * edge of the screen, and fades it out and closes it after a given number of milliseconds. The
 * countdown starts only once the form is shown, pauses at full opacity while the mouse is over it,
 * and restarts on leave.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#endregion

namespace Ixvivel.RdpManager.Forms
{
	public class frmTopMsg : Form
	{
		private Timer _timer;

		#region DllImport

		[DllImport("user32")]
		private static extern bool AnimateWindow(IntPtr hwnd, int time, int flags);

		private const int AW_HIDE = 0x10000;
		private const int AW_BLEND = 0x80000;

		#endregion

		private IContainer components;
		private Label lblMessage;
		private PictureBox picIcon;

		public frmTopMsg(string message, int time, Image icon)
		{
			InitializeComponent();

			InitForm(message, time, icon);
		}

		private void InitForm(string msg, int time, Image icon)
		{
			CenterToScreen();
			// Keeps the horizontal centre from CenterToScreen but pins the strip to the top of the
			// screen.
			Location = new Point(Location.X, 0);
			TopMost = true;
			picIcon.Image = icon;

			_timer = new Timer();
			// The time is in milliseconds; a WinForms Timer rejects an interval below 1.
			_timer.Interval = time;
			_timer.Tick += Ticked;

			lblMessage.Text = msg;
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			Opacity = 1.0;
			_timer.Stop();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			Opacity = 0.7;
			// Stop followed by Start begins a fresh full interval rather than resuming.
			_timer.Start();
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			_timer.Start();
		}

		private void Ticked(object sender, EventArgs e)
		{
			// Blocks for about one second while the window fades out, and only then closes.
			AnimateWindow(Handle, 1000, AW_BLEND | AW_HIDE);
			_timer.Stop();
			Close();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			RePaint();
		}

		private void RePaint()
		{
			var p = new GraphicsPath();

			p.StartFigure();
			// Uses 15-pixel corner arcs, so a 614-wide strip has a straight top edge from x=15 to
			// x=599.
			p.AddArc(0, 0, 15, 15, 180, 90);
			p.AddLine(15, 0, Width - 15, 0);
			p.AddArc(Width - 15, 0, 15, 15, 270, 90);
			p.AddLine(Width, 15, Width, Height - 15);
			p.AddArc(Width - 15, Height - 15, 15, 15, 0, 90);
			p.AddLine(Width - 15, Height, 15, Height);
			p.AddArc(0, Height - 15, 15, 15, 90, 90);
			p.CloseFigure();

			Region = new Region(p);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			lblMessage = new Label();
			picIcon = new PictureBox();
			((ISupportInitialize)picIcon).BeginInit();
			SuspendLayout();
			// 
			// lblMessage
			// 
			lblMessage.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblMessage.Location = new Point(34, 9);
			lblMessage.Name = "lblMessage";
			lblMessage.Size = new Size(568, 15);
			lblMessage.TabIndex = 0;
			lblMessage.Text = "...";
			// 
			// picIcon
			// 
			picIcon.Location = new Point(12, 9);
			picIcon.Name = "picIcon";
			picIcon.Size = new Size(16, 16);
			picIcon.TabIndex = 1;
			picIcon.TabStop = false;
			// 
			// frmTopMsg
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.Snow;
			ClientSize = new Size(614, 33);
			Controls.Add(picIcon);
			Controls.Add(lblMessage);
			FormBorderStyle = FormBorderStyle.None;
			Name = "frmTopMsg";
			Opacity = 0.6;
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Text = "frmTopMsg";
			((ISupportInitialize)picIcon).EndInit();
			ResumeLayout(false);
		}
	}
}
