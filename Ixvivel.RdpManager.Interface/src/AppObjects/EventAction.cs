/*
 * Kind of change the item event delegates report: add, edit, remove.
 */
namespace Ixvivel.RdpManager.Interface.AppObjects
{
    public enum EventAction
    {
        Add,
        Edit,
        Remove
    }
}
