/*
 * Keeps one splash form in a static field. ShowSplashScreen creates and paints it once, and
 * SetState writes the status line. HideForm and UnHideForm hide and show the form but keep it.
 * CloseForm disposes the form and clears the field. Each call checks the field first, so a call
 * made before ShowSplashScreen or after CloseForm does nothing, and ShowSplashScreen after
 * CloseForm builds a new form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixvivel.RdpManager.Resources;

namespace Ixvivel.RdpManager.Forms
{
    /// <summary>
    /// Start-up splash screen. It lives on the starting thread, before the message loop runs, so
    /// each state change paints it at once. Every static call is safe when the splash was never
    /// shown or is already closed.
    /// </summary>
    public class frmSplash2018 : Form
    {
        private static frmSplash2018 _splash;

        private IContainer components;
        private Label lblTitle;
        private Label lblVersion;
        private Label lblState;
        private PictureBox picIcon;

        public frmSplash2018()
        {
            InitializeComponent();
            lblTitle.Text = Consts.strAppTitle;
            lblVersion.Text = Application.ProductVersion;
            picIcon.Image = Icons.rdpManager_Icon.ToBitmap();
        }

        public static void ShowSplashScreen()
        {
            if (_splash != null)
                return;

            _splash = new frmSplash2018();
            _splash.Show();
            // Refresh paints the form now instead of waiting for queued paint messages.
            _splash.Refresh();
        }

        public static void SetState(string state)
        {
            if (_splash == null)
                return;

            _splash.lblState.Text = state;
            _splash.Refresh();
            // DoEvents then handles the pending window messages, so the new state shows before the
            // start-up work continues.
            Application.DoEvents();
        }

        public static void CloseForm()
        {
            if (_splash == null)
                return;

            _splash.Close();
            _splash.Dispose();
            // Clearing the field makes later calls treat the splash as gone, and it lets
            // ShowSplashScreen create a new one.
            _splash = null;
        }

        public static void HideForm()
        {
            if (_splash != null)
                _splash.Hide();
        }

        public static void UnHideForm()
        {
            if (_splash == null)
                return;

            _splash.Show();
            _splash.Refresh();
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
            components = new Container();
            lblTitle = new Label();
            lblVersion = new Label();
            lblState = new Label();
            picIcon = new PictureBox();
            ((ISupportInitialize)picIcon).BeginInit();
            SuspendLayout();
            // 
            // picIcon
            // 
            picIcon.Location = new Point(20, 24);
            picIcon.Name = "picIcon";
            picIcon.Size = new Size(48, 48);
            picIcon.SizeMode = PictureBoxSizeMode.Zoom;
            picIcon.TabIndex = 0;
            picIcon.TabStop = false;
            // 
            // lblTitle
            // 
            lblTitle.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTitle.Location = new Point(80, 24);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(300, 32);
            lblTitle.TabIndex = 1;
            // 
            // lblVersion
            // 
            lblVersion.Location = new Point(82, 58);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new Size(298, 16);
            lblVersion.TabIndex = 2;
            // 
            // lblState
            // 
            lblState.Location = new Point(20, 108);
            lblState.Name = "lblState";
            lblState.Size = new Size(360, 16);
            lblState.TabIndex = 3;
            // 
            // frmSplash2018
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(400, 140);
            Controls.Add(picIcon);
            Controls.Add(lblTitle);
            Controls.Add(lblVersion);
            Controls.Add(lblState);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            Name = "frmSplash2018";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ((ISupportInitialize)picIcon).EndInit();
            ResumeLayout(false);
        }
    }
}
