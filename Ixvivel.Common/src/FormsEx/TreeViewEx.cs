using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Ixvivel.Common.FormsEx
{
    /// <summary>
    ///     TreeView with theme support
    /// </summary>
    public class TreeViewEx : TreeView
    {
        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
        private static extern int SetWindowTheme(
            System.IntPtr hWnd,
            string textSubAppName,
            string textSubIdList);

        /// <summary>
        ///     Applies the explorer theme once the native window exists; reading Handle before the
        ///     tree has a parent would create the window too early.
        /// </summary>
        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            SetWindowTheme(Handle, "explorer", null);
        }
    }
}
