/*
 * Edits the proxy settings kept in Manager's ProxyUri and ProxyCredentials. Checking the
 * manual-proxy radio button creates placeholder values where none exist, binds the four text boxes
 * to them and enables the boxes. Unchecking it sets ProxyUri to null and disables them.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace Ixvivel.Common.ErrorManager
{
	internal partial class frmSettings : Form
	{
		public frmSettings()
		{
			InitializeComponent();
			InitForm();
		}

		private void InitForm()
		{
			// Setting this to true raises CheckedChanged, so an existing proxy is bound and its
			// boxes are enabled when the form opens.
			radProxySettings.Checked = Manager.ProxyUri != null;
		}

		private void InitBinding()
		{
			// The handler can run on every toggle, and Windows Forms rejects a second binding to
			// the same Text property, so old bindings are cleared first.
			txtProxyServer.DataBindings.Clear();
			txtProxyServer.DataBindings.Add("Text", Manager.ProxyUri, "AbsoluteUri");

			txtProxyPort.DataBindings.Clear();
			txtProxyPort.DataBindings.Add("Text", Manager.ProxyUri, "Port");

			txtProxyUser.DataBindings.Clear();
			txtProxyUser.DataBindings.Add("Text", Manager.ProxyCredentials, "UserName");

			txtProxyPasssword.DataBindings.Clear();
			txtProxyPasssword.DataBindings.Add("Text", Manager.ProxyCredentials, "Password");
		}

		private void BtnCloseClick(object sender, EventArgs e)
		{
			this.Close();
		}

		private void RadProxySettingsCheckedChanged(object sender, EventArgs e)
		{
			if (radProxySettings.Checked)
			{
				if (Manager.ProxyUri == null)
				{
					// Gives the bindings an object to bind to until a real address is entered.
					Manager.ProxyUri = new Uri("http://0.0.0.0");
				}
				if (Manager.ProxyCredentials == null)
				{
					Manager.ProxyCredentials = new NetworkCredential();
				}
				this.InitBinding();
			}
			else
			{
				// Only the URI is cleared, so the credentials stay and come back when the option
				// is checked again.
				Manager.ProxyUri = null;
			}
			this.txtProxyServer.Enabled = this.radProxySettings.Checked;
			this.txtProxyPort.Enabled = this.radProxySettings.Checked;
			this.txtProxyUser.Enabled = this.radProxySettings.Checked;
			this.txtProxyPasssword.Enabled = this.radProxySettings.Checked;
		}
	}
}
