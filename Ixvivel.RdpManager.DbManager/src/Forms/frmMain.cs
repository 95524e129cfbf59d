using System;
using System.Windows.Forms;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using Ixvivel.RdpManager.Resources.Mui;

namespace Ixvivel.RdpManager.DbManager.Forms
{
    /// <summary>
    /// The tool's window when it is not hidden: runs the action once shown and lists every message
    /// of it; the title tells when it is finished.
    /// </summary>
    public partial class frmMain : Form
    {
        private readonly DbManagerController _controller;

        public frmMain(DbManagerController controller)
        {
            InitializeComponent();
            Text = Consts.strRdpManagerTitle;
            _controller = controller;
            _controller.OnMessage += AddMessage;
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            _controller.Run();
            Cursor = Cursors.Default;
            Text = Consts.strRdpManagerTitle + " - " + Tools.DbManagerMsgBoxDbCheckDoneTitle;
        }

        private void AddMessage(DbMessageType type, string message)
        {
            lstMessages.TopIndex = lstMessages.Items.Add(string.Format("{0}: {1}", type, message));
            lstMessages.Update();
        }
    }
}
