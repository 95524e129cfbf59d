/*
 * Holds a Windows Forms form and a ViewBase together as one mutable pair.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Ixvivel.RdpManager.Interface;
using Ixvivel.RdpManager.Interface.AppObjects;

namespace Ixvivel.RdpManager.Controller
{
    public class FullScreenItem
    {
        /// <summary>
        /// Neither property is validated, and both start out null.
        /// </summary>
        public Form FullScreenForm { get; set; }
        public ViewBase TabForm { get; set; }
    }
}
