/*
 * Credential subclass that gives each new instance a PuttyCredentials object as its
 * BinaryCredentials and reports a fixed type Guid.
 */
using Ixvivel.RdpManager.Interface.DbObjects;
using System;

namespace Ixvivel.RdpManager.Protocol.Putty
{
    [Serializable]
    public class PuttyCredential : CredentialBase
    {
        public PuttyCredential()
        {
            this.BinaryCredentials = new PuttyCredentials();
        }

        public override Guid CredentialType
        {
            get
            {
                // Same Guid as SshSettingsBase.SettingType.
                return new Guid("{4CB65FA2-506E-4E3F-93E5-AB7A16F79397}");
            }
        }
    }
}
