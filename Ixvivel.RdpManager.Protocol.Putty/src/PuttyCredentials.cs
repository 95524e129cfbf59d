/*
 * Holds the SSH key settings of a stored credential and turns them into a key file path. A
 * path-type key returns its stored path. An embedded key has its bytes written to a new temp file,
 * and that file's name is kept. DeleteSshKey removes only the file named by the most recent write,
 * so it must follow GetSshKeyPath.
 */
using System;
using System.IO;

using Ixvivel.RdpManager.Interface.DbObjects;

using NLog;

namespace Ixvivel.RdpManager.Protocol.Putty
{
    [Serializable]
    public class PuttyCredentials : BinaryCredentialBase
    {
        /// <summary>
        /// Static, so the logger is never written out with the stored record and a loaded record has one too.
        /// </summary>
        private static readonly Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Name of the last temp key file written; null until a write succeeds.
        /// </summary>
        private string _tempKeyFile;

        public string SshKeyPath { get; set; }

        public string SShKeyPass { get; set; }

        public PuttySshKeyType SshKeyType { get; set; }

        public byte[] SshKeyFile { get; set; }

        public string SshKeyExtension { get; set; }

        public string GetSshKeyPath()
        {
            if (SshKeyType == PuttySshKeyType.FilePath)
            {
                // A null path is replaced by empty and stored back, so later reads also see empty.
                return SshKeyPath ?? (SshKeyPath = string.Empty);
            }

            try
            {
                if (SshKeyFile != null && SshKeyFile.Length > 0)
                {
                    // A fresh GUID gives each call a new file name, and the previous name held
                    // here is overwritten.
                    _tempKeyFile = Path.GetTempPath() + Guid.NewGuid() + SshKeyExtension;
                    using (Stream fs = File.OpenWrite(_tempKeyFile))
                        fs.Write(SshKeyFile, 0, SshKeyFile.Length);
                    return _tempKeyFile;
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex, "Cannot create Temp SSH Key");
            }
            // Reached when key bytes are null or empty, or when the write threw.
            return string.Empty;
        }

        public void DeleteSshKey()
        {
            // File.Exists returns false for null, so calling this before any write does nothing.
            if (File.Exists(_tempKeyFile))
            {
                try
                {
                    File.Delete(_tempKeyFile);
                }
                catch (Exception ex)
                {
                    _log.Error(ex, "Cannot delete Temp SSH Key: {0}", _tempKeyFile);
                }
            }
        }
    }
}
