/*
 * Runs both directions of the tool from the shared RuntimeSettings. A backup settles on a zip
 * path, makes sure a BackupInfo and comment exist, then stores BackupInfo.xml and every file under
 * TargetPath in the zip, except a top-level CefSharp folder, after staging each file as its own
 * temp copy. A restore only proceeds while no other process has the named mutex open. It extracts
 * the chosen zip to a GUID folder and asks for confirmation using the stored BackupInfo, then
 * replaces TargetPath with the extracted tree. With Autostart set, the confirmation is skipped and
 * the process exits with a code instead of showing a result box.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Ixvivel.Common.FormsEx;
using Ixvivel.Common.Settings;
using Ixvivel.RdpManager.BackupRestore.Class;
using Ixvivel.RdpManager.BackupRestore.Forms;
using Ixvivel.RdpManager.Resources.Mui;
using ICSharpCode.SharpZipLib.Zip;
using NLog;

namespace Ixvivel.RdpManager.BackupRestore.Class
{
    public class BackupRestoreController
    {
        /// <summary>
        ///     Backup laden und wieder herstellen
        /// </summary>
        public void StartRestore()
        {
            // After the user presses OK, the method calls itself, so the check repeats until the
            // mutex is free or the user cancels.
            if (!CheckMutex())
            {
                if (MessageBoxEx.Show(Tools.BackupRestoreMsgBoxCloseAppTitle, Tools.BackupRestoreMsgBoxCloseAppBody,
                        Tools.BackupRestoreMsgBoxCloseAppMsg, MessageBoxButtons.OKCancel,
                        MessageBoxExIcon.Exclamation) == DialogResult.OK)
                {
                    StartRestore();
                    return;
                }
                else
                {
                    Log.Warn("Restore user canceled");
                    return;
                }
            }
            var restoreTemp = ExtractZip();
            if (restoreTemp == null)
            {
                MessageBoxEx.Show(Tools.BackupRestoreMsgBoxExtractBackupFailedMsg,
                    Tools.BackupRestoreMsgBoxErrorTitle, Tools.BackupRestoreMsgBoxExtractBackupFailedBody,
                    MessageBoxButtons.OK, MessageBoxExIcon.Error);
                return;
            }
            // Returns false when BackupInfo.xml is missing or unreadable and also when the user
            // declines; in every such case TargetPath is still untouched.
            if (!ShowBackupInfo(restoreTemp))
            {
                return;
            }
            var resCopy = RestoreBackup(restoreTemp);
            var resConfig = WriteFileConfig();
            // The exit code reports the outcome to the caller: 0 when both steps succeeded, -1
            // otherwise; Environment.Exit ends the process at once.
            if (RuntimeSettings.Autostart)
            {
                var retCode = 0;
                if (!resCopy || !resConfig)
                {
                    retCode = -1;
                }
                Application.Exit();
                Environment.Exit(retCode);
            }
            else
            {
                if (resCopy && resConfig)
                {
                    MessageBoxEx.Show(Tools.BackupRestoreMsgBoxRestoreDoneMsg, Tools.BackupRestoreMsgBoxRestoreDoneTitle,
                        Tools.BackupRestoreMsgBoxRestoreDoneBody, MessageBoxButtons.OK, MessageBoxExIcon.Information);
                }
                else
                {
                    MessageBoxEx.Show(Tools.BackupRestoreMsgBoxRestoreFailedMsg, Tools.BackupRestoreMsgBoxErrorTitle,
                        Tools.BackupRestoreMsgBoxRestoreFailedBody, MessageBoxButtons.OK, MessageBoxExIcon.Error);
                }
            }
        }

        public bool StartBackup()
        {
           // BackupDir is only ever set from /backupDir:, which already checks that it exists;
           // this also covers a folder removed since then.
           if (RuntimeSettings.BackupDir != null)
            {
                if(!RuntimeSettings.BackupDir.Exists)
                {
                    RuntimeSettings.BackupDir.Create();
                }
            }
            // Auto mode replaces any comment with a timestamped one, so CreateBackup never opens
            // the comment form. It also replaces any given file with a name from the rotating
            // index.
            if (RuntimeSettings.ApplicationMode.Equals(Mode.AutoBackup))
            {
                RuntimeSettings.Info.Comment = $"Automatic Backup -> {DateTime.Now}";
                RuntimeSettings.BackupFile =
                    new FileInfo(System.IO.Path.Combine(RuntimeSettings.BackupDir.FullName,
                        CreateAutoBackupName()));
            }
            return CreateBackup();
        }

        /// <summary>
        /// The index file holds the number for the current call, and the advanced number is written
        /// back. Example with BackupFileCount 3 and a file containing "3": the name is
        /// rdpBackup_3.zip and "1" is stored, so names cycle 1, 2, 3 and older zips get
        /// overwritten. A count of 0 lets the number grow without end. Unparsable content gives 0,
        /// so the name is rdpBackup_0.zip. A failed write returns string.Empty.
        /// </summary>
        private static string CreateAutoBackupName()
        {
            var indexFilePath = System.IO.Path.Combine(RuntimeSettings.BackupDir.FullName, "rdpBackup.index");
            var baseName = "rdpBackup_";
            if (!File.Exists(indexFilePath))
            {
                try
                {
                    File.WriteAllText(indexFilePath, "1");
                }
                catch (Exception e)
                {
                    Log.Error(e, "Fehler beim erzeugen der rdpBackup.index Datei");
                    return string.Empty;
                }
            }
            try
            {
                var index = 0;
                int.TryParse(File.ReadAllText(indexFilePath), out index);
                baseName += $"{index}.zip";
                if (RuntimeSettings.BackupFileCount == 0)
                {
                    index++;
                }
                if(RuntimeSettings.BackupFileCount > 0)
                {
                   if(index >= RuntimeSettings.BackupFileCount)
                    {
                        index = 1;
                    }
                    else
                    {
                        index++;
                    }
                }
                File.WriteAllText(indexFilePath, index.ToString());
            }
            catch (Exception e)
            {
                Log.Error(e, "Fehler beim schreiben der Backup Indexdatei");
                return string.Empty;
            }
            return baseName;
        }

        /// <summary>
        ///     Backup erstellen und speichern
        /// </summary>
        public bool CreateBackup()
        {
            // The user chooses a path only when neither the command line nor auto mode supplied
            // one. Cancelling sets exit code 2 and creates no zip.
            if (RuntimeSettings.BackupFile == null)
            {
                var dialog = new SaveFileDialog();
                dialog.AddExtension = true;
                dialog.DefaultExt = "zip";
                dialog.FileName = $"RDP_Manager_{SettingsBase.GetFileNameString(DateTime.Now.ToString("yyyy.MM.dd hh:mm:ss"))}";
                dialog.Filter = Tools.BackupRestoreStrBackupFileFilter;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    RuntimeSettings.BackupFile = new FileInfo(dialog.FileName);
                }
                else
                {
                    Log.Warn(Tools.BackupRestoreStrBackupAbortByUser);
                    Environment.ExitCode = 2;
                    return false;
                }
            }
            try
            {
                if (RuntimeSettings.Info == null)
                {
                    RuntimeSettings.Info = new BackupInfo();
                }
                // The comment form appears only when neither /infoComment: nor auto mode provided
                // a comment.
                if (string.IsNullOrEmpty(RuntimeSettings.Info.Comment))
                {
                    var commentForm = new frmBackupComment();
                    commentForm.ShowDialog();
                    RuntimeSettings.Info.Comment = commentForm.Comment;
                }
                // BeginUpdate and CommitUpdate batch every Add, and the commit reads the staged
                // temp copies, so those copies must stay until Close has run.
                var zip = ZipFile.Create(RuntimeSettings.BackupFile.FullName);
                zip.BeginUpdate();
                zip.SetComment(RuntimeSettings.Info.Comment);

                // BackupInfo.xml goes to the archive root, which is the only place ShowBackupInfo
                // looks after extraction.
                AddFile(RuntimeSettings.Info.ToXml(), string.Empty, ref zip);

                var ret = AddFolders(RuntimeSettings.TargetPath, ref zip);
                // Uses the same code page that ExtractZip sets before reading, so entry names are
                // encoded and decoded alike.
                ZipStrings.CodePage = 850;
                zip.CommitUpdate();
                zip.Close();
                try
                {
                    // Removes the staging root that AddFile filled. A failure here is only logged
                    // and does not change the result.
                    Directory.Delete(Path.Combine(Path.Combine(Path.GetTempPath(), "Ixvivel"), "RdpManagerBackupTemp"), true);
                }
                catch (Exception e)
                {
                    Log.Warn(e, "Backup cleanup failed");
                }
                // ret is false if any file could not be staged, even though the zip itself was
                // written.
                return ret;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Create Backup failed");
                return false;
            }
        }

        /// <summary>
        /// Files of the root folder become root entries. Each subfolder except CefSharp is passed
        /// to the overload with its own name as parent. A failing file only clears ret, but an
        /// exception while listing a folder aborts this level with false.
        /// </summary>
        private bool AddFolders(DirectoryInfo dir, ref ZipFile zip)
        {
            var ret = true;
            try
            {
                foreach (var file in dir.GetFiles())
                {
                    if (!AddFile(file, string.Empty, ref zip))
                    {
                        ret = false;
                    }
                }
                foreach (var sub in dir.GetDirectories())
                {
                    if(!sub.Name.Equals("CefSharp"))
                    if (!AddFolders(sub, sub.Name, ref zip))
                    {
                        ret = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "AddFolder to Backup failed");
                return false;
            }
            return ret;
        }

        private bool AddFolders(DirectoryInfo dir, string parent, ref ZipFile zip)
        {
            var ret = true;
            // A direct child arrives with parent equal to its own name and keeps it, while deeper
            // folders append theirs. Example: for root/A/B, A stays "A" and B becomes "A\B", so
            // B's files are stored under A\B.
            if (!parent.Equals(dir.Name))
            {
                parent = Path.Combine(parent, dir.Name);
            }
            try
            {
                foreach (var file in dir.GetFiles())
                {
                    if (!AddFile(file, parent, ref zip))
                    {
                        ret = false;
                    }
                }
                foreach (var sub in dir.GetDirectories())
                {
                    if (!AddFolders(sub, parent, ref zip))
                    {
                        ret = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "AddFolder to Backup failed");
                return false;
            }
            return ret;
        }

        /// <summary>
        /// Each file is copied into its own GUID folder under %TEMP%\Ixvivel\RdpManagerBackupTemp,
        /// so equal file names from different folders never collide. That copy is added under
        /// file.Name, or under targetFolder\file.Name when a folder is given. Returns false when no
        /// copy could be made.
        /// </summary>
        private bool AddFile(FileInfo file, string targetFolder, ref ZipFile zip)
        {
            try
            {
                var tempPath = Path.Combine(System.IO.Path.GetTempPath(), "Ixvivel");
                tempPath = Path.Combine(tempPath, "RdpManagerBackupTemp");
                tempPath = Path.Combine(tempPath, Guid.NewGuid().ToString());
                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }
                var tempFilePath = Path.Combine(tempPath, file.Name);
                // For a FileInfo that no longer exists, a file with the same name directly in
                // TargetPath is used instead; if none exists either, nothing is staged.
                if (!file.Exists)
                {
                    if (File.Exists(Path.Combine(RuntimeSettings.TargetPath.FullName, file.Name)))
                    {
                        File.Copy(Path.Combine(RuntimeSettings.TargetPath.FullName, file.Name),
                            tempFilePath);
                    }
                }
                else
                {
                    file.CopyTo(tempFilePath);
                }
                if (File.Exists(tempFilePath))
                {
                    if (string.IsNullOrEmpty(targetFolder))
                    {
                        Log.Info("Datei sichern -> {0}", file.Name);
                        zip.Add(tempFilePath, file.Name);
                    }
                    else
                    {
                        Log.Info("Datei sichern -> {0}", file.Name);
                        zip.Add(tempFilePath, Path.Combine(targetFolder, file.Name));
                    }
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "AddFile to Zip failed");
                return false;
            }
        }

        /// <summary>
        /// TargetPath is deleted recursively first, so files not in the backup do not survive.
        /// BackupInfo.xml is then removed from the target because it is archive metadata, not
        /// application data.
        /// </summary>
        private static bool RestoreBackup(DirectoryInfo restoreTemp)
        {
            try
            {
                if (RuntimeSettings.TargetPath.Exists)
                {
                    Log.Info(Tools.BackupRestoreDeleteTarget);
                    RuntimeSettings.TargetPath.Delete(true);
                }
                Log.Info(Tools.BackupRestoreRestoreData);
                RuntimeSettings.TargetPath.Create();
                CopyFolder(restoreTemp.FullName, RuntimeSettings.TargetPath.FullName);
                File.Delete(Path.Combine(RuntimeSettings.TargetPath.FullName, "BackupInfo.xml"));
                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex, Tools.BackupRestoreRestoreBackupFailed);
                return false;
            }
        }

        private static bool ShowBackupInfo(DirectoryInfo restoreTemp)
        {
            var xmlFile = restoreTemp.GetFiles("BackupInfo.xml");
            if (xmlFile.Length == 0)
            {
                Log.Error("BackupInfo.xml not found");
                return false;
            }
            try
            {
                var backup = BackupInfo.Parse(xmlFile[0].FullName);
                if (backup == null)
                {
                    Log.Error("BackupInfo.xml parse failed");
                    return false;
                }
                // Under Autostart any readable BackupInfo is accepted without a prompt.
                if (RuntimeSettings.Autostart ||
                    MessageBoxEx.Show(Tools.BackupRestoreMsgBoxRestoreBackupMsg,
                        Tools.BackupRestoreMsgBoxRestoreBackupTitle, backup.ToString(), MessageBoxButtons.YesNo,
                        MessageBoxExIcon.None) == DialogResult.Yes)
                {
                    return true;
                }
                Log.Warn("Restore user canceled");
                return false;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Read BackupInfo.xml failed");
                return false;
            }
        }

        /// <summary>
        /// Uses the path from /backupFile: or /zipPath: if that file exists, and otherwise asks the
        /// user. Cancelling returns null, just as an extraction error does. The empty filter passes
        /// every entry.
        /// </summary>
        private static DirectoryInfo ExtractZip()
        {
            try
            {
                if ((RuntimeSettings.BackupFile == null) || !RuntimeSettings.BackupFile.Exists)
                {
                    var dialog = new OpenFileDialog();
                    dialog.Filter = Tools.BackupRestoreStrBackupFileFilter;
                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        Log.Error(Tools.BackupRestoreBackupZipNotFound);
                        return null;
                    }
                    RuntimeSettings.BackupFile = new FileInfo(dialog.FileName);
                }
                var restoreTemp = new DirectoryInfo(Path.Combine(Path.Combine( SettingsBase.TempPath, "RdpManagerRestore"), Guid.NewGuid().ToString()));
                if (!restoreTemp.Exists)
                {
                    restoreTemp.Create();
                }
                var zip = new FastZip();
                ZipStrings.CodePage = 850;
                zip.ExtractZip(RuntimeSettings.BackupFile.FullName, restoreTemp.FullName, string.Empty);
                return restoreTemp;
            }
            catch (Exception ex)
            {
                Log.Error(ex, Tools.BackupRestoreExtractZipFailed);
                return null;
            }
        }

        /// <summary>
        /// Opens the named mutex without taking ownership and disposes it at once. createdNew is
        /// true only when no mutex of that name existed, meaning no other process holds it open.
        /// </summary>
        private static bool CheckMutex()
        {
            bool createdNew;
            using (new Mutex(false, RuntimeSettings.MutexId, out createdNew))
            {
                if (createdNew)
                {
                    return true;
                }
                return false;
            }
        }

        private bool WriteFileConfig()
        {
            return true;
        }

        /// <summary>
        /// Recursive copy that overwrites existing target files. Each subfolder's target is built
        /// by swapping the source path prefix for the target path.
        /// </summary>
        private static void CopyFolder(string sourceFolder, string targetFolder)
        {
            Directory.CreateDirectory(targetFolder);
            var files = Directory.GetFiles(sourceFolder);
            foreach (var source in files)
            {
                var target = Path.Combine(targetFolder, Path.GetFileName(source));
                File.Copy(source, target, true);
            }
            var folders = Directory.GetDirectories(sourceFolder);
            foreach (var folder in folders)
            {
                var target = folder.Replace(sourceFolder, targetFolder);
                CopyFolder(folder, target);
            }
        }

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
    }
}
