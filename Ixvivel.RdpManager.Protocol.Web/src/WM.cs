/*
 * Windows keyboard message identifiers that KeyboardHandler puts into the messages it builds.
 */
namespace Ixvivel.RdpManager.Protocol.Web
{
    public enum WM : int
    {
        KEYFIRST = 256,
        KEYDOWN = 256,
        KEYUP = 257,
        CHAR = 258,
        DEADCHAR = 259,
        SYSKEYDOWN = 260,
        SYSKEYUP = 261,
        SYSCHAR = 262,
        SYSDEADCHAR = 263,
    };
}
