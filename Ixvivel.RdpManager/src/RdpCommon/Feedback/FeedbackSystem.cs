using System;
using Ixvivel.Common.Interactive;
using Ixvivel.RdpManager.Resources;

namespace Ixvivel.RdpManager.RdpCommon.Feedback
{
    /// <summary>
    /// The program's way to the feedback dialog and the crash report of Ixvivel.Common.
    /// </summary>
    public class FeedbackSystem
    {
        private readonly string _tempPath;

        /// <summary>
        /// The temp path is where the feedback dialog keeps its files.
        /// </summary>
        public FeedbackSystem(string tempPath)
        {
            _tempPath = tempPath;
        }

        public void ShowFeedback()
        {
            using (var frm = new frmFeedback(Consts.strAppTitle, _tempPath))
            {
                frm.ShowDialog();
            }
        }

        public void ShowException(Exception ex)
        {
            Common.ErrorManager.Manager.Initialize(Consts.strAppTitle);
            Common.ErrorManager.Manager.ShowError(ex);
        }
    }
}
