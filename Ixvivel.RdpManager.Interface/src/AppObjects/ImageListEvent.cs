using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.Interface.AppObjects
{
    #region Delegates

    /// <summary>
    /// Raised with the icon and the change to apply to the tree's image list.
    /// </summary>
    public delegate void ImageListEvent(IconBase iconInfo, TreeNodeEventType type);

    #endregion
}
