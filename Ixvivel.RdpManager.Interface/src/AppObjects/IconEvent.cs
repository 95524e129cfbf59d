/*
 * Handler signature pairing an icon with the EventAction applied to it.
 */
using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.Interface.AppObjects
{
    #region Delegates

    public delegate void IconEvent(IconBase iconInfo, EventAction action);

    #endregion
}
