/*
 * Holds the metadata stored with each backup archive: the application version, the creation time
 * and a free-text comment. It renders that metadata as the summary shown before a restore, and it
 * writes and reads it as a file named BackupInfo.xml using XmlSerializer. The parameterless ToXml
 * writes into a new GUID-named folder under the shared temp path, while Parse reads a file back.
 * Both the write and read paths log any exception and return null, so callers have to check the
 * result.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Ixvivel.Common.Settings;
using Ixvivel.RdpManager.Resources.Mui;
using NLog;

namespace Ixvivel.RdpManager.BackupRestore.Class
{
    /// <summary>
    /// Public properties with setters and a public parameterless constructor are what XmlSerializer
    /// needs to write this type and rebuild it from a file.
    /// </summary>
    public class BackupInfo
    {
        public BackupInfo()
        {
            // A new instance starts with the current time and a non-null comment; Parse replaces
            // these with the values stored in the file.
            BackupDate = DateTime.Now;
            Comment = string.Empty;
        }

        public string BackupVersion { get; set; }
        public DateTime BackupDate { get; set; }
        public string Comment { get; set; }

        public override string ToString()
        {
            // Each line comes from a localized format string filled with one property, giving a
            // title, a blank line, then time, version and comment lines.
            var sb = new StringBuilder();
            sb.AppendLine(Tools.BackupRestoreStrBackupInfoTitle);
            sb.AppendLine();
            sb.AppendFormat(Tools.BackupRestoreStrBackupTime, BackupDate);
            sb.AppendLine();
            sb.AppendFormat(Tools.BackupRestoreStrBackupAppVersion, BackupVersion);
            sb.AppendLine();
            sb.AppendFormat(Tools.BackupRestoreStrBackupComment, Comment);
            return sb.ToString();
        }

        public FileInfo ToXml()
        {
            // Create temp path
            string tempPath = Path.Combine(SettingsBase.TempPath, Guid.NewGuid().ToString());
            // A fresh GUID folder per call keeps repeated calls from writing to the same
            // BackupInfo.xml.
            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }
            return ToXml(tempPath);
        }

        public FileInfo ToXml(string path)
        {
            try
            {
                var info = new FileInfo(Path.Combine(path, "BackupInfo.xml"));
                var serializer = new XmlSerializer(typeof(BackupInfo));
                TextWriter writer = new StreamWriter(info.FullName);
                serializer.Serialize(writer, this);
                writer.Close();
                return info;
            }
            catch (Exception ex)
            {
                Log.Error(ex, Tools.BackupRestoreCreateBackupFailed);
                return null;
            }
        }

        public static BackupInfo Parse(string filePath)
        {
            try
            {
                var serializer = new XmlSerializer(typeof(BackupInfo));
                TextReader reader = new StreamReader(filePath);
                var backup = (BackupInfo)serializer.Deserialize(reader);
                reader.Close();
                return backup;
            }
            catch (Exception ex)
            {
                Log.Error(ex, Tools.BackupRestoreReadBackupInfoFailed);
                return null;
            }
        }

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
    }
}
