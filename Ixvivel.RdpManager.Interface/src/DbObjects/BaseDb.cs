/*
 * Abstract storage provider: concrete subclasses implement the persistence methods for settings,
 * credentials, connections, folders, icons, external apps, plugins, app settings, logs, key
 * sequences and configurations, while this base supplies the shared services. On construction it
 * scans the protocol DLLs in the application directory and keeps one prototype instance of each
 * direct subclass of ConnectionBase, CredentialBase, SettingsBase and ConfigurationBase found
 * there. EncryptData and DecryptData convert stored secrets using the EncryptionType and
 * EncryptionPassword properties, which must be set before either is called. Errors leave through
 * the per-instance OnDbError event, and validation messages through a static event shared by every
 * provider.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Ixvivel.Common.SecurityEx;
using Ixvivel.Common.SystemEx;

namespace Ixvivel.RdpManager.Interface.DbObjects
{
    public abstract class BaseDb
    {
        #region *** EventHandler ***
        /// <summary>
        /// suppressMessage reaches handlers unchanged: DecryptData raises it as true, and the short
        /// LogDbError overload raises it as false.
        /// </summary>
        public delegate void DbError(DbMessageType type, string message, Exception ex, bool suppressMessage);
        public delegate void DbValidationMessage(DbMessageType type, string message);

        public event DbError OnDbError;
        /// <summary>
        /// Static, so one subscription receives validation messages from every provider instance,
        /// and a handler stays attached independently of any single provider.
        /// </summary>
        public static event DbValidationMessage OnDbValidationMessage;
        #endregion

        #region *** Constructors ***
        /// <summary>
        /// Runs the four type scans before any derived constructor body, so the type lists are
        /// already filled when a provider's own setup runs; each scan lists and loads the matching
        /// DLLs again on its own.
        /// </summary>
        protected BaseDb()
        {
            GetConnectionTypes();
            GetCredentialTypes();
            GetSettingTypes();
            GetConfigurationTypes();
        }
        #endregion

        #region *** Abstract methods ***
        /// <summary>
        /// Initialize receives encryption settings as arguments, but EncryptData and DecryptData
        /// read only the EncryptionType and EncryptionPassword properties declared below.
        /// </summary>
        public abstract bool Initialize(string configPath, EncryptionTypes encryptionType, string encryptionPassword, bool updateSchema);
        public abstract void Shutdown();
        public abstract bool CloseDatabase();
        public abstract void UpdateSchema(ValidationObject validationObj, ValidationActions action, string configPath);

        public abstract SettingsBase GetSettingsById(Guid settingId);
        public abstract int SaveOrUpdateSettings(SettingsBase settInfo);
        public abstract SettingsList GetSettingsByType(Guid type, bool groupOnly);
        public abstract bool RemoveSettingById(Guid settId);
        public abstract SettingsList GetAllSettings(bool groupOnly);

        public abstract int SaveOrUpdateCredentials(CredentialBase credInfo);
        public abstract int SaveOrUpdateCredentials(CredentialBase credInfo, bool forceUpdate);
        public abstract bool RemoveCredentialById(Guid credId);
        public abstract CredentialList GetCredentialsByType(Guid credType, bool groupOnly);
        public abstract CredentialList GetAllCredentials(bool groupOnly);
        public abstract CredentialBase GetCredentialsById(Guid credId);

        /// <summary>
        /// Connection and folder queries filter by DbEntryState; the all-items and by-name lookups
        /// default to Normal, while the by-parent lookups need the state passed explicitly.
        /// </summary>
        public abstract ConnectionList GetAllConnections(DbEntryState state = DbEntryState.Normal);
        public abstract ConnectionBase GetConnectionByName(string name, DbEntryState state = DbEntryState.Normal);
        public abstract ConnectionList GetConnectionByParent(Guid parentId, DbEntryState state);
        public abstract ConnectionBase GetConnectionById(Guid connId);
        public abstract bool ResetConnectionLog();
        public abstract bool UpdateConnectionLog(Guid connId, DateTime lastConDate, double lastConTime, double conTime, string lastUser);
        public abstract int SaveOrUpdateConnection(ConnectionBase connInfo);
        public abstract int SaveConnectionSorting(Guid connId, int sorting);
        public abstract bool RemoveConnectionById(Guid connId);

        public abstract int SaveOrUpdateFolder(Folder folderInfo);
        public abstract int SaveFolderSorting(Guid folderId, int sorting);
        public abstract FolderList GetFoldersByParent(Guid parentId, DbEntryState state);
        public abstract bool RemoveFolderById(Guid folderId);
        public abstract Folder GetFolderById(Guid folderId);
        public abstract FolderList GetAllFolders(DbEntryState state = DbEntryState.Normal);

        public abstract int SaveOrUpdateIcon(IconBase iconInfo);
        public abstract IconList GetAllIcons();
        public abstract bool RemoveIconById(Guid iconId);
        public abstract IconBase GetIconById(Guid iconId);

        public abstract ExternalAppList GetAllExternalApps();
        public abstract ExternalApp GetExternalAppById(int appId);
        public abstract int SaveOrUpdateExternalApp(ExternalApp appInfo);
        public abstract bool RemoveAllExternalApps();
        public abstract bool RemoveExternalApp(ExternalApp appInfo);

        public abstract int SaveOrUpdatePlugin(string fileName);
        public abstract int GetPluginByName(string fileName);
        public abstract bool RemovePlugin(string fileName);

        public abstract Dictionary<string, string> ReadAppSettings();
        public abstract bool WriteAppSettings(Dictionary<string, string> appSettings);

        public abstract bool WriteLog(LogEntry entry);
        public abstract LogList GetLogEntrys(DateTime start, DateTime end);
        public abstract bool DeleteLog(DateTime start, DateTime end);
        public abstract bool DeleteLog(DateTime end);

        public abstract bool MultiUser { get; }

        public abstract List<EncryptionTypes> SupportetEncryptions { get; }
        public abstract string ProviderName { get; }

        public abstract bool RemoveKeySequence(KeySequence sequenceInfo);
        public abstract bool RemoveAllKeySequences();
        public abstract int SaveOrUpdateKeySequence(KeySequence sequenceInfo);
        public abstract KeySequenceList GetAllKeySequences();
        public abstract KeySequence GetKeySequenceById(Guid sequenceId);

        public abstract ConfigurationList GetAllConfigurations();
        public abstract int SaveOrUpdateConfiguration(ConfigurationBase configInfo);
        public abstract ConfigurationBase GetConfigurationById(Guid typeId);
        #endregion

        #region *** Properties ***
        public string ProviderFileName { get; set; }
        public string EncryptionPassword { get; set; }
        public EncryptionTypes EncryptionType { get; set; }
        /// <summary>
        /// Prototype lists filled by the type scans, holding one default-constructed instance per
        /// discovered type.
        /// </summary>
        public ConnectionList ConnectionTypes { get; set; }
        public CredentialList CredentialTypes { get; set; }
        public SettingsList SettingTypes { get; set; }
        public ConfigurationList ConfigTypes { get; set; }
        #endregion

        #region *** Methods ***
        /// <summary>
        /// Returns an empty string when either the password or the input is empty, so even
        /// NoEncryption needs a non-empty password to pass data through. Aes decrypts the text
        /// directly, while WindowsUserEncryption first turns the Base64 text into bytes. Any
        /// exception is logged with suppressMessage true and also yields an empty string, so
        /// callers cannot tell a failure from empty data.
        /// </summary>
        protected string DecryptData(string encryptedData)
        {
            if (string.IsNullOrEmpty(EncryptionPassword) || string.IsNullOrEmpty(encryptedData))
                return string.Empty;

            try
            {
                switch (EncryptionType)
                {
                    case EncryptionTypes.Aes:
                        return SecurityCrypt.DecryptAesString(encryptedData, EncryptionPassword);
                    case EncryptionTypes.WindowsUserEncryption:
                        return SecurityCrypt.DecryptByUser(ConvertEx.Base64ToByteArray(encryptedData), EncryptionPassword);
                    case EncryptionTypes.NoEncryption:
                        return encryptedData;
                    default:
                        return string.Empty;
                }
            }
            catch (Exception ex)
            {
                LogDbError(DbMessageType.Error, string.Format("Decrypt String failed -> {0}", encryptedData), ex, suppressMessage: true);
                return string.Empty;
            }
        }

        /// <summary>
        /// Same empty-input rule and per-type handling as DecryptData, with WindowsUserEncryption
        /// bytes returned as Base64 text. Unlike DecryptData, exceptions from the crypt helpers are
        /// not caught here and reach the caller.
        /// </summary>
        protected string EncryptData(string plainData)
        {
            if (string.IsNullOrEmpty(EncryptionPassword) || string.IsNullOrEmpty(plainData))
                return string.Empty;

            switch (EncryptionType)
            {
                case EncryptionTypes.Aes:
                    return SecurityCrypt.EncryptAesString(plainData, EncryptionPassword);
                case EncryptionTypes.WindowsUserEncryption:
                    return ConvertEx.ByteArrayToBase64(SecurityCrypt.EncryptByUser(plainData, EncryptionPassword));
                case EncryptionTypes.NoEncryption:
                    return plainData;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Finds files named Ixvivel.RdpManager.Protocol.*.dll, loads each one and instantiates
        /// every type whose immediate base is SettingsBase; deeper descendants are skipped because
        /// BaseType is compared exactly. Each found type needs a public parameterless constructor,
        /// and an exception from loading, GetTypes or CreateInstance is not caught, so during
        /// construction it aborts the provider. The new list replaces SettingTypes, so with no
        /// matching DLLs it becomes empty.
        /// </summary>
        public void GetSettingTypes()
        {
            var protocolDlls = Directory.GetFiles(Ixvivel.Common.Settings.SettingsBase.CurrentDirectory,
                "Ixvivel.RdpManager.Protocol.*.dll");
            var settingsList = new SettingsList();
            foreach (var protocol in protocolDlls)
            {
                //ok, let's check what's available
                var asm = Assembly.LoadFile(protocol);
                foreach (var item in asm.GetTypes())
                {
                    if (item.BaseType == typeof (SettingsBase)) settingsList.Add((SettingsBase) Activator.CreateInstance(item));
                }
            }

            SettingTypes = settingsList;
        }

        /// <summary>
        /// Same scan as GetSettingTypes, collecting direct subclasses of ConfigurationBase into
        /// ConfigTypes.
        /// </summary>
        public void GetConfigurationTypes()
        {
            var protocolDlls = Directory.GetFiles(Ixvivel.Common.Settings.SettingsBase.CurrentDirectory,
                "Ixvivel.RdpManager.Protocol.*.dll");
            var configList = new ConfigurationList();
            foreach (var protocol in protocolDlls)
            {
                //ok, let's check what's available
                var asm = Assembly.LoadFile(protocol);
                foreach (var item in asm.GetTypes())
                {
                    if (item.BaseType == typeof(ConfigurationBase)) configList.Add((ConfigurationBase)Activator.CreateInstance(item));
                }
            }

            ConfigTypes = configList;
        }

        /// <summary>
        /// Same scan as GetSettingTypes, collecting direct subclasses of CredentialBase into
        /// CredentialTypes.
        /// </summary>
        public void GetCredentialTypes()
        {
            var protocolDlls = Directory.GetFiles(Ixvivel.Common.Settings.SettingsBase.CurrentDirectory,
                "Ixvivel.RdpManager.Protocol.*.dll");
            var credList = new CredentialList();
            foreach (var protocol in protocolDlls)
            {
                //ok, let's check what's available
                var asm = Assembly.LoadFile(protocol);
                foreach (var item in asm.GetTypes())
                {
                    if (item.BaseType == typeof(CredentialBase)) credList.Add((CredentialBase)Activator.CreateInstance(item));
                }
            }

            CredentialTypes = credList;
        }

        /// <summary>
        /// Same scan as GetSettingTypes, collecting direct subclasses of ConnectionBase into
        /// ConnectionTypes.
        /// </summary>
        public void GetConnectionTypes()
        {
            var protocolDlls = Directory.GetFiles(Ixvivel.Common.Settings.SettingsBase.CurrentDirectory,
                "Ixvivel.RdpManager.Protocol.*.dll");
            var connList = new ConnectionList();
            foreach (var protocol in protocolDlls)
            {
                //ok, let's check what's available
                var asm = Assembly.LoadFile(protocol);
                foreach (var item in asm.GetTypes())
                {
                    if (item.BaseType == typeof(ConnectionBase)) connList.Add((ConnectionBase)Activator.CreateInstance(item));
                }
            }

            ConnectionTypes = connList;
        }

        public void LogDbError(DbMessageType type, string message, Exception ex = null)
        {
            LogDbError(type, message, ex, false);
        }

        public void LogDbError(DbMessageType type, string message, Exception ex, bool suppressMessage)
        {
            // With no subscriber the error is dropped; nothing is thrown or written anywhere else.
            if (OnDbError != null) OnDbError.Invoke(type, message, ex, suppressMessage);
        }

        public static void WriteDbValidationMessage(DbMessageType type, string message)
        {
            // Static, so it can be called without a provider instance; with no subscriber nothing
            // happens.
            OnDbValidationMessage?.Invoke(type, message);
        }
        #endregion
    }
}
