/*
 * Marks credentials of the external-application kind with the same fixed type Guid as its
 * connection.
 */
using Ixvivel.RdpManager.Interface.DbObjects;
using System;

namespace Ixvivel.RdpManager.Protocol.ExternalApp
{
    [Serializable]
    public class ExtAppCredential : CredentialBase
    {
        public override Guid CredentialType => new Guid("{ACC5553A-3334-40FF-AD95-1AE7D4F931A5}");
    }
}
