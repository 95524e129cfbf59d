/*
 * States for stored entries: Normal, Deleted, plus an All member.
 */
namespace Ixvivel.RdpManager.Interface.DbObjects
{
    public enum DbEntryState
    {
        Normal,
        Deleted,
        All
    }
}
