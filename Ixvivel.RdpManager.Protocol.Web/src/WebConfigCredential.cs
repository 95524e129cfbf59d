/*
 * Credential editor for web connections: InitOnce makes sure a credential and its WebCredential
 * exist, binds the user name and the AutoEnter, UserId and PassId fields to the controls, and
 * loads the password and authentication mode by hand. GetCredentialObj later copies those two
 * values back and attaches the WebCredential to the credential it returns. InitOnce must run
 * before GetCredentialObj, which otherwise finds _webCredential null.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Ixvivel.RdpManager.Interface;
using Ixvivel.RdpManager.Interface.ConfigBase;
using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.Protocol.Web {
  public partial class WebConfigCredential : UcCredentialBase {
    /// <summary>
    /// Extra web fields shared by InitOnce and GetCredentialObj; when InitOnce has to create it, it
    /// is attached to CurrentCredentials only when GetCredentialObj runs.
    /// </summary>
    private WebCredential _webCredential;

    public WebConfigCredential() {
      this.InitializeComponent();
    }

    public override Guid ConnectionType => new Guid("8FC21DE3-EA31-4125-97F7-E191BA32EE9B");

    public override CredentialBase GetCredentialObj()
    {
      this.CurrentCredentials.Password = this.txtPassword.Password;
      this._webCredential.AuthenticationMode =
        (AuthenticationModes) this.cmbAuthMode.SelectedItem;
      this.CurrentCredentials.BinaryCredentials = this._webCredential;
      return this.CurrentCredentials;
    }

    public override void InitOnVisible() {
    }

    public override void InitOnce()
    {
      if (this.CurrentCredentials == null)
      {
        this.CurrentCredentials = new WebCredentialBase();
      }
      this._webCredential = this.CurrentCredentials.BinaryCredentials as WebCredential;
      if (this._webCredential == null)
      {
        this._webCredential = new WebCredential();
      }
      this.cmbAuthMode.DataSource = Enum.GetValues(typeof (AuthenticationModes));
      // Clearing first lets InitOnce run again without binding the same property twice, which
      // WinForms rejects.
      this.txtUser.DataBindings.Clear();
      this.txtUser.DataBindings.Add("Text", CurrentCredentials, "Username");
      this.chkAutoEnter.DataBindings.Clear();
      this.chkAutoEnter.DataBindings.Add("Checked", this._webCredential, "AutoEnter");
      this.txtUserId.DataBindings.Clear();
      this.txtUserId.DataBindings.Add("Text", this._webCredential, "UserId");
      this.txtPassId.DataBindings.Clear();
      this.txtPassId.DataBindings.Add("Text", this._webCredential, "PassId");
      this.txtPassword.Password = this.CurrentCredentials.Password;
      this.cmbAuthMode.SelectedItem = this._webCredential.AuthenticationMode;
    }

    private void lblIdHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      Process.Start("http://help.example/htmlid");
    }
  }
}
