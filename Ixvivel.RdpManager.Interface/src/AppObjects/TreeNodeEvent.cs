using System.Windows.Forms;

namespace Ixvivel.RdpManager.Interface.AppObjects
{
    #region Delegates

    /// <summary>
    /// Raised with the tree node, the change to apply and the target index (-1 when none).
    /// </summary>
    public delegate void TreeNodeEvent(TreeNode node, TreeNodeEventType type, int index);

    #endregion
}
