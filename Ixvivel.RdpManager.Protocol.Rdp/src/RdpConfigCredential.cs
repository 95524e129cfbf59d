/*
 * Edits RDP credentials: InitOnce ensures a credential object exists, binds the user and domain
 * boxes to it and copies its password in; GetCredentialObj copies the password back and returns
 * that same object.
 */
using System;
using Ixvivel.RdpManager.Interface.ConfigBase;
using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.Protocol.Rdp
{
    public partial class RdpConfigCredential : UcCredentialBase
    {
        public RdpConfigCredential()
        {
            InitializeComponent();
        }


        public override Guid ConnectionType => new Guid("604B598C-A359-4CD0-81FD-96298ABB962D");


        public override CredentialBase GetCredentialObj()
        {
            // The password box is not data-bound, so edits reach the credential only through this
            // copy.
            CurrentCredentials.Password = txtPassword.Password;
            return CurrentCredentials;
        }

        public override void InitOnVisible()
        {
        }

        public override void InitOnce()
        {
            if (CurrentCredentials == null)
                CurrentCredentials = new RdpCredential();

            // Clearing first avoids binding the same property twice if InitOnce runs again, which
            // WinForms rejects with an exception.
            txtUser.DataBindings.Clear();
            txtUser.DataBindings.Add("Text", CurrentCredentials, "Username");

            txtDomain.DataBindings.Clear();
            txtDomain.DataBindings.Add("Text", CurrentCredentials, "Domain");

            txtPassword.Password = CurrentCredentials.Password;


        }
    }
}
