// Stand-in for the Windows API Code Pack's jump lists (Microsoft.WindowsAPICodePack.Taskbar/.Shell), which no
// package registry here serves. Written from the program's calls: there is no Windows taskbar to hand the tasks
// and categories to, so nothing keeps them.
using Microsoft.WindowsAPICodePack.Shell;

namespace Microsoft.WindowsAPICodePack.Shell
{
    public struct IconReference
    {
        public IconReference(string moduleName, int resourceId)
        {
        }
    }
}

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public interface IJumpListItem
    {
    }

    public abstract class JumpListTask
    {
    }

    public class JumpListLink : JumpListTask, IJumpListItem
    {
        public JumpListLink(string pathValue, string titleValue)
        {
        }

        public string Arguments { get; set; }
        public IconReference IconReference { get; set; }
    }

    public class JumpListCustomCategory
    {
        public JumpListCustomCategory(string categoryName)
        {
        }

        public void AddJumpListItems(params IJumpListItem[] items)
        {
        }
    }

    public class JumpList
    {
        private JumpList()
        {
        }

        public static JumpList CreateJumpList()
        {
            return new JumpList();
        }

        public void AddUserTasks(params JumpListTask[] tasks)
        {
        }

        public void AddCustomCategories(params JumpListCustomCategory[] customCategories)
        {
        }

        /// <summary>
        /// Windows shows the list in the taskbar; here there is no taskbar, so nothing is shown.
        /// </summary>
        public void Refresh()
        {
        }
    }
}
