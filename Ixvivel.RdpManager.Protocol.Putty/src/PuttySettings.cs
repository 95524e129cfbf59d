using System;
using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.Protocol.Putty
{
    /// <summary>
    /// The binary settings SshSettingsBase stores. No code reads or sets a PuTTY option (there is
    /// no SSH panel or view), so it holds none.
    /// </summary>
    [Serializable]
    public class PuttySettings : BinarySettingsBase
    {
    }
}
