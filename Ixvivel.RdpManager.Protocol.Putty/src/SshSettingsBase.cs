/*
 * Settings subclass that gives each new instance a PuttySettings object as its BinarySettings and
 * reports a fixed type Guid.
 */
using System;
using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.Protocol.Putty
{
    [Serializable]
    public class SshSettingsBase : SettingsBase
    {
        public SshSettingsBase()
        {
            this.BinarySettings = new PuttySettings();
        }

        public override Guid SettingType
        {
            get
            {
                // Matches PuttyCredential.CredentialType and is parsed anew on every get.
                return new Guid("{4CB65FA2-506E-4E3F-93E5-AB7A16F79397}");
            }
        }
    }

}
