/*
 * Marks a serializable RDP credential kind by a fixed type GUID, the same value
 * RdpSettingsBase.SettingType returns.
 */
using System;
using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.Protocol.Rdp
{
    [Serializable]
    public class RdpCredential: CredentialBase
    {
        public override Guid CredentialType
        {
            get { return new Guid("{604B598C-A359-4cd0-81FD-96298ABB962D}"); }
        }
    }
}
