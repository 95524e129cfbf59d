/*
 * First-run wizard that offers a new empty database or a backup restore. Portable mode is enabled
 * only when InternalHelper.CheckWriteAccess allows it. Both buttons pass the portable choice to
 * InternalHelper, and only restore then closes and restarts the application.
 */
using Ixvivel.Common.FormsEx;
using Ixvivel.Common.SystemEx;
using Ixvivel.RdpManager.Class;
using System;
using System.Windows.Forms;

using Icons = Ixvivel.RdpManager.Resources.Icons;
using Img = Ixvivel.RdpManager.Resources.Images;

namespace Ixvivel.RdpManager.Forms
{
    public partial class frmInitWizard : Components.FormBase
    {
        public frmInitWizard()
        {
            InitializeComponent();
            lblTitle.Image = Img.info_rhombus_32;
            lblPortableNote.Image = Uac.GetUacShieldImage();
            chkPortable.Enabled = InternalHelper.CheckWriteAccess();

            Icon = Icons.rdpManager_Icon;
        }

        private void btnNewDatabase_Click(object sender, EventArgs e)
        {
            InternalHelper.CreateNew(chkPortable.Checked);
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            InternalHelper.RestoreBackup(chkPortable.Checked);
            InternalHelper.CloseAndRestart(true);
        }

        private void frmInitWizard_Shown(object sender, EventArgs e)
        {
            // Brings the wizard to the foreground once it is shown.
            OperatingSystemEx.SetForeground(Handle);
        }
    }
}
