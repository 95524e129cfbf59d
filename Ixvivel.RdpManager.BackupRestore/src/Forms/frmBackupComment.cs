using System.Windows.Forms;

namespace Ixvivel.RdpManager.BackupRestore.Forms
{
    /// <summary>
    /// Asks for the comment stored in the backup's BackupInfo.xml and as the zip comment.
    /// </summary>
    public partial class frmBackupComment : Form
    {
        public frmBackupComment()
        {
            InitializeComponent();
        }

        public string Comment
        {
            get { return txtComment.Text; }
        }
    }
}
