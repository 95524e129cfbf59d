/*
 * Handler signature pairing a changed credential with its EventAction.
 */
using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.Interface.AppObjects
{
    #region Delegates

    public delegate void CredentialEvent(CredentialBase credInfo, EventAction action);

    #endregion
}
