/*
 * Message severity levels, declared in ascending order from Debug to Fatal.
 */
namespace Ixvivel.RdpManager.Interface.DbObjects
{
    public enum DbMessageType
    {
        Debug,
        Info,
        Warn,
        Error,
        Fatal
    }
}
