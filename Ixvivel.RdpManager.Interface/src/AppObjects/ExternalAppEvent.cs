/*
 * Handler signature pairing an external app entry with its EventAction.
 */
using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.Interface.AppObjects
{
    #region Delegates

    public delegate void ExternalAppEvent(ExternalApp appInfo, EventAction action);

    #endregion
}
