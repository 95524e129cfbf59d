/*
 * Handler signature pairing a settings entry with its EventAction.
 */
using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.Interface.AppObjects
{
    #region Delegates

    public delegate void SettingEvent(SettingsBase settInfo, EventAction action);

    #endregion
}
