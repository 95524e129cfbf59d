// Stand-in for the Windows API Code Pack's jump lists (Microsoft.WindowsAPICodePack.Taskbar/.Shell), which no
// package registry here serves. Written from the program's calls: the list collects its tasks and categories;
// Refresh has no Windows taskbar to hand them to.
using System.Collections.Generic;
using Microsoft.WindowsAPICodePack.Shell;

namespace Microsoft.WindowsAPICodePack.Shell
{
    public struct IconReference
    {
        public IconReference(string moduleName, int resourceId)
        {
            ModuleName = moduleName;
            ResourceId = resourceId;
        }

        public string ModuleName { get; }
        public int ResourceId { get; }
    }
}

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public interface IJumpListItem
    {
        string Path { get; }
    }

    public abstract class JumpListTask
    {
    }

    public class JumpListLink : JumpListTask, IJumpListItem
    {
        public JumpListLink(string pathValue, string titleValue)
        {
            Path = pathValue;
            Title = titleValue;
        }

        public string Path { get; }
        public string Title { get; }
        public string Arguments { get; set; }
        public IconReference IconReference { get; set; }
    }

    public class JumpListCustomCategory
    {
        public JumpListCustomCategory(string categoryName)
        {
            Name = categoryName;
        }

        public string Name { get; }
        public List<IJumpListItem> Items { get; } = new List<IJumpListItem>();

        public void AddJumpListItems(params IJumpListItem[] items)
        {
            Items.AddRange(items);
        }
    }

    public class JumpList
    {
        private JumpList()
        {
        }

        public List<JumpListTask> UserTasks { get; } = new List<JumpListTask>();
        public List<JumpListCustomCategory> CustomCategories { get; } = new List<JumpListCustomCategory>();

        public static JumpList CreateJumpList()
        {
            return new JumpList();
        }

        public void AddUserTasks(params JumpListTask[] tasks)
        {
            UserTasks.AddRange(tasks);
        }

        public void AddCustomCategories(params JumpListCustomCategory[] customCategories)
        {
            CustomCategories.AddRange(customCategories);
        }

        /// <summary>
        /// Windows shows the list in the taskbar; here there is no taskbar, so nothing is shown.
        /// </summary>
        public void Refresh()
        {
        }
    }
}
