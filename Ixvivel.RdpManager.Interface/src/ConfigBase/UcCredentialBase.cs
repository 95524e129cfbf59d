using System;
using System.Windows.Forms;
using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.Interface.ConfigBase
{
    /// <summary>
    /// Credential page of a protocol's connection dialog; direct subclasses are found by
    /// reflection.
    /// </summary>
    public abstract class UcCredentialBase : UserControl
    {
        public abstract Guid ConnectionType { get; }

        public CredentialBase CurrentCredentials { get; set; }

        public abstract CredentialBase GetCredentialObj();

        /// <summary>
        /// Null makes InitOnce start new credentials of the protocol.
        /// </summary>
        public void SetCredentialObj(CredentialBase credInfo)
        {
            CurrentCredentials = credInfo;
        }

        public virtual void InitOnce()
        {
        }

        public virtual void InitOnVisible()
        {
        }
    }
}
