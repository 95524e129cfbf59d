/*
 * Starts the backup and restore tool. It refuses to run without arguments, copies the command-line
 * switches into RuntimeSettings, then opens frmMain. Every argument is tested against every switch
 * prefix, so order does not matter, a repeated switch overwrites the earlier value and unknown
 * arguments are ignored. Both /backupFile: and /zipPath: set BackupFile, and the later one wins,
 * but /zipPath: only applies when its file exists.
 */
using System;
using System.Windows.Forms;
using Ixvivel.Common.FormsEx;
using Ixvivel.Common.Logging;
using Ixvivel.RdpManager.BackupRestore.Class;
using Ixvivel.RdpManager.BackupRestore.Forms;
using Ixvivel.RdpManager.Resources.Mui;

namespace Ixvivel.RdpManager.BackupRestore
{
    internal static class Program
    {
        /// <summary>
        ///     Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            LogBase.ConfigurateNLog();
            Application.EnableVisualStyles();
            // Without arguments there is no mutex name or target path to work with, so the tool
            // shows an error and returns.
            if (args.Length < 1)
            {
                MessageBoxEx.Show(Tools.BackupRestoreMsgBoxArgsLengthMsg, Tools.BackupRestoreMsgBoxArgsLengthTitle,
                    Tools.BackupRestoreMsgBoxArgsLengthContent, MessageBoxButtons.OK, MessageBoxExIcon.Error);
                return;
            }
            HandleArgs(args);
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }

        private static void HandleArgs(string[] args)
        {
            // Prefix tests are case-sensitive. Values are extracted with Replace, which removes
            // every occurrence of the prefix text, not only the leading one.
            foreach (var s in args)
            {
                if (s.StartsWith("/mutex:"))
                {
                    RuntimeSettings.MutexId = s.Replace("/mutex:", "");
                }
                if (s.StartsWith("/targetPath:"))
                {
                    RuntimeSettings.TargetPath = new System.IO.DirectoryInfo(s.Replace("/targetPath:", ""));
                }
                if (s.StartsWith("/backupFile:"))
                {
                    RuntimeSettings.BackupFile = new System.IO.FileInfo(s.Replace("/backupFile:", ""));
                }
                if (s.StartsWith("/mode:"))
                {
                    var modeStr = s.Replace("/mode:", "");
                    // Mode names match case-insensitively, and an unknown name makes Enum.Parse
                    // throw, which is not caught here.
                    RuntimeSettings.ApplicationMode = (Mode)Enum.Parse(typeof(Mode), modeStr, true);
                }
                if (s.StartsWith("/infoVersion:"))
                {
                    var version = s.Replace("/infoVersion:", "");
                    // Writes into RuntimeSettings.Info directly, so Info has to hold a BackupInfo
                    // before arguments are handled.
                    RuntimeSettings.Info.BackupVersion = version;
                }
                // Takes no value; any argument beginning with /autostart sets the flag.
                if (s.StartsWith("/autostart"))
                {
                    RuntimeSettings.Autostart = true;
                }
                if (s.StartsWith("/infoComment:"))
                {
                    var comment = s.Replace("/infoComment:", "");
                    RuntimeSettings.Info.Comment = comment;
                }
                if (s.StartsWith("/backupDir:"))
                {
                    var dirStr = s.Replace("/backupDir:", "");
                    // An unknown directory ends the process with exit code 1 right after the
                    // message, before any window opens.
                    if (System.IO.Directory.Exists(dirStr))
                    {
                        RuntimeSettings.BackupDir = new System.IO.DirectoryInfo(dirStr);
                    }
                    else
                    {
                        MessageBoxEx.Show(Tools.BackupRestoreMsgBoxPathNotFoundInstruction,
                            Tools.BackupRestoreMsgBoxPathNotFoundTitle, string.Format(Tools.BackupRestoreMsgBoxPathNotFoundContent, dirStr),
                            MessageBoxButtons.OK, MessageBoxExIcon.Error);
                        Application.Exit();
                        Environment.Exit(1);
                    }
                }
                if (s.StartsWith("/zipPath:"))
                {
                    var path = s.Replace("/zipPath:", "");
                    if (System.IO.File.Exists(path))
                    {
                        RuntimeSettings.BackupFile = new System.IO.FileInfo(path);
                    }
                }
                if (s.StartsWith("/backupCount:"))
                {
                    // int.Parse throws on a non-numeric value. 0 lets the auto-backup index grow
                    // without limit, and a positive value sets how many names rotate.
                    RuntimeSettings.BackupFileCount = int.Parse(s.Replace("/backupCount:", ""));
                }
            }
        }
    }
}
