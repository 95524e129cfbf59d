/*
 * Lists the stages a connection view reports through its state-change event.
 */
namespace Ixvivel.RdpManager.Interface.AppObjects
{
    public enum ConnectionState
    {
        Connect,
        Connected,
        Disconnected,
        LoginComplete,
        Fail
    }
}
