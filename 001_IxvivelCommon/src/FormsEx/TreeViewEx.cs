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
        ///     Initializes a new instance of the <see cref="TreeViewEx" /> class.
        /// </summary>
        public TreeViewEx()
        {
            // Reading Handle creates the native window here, so the explorer theme applies from
            // construction.
            SetWindowTheme(Handle, "explorer", null);
        }
    }
}
