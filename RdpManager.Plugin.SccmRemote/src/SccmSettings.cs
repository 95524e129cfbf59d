/*
 * Holds the plugin's database and viewer settings and persists them as Sccmconfig.xml inside the
 * static ConfigPath. SaveConfig serializes the whole instance with XmlSerializer, and LoadConfig
 * reads it back. LoadConfig returns a default instance when the file is absent or reading fails,
 * so callers always receive an object. The database password is stored only as ciphertext, and
 * GetDbPassword and SetDbPassword decrypt and encrypt it through SecurityCrypt's AES helpers.
 * ConfigPath must be set before either load or save.
 */
using System;
using System.IO;
using Ixvivel.Common.FormsEx;
using Ixvivel.Common.SecurityEx;
using System.Windows.Forms;
using RdpManager.Plugin.SccmRemote.Properties;

namespace RdpManager.Plugin.SccmRemote
{
    [Serializable]
    public sealed class SccmSettings {
        private string _databasePassword;
        public string SccmRemoteClient { get; set; }
        public string DatabaseServer { get; set; }
        public string DatabaseName { get; set; }
        public string DatabaseUser { get; set; }
        public bool DatabaseTrusted { get; set; }
        /// <summary>
        /// Exposes the ciphertext unchanged, because XmlSerializer writes and reads this public
        /// property, so the file holds only the encrypted value.
        /// </summary>
        public string DatabasePassword {
            get { return _databasePassword; }
            set { _databasePassword = value; }
        }
        public string GetDbPassword() {
            // A null or empty stored value returns a fixed constant without attempting decryption.
            if (string.IsNullOrEmpty(_databasePassword)) {
                return "DEFAULT-PASSWORD-PLACEHOLDER";
            }
            return SecurityCrypt.DecryptAesString(_databasePassword, "AES-KEY-PLACEHOLDER");
        }

        public void SetDbPassword(string value) {
            _databasePassword = SecurityCrypt.EncryptAesString(value, "AES-KEY-PLACEHOLDER");
        }

        public bool UseNetbios { get; set; }

        /// <summary>
        /// Static, so XmlSerializer does not write it and every instance shares it.
        /// </summary>
        public static string ConfigPath { get; set; }

        public bool SaveConfig() {
            try {
                var serializer = new System.Xml.Serialization.XmlSerializer(typeof (SccmSettings));
                TextWriter writer = new StreamWriter(ConfigPath + "\\Sccmconfig.xml");
                serializer.Serialize(writer, this);
                writer.Close();
                return true;
            }
            catch (Exception ex) {
                // Any failure is reported in a message box carrying the exception text, and the
                // method then returns false.
                MessageBoxEx.Show(Resources.msgSaveConfigFailed_Instruction, Resources.msgSaveConfigFailed_Title, ex.Message, MessageBoxButtons.OK, MessageBoxExIcon.Error);
            }
            return false;
        }
        public static SccmSettings LoadConfig() {
            try {
                // A missing file is not an error: defaults are returned silently.
                if (!File.Exists(ConfigPath + "\\Sccmconfig.xml")) {
                    return new SccmSettings();
                }
                var serializer = new System.Xml.Serialization.XmlSerializer(typeof (SccmSettings));
                using (var filestream = new FileStream(ConfigPath + "\\Sccmconfig.xml", FileMode.Open, FileAccess.Read, FileShare.Read)) {
                    var settings = (SccmSettings) serializer.Deserialize(filestream);
                    filestream.Close();
                    return settings;
                }
            }
            catch (Exception ex) {
                // Other failures, such as unreadable XML, show a message and also fall back to
                // defaults.
                MessageBoxEx.Show(Resources.msgLoadConfigFailed_Instruction, Resources.msgLoadConfigFailed_Title, ex.Message, MessageBoxButtons.OK, MessageBoxExIcon.Error);
                return new SccmSettings();
            }
        }
    }
}
