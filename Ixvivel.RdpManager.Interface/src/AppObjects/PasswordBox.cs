using System;
using System.Drawing;
using System.Windows.Forms;
using Ixvivel.RdpManager.Resources;

namespace Ixvivel.RdpManager.Interface.AppObjects
{
    /// <summary>
    /// Masked password field. Its key button shows the password in clear while held down, which
    /// works only while a master password is set (the program clears it when clear display is
    /// disabled).
    /// </summary>
    public class PasswordBox : UserControl
    {
        private static string _masterPassword = string.Empty;

        private readonly TextBox txtPassword;
        private readonly Button btnShow;

        public PasswordBox()
        {
            txtPassword = new TextBox { Dock = DockStyle.Fill, UseSystemPasswordChar = true };
            btnShow = new Button { Dock = DockStyle.Right, Width = 24, Image = Images.key, TabStop = false };
            btnShow.MouseDown += BtnShowMouseDown;
            btnShow.MouseUp += BtnShowMouseUp;

            Controls.Add(txtPassword);
            Controls.Add(btnShow);
            Size = new Size(200, txtPassword.PreferredHeight);
        }

        public static string MasterPassword
        {
            set { _masterPassword = value ?? string.Empty; }
        }

        /// <summary>
        /// Null is shown as an empty field and read back as an empty string.
        /// </summary>
        public string Password
        {
            get { return txtPassword.Text; }
            set { txtPassword.Text = value ?? string.Empty; }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            btnShow.Enabled = !string.IsNullOrEmpty(_masterPassword);
        }

        private void BtnShowMouseDown(object sender, MouseEventArgs e)
        {
            txtPassword.UseSystemPasswordChar = string.IsNullOrEmpty(_masterPassword);
        }

        private void BtnShowMouseUp(object sender, MouseEventArgs e)
        {
            txtPassword.UseSystemPasswordChar = true;
        }
    }
}
