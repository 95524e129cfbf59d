/*
 * Handler signature pairing a key sequence with its EventAction.
 */
using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.Interface.AppObjects
{
    #region Delegates

    public delegate void KeySequenceEvent(KeySequence sequenceInfo, EventAction action);

    #endregion
}
