/*
 * Keeps process-wide settings in static properties that any caller can read or replace; nothing
 * here checks or links them.
 */
using System.IO;

namespace Ixvivel.RdpManager.BackupRestore.Class
{
    public enum Mode
    {
        NormalStart= 0,
        Backup = 1,
        Restore = 2,
        AutoBackup = 3
    }

    public static class RuntimeSettings
    {
        /// <summary>
        /// Runs once before first use, so Info starts as a new BackupInfo and the mode as
        /// NormalStart; other properties stay null, zero or false until set.
        /// </summary>
        static RuntimeSettings()
        {
            Info = new BackupInfo();
            ApplicationMode = Mode.NormalStart;
        }

        public static string MutexId { get; set; }
        public static int BackupFileCount { get; set; }
        public static FileInfo BackupFile { get; set; }
        public static DirectoryInfo BackupDir { get; set; }
        public static DirectoryInfo TargetPath { get; set; }
        public static bool Autostart { get; set; }
        public static Mode ApplicationMode { get; set; }
        public static BackupInfo Info { get; set; }
    }
}
