using System;
using System.Windows.Forms;
using Ixvivel.Common.FormsEx;
using Ixvivel.Common.Mui;

namespace Ixvivel.Common.Interactive
{
    /// <summary>
    /// Asks for the proxy the report and feedback dialogs send through. The caller fills the
    /// properties, and reads them back when ShowDialog returns OK.
    /// </summary>
    public class frmProxy : Form
    {
        #region Construction

        public frmProxy()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        public string ProxyServer
        {
            get { return txtServer.Text; }
            set { txtServer.Text = value; }
        }

        public int ProxyPort
        {
            // DecimalPlaces stays at 0, so the cast loses nothing.
            get { return (int)numPort.Value; }
            // A value outside 0 to 65535 makes NumericUpDown throw ArgumentOutOfRangeException.
            set { numPort.Value = value; }
        }

        public string ProxyUser
        {
            get { return txtUser.Text; }
            set { txtUser.Text = value; }
        }

        public string ProxyPassword
        {
            get { return txtPassword.Text; }
            set { txtPassword.Text = value; }
        }

        public bool AutoConfig
        {
            get { return chkAuto.Checked; }
            // A change of Checked raises CheckedChanged, which enables or disables the server and
            // port fields.
            set { chkAuto.Checked = value; }
        }

        #endregion

        #region Layout

        private CheckBox chkAuto;
        private TextBox txtServer;
        private NumericUpDown numPort;
        private TextBox txtUser;
        private TextBox txtPassword;

        private void InitializeComponent()
        {
            DialogLayout.InitDialog(this, Lang.strProxySettings, 320, 260);
            chkAuto = new CheckBox { Text = Lang.strProxyAuto, AutoSize = true, Location = new System.Drawing.Point(12, 12) };
            chkAuto.CheckedChanged += ChkAutoCheckedChanged;
            Controls.Add(chkAuto);
            txtServer = DialogLayout.AddField(this, Lang.strProxyServer, new TextBox(), 40);
            numPort = DialogLayout.AddField(this, Lang.strProxyPort, new NumericUpDown { Maximum = 65535 }, 82);
            txtUser = DialogLayout.AddField(this, Lang.strUserName, new TextBox(), 124);
            txtPassword = DialogLayout.AddField(this, Lang.strPassword, new TextBox { UseSystemPasswordChar = true }, 166);
            var btnOk = DialogLayout.NewButton(Lang.btnOk, DialogResult.OK);
            var btnCancel = DialogLayout.NewButton(Lang.btnCancel, DialogResult.Cancel);
            DialogLayout.AddButtons(this, btnOk, btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void ChkAutoCheckedChanged(object sender, EventArgs e)
        {
            // The server and port count only for a manual proxy.
            txtServer.Enabled = !chkAuto.Checked;
            numPort.Enabled = !chkAuto.Checked;
        }

        #endregion
    }
}
