/*
 * Handler signature pairing a folder with the EventAction applied to it.
 */
using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.Interface.AppObjects
{
    #region Delegates

    public delegate void FolderEvent(Folder folderInfo, EventAction action);

    #endregion
}
