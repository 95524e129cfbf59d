using System.Windows.Forms;
using Ixvivel.Common.FormsEx;
using Xunit;

namespace RdpManager.Tests
{
    /// <summary>
    /// Under Mono the Windows calls of the project's own controls go to stubs/win32 instead of throwing.
    /// </summary>
    public class Win32Tests
    {
        [Fact]
        public void TreeViewExIsCreatedAndShown()
        {
            using (var form = new Form())
            {
                var tree = new TreeViewEx();
                form.Controls.Add(tree);
                form.Show();
                Assert.True(tree.Visible);
            }
        }
    }
}
