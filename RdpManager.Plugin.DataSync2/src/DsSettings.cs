/*
 * Per-client sync settings covering identity, shared path, startup monitoring, check interval and
 * an encryption key stored only in encrypted form. GetEncryptionKey and SetEncryptionKey convert
 * between that stored form and plain text with SecurityCrypt AES and a fixed passphrase, while
 * EncryptionKey exposes the stored form unchanged.
 */
using Ixvivel.Common.SecurityEx;
using System;

namespace RdpManager.Plugin.DataSync2
{
    [Serializable]
    public sealed class DsSettings
    {
        #region Constructors

        public DsSettings()
        {
            CheckInterval = 5;
        }

        #endregion

        #region Properties

        public Guid ClientId { get; set; }
        public string ClientName { get; set; }
        public string SharedPath { get; set; }
        public bool MonitoringOnStartup { get; set; }

        private string _encryptionKey;

        public string EncryptionKey
        {
            get { return _encryptionKey; }
            set { _encryptionKey = value; }
        }

        private int _checkInterval;

        #endregion

        #region Methods

        public string GetEncryptionKey()
        {
            // A null or empty stored key yields a built-in default rather than a decrypt call.
            if (String.IsNullOrEmpty(_encryptionKey))
                return "DEFAULT_ENCRYPTION_KEY_PLACEHOLDER";

            return SecurityCrypt.DecryptAesString(_encryptionKey, "SETTINGS_PASSPHRASE_PLACEHOLDER");
        }

        public void SetEncryptionKey(string value)
        {
            _encryptionKey = SecurityCrypt.EncryptAesString(value, "SETTINGS_PASSPHRASE_PLACEHOLDER");
        }

        public int CheckInterval
        {
            get
            {
                // Readings below 1 are raised to 1, so a stored 0 or -3 reads as 1 while the raw
                // field keeps its value.
                if (_checkInterval < 1)
                    return 1;
                return _checkInterval;
            }
            set { _checkInterval = value; }
        }
        #endregion

    }
}
