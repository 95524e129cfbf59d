/*
 * Prompts for the application password and closes with OK only when
 * ApplicationController.CheckAppPw accepts the text. A wrong entry makes the form 28 pixels taller
 * to show an error row and selects the typed text. Any close with a Cancel result asks the user to
 * confirm, and answering No keeps the prompt open. When shown, the window is forced to the
 * foreground.
 */
#region Usings

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixvivel.Common.FormsEx;
using Ixvivel.Common.SystemEx;
using Ixvivel.RdpManager.Components;
using Ixvivel.RdpManager.Controller;
using Ixvivel.RdpManager.Resources;
using Ixvivel.RdpManager.Resources.Mui;

#endregion

namespace Ixvivel.RdpManager.Forms
{
    public class frmPassword : FormBase
    {
        #region Private Fields

        private readonly ApplicationController _appObj = ApplicationController.AppCtrl;

        private IContainer components;
        private TextBox txtAppPw;
        private Label lblPwText;
        private Button btnOk;
        private Button btnCancel;
        private Label lblError;
        private PictureBox picError;

        #endregion Private Fields

        #region Public Constructors

        public frmPassword()
        {
            InitializeComponent();
            InitDesign();
        }

        #endregion Public Constructors

        #region Private Methods

        private void InitDesign()
        {
            btnOk.Image = Images.accept;
            btnCancel.Image = Images.cancel;
            Icon = Icons.key;

            picError.Image = Images.logError;
            lblError.Text = MainLng.msgBoxAppPwBody;
            lblError.Visible = false;
            picError.Visible = false;
            // This compact height hides the error row; ShowError raises it from 122 to 150.
            Size = new Size(298, 122);
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            if (_appObj.CheckAppPw(txtAppPw.Text))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
                ShowError();
        }

        private void ShowError()
        {
            Size = new Size(298, 150);
            lblError.Visible = true;
            picError.Visible = true;
            txtAppPw.Select();
            // Selecting all of the text lets the next attempt replace the wrong entry.
            txtAppPw.SelectAll();
        }

        /// <summary>
        /// A Cancel result comes from the Cancel button or from closing the window. A successful OK
        /// sets OK first, so it never triggers this prompt.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (DialogResult == DialogResult.Cancel &&
                MessageBoxEx.Show(this, MainLng.msgBoxCloseWarningMsg, MainLng.msgBoxCloseWarningTitle,
                    MainLng.msgBoxCloseWarningBody,
                    MessageBoxButtons.YesNo, MessageBoxExIcon.None) == DialogResult.No)
                e.Cancel = true;

            base.OnClosing(e);
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form starts the close, which runs OnClosing.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Hides the base method, so BringToFront runs only when the call is made through a
        /// frmPassword reference.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            BringToFront();
            return base.ShowDialog();
        }

        private void frmPassword_Shown(object sender, EventArgs e)
        {
            // Uses the native window handle to take the foreground.
            OperatingSystemEx.SetForeground(Handle);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmPassword));
            txtAppPw = new TextBox();
            lblPwText = new Label();
            btnOk = new Button();
            btnCancel = new Button();
            lblError = new Label();
            picError = new PictureBox();
            ((ISupportInitialize)picError).BeginInit();
            SuspendLayout();
            // 
            // txtAppPw
            // 
            resources.ApplyResources(txtAppPw, "txtAppPw");
            txtAppPw.Name = "txtAppPw";
            txtAppPw.UseSystemPasswordChar = true;
            // 
            // lblPwText
            // 
            resources.ApplyResources(lblPwText, "lblPwText");
            lblPwText.Name = "lblPwText";
            // 
            // btnOk
            // 
            resources.ApplyResources(btnOk, "btnOk");
            btnOk.Name = "btnOk";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += BtnOkClick;
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += BtnCancelClick;
            // 
            // lblError
            // 
            resources.ApplyResources(lblError, "lblError");
            lblError.Name = "lblError";
            // 
            // picError
            // 
            resources.ApplyResources(picError, "picError");
            picError.Name = "picError";
            picError.TabStop = false;
            // 
            // frmPassword
            // 
            AcceptButton = btnOk;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(picError);
            Controls.Add(lblError);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            Controls.Add(lblPwText);
            Controls.Add(txtAppPw);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmPassword";
            Shown += frmPassword_Shown;
            ((ISupportInitialize)picError).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Private Methods
    }
}
