namespace Ixvivel.RdpManager.Interface.AppObjects
{
    /// <summary>
    /// Tells the tree view what to do with the node or image handed along; Clear needs none.
    /// </summary>
    public enum TreeNodeEventType
    {
        Add,
        Edit,
        Remove,
        Clear,
        MoveUp,
        MoveDown
    }
}
