/*
 * Plain data for one entry in an IPlugin's Menu or ToolbarButtons list: icon, name and command
 * string.
 */
using System.Drawing;

namespace Ixvivel.RdpManager.Plugin.Interface
{
    public class MenuEntry
    {

        public Image Icon { get; set; }
        public string Name { get; set; }
        public string Command { get; set; }
    }
}
