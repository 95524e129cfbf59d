/*
 * Database validation actions, from CreateNew through Repair, Shrink, Restore and EncUpgrade.
 */
namespace Ixvivel.RdpManager.Interface.DbObjects
{
    public enum ValidationActions
    {
        CreateNew,
        Validate,
        Update,
        Repair,
        Shrink,
        Restore,
        EncUpgrade
    }
}
