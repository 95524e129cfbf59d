/*
 * Each path ends the same way: hide the buttons, show a status text, run one
 * BackupRestoreController call, then close the form. Backup and AutoBackup start a backup at once
 * when the form is shown, and Restore starts a restore. NormalStart waits for a button click
 * instead.
 */
using System;
using System.Windows.Forms;
using Ixvivel.RdpManager.BackupRestore.Class;
using Ixvivel.RdpManager.Resources.Mui;

namespace Ixvivel.RdpManager.BackupRestore.Forms
{
    /// <summary>
    /// Main window: runs the mode the switches set and closes; NormalStart offers backup and restore.
    /// The exit code is 0 on success, 2 when the user cancels the backup file and -1 when a backup fails.
    /// </summary>
    public partial class frmMain : Form
    {
        public frmMain()
        {
            InitializeComponent();
            btnBackup.Visible = btnRestore.Visible = RuntimeSettings.ApplicationMode == Mode.NormalStart;
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
            switch (RuntimeSettings.ApplicationMode)
            {
                case Mode.Backup:
                case Mode.AutoBackup:
                    RunBackup();
                    break;
                case Mode.Restore:
                    RunRestore();
                    break;
            }
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            RunBackup();
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            RunRestore();
        }

        private void RunBackup()
        {
            ShowStatus(Tools.BackupRestoreStrCreateBackup);
            // The exit code becomes -1 only if the backup fails and no other exit code was set
            // while it ran. This keeps a non-zero code such as the cancel code already set.
            if (!new BackupRestoreController().StartBackup() && Environment.ExitCode == 0)
            {
                Environment.ExitCode = -1;
            }
            // Closing the main form ends Application.Run, so the process exits after a single
            // action.
            Close();
        }

        private void RunRestore()
        {
            ShowStatus(Tools.BackupRestoreRestoreData);
            new BackupRestoreController().StartRestore();
            Close();
        }

        private void ShowStatus(string text)
        {
            btnBackup.Visible = btnRestore.Visible = false;
            lblStatus.Text = text;
            // The controller runs on the UI thread and blocks it. Refresh paints the status text
            // before that work starts.
            Refresh();
        }
    }
}
