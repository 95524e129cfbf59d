using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows.Forms;

namespace Ixvivel.Common.SystemEx
{
    /// <summary>
    /// User account control: administrator check and the shield that marks elevated actions
    /// </summary>
    public static class Uac
    {
        private const int BCM_SETSHIELD = 0x160C;

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Whether the current user runs with administrator rights
        /// </summary>
        public static bool IsUserAdministrator
        {
            get
            {
                try
                {
                    return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public static Image GetUacShieldImage()
        {
            return new Icon(SystemIcons.Shield, 16, 16).ToBitmap();
        }

        /// <summary>
        /// Shows the shield on a button; the button is drawn by the system for it.
        /// </summary>
        public static void SetUacShield(ref Button button)
        {
            button.FlatStyle = FlatStyle.System;
            SendMessage(button.Handle, BCM_SETSHIELD, IntPtr.Zero, new IntPtr(1));
        }
    }
}
