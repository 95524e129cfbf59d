using WeifenLuo.WinFormsUI.Docking;

namespace Ixvivel.RdpManager.Tabs
{
    /// <summary>
    /// Base of every tab the program docks into its main panel; the lock screen is a plain
    /// instance of it.
    /// </summary>
    public class TabBase : DockContent
    {
    }
}
