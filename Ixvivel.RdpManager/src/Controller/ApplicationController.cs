/*
 * Boots the program and holds its settings for the whole process. The private constructor runs the
 * startup chain: logging, locating fileConfig.xml, loading the database provider DLL by
 * reflection, filling the settings from defaults and then from database key/value pairs, then
 * upgrade steps, idle lock, plugins and the exit hook. Settings go back through SettingsToDb,
 * which reflects over the public properties and stores name/ToString pairs; OnAppExit calls it
 * before shutting the database down. The password methods build the database encryption password
 * from a constant, the plain app password and an optional GUID file, then re-save all credentials
 * and the proxy password under the new key. It also starts external backup, restore, database and
 * file-association tools and manages the tray icon, splash, jump list and the routing of log
 * entries into the database.
 */
using ComponentFactory.Krypton.Toolkit;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Ixvivel.Common;
using Ixvivel.Common.ErrorManager;
using Ixvivel.Common.FormsEx;
using Ixvivel.Common.Interactive;
using Ixvivel.Common.Logging;
using Ixvivel.Common.SecurityEx;
using Ixvivel.Common.Settings;
using SettingsBase = Ixvivel.Common.Settings.SettingsBase;
using Ixvivel.Common.SystemEx;
using Ixvivel.RdpManager.Class;
using Ixvivel.RdpManager.Components;
using Ixvivel.RdpManager.Forms;
using Ixvivel.RdpManager.Interface;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.RdpCommon.Feedback;
using Ixvivel.RdpManager.Resources;
using Ixvivel.RdpManager.Resources.Mui;
using Ixvivel.RdpManager.Tabs;
using Microsoft.WindowsAPICodePack.Shell;
using Microsoft.WindowsAPICodePack.Taskbar;
using NLog;
using NLog.Config;
using NLog.Filters;
using NLog.Layouts;
using NLog.Targets;
using WeifenLuo.WinFormsUI.Docking;
using Timer = System.Windows.Forms.Timer;

namespace Ixvivel.RdpManager.Controller
{
    /// <summary>
    /// Instances come only from AppCtrl or Initialize, because the constructor is private. Both
    /// store the instance in the static _appCtrl, which the static members such as ResetGui and
    /// OnLogEntry read directly.
    /// </summary>
    internal sealed class ApplicationController
    {
        #region Variablen
        
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Computed once, when the type is first used, from GetAppId with the session ID appended.
        /// Two copies in the same folder and session therefore get the same name. Restore hands it
        /// to the restore tool as /mutex.
        /// </summary>
        public static String MutexString = GetAppId();

        /// <summary>
        /// The first read runs the whole startup sequence in the constructor. _appCtrl is assigned
        /// only after the constructor returns, so during startup this getter and OnLogEntry both
        /// still see null.
        /// </summary>
        internal static ApplicationController AppCtrl
        {
            get
            {
                if (_appCtrl == null)
                    _appCtrl = new ApplicationController();
                return _appCtrl;
            }
        }

        private static ApplicationController _appCtrl;
        /// <summary>
        /// Set by LoadDatabase to the first BaseDb subclass found in the configured provider DLL.
        /// The constructor passes the same instance to ConnectionManager, GuiManager, tabServerlog
        /// and PluginManager.
        /// </summary>
        private BaseDb DbManager { get; set; }
        /// <summary>
        /// Assigned only in the constructor, after the feedback form has been shown;
        /// ShowFeedbackForm and ShowExceptionForm use it.
        /// </summary>
        private readonly FeedbackSystem _feedbackSys;
        /// <summary>
        /// Makes sure CheckAppPw appends the plain password to DbManager.EncryptionPassword only
        /// once per process, so later unlocks (for example after an idle lock) do not append it
        /// again.
        /// </summary>
        private bool _encryptionInitialized;
        private Timer _idleLockTimer;
        /// <summary>
        /// Set while AutoLockTick is locking, so a tick that arrives during the password dialog
        /// cannot start a second lock.
        /// </summary>
        private Boolean bApplicationLocked;

        /// <summary>
        /// Created at the start of LoadSettings, so InitFormDesign can only run after LoadSettings.
        /// </summary>
        internal KryptonManager _kryptonManager;

        /// <summary>
        /// LockApplication shows its lock-screen tab in this dock panel; while it is null no lock
        /// tab is shown.
        /// </summary>
        public Components.DockPanelEx MainDock { private get; set; }
        /// <summary>
        /// Empty when an nlog.config file in the startup folder takes over logging; otherwise it
        /// holds the temporary log file path chosen by InitLogging.
        /// </summary>
        public String LogFilePath { get; private set; }
        /// <summary>
        /// The folder in which fileConfig.xml was found (the portable folder or the per-user
        /// folder). The database, dockPanelStyle.xml, the jumpList folder and the DisableShowPw
        /// file are all placed relative to it.
        /// </summary>
        public string ConfigPath { get; internal set; }

        #region Settings

        public Int32 DatabaseVersion { get; set; }
        public DockState ConnectionTreeState { get; set; }
        public DockPanelDesign DockDesign { get; set; }
        public UpgradeStep CurrentUpgradeStep { get; set; }
        /// <summary>
        /// Holds the MD5 hash of the application password, not the password itself: CheckAppPw
        /// compares hashes and ChangeAppPw stores GetMd5. An empty string means no password is set.
        /// GetProxyPass and SetProxyPass also use this hash as part of their key.
        /// </summary>
        public String AppPassword { get; set; }
        // Die Timer Value's werden mit +1 gerechnet
        public Int32 ReconnectTime
        {
            // Only values from 10 to 100 are kept; anything else reads as 10. For example, a
            // stored 5 or 101 gives 10, and 60 gives 60. The raw value is still what SettingsToDb
            // saves.
            get { return _reconnectTime > 9 && _reconnectTime < 101 ? _reconnectTime : 10; }
            set { _reconnectTime = value; }
        }
        public Int32 SortConnections { get; set; }
        public Boolean RestoreFolderState { get; set; }
        public Boolean RemindFileAssociation { get; set; }
        public Boolean ShowToolbar { get; set; }
        public Guid DefaultProtocol { get; set; }
        public Boolean UseSearchHotkey { get; set; }
        public UserQuestion StartOpenConnections { get; set; }
        public Boolean WarnLogoff { get; set; }
        public Boolean ShowStatusStrip { get; set; }
        public LogLevel LogLvl { get; set; }
        public SortingMode TreeSortingMode { get; set; }
        public Boolean AllowMultiConnections { get; set; }
        public Int32 LogOverrideTime { get; set; }
        public PaletteModeManager Design { get; set; }
        public System.Globalization.CultureInfo Language { get; set; }
        public Boolean MinimizeToTray { get; set; }
        public Boolean ShowOverviewInTree { get; set; }
        public Boolean UseTrayIcon { get; set; }
        public DateTime LastNewsTime { get; set; }
        public Boolean NewsCheck { get { return _newsCheck; } set { _newsCheck = value; } }
        public Boolean AutoUpdate { get { return _autoUpdate; } set { _autoUpdate = value; } }
        public Boolean ShowOverviewOnStart { get; set; }
        public Boolean WarningOnClose { get; set; }

        /// <summary>
        /// A value of -1 means automatic backup is off, as the AutoBackup property works it out.
        /// CreateBackup passes the value to the backup tool as /backupCount.
        /// </summary>
        public Int32 AutoBackupFileCount { get; set; }
        /// <summary>
        /// Removes one trailing backslash, so "D:\Backup\" is stored as "D:\Backup" and the quoted
        /// /backupDir argument built in CreateBackup never ends in \". Only one backslash is
        /// removed, and a null value throws on EndsWith.
        /// </summary>
        public String AutoBackupPath
        {
            get { return _autoBackupPath; }
            set
            {
                if (value.EndsWith("\\"))
                    value = value.Substring(0, value.Length - 1);
                _autoBackupPath = value;
            }
        }
        /// <summary>
        /// Stored only through AutoBackupFileCount. Turning it on when the count is -1 sets the
        /// count to 1 and keeps any count already at 0 or above; turning it off sets -1. A count
        /// below -1, such as -3, reads as off and is not changed by setting true. SettingsToDb
        /// saves this property, but DbToSettings has no case for it, so only the count comes back
        /// on load.
        /// </summary>
        public Boolean AutoBackup
        {
            get { return AutoBackupFileCount > -1; }
            set
            {
                if (value && AutoBackupFileCount == -1)
                    AutoBackupFileCount = 1;
                else if (!value)
                    AutoBackupFileCount = -1;
            }
        }

        public Guid QuickConnectType { get; set; }
        public Guid QuickConnectSettings { get; set; }
        public Guid QuickConnectCredentials { get; set; }

        public String QuickConnectLabel { get; set; }
        public String QuickConnectHistory { get; set; }
        public Boolean UseTreeIconOverlay { get; set; }

        /// <summary>
        /// Returns every stored entry but shortens the stored history to the last 20. For example,
        /// with 23 entries toSkip starts at 3: all 23 go into the returned collection, while only
        /// entries 4 to 23 are written back, each followed by ';'. A null history gives an empty
        /// collection and stays null.
        /// </summary>
        public AutoCompleteStringCollection GetQuickConnectHistory()
        {
            var toSkip = 0;
            var keptHistory = string.Empty;

            var ret = new AutoCompleteStringCollection();

            if (QuickConnectHistory == null)
            {
                Log.Warn("QuickConnectHistory == null");
                return ret;
            }

            // RemoveEmptyEntries drops the empty parts that a trailing ';' or ";;" would produce.
            var entries = QuickConnectHistory.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (entries.Length > 20)
                toSkip = entries.Length - 20;

            foreach (var s in entries)
            {
                ret.Add(s);
                if (toSkip < 1)
                {
                    keptHistory += s;
                    if (!keptHistory.EndsWith(";"))
                        keptHistory += ";";
                }

                // toSkip keeps falling below zero after the skipped entries; only whether it is
                // below 1 matters.
                toSkip--;
            }

            // Changes the property as a side effect. The shorter history reaches the database the
            // next time SettingsToDb runs.
            QuickConnectHistory = keptHistory;
            Log.Debug("QuickConnectHistory tmp -> {0} | ret -> {1}", keptHistory, ret);

            return ret;
        }
        /// <summary>
        /// Appends the value without checking for duplicates and adds a ';' separator. A null
        /// history works, because string concatenation treats null as empty. Shortening to 20
        /// happens only in GetQuickConnectHistory.
        /// </summary>
        public void AddQuickConnectHistory(String value)
        {
            Log.Debug("QuickConnectHistory neuer Wert -> {0}", value);
            QuickConnectHistory += value;
            if (!QuickConnectHistory.EndsWith(";"))
                QuickConnectHistory += ";";
            Log.Debug("QuickConnectHistory komplett -> {0}", QuickConnectHistory);
        }

        public Boolean ResetWindowSettings { get; set; }
        public FormWindowState MainFormState { get; set; }
        public RdpSize MainFormSize { get; set; }
        public RdpPoint MainFormLocation { get; set; }

        public Boolean UseProxy { get; set; }
        public String ProxyServer { get; set; }
        public Int32 ProxyPort { get; set; }
        public String ProxyUser { get; set; }
        public String ProxyPass { get; set; }
        /// <summary>
        /// The key is Consts.EncryptionPassword followed by the stored MD5 hash in AppPassword.
        /// Changing AppPassword therefore changes the key, which is why ChangeAppPw reads the plain
        /// proxy password first and writes it back with SetProxyPass afterwards.
        /// </summary>
        public String GetProxyPass() { return SecurityCrypt.DecryptAesString(ProxyPass, Consts.EncryptionPassword + AppPassword); }
        public void SetProxyPass(String value) { ProxyPass = SecurityCrypt.EncryptAesString(value, Consts.EncryptionPassword + AppPassword); }

        public Boolean SortTreeView { get; set; }
        public Boolean ShowConnectionError { get; set; }
        public Boolean ShowRequirementsCheck { get; set; }
        public EncryptionTypes EncryptionType { get; set; }
        public Boolean UseLockScreen { get; set; }
        public Boolean AutoIdleLock { get; set; }
        /// <summary>
        /// Given in minutes; 0 or a negative value reads as 1. AutoLockTick multiplies it by 60 to
        /// compare it with seconds of inactivity.
        /// </summary>
        public Int32 AutoLockIdleTime
        {
            get { return _autoLockIdleTime > 0 ? _autoLockIdleTime : 1; }
            set { _autoLockIdleTime = value; }
        }
        public Boolean ShowSessionHelp { get; set; }

        public String WhatsNewNewsVersion { get; set; }
        public Boolean ShowTargetInTree { get; set; }

        public Boolean ToolbarVPN { get; set; }

        public Boolean ToolbarQuickConnect { get; set; }
        public Boolean ToolbarSearch { get; set; }
        public Boolean ToolbarOverview { get; set; }
        public Boolean ToolbarLock { get; set; }
        public Boolean ToolbarLog { get; set; }
        public Boolean ToolbarSrvLog { get; set; }
        public bool ToolbarTabSwap { get; set; }
        public PluginContextConfig ToolbarPlugins { get; set; }
        public Boolean MainToolbar { get; set; }
        public Boolean UseClassicSearch { get; set; }
        public Font TreeFont { get; set; }

        public String ScreenshotPath { get; set; }
        public String ScreenshotName { get; set; }
        public Boolean ToolbarScreenshot { get; set; }

        public Boolean AllowEditOpenConn { get; set; }

        public Boolean PingIpv4 { get; set; }

        private Int32 _tabSwapTime;
        public Int32 TabSwapTime
        {
            get { return _tabSwapTime; }
            // Values below 10 are raised to 10; for example 5 is stored as 10 and 45 stays 45.
            set { if (value < 10) { _tabSwapTime = 10; } else { _tabSwapTime = value; } }
        }

        public TabPrefix TabNamePrefix { get; set; }

        public Boolean AllowEndUserDocking { get; set; }

        /// <summary>
        /// This text form is what gets saved: SettingsToDb skips ReconnectInfosList and writes this
        /// XML instead. A null list saves as an empty string, which DbToSettings skips on load, so
        /// the empty ReconnectInfos set in LoadSettings remains.
        /// </summary>
        public String ReconnectInfoText
        {
            get { return ReconnectInfosList == null ? string.Empty : ReconnectInfosList.SaveClassToXml(); }
            set { ReconnectInfosList = ReconnectInfos.LoadClassFromXml(value); }
        }
        public ReconnectInfos ReconnectInfosList { get; set; }

        public Boolean DPIAware { get; set; }

        public Boolean SearchDescription { get; set; }
        public Boolean SearchAdditionData { get; set; }

        public Boolean ShowActiveConnInTitle { get; set; }

        #endregion

        /// <summary>
        /// Sets every default first, so that DbToSettings only overrides keys actually stored with
        /// a non-empty value. Then it runs the database update tool when the stored version is
        /// older than the program's, hands EncryptionType to the database (LoadDatabase started it
        /// with NoEncryption), and creates the tray icon if enabled.
        /// </summary>
        private void LoadSettings()
        {
            _kryptonManager = new KryptonManager();
            LogLvl = LogLevel.Info;
            AppPassword = String.Empty;
            RemindFileAssociation = true;
            NewsCheck = true;
            AutoUpdate = true;
            ShowStatusStrip = true;
            ShowToolbar = true;
            ConnectionTreeState = DockState.DockLeft;
            Design = PaletteModeManager.Office2010Blue;
            // Goes through the AutoBackup setter, so AutoBackupFileCount starts at -1.
            AutoBackup = false;
            ShowRequirementsCheck = true;
            LogOverrideTime = 5;
            LastNewsTime = new DateTime(1970, 1, 1);
            AllowMultiConnections = false;
            QuickConnectLabel = "[QC] - ";
            RestoreFolderState = true;
            UseLockScreen = false;
            AutoIdleLock = false;
            ShowSessionHelp = true;
            WhatsNewNewsVersion = string.Empty;
            Language = new CultureInfo("de-DE");
            ToolbarSearch = true;
            ToolbarQuickConnect = true;
            ToolbarLock = true;
            ToolbarOverview = true;
            MainToolbar = true;
            DefaultProtocol = new Guid("{604B598C-A359-4cd0-81FD-96298ABB962D}");
            TreeSortingMode = SortingMode.AlphabeticSorting;
            ToolbarPlugins = new PluginContextConfig();
            CurrentUpgradeStep = UpgradeStep.Step0;
            ScreenshotPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), "RDP-Manager", "Screenshots");
            ScreenshotName = "{ConnectionName}_{Day}_{Month}_{Year}_{Hour}_{Minute}_{Second}";
            ToolbarScreenshot = false;
            ReconnectInfosList = new ReconnectInfos();
            UseTreeIconOverlay = false;
            AllowEndUserDocking = true;
            PingIpv4 = false;
            SearchDescription = false;
            TabSwapTime = 30;
            ToolbarTabSwap = true;
            TabNamePrefix = TabPrefix.NoPrefix;
            ShowActiveConnInTitle = false;
            SearchAdditionData = false;
            AllowEditOpenConn = false;

            // Einstellungen mit den Datenbankeinträgen überschreiben
            DbToSettings();

            // Prüfen ob eine neue Version läuft um die Datenbank ggf. zu aktualisieren
            if (DatabaseVersion < Int32.Parse(Consts.DatabaseVersion))
            {
                // The tool is started with /hidden:"True" and waited on for up to 120 seconds. The
                // version is raised whether or not the tool finished, so once SettingsToDb saves
                // it the update is not attempted again on the next start.
                CallDbTool(ValidationActions.Update);
                DatabaseVersion = Int32.Parse(Consts.DatabaseVersion);
            }

            // Einstellungen an die Datenbank übergeben
            DbManager.EncryptionType = EncryptionType;

            // TrayIcon Initialisieren nach den Settings
            if (UseTrayIcon)
                InitTrayIcon();
        }

        public List<EncryptionTypes> GetDbSupportetEncryptions()
        {
            return DbManager.SupportetEncryptions;
        }

        internal System.Windows.Forms.NotifyIcon TrayIcon { get; private set; }

        /// <summary>
        /// Looks in the PortableData folder under the program directory first, then in the per-user
        /// folder named after the program directory. If neither has fileConfig.xml, it closes the
        /// splash, runs InternalHelper.InitializeApplication and calls itself again, so the
        /// recursion ends only once one of the two files exists.
        /// </summary>
        private void LoadFileSettings()
        {
            var bLoaded = false;
            var portableDataDir = Path.Combine(SettingsBase.CurrentDirectory, "PortableData");
            var userDataDir = Path.Combine(SettingsBase.ConfigPath(), SettingsBase.GetFileNameString(SettingsBase.CurrentDirectory));
            var fileConfigPath = Path.Combine(portableDataDir, "fileConfig.xml");
            if (File.Exists(fileConfigPath))
            {
                // The FileStream is opened outside ReadFileConfig's try block, so a file that
                // exists but cannot be opened throws up to the constructor, which logs it, shows
                // an error and exits.
                bLoaded = ReadFileConfig(fileConfigPath);
                ConfigPath = portableDataDir;
            }

            fileConfigPath = Path.Combine(userDataDir, "fileConfig.xml");
            if (!bLoaded && File.Exists(fileConfigPath))
            {
                ConfigPath = userDataDir;
                bLoaded = ReadFileConfig(fileConfigPath);
            }

            if (bLoaded)
            {
                // Logging is configured a second time here, which replaces the NLog configuration
                // and the LogEntryHandler subscription made by the constructor's first call.
                InitLogging();
                return;
            }

            CloseSplash();
            Class.InternalHelper.InitializeApplication();
            LoadFileSettings();
        }

        /// <summary>
        /// Returns true on every path that does not throw. If deserializing fails, the file is
        /// overwritten with a new FileConfig naming the SQLite provider DLL. A failed write is only
        /// logged and still returns true.
        /// </summary>
        private Boolean ReadFileConfig(String path)
        {
            var fs = new FileStream(path, FileMode.Open);

            try
            {
                var xmlser = new XmlSerializer(typeof(FileConfig));
                _fileConfig = (FileConfig)xmlser.Deserialize(fs);
                return true;
            }
            catch (Exception) { /* NOP */ }
            finally
            {
                fs.Close();
            }

            _fileConfig = new FileConfig
            {
                DbProvider = "Ixvivel.RdpManager.Db.SqLite.dll"
            };

            WriteFileConfig(path);
            return true;
        }
        /// <summary>
        /// Replaces the static _fileConfig that LoadDatabase and CallDbTool read later in this
        /// process, and then writes it to the given path.
        /// </summary>
        public static Boolean WriteFileConfig(String path, FileConfig config)
        {
            _fileConfig = config;
            return WriteFileConfig(path);
        }
        private static Boolean WriteFileConfig(String path)
        {
            try
            {
                var xmlser = new XmlSerializer(typeof (FileConfig));
                // FileMode.Create truncates an existing file, so the new XML fully replaces the
                // old content.
                var fs = new FileStream(path, FileMode.Create);
                xmlser.Serialize(fs, _fileConfig);
                fs.Close();
                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Applies each stored key/value pair to its property; unknown keys are ignored and empty
        /// values are skipped, so the defaults stay. Int32.Parse, Boolean.Parse and the Enum.Parse
        /// cases throw on bad text, which ends startup through the constructor's catch. The
        /// Enum.TryParse and DateTime.TryParse cases instead fall back to the type's default value.
        /// </summary>
        private void DbToSettings()
        {
            var appSettings = DbManager.ReadAppSettings();

            foreach (var appSetting in appSettings)
            {
                if (appSetting.Value == String.Empty)
                    continue;

                switch (appSetting.Key)
                {
                    case "DatabaseVersion":
                        this.DatabaseVersion = Int32.Parse(appSetting.Value);
                        break;
                    case "AppPassword":
                        // The stored value is already the MD5 hash written by ChangeAppPw, not the
                        // plain password.
                        this.AppPassword = appSetting.Value;
                        break;
                    case "ReconnectTime":
                        this.ReconnectTime = Int32.Parse(appSetting.Value);
                        break;
                    case "SortConnections":
                        this.SortConnections = Int32.Parse(appSetting.Value);
                        break;
                    case "LogLvl":
                        this.LogLvl = LogLevel.FromString(appSetting.Value);
                        break;
                    case "Design":
                        PaletteModeManager design;
                        // If parsing fails, design is left at the enum's default value and
                        // replaces the Office2010Blue default set in LoadSettings.
                        Enum.TryParse(appSetting.Value, true, out design);
                        this.Design = design;
                        break;
                    case "DockDesign":
                        DockPanelDesign dockDesign;
                        Enum.TryParse(appSetting.Value, true, out dockDesign);
                        DockDesign = dockDesign;
                        break;
                    case "LogOverrideTime":
                        this.LogOverrideTime = Int32.Parse(appSetting.Value);
                        break;
                    case "Language":
                        this.Language = new CultureInfo(appSetting.Value);
                        break;
                    case "ShowToolbar":
                        this.ShowToolbar = Boolean.Parse(appSetting.Value);
                        break;
                    case "ShowConnectionError":
                        this.ShowConnectionError = Boolean.Parse(appSetting.Value);
                        break;
                    case "ShowStatusStrip":
                        this.ShowStatusStrip = Boolean.Parse(appSetting.Value);
                        break;
                    case "LastNewsTime":
                        DateTime tmpDateTime;
                        // A value that cannot be parsed leaves DateTime.MinValue, not the 1970
                        // default set in LoadSettings.
                        DateTime.TryParse(appSetting.Value, out tmpDateTime);
                        this.LastNewsTime = tmpDateTime;
                        break;
                    case "ShowOverviewInTree":
                        this.ShowOverviewInTree = Boolean.Parse(appSetting.Value);
                        break;
                    case "NewsCheck":
                        this.NewsCheck = Boolean.Parse(appSetting.Value);
                        break;
                    case "AutoUpdate":
                        this.AutoUpdate = Boolean.Parse(appSetting.Value);
                        break;
                    case "StartOpenConnections":
                        UserQuestion start;
                        Enum.TryParse(appSetting.Value, true, out start);
                        StartOpenConnections = start;
                        break;
                    case "TreeSortingMode":
                        SortingMode mode;
                        Enum.TryParse(appSetting.Value, true, out mode);
                        TreeSortingMode = mode;
                        break;
                    case "EncryptionType":
                        EncryptionTypes types;
                        Enum.TryParse(appSetting.Value, true, out types);
                        this.EncryptionType = types;
                        break;
                    case "ConnectionTreeState":
                        DockState dockState;
                        // Unlike the other enum settings, this parse is case-sensitive.
                        Enum.TryParse(appSetting.Value, out dockState);
                        this.ConnectionTreeState = dockState;
                        break;
                    case "ShowOverviewOnStart":
                        this.ShowOverviewOnStart = Boolean.Parse(appSetting.Value);
                        break;
                    case "RemindFileAssociation":
                        this.RemindFileAssociation = Boolean.Parse(appSetting.Value);
                        break;
                    case "WarningOnClose":
                        this.WarningOnClose = Boolean.Parse(appSetting.Value);
                        break;
                    case "AutoBackupPath":
                        AutoBackupPath = appSetting.Value;
                        break;
                    case "AutoBackupFileCount":
                        AutoBackupFileCount = Int32.Parse(appSetting.Value);
                        break;

                    case "MainFormState":
                        MainFormState = (FormWindowState) Enum.Parse(typeof (FormWindowState), appSetting.Value);
                        break;
                    case "MainFormSize":
                        MainFormSize = RdpSize.Parse(appSetting.Value);
                        break;
                    case "MainFormLocation":
                        MainFormLocation = RdpPoint.Parse(appSetting.Value);
                        break;
                    case "UseProxy":
                        UseProxy = Boolean.Parse(appSetting.Value);
                        break;
                    case "ProxyServer":
                        ProxyServer = appSetting.Value;
                        break;
                    case "ProxyPort":
                        ProxyPort = Int32.Parse(appSetting.Value);
                        break;
                    case "ProxyUser":
                        ProxyUser = appSetting.Value;
                        break;
                    case "ProxyPass":
                        // Stays encrypted in memory; only GetProxyPass returns the plain text.
                        ProxyPass = appSetting.Value;
                        break;
                    case "SortTreeView":
                        SortTreeView = Boolean.Parse(appSetting.Value);
                        break;
                    case "MinimizeToTray":
                        MinimizeToTray = Boolean.Parse(appSetting.Value);
                        break;
                    case "UseTrayIcon":
                        UseTrayIcon = Boolean.Parse(appSetting.Value);
                        break;
                    case "ShowRequirementsCheck":
                        ShowRequirementsCheck = Boolean.Parse(appSetting.Value);
                        break;
                    case "UseSearchHotkey":
                        UseSearchHotkey = Boolean.Parse(appSetting.Value);
                        break;
                    case "DefaultProtocol":
                        DefaultProtocol = new Guid(appSetting.Value);
                        break;
                    case "AllowMultiConnections":
                        AllowMultiConnections = Boolean.Parse(appSetting.Value);
                        break;
                    case "QuickConnectType":
                        QuickConnectType = new Guid(appSetting.Value);
                        break;
                    case "QuickConnectSettings":
                        QuickConnectSettings = new Guid(appSetting.Value);
                        break;
                    case "QuickConnectCredentials":
                        QuickConnectCredentials = new Guid(appSetting.Value);
                        break;
                    case "QuickConnectLabel":
                        QuickConnectLabel = appSetting.Value;
                        break;
                    case "QuickConnectHistory":
                        QuickConnectHistory = appSetting.Value;
                        break;
                    case "RestoreFolderState":
                        RestoreFolderState = Boolean.Parse(appSetting.Value);
                        break;
                    case "UseLockScreen":
                        UseLockScreen = Boolean.Parse(appSetting.Value);
                        break;
                    case "AutoIdleLock":
                        AutoIdleLock = Boolean.Parse(appSetting.Value);
                        break;
                    case "AutoLockIdleTime":
                        AutoLockIdleTime = Int32.Parse(appSetting.Value);
                        break;
                    case "ShowSessionHelp":
                        ShowSessionHelp = Boolean.Parse(appSetting.Value);
                        break;
                    case "ShowTargetInTree":
                        ShowTargetInTree = Boolean.Parse(appSetting.Value);
                        break;
                    case "WhatsNewNewsVersion":
                        WhatsNewNewsVersion = appSetting.Value;
                        break;
                    case "WarnLogoff":
                        WarnLogoff = Boolean.Parse(appSetting.Value);
                        break;
                    case "ResetWindowSettings":
                        ResetWindowSettings = Boolean.Parse(appSetting.Value);
                        break;
                    case "ToolbarVPN":
                        ToolbarVPN = Boolean.Parse(appSetting.Value);
                        break;
                    case "ToolbarOverview":
                        ToolbarOverview = Boolean.Parse(appSetting.Value);
                        break;
                    case "ToolbarQuickConnect":
                        ToolbarQuickConnect = Boolean.Parse(appSetting.Value);
                        break;
                    case "ToolbarLock":
                        ToolbarLock = Boolean.Parse(appSetting.Value);
                        break;
                    case "ToolbarSearch":
                        ToolbarSearch = Boolean.Parse(appSetting.Value);
                        break;
                    case "ToolbarLog":
                        ToolbarLog = Boolean.Parse(appSetting.Value);
                        break;
                    case "ToolbarSrvLog":
                        ToolbarSrvLog = Boolean.Parse(appSetting.Value);
                        break;
                    case "ToolbarPlugins":
                        // Parsed back with PluginContextConfig.GetDict from the ToString text that
                        // SettingsToDb saved.
                        ToolbarPlugins = PluginContextConfig.GetDict(appSetting.Value);
                        break;
                    case "MainToolbar":
                        MainToolbar = Boolean.Parse(appSetting.Value);
                        break;
                    case "CurrentUpgradeStep":
                        CurrentUpgradeStep = (UpgradeStep)Enum.Parse(typeof(UpgradeStep), appSetting.Value);
                        break;
                    case "UseClassicSearch":
                        UseClassicSearch = Boolean.Parse(appSetting.Value);
                        break;
                    case "TreeFont":
                        if (string.IsNullOrEmpty(appSetting.Value)) { break; }

                        var conv = new FontConverter();
                        // SettingsToDb writes the font with FontConverter.ConvertToString, so the
                        // same converter reads it back. The "as" cast leaves TreeFont null if the
                        // conversion does not yield a Font.
                        this.TreeFont = conv.ConvertFromString(appSetting.Value) as Font;
                        break;
                    case "ScreenshotPath":
                        ScreenshotPath = appSetting.Value;
                        break;
                    case "ScreenshotName":
                        ScreenshotName = appSetting.Value;
                        break;
                    case "ToolbarScreenshot":
                        ToolbarScreenshot = Boolean.Parse(appSetting.Value);
                        break;
                    case "ReconnectInfoText":
                        // Goes through the ReconnectInfoText setter, which rebuilds
                        // ReconnectInfosList from the XML.
                        ReconnectInfoText = appSetting.Value;
                        break;
                    case "DPIAware":
                        DPIAware = Boolean.Parse(appSetting.Value);
                        break;
                    case "UseTreeIconOverlay":
                        UseTreeIconOverlay = Boolean.Parse(appSetting.Value);
                        break;
                    case "PingIpv4":
                        PingIpv4 = Boolean.Parse(appSetting.Value);
                        break;
                    case "AllowEndUserDocking":
                        AllowEndUserDocking = Boolean.Parse(appSetting.Value);
                        break;
                    case "SearchDescription":
                        SearchDescription = Boolean.Parse(appSetting.Value);
                        break;
                    case "TabSwapTime":
                        TabSwapTime = Int32.Parse(appSetting.Value);
                        break;
                    case "ToolbarTabSwap":
                        ToolbarTabSwap = Boolean.Parse(appSetting.Value);
                        break;
                    case "TabNamePrefix":
                        TabNamePrefix = (TabPrefix)Enum.Parse(typeof(TabPrefix), appSetting.Value);
                        break;
                    case "ShowActiveConnInTitle":
                        ShowActiveConnInTitle = Boolean.Parse(appSetting.Value);
                        break;
                    case "SearchAdditionData":
                        SearchAdditionData = Boolean.Parse(appSetting.Value);
                        break;
                    case "AllowEditOpenConn":
                        AllowEditOpenConn = Boolean.Parse(appSetting.Value);
                        break;
                }
            }

            // ResetGui saves this flag as true. It is applied once here: the window is maximized,
            // its location is reset to default(RdpPoint) and the tree is docked left; the window
            // size is not changed. The flag is then cleared, so the next SettingsToDb stores
            // false.
            if (ResetWindowSettings)
            {
                this.MainFormState = FormWindowState.Maximized;
                this.MainFormLocation = default(RdpPoint);
                ConnectionTreeState = DockState.DockLeft;
                ResetWindowSettings = false;
            }
        }

        /// <summary>
        /// Assigning a different palette first makes the final assignment of Design always a change
        /// from the value before it; Office2007Black is the one design that gets Office2007Blue as
        /// its first step.
        /// </summary>
        public void InitFormDesign()
        {
            // Set Initial
            _kryptonManager.GlobalPaletteMode = Design == PaletteModeManager.Office2007Black
                ? PaletteModeManager.Office2007Blue
                : PaletteModeManager.Office2007Black;

            _kryptonManager.GlobalPaletteMode = Design;
        }

        /// <summary>
        /// Stores every public property by name with its ToString text, except the excluded names;
        /// TreeFont is stored through FontConverter and only when it is set. Round trips depend on
        /// ToString matching what DbToSettings parses: for example, a CultureInfo saves as "de-DE"
        /// and a LogLevel as "Info". At the end the idle-lock timer is set up again, so a changed
        /// AutoIdleLock takes effect.
        /// </summary>
        public void SettingsToDb()
        {
            var fields = GetType().GetProperties();
            var dict = new Dictionary<String, String>(fields.Length);

            foreach (var property in fields)
            {
                if (!property.Name.Equals("Instance") && 
                    !property.Name.Equals("UpdateCtrl") && 
                    !property.Name.Equals("LogFilePath") && 
                    !property.Name.Equals("SortTreeView") && 
                    !property.Name.Equals("TreeFont") && 
                    !property.Name.Equals("ReconnectInfosList"))
                {
                    var value = string.Empty;
                    // Null values are stored as empty strings, which DbToSettings skips on load,
                    // so those properties get their defaults back.
                    if (property.GetValue(this, null) != null)
                        value = property.GetValue(this, null).ToString();
                    dict.Add(property.Name, value);
                }
                else if (property.Name.Equals("TreeFont") && this.TreeFont != null)
                {
                    var conv = new FontConverter();
                    var ret = conv.ConvertToString(this.TreeFont);
                    dict.Add(property.Name, ret);
                }
            }

            DbManager.WriteAppSettings(dict);
            //Init Autolock
            InitIdleLock();
        }

        /// <summary>
        /// Returns true when the FEATURE_BROWSER_EMULATION key is missing or has no value named
        /// after this process's AppDomain friendly name. In other words, true means no
        /// browser-emulation override is registered for this program.
        /// </summary>
        public Boolean GetIeCompatibilityState()
        {
            var key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Internet Explorer\\MAIN\\FeatureControl\\FEATURE_BROWSER_EMULATION");

            if (key == null)
                return true;

            return key.GetValue(AppDomain.CurrentDomain.FriendlyName) == null;
        }

        /// <summary>
        /// CreateSubKey opens the key and creates it if needed under HKCU. Passing true removes
        /// this program's value; passing false writes the DWORD 9000 under the program's friendly
        /// name.
        /// </summary>
        public void SetIeCompatibilityState(Boolean forceCompatibility)
        {
            var key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Internet Explorer\\MAIN\\FeatureControl\\FEATURE_BROWSER_EMULATION");

            if (key != null)
            {
                if (forceCompatibility)
                {
                    if (key.GetValue(AppDomain.CurrentDomain.FriendlyName) != null)
                        key.DeleteValue(AppDomain.CurrentDomain.FriendlyName);
                }
                else
                    key.SetValue(AppDomain.CurrentDomain.FriendlyName, 9000, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Removes database log entries older than LogOverrideTime days; 0 or less keeps
        /// everything. For example, with 5 the cutoff is now minus five days.
        /// </summary>
        private void CleanupDbLog()
        {
            if (LogOverrideTime <= 0)
                return;

            DbManager.DeleteLog(DateTime.Now.AddDays(-LogOverrideTime));
            Log.Info(MainLng.strLogCleanup);
        }


        /// <summary>
        /// Any DockDesign value without its own case, including the enum default left after a
        /// failed parse, gets the VS2005 theme.
        /// </summary>
        public ThemeBase GetDockDesign()
        {
            switch (this.DockDesign)
            {
                case DockPanelDesign.VisualStudio2015:
                    return new VS2015BlueTheme();
                case DockPanelDesign.VisualStudio2013:
                    return new VS2013BlueTheme();
                case DockPanelDesign.VisualStudio2012:
                    return new VS2012LightTheme();
                case DockPanelDesign.VisualStudio2003:
                    return new VS2003Theme();
                default:
                    return new VS2005Theme();
            }
        }
        #endregion

        #region TrayIcon

        /// <summary>
        /// Shows whether ShowHideApp last hid the forms; the next call shows them again.
        /// </summary>
        private Boolean _isHidden;
        private Int32 _reconnectTime;
        private Boolean _newsCheck;
        private Boolean _autoUpdate;
        private String _autoBackupPath;
        private Int32 _autoLockIdleTime;

        /// <summary>
        /// The window state that ShowHideApp gives frmMain when it shows the forms again.
        /// </summary>
        public FormWindowState LastWindowsState { get; set; }

        /// <summary>
        /// Toggles between hiding all open forms and showing them again. When they are shown,
        /// frmMain gets LastWindowsState and is brought to the foreground. The tray menu entry
        /// named btnShowHide is relabelled to match, and the tray icon is created first if it does
        /// not exist yet.
        /// </summary>
        public void ShowHideApp()
        {
            if (TrayIcon == null) InitTrayIcon();

            if (_isHidden)
            {
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    Application.OpenForms[i].Show();

                    if (Application.OpenForms[i].GetType().Equals(typeof(frmMain)))
                    {
                        Application.OpenForms[i].WindowState = LastWindowsState;
                        OperatingSystemEx.SetForeground(Application.OpenForms[i].Handle);
                    }
                }

                if(TrayIcon != null) TrayIcon.ContextMenuStrip.Items["btnShowHide"].Text = MainLng.strHideWindow;

                _isHidden = false;
            }
            else
            {
                foreach (Form frmOpen in Application.OpenForms)
                {
                    frmOpen.Hide();
                }

                if (TrayIcon != null) TrayIcon.ContextMenuStrip.Items["btnShowHide"].Text = MainLng.strShowWindow;

                _isHidden = true;
            }
        }

        /// <summary>
        /// Each call creates a new NotifyIcon with a two-item menu. The exit item calls
        /// Application.Exit, which raises ApplicationExit, so OnAppExit still saves the settings.
        /// </summary>
        private void InitTrayIcon()
        {
            var contextMenu = new ContextMenuStrip();
            // The Name lets ShowHideApp find this item through
            // ContextMenuStrip.Items["btnShowHide"].
            contextMenu.Items.Add(MainLng.strHideWindow, Images.tabDesign, OnShowHideApp).Name = "btnShowHide";
            contextMenu.Items.Add("Beenden", Images.doorExit, ExitApplication);

            TrayIcon = new NotifyIcon
            {
                Icon = Icons.rdpManager_Icon,
            };

            TrayIcon.DoubleClick += OnTrayIconDoubleClick;
            TrayIcon.Visible = true;
            TrayIcon.BalloonTipIcon = ToolTipIcon.Info;
            TrayIcon.ContextMenuStrip = contextMenu;
        }

        #endregion

        #region Events

        private void OnTrayIconDoubleClick(object sender, EventArgs e)
        {
            ShowHideApp();
        }

        private void OnShowHideApp(object sender, EventArgs e)
        {
            ShowHideApp();
        }

        private static void ExitApplication(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Always builds a new instance and runs the full startup again, even if one already
        /// exists.
        /// </summary>
        internal static void Initialize()
        {
            _appCtrl = new ApplicationController();
        }

        /// <summary>
        /// The order matters. Logging comes first so later failures are recorded. fileConfig.xml
        /// supplies ConfigPath and the provider DLL. The database must exist before settings can be
        /// read from it. Upgrade steps, idle lock and log cleanup depend on those settings. The
        /// managers get DbManager before plugins start. Any exception is logged as fatal, shown,
        /// and ends the process with exit code 1.
        /// </summary>
        private ApplicationController()
        {
            try
            {
                // Logging initialisieren
                InitLogging();

                // ConfigFile initalizieren
                LoadFileSettings();

                // Datenbank laden
                LoadDatabase();

                //Einstellungen aus der Datenbank laden
                LoadSettings();

                // Prüfen ob Upgrade Work Arounds vorhanden sind
                CheckUpgradeSteps();

                // Idle-Lock init
                InitIdleLock();

                // Prüfen ob Benutzerkonfiguration beschädigt ist
                InitUserConfig();

                // Datenbanklog auf LogOverrideTime setzen/löschen
                CleanupDbLog();

                // Create or Update DefaultIcons
                foreach (var icon in IconBase.GetDefaultIcons())
                    DbManager.SaveOrUpdateIcon(icon);

                // Show NewsPanel
                new frmFeedback(Consts.strAppTitle, SettingsBase.ConfigPath(), Application.ProductVersion).AutoFeedback(15);

                // initialize FeedbackSystem
                _feedbackSys = new FeedbackSystem(SettingsBase.TempPath);  

                // Initialize GuiManager and ConnectionManager
                ConnectionManager.DbManager = DbManager;
                GuiManager.DbManager = DbManager;
                // The same provider instance goes to the server-log tab and PluginManager, and it
                // is in place before StartPluginManager runs below.
                tabServerlog.DbManager = DbManager;
                PluginManager.DbManager = DbManager;

                // Load Plugins
                PluginManager.StartPluginManager(ConfigPath);

                // Datenbankverschlüsselung initialisieren
                PasswordBox.MasterPassword = AppPassword;

                // Update-Ctrl initialisieren
                UpdateController.Init(this);

                // AppExit Event initialisieren
                Application.ApplicationExit += OnAppExit;
            }
            catch (Exception Ex)
            {
                Log.Fatal(Ex, "Application initialization failed");
                MessageBoxEx.Show(MainLng.errMsgBoxInitAppFailedBody, MainLng.msgBoxRdpManagerHead, Ex.Message, MessageBoxButtons.OK, MessageBoxExIcon.Error);
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// Opening the per-user .NET configuration is used only to detect a corrupt file. On
        /// ConfigurationErrorsException the user may delete the file named in the exception. Either
        /// way the process is then killed at once, without running exit handlers.
        /// </summary>
        private void InitUserConfig()
        {
            try
            {
                ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
            }
            catch (ConfigurationErrorsException cex)
            {
                var path = cex.Filename;

                // Hides the splash so it does not cover the message boxes that follow.
                HideSpash();
                if (MessageBox.Show("Die Benutzerkonfiguration ist beschädigt!\n\nSoll die Datei gelöscht werden?\nDiese wird beim Start automatisch neu erstellt.\n\nAlternativ können Sie versuchen die Datei selbst zu reparieren:\n" + path, @"RDP-Manager", MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.Yes)
                {
                    File.Delete(path);
                    MessageBox.Show("Datei gelöscht!\nDie Anwendung wird jetzt beendet. Bitte manuell neu starten", @"RDP-Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                Process.GetCurrentProcess().Kill();
            }
        }

        /// <summary>
        /// Order matters: with manual sorting the tree order is captured first, then all settings
        /// are written while the database is still open, and only then is it shut down. The
        /// auto-backup tool is started after the shutdown. Finally the tray icon is hidden and
        /// disposed so it leaves the notification area.
        /// </summary>
        private void OnAppExit(object sender, EventArgs e)
        {
            if (DbManager != null)
            {
                if (TreeSortingMode == SortingMode.ManualSorting)
                    GuiManager.MainInstance.InitalizeManualSorting();

                SettingsToDb();

                DbManager.Shutdown();
            }

            if (AutoBackup)
                CreateBackup(true);

            if (TrayIcon != null)
            {
                using (TrayIcon){ TrayIcon.Visible = false; }
            }
        }
        #endregion

        #region Upgrades
        /// <summary>
        /// Properties.Settings.Default.Upgrade carries the .NET user settings over from an earlier
        /// version. Step 1 deletes the saved dock layout once; CurrentUpgradeStep is stored by
        /// SettingsToDb, so later starts skip it. If the delete fails, the step stays below Step1
        /// and is tried again on the next start.
        /// </summary>
        private void CheckUpgradeSteps()
        {
            // normal Upgrade
            Properties.Settings.Default.Upgrade();

            // rest upgrade for 4.8

            // step 1 (delete all dockConfig)
            if (CurrentUpgradeStep < UpgradeStep.Step1)
            {
                try
                {
                    // Reset DockConfig
                    var dockConfigPath = Path.Combine(ConfigPath, "dockPanelStyle.xml");
                    if (File.Exists(dockConfigPath))
                        File.Delete(dockConfigPath);

                    CurrentUpgradeStep = UpgradeStep.Step1;
                }
                catch (Exception Ex)
                {
                    Log.Error(Ex, "Upgrade Step 1 failed");
                }
            }
        }
        #endregion

        #region FeedbackFunctions
        
        public void ShowFeedbackForm()
        {
            _feedbackSys.ShowFeedback();
        }

        public void ShowExceptionForm(Exception ex)
        {
            _feedbackSys.ShowException(ex);
        }
        #endregion

        #region DatabaseFunctions

        /// <summary>
        /// Static because the static CallDbTool and WriteFileConfig use it too; it is set by
        /// ReadFileConfig or WriteFileConfig.
        /// </summary>
        private static FileConfig _fileConfig;

        /// <summary>
        /// Loads the provider DLL named in fileConfig.xml from the program directory and creates
        /// the first type whose direct base type is BaseDb; types that derive from it indirectly
        /// are skipped. AppPassword has not been read yet at this point, so the key passed here is
        /// only Consts.EncryptionPassword; CheckAppPw appends the plain password later.
        /// </summary>
        private void LoadDatabase()
        {
            var dbPath = Path.Combine(SettingsBase.CurrentDirectory, _fileConfig.DbProvider);

            //Datenbank Interface Prüfen
            if (!File.Exists(dbPath))
                throw new FileNotFoundException(MainLng.errDbInterfaceFileNotFound, dbPath);

            // Assembly in den Speicher laden
            var dbAssembly = Assembly.LoadFile(dbPath);

            // nach der Klasse suchen die von BaseDbAccess abgeleitet ist
            foreach (var type in dbAssembly.GetTypes())
            {
                if (type.BaseType != typeof (BaseDb))
                    continue;

                // Klasse erstellen
                DbManager = (BaseDb)Activator.CreateInstance(type);

                // Subscribe DbError Event
                DbManager.OnDbError += DbManagerError;

                // Datenbank starten
                if (!DbManager.Initialize(ConfigPath, EncryptionTypes.NoEncryption, Consts.EncryptionPassword + AppPassword, false))
                    throw new ApplicationException(MainLng.errDatabaseInitFailed);

                return;
            }

            // Reached when no type in the DLL derives directly from BaseDb.
            throw new ApplicationException(MainLng.errDbInterfaceNotFound);
        }

        /// <summary>
        /// Handles errors reported by the database provider; a null exception is replaced so
        /// logging always has an object. A fatal error is logged, shown through ErrorManager and
        /// ends the program. Any other error is logged and the user is asked whether to run the
        /// validation tool. With suppressMessage set, only logging happens; a fatal error then also
        /// skips Application.Exit.
        /// </summary>
        private void DbManagerError(DbMessageType type, string message, Exception ex, bool suppressMessage)
        {
            if (ex == null)
                ex = new Exception("Keine Exception aufgetreten");

            if (type.Equals(DbMessageType.Fatal))
            {
                Log.Fatal(ex, message);

                if (suppressMessage)
                    return;

                // MessageHandler
                Common.ErrorManager.Manager.Initialize("RDP-Manager");
                Common.ErrorManager.Manager.ShowError(ex);

                // Close Application
                Application.Exit();
                return;
            }

            Log.Error(ex, message);

            if (suppressMessage)
                return;

            if (DialogResult.Yes == MessageBoxEx.Show(MainLng.msgBoxBodyDbErrorCheck, MainLng.msgBoxDbErrorTitle, message, MessageBoxButtons.YesNo, MessageBoxExIcon.Error))
                CallDbTool(ValidationActions.Validate);
        }

        /// <summary>
        /// Scans the program directory for Db.*.dll provider files, leaving out the interface DLL.
        /// Unlike LoadDatabase, it creates every type whose direct base is BaseDb, not just the
        /// first, and records the file it came from. The instances are not initialized.
        /// </summary>
        internal static List<BaseDb> GetAlleDbProviders()
        {
            var ret = new List<BaseDb>();

            var dirInfo = new DirectoryInfo(SettingsBase.CurrentDirectory);
            var files = dirInfo.GetFiles("Ixvivel.RdpManager.Db.*.dll");

            foreach (var file in files)
            {
                if (file.Name.Equals("Ixvivel.RdpManager.Db.Interface.dll"))
                    continue;

                // Assembly in den Speicher laden
                var dbAssembly = Assembly.LoadFile(file.FullName);

                // nach der Klasse suchen die von BaseDbAccess abgeleitet ist
                foreach (var type in dbAssembly.GetTypes())
                {
                    if (type.BaseType != typeof (BaseDb))
                        continue;

                    // Klasse erstellen
                    var db = (BaseDb) Activator.CreateInstance(type);

                    db.ProviderFileName = file.Name;
                    ret.Add(db);
                }
            }

            return ret;
        }

        /// <summary>
        /// Auto mode starts the tool with the backup folder and file count and returns true without
        /// waiting; OnAppExit uses it this way. Manual mode waits for the tool and reports success
        /// only for exit code 0. If the tool is missing, an error box appears in both modes.
        /// </summary>
        public Boolean CreateBackup(bool autoBackup)
        {
            var toolPath = Path.Combine(SettingsBase.CurrentDirectory, Consts.PathBackupRestoreTool);

            if (!File.Exists(toolPath))
            {
                MessageBoxEx.Show(MainLng.msgBoxRestoreNoToolMsg, MainLng.msgBoxRestoreTitle, MainLng.msgBoxRestoreNoToolBody, MessageBoxButtons.OK, MessageBoxExIcon.Error);
                return false;
            }

            var proc = new Process {StartInfo = {FileName = toolPath}};

            // Backup AutoVariante mit Countangabe für das löschen von ältesten Backups
            if (autoBackup)
            {
                // For example, with AutoBackupFileCount 3 the tool gets /backupCount:"3" together
                // with the trimmed AutoBackupPath.
                proc.StartInfo.Arguments =
                    $"/targetPath:\"{ConfigPath}\" /infoVersion:\"{Application.ProductVersion}\" /autostart /backupDir:\"{AutoBackupPath}\" /backupCount:\"{AutoBackupFileCount}\" /mode:AutoBackup";
                proc.Start();
                return true;
            }

            proc.StartInfo.Arguments =
                $"/targetPath:\"{ConfigPath}\" /autostart /infoVersion:{Application.ProductVersion} /mode:Backup";

            proc.Start();
            proc.WaitForExit();
            if (proc.ExitCode == 0)
            {
                MessageBoxEx.Show(MainLng.msgBoxBackupOkInstruction, MainLng.msgBoxBackupOkTitle, MainLng.msgBoxBackupOkMessage, MessageBoxButtons.OK, MessageBoxExIcon.Information);
                return true;
            }
            return false;
        }

        public Boolean Restore()
        {
            return Restore(ConfigPath);
        }

        /// <summary>
        /// Starts the restore tool with /mutex:"&lt;MutexString&gt;"
        /// /targetPath:"&lt;configPath&gt;" /mode:Restore, then ends this process. Environment.Exit
        /// does not return.
        /// </summary>
        public static bool Restore(string configPath)
        {
            var toolPath = Path.Combine(SettingsBase.CurrentDirectory, Consts.PathBackupRestoreTool);

            if (!File.Exists(toolPath))
            {
                MessageBoxEx.Show(MainLng.msgBoxRestoreNoToolMsg, MainLng.msgBoxRestoreTitle, MainLng.msgBoxRestoreNoToolBody, MessageBoxButtons.OK, MessageBoxExIcon.Error);
                return false;
            }

            var proc = new Process { StartInfo = { FileName = toolPath, Arguments = string.Format(@"/mutex:""{0}"" /targetPath:""{1}"" /mode:Restore", MutexString, configPath) } };
            proc.Start();

            // Anwendung schließen
            Application.Exit();
            Environment.Exit(0);
            return true;
        }

        public void CallDbTool(ValidationActions action)
        {
            CallDbTool(action, ConfigPath);
        }

        /// <summary>
        /// Starts the database tool with the provider DLL, the current culture name, the action, a
        /// /hidden flag and the data folder. Restore and EncUpgrade end the program without waiting
        /// for the tool. Every other action is waited on for up to 120000 ms (two minutes); if that
        /// time runs out, only an error is logged and the tool keeps running.
        /// </summary>
        public static void CallDbTool(ValidationActions action, string dataPath)
        {
            // Backup und Restore Tools 
            var toolPath = Path.Combine(SettingsBase.CurrentDirectory, Consts.PathDbTool);

            // Prüfen ob das Tool vorhanden ist
            if (!File.Exists(toolPath))
            {
                // If the tool is missing, the same message texts as for the backup and restore
                // tool are shown.
                MessageBoxEx.Show(MainLng.msgBoxRestoreNoToolMsg, MainLng.msgBoxRestoreTitle, MainLng.msgBoxRestoreNoToolBody, MessageBoxButtons.OK, MessageBoxExIcon.Error);
                return;
            }

            // BackupTool just for infos!
            var hasOutput = !action.Equals(ValidationActions.Validate);
            var exit = action.Equals(ValidationActions.Restore) || action.Equals(ValidationActions.EncUpgrade);

            //Tool start
            var proc = new Process {StartInfo = {FileName = toolPath}};
            // For example, an update run gives /type:"<provider dll>" /lang:"de-DE"
            // /action:"Update" /hidden:"True" /db:"<ConfigPath>".
            proc.StartInfo.Arguments = string.Format("/type:\"{0}\" /lang:\"{1}\" /action:\"{2}\" /hidden:\"{3}\" /db:\"{4}\"", _fileConfig.DbProvider, CultureInfo.CurrentCulture, action, hasOutput, dataPath);

            proc.Start();

            if (exit)
                Application.Exit();
            else
            {
                if (!proc.WaitForExit(120000))
                    Log.Error("Die maximale Wartezeit für den Datenbankmanager Aufruf wurde überschritten!");
            }
        }

        #endregion

        #region Logging

        //Delegaten für Logging
        public delegate void LogHandler(String message, string level, string date, string callsite);
        /// <summary>
        /// InitLogging clears this event and attaches only OnLogEntry, so calling it again does not
        /// add duplicate handlers.
        /// </summary>
        public static event LogHandler LogEntryHandler;

        /// <summary>
        /// If nlog.config exists next to the program, it returns at once, leaving LogFilePath empty
        /// and the handler untouched. Otherwise it builds three targets: a temporary log file, a
        /// data-sync log file under %TEMP%, and a method-call target that NLog uses to invoke the
        /// static LogEvent. All three rules use the local Info level, so Debug and Trace messages
        /// reach none of them.
        /// </summary>
        private void InitLogging()
        {
            // Reset LogFilePath
            LogFilePath = string.Empty;
            var lvl = LogLevel.Info;

            // Check if App Provides NlogConfig
            if (File.Exists(Path.Combine(Application.StartupPath, "nlog.config")))
                return;

            LogFilePath = LogBase.GetTempLogFile();

            var config = new LoggingConfiguration();

            // FileTarget
            var fileTarget = new FileTarget
            {
                FileName = LogFilePath,
                CreateDirs = true,
                Layout = "${date} ${level} (${windows-identity}) - ${callsite}: ${message} ${exception:format=message,stacktrace:separator=*}",
                DeleteOldFileOnStartup = false,
                ArchiveEvery = FileArchivePeriod.Day,
                MaxArchiveFiles = 10
            };

            config.AddTarget("*", fileTarget);

            // DataSyncFileTarget
            var dataSyncLog = Path.Combine(Environment.GetEnvironmentVariable("TEMP"), @"Ixvivel");
            dataSyncLog = Path.Combine(dataSyncLog, "RDP-Manager-DataSync.log");

            var dataSyncFileTarget = new FileTarget
            {
                FileName = dataSyncLog,
                CreateDirs = true,
                Layout = "${date} ${level} (${windows-identity}) - ${callsite}: ${message} ${exception:format=message,stacktrace:separator=*}",
                DeleteOldFileOnStartup = false,
                ArchiveEvery = FileArchivePeriod.Day,
                MaxArchiveFiles = 10
            };

            config.AddTarget("*", dataSyncFileTarget);

            // CallBack Event
            var eventTarget = new MethodCallTarget
            {
                ClassName = typeof(ApplicationController).AssemblyQualifiedName,
                MethodName = "LogEvent"
            };

            // The parameters are added in the same order as LogEvent's parameters: message with
            // exception, level, date, callsite.
            eventTarget.Parameters.Add(new MethodCallParameter("${message} ${exception}"));
            eventTarget.Parameters.Add(new MethodCallParameter("${level}"));
            eventTarget.Parameters.Add(new MethodCallParameter("${date}"));
            eventTarget.Parameters.Add(new MethodCallParameter("${callsite}"));

            config.AddTarget("*", eventTarget);

            // Logging Rules
            var rule1 = new LoggingRule("*", lvl, fileTarget);
            var rule2 = new LoggingRule("*", lvl, eventTarget);
            var rule3 = new LoggingRule("*", lvl, dataSyncFileTarget);

            // Ignores every event whose logger is not DataSyncController, so the data-sync file
            // receives only that class's entries.
            var filterrule = new ConditionBasedFilter
            {
                Action = FilterResult.Ignore,
                Condition = "not equals('${logger}','Ixvivel.RdpManager.Controller.DataSyncController')",
            };

            rule3.Filters.Add(filterrule);

            // Apply
            config.LoggingRules.Clear();
            config.LoggingRules.Add(rule1);
            config.LoggingRules.Add(rule2);
            config.LoggingRules.Add(rule3);

            // Logging Engine Starten
            LogManager.Configuration = config;

            // Configure Notify Event
            LogEntryHandler = null;
            LogEntryHandler += OnLogEntry;
        }

        /// <summary>
        /// Called by NLog through reflection; it only forwards to LogEntryHandler when a handler is
        /// attached.
        /// </summary>
        public static void LogEvent(string message, string level, string date, string callsite)
        {
            if (LogEntryHandler != null)
            {
                LogEntryHandler(message, level, date, callsite);
            }
        }

        /// <summary>
        /// Writes log events into the database. Events raised while the constructor is still
        /// running are dropped, because _appCtrl is null until it returns. Events whose callsite is
        /// inside BaseDb are not written back through WriteLog. The level goes into Class and the
        /// date is the current time, not NLog's date text.
        /// </summary>
        private static void OnLogEntry(String message, string level, string date, string callsite)
        {
            if (_appCtrl == null)
                return;

            // _appCtrl is already set here, so reading AppCtrl cannot start a new instance.
            if (AppCtrl.DbManager != null && !callsite.Contains("Ixvivel.RdpManager.Interface.DbObjects.BaseDb"))
            {
                LogEntry entry = new LogEntry
                {
                    Message = message,
                    Class = level,
                    Target = callsite,
                    Date = DateTime.Now
                };
                AppCtrl.DbManager.WriteLog(entry);
            }
        }

        public LogList GetLogEntrys(DateTime start, DateTime end)
        {
            return DbManager.GetLogEntrys(start, end);
        }

        public Boolean DeleteLog(DateTime start, DateTime end)
        {
            return DbManager.DeleteLog(start, end);
        }

        /// <summary>
        /// Attaches every .log file from the temporary log folder to the system report.
        /// </summary>
        public void SendSupportBundle()
        {
            var rep = new SystemReport {Attachments = GetLogFiles()};
            rep.SendInteractiveSystemReport();
        }

        /// <summary>
        /// Any failure, such as a missing folder or an unset TEMP variable, is swallowed and yields
        /// an empty array.
        /// </summary>
        public static String[] GetLogFiles()
        {
            var files = new string[0];

            try
            {
                files = Directory.GetFiles(Path.Combine(Environment.GetEnvironmentVariable("TEMP"), "Ixvivel"), "*.log");
            }
            catch (Exception) { /* NOP */ }

            return files;
        }

        #endregion

        #region File Association

        /// <summary>
        /// Asks only if reminders are on, no association exists and the OS is at least Windows 7.
        /// No turns reminders off (saved by the next SettingsToDb), Cancel leaves everything as is
        /// so the question comes again, and Yes runs the registration tool.
        /// </summary>
        public void CheckFileAssociation()
        {
            // unter xp wollen wir nicht fragen
            if (!RemindFileAssociation || IsAssociated() || OperatingSystemEx.OsVersion < OperatingSystemEx.osVersionEnum.Windows_7) return;

            var msgBoxResult = MessageBoxEx.Show(MainLng.msgBoxFileAssociationNotFoundBody, MainLng.strFileAssociation,
                MainLng.msgBoxFileAssociationNotFoundMsg, MessageBoxButtons.YesNoCancel,
                MessageBoxExIcon.Association);

            if (msgBoxResult.Equals(DialogResult.No))
                RemindFileAssociation = false;
            else if (!msgBoxResult.Equals(DialogResult.Cancel))
                StartFileAssociation();
        }

        /// <summary>
        /// Runs the registration tool with the session-less application ID and the full executable
        /// path, waits for it and returns its exit code. -2 means the tool could not be started,
        /// for example when it is missing.
        /// </summary>
        public int StartFileAssociation()
        {
            try
            {
                var fileRegProcess = new Process
                {
                    StartInfo =
                    {
                        Arguments = string.Format("\"{0}\" \"{1}\"", GetAppId(false), Path.Combine(Application.StartupPath, Consts.RdpManagerExeName)),
                        FileName = Path.Combine(Application.StartupPath, "Ixvivel.RdpManager.FileReg.exe")
                    }
                };
                fileRegProcess.Start();
                fileRegProcess.WaitForExit();
                return fileRegProcess.ExitCode;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Create FileAssociation failed");
                return -2;
            }
        }

        /// <summary>
        /// The HKCR key name depends on the program folder, so a copy in another folder counts as
        /// not associated.
        /// </summary>
        public Boolean IsAssociated()
        {
            return Registry.ClassesRoot.OpenSubKey(GetAppId(false), false) != null;
        }

        #endregion

        #region Application Security Challenge
        /// <summary>
        /// Without forceLock it does nothing when no app password is set, and it hides the splash
        /// while asking; forced locks (button, hotkey, idle timer) always ask. If the dialog is not
        /// confirmed, the program exits. Application.Exit returns, so the tab cleanup and timer
        /// restart below still run, while Environment.Exit does not return. Afterwards the idle
        /// timer is restarted.
        /// </summary>
        public void LockApplication(Boolean forceLock)
        {
            // Force Lock via Lock Button or Hotkey
            if (string.IsNullOrEmpty(AppPassword) && !forceLock)
                return;

            if (!forceLock)
                HideSpash();

            TabBase lockscreen = null;

            // The lock tab is opened as a document tab in the dock while the dialog is shown, and
            // closed again afterwards.
            if (MainDock != null && UseLockScreen)
            {
                lockscreen = new TabBase
                {
                    Text = MainLng.strLockscreen,
                    Icon = Icons.key
                };

                lockscreen.Show(MainDock, DockState.Document);
            }

            var frmPasswd = new frmPassword();
            if (frmPasswd.ShowDialog() != DialogResult.OK)
            {
                if (Application.MessageLoop)
                {
                    // WinForms app
                    Application.Exit();
                }
                else
                {
                    // Console app
                    Environment.Exit(0);
                }
            }

            if (lockscreen != null && lockscreen.Visible)
            {
                lockscreen.Close();
                lockscreen = null;
            }

            InitIdleLock();

            if(!forceLock)
                UnhideSplash();
        }

        /// <summary>
        /// If both the entered and the stored password are empty, the check passes and the
        /// encryption key is left alone. Otherwise the MD5 of the entry must equal the stored hash.
        /// On the first success the plain password plus any DisableShowPw GUID is appended to the
        /// key. For example, the key Consts.EncryptionPassword becomes Consts.EncryptionPassword +
        /// "abc" + GUID, matching what ChangeAppPw builds.
        /// </summary>
        public Boolean CheckAppPw(string appPw)
        {
            // Anwendungskennwort ist nicht gesetzt! Passwortprüfung überspringen
            if (String.IsNullOrEmpty(appPw) && string.IsNullOrEmpty(AppPassword))
                return true;

            // Anwendungskennwort prüfen
            if (AppPassword.Equals(SecurityHash.GetMd5(appPw)))
            {
                if (!_encryptionInitialized)
                {
                    DbManager.EncryptionPassword += appPw + GetShowPwDisabled();
                    _encryptionInitialized = true;
                    // With the DisableShowPw file present, the master password handed to
                    // PasswordBox is cleared.
                    if (CheckShowPwDisabled())
                        PasswordBox.MasterPassword = string.Empty;
                }

                return true;
            }

            Log.Warn("Application password not correct!");
            return false;
        }

        /// <summary>
        /// Credentials and the proxy password are read while the old encryption type is still
        /// active, then re-saved under the new type. The proxy password is encrypted again with the
        /// same AppPassword-based key as before. Settings are saved last.
        /// </summary>
        public void ChangeAppEncryption()
        {
            var allCredentials = DbManager.GetAllCredentials(false);
            var proxy = GetProxyPass();

            // Change Encryption in DbManager
            DbManager.EncryptionType = EncryptionType;

            // reread all Credentials with Savepassword, it set the new Password automaticly
            foreach (var credentialBase in allCredentials)
                DbManager.SaveOrUpdateCredentials(credentialBase, true);

            // Set Proxy Password
            SetProxyPass(proxy);

            // save Settings
            SettingsToDb();
        }

        /// <summary>
        /// Plain credentials and the proxy password are read with the old key before anything
        /// changes. The key is then rebuilt from scratch, not appended to. For example, "abc" with
        /// GUID G in the DisableShowPw file gives AppPassword = MD5("abc") and EncryptionPassword =
        /// Consts.EncryptionPassword + "abc" + G. An empty entry removes the password and leaves
        /// only the constant.
        /// </summary>
        public void ChangeAppPw(string appPw)
        {
            var allCredentials = DbManager.GetAllCredentials(false);
            var proxy = GetProxyPass();

            // Clear AppPw
            if (!String.IsNullOrEmpty(appPw))
            {
                AppPassword = SecurityHash.GetMd5(appPw);
                appPw += GetShowPwDisabled();
                DbManager.EncryptionPassword = Consts.EncryptionPassword + appPw;
            }
            else
            {
                AppPassword = string.Empty;
                DbManager.EncryptionPassword = Consts.EncryptionPassword;
            }
            // The encryption password holds the new app password now; unlocking must not append it again
            _encryptionInitialized = true;

            // reread all Credentials with Savepassword, it set the new Password automaticly
            foreach (var credentialBase in allCredentials)
                DbManager.SaveOrUpdateCredentials(credentialBase, true);

            // Set Proxy Password
            SetProxyPass(proxy);

            // Save Settings
            SettingsToDb();
        }

        /// <summary>
        /// Appends a second secret to the current key and re-saves all credentials and the proxy
        /// password under it; AppPassword stays the same. An empty value returns before anything is
        /// re-saved.
        /// </summary>
        public void AppendAppPw(string secondPw)
        {
            var allCredentials = DbManager.GetAllCredentials(false);
            var proxy = GetProxyPass();

            // Clear AppPw
            if (!String.IsNullOrEmpty(secondPw))
            {
                DbManager.EncryptionPassword += secondPw;
            }
            else
            {
                return;
            }

            // reread all Credentials with Savepassword, it set the new Password automaticly
            foreach (var credentialBase in allCredentials)
                DbManager.SaveOrUpdateCredentials(credentialBase, true);

            // Set Proxy Password
            SetProxyPass(proxy);

            // Save Settings
            SettingsToDb();
        }

        /// <summary>
        /// Writes a new GUID to the DisableShowPw file under ConfigPath, overwriting any earlier
        /// one, and appends it to the encryption key. CheckAppPw and ChangeAppPw later append the
        /// same file contents after the plain password.
        /// </summary>
        public Boolean DisableShowPw()
        {
            var filePath = Path.Combine(ConfigPath, "DisableShowPw");
            var guid = Guid.NewGuid().ToString();

            try
            {
                File.WriteAllText(filePath, guid);
                AppendAppPw(guid);
                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Failed to write DisableShowPw");
                return false;
            }
        }

        /// <summary>
        /// Returns the file contents, or an empty string when the file is missing or cannot be
        /// read; read errors are only logged.
        /// </summary>
        public String GetShowPwDisabled()
        {
            var filePath = Path.Combine(ConfigPath, "DisableShowPw");

            if (!File.Exists(filePath))
                return string.Empty;

            try
            {
                return File.ReadAllText(filePath);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Failed to read DisableShowPw");
                return string.Empty;
            }
        }

        /// <summary>
        /// Checks only whether the file exists; its contents are not examined.
        /// </summary>
        public Boolean CheckShowPwDisabled()
        {
            var filePath = Path.Combine(ConfigPath, "DisableShowPw");

            if (!File.Exists(filePath))
                return false;

            return true;
        }

        #endregion

        #region Splash
        /// <summary>
        /// The splash is shown unless System.ini in the program directory turns it off; a missing
        /// file counts as enabled.
        /// </summary>
        public static Boolean ShowSplash()
        {
            if (!CheckSystemIni("Performance", "Splash"))
                return false;

            Forms.frmSplash2018.ShowSplashScreen();
            return true;
        }

        public static void UpdateSplash(string message)
        {
            Forms.frmSplash2018.SetState(message);
        }

        public static void CloseSplash()
        {
            Forms.frmSplash2018.CloseForm();
        }

        public static void HideSpash()
        {
            Forms.frmSplash2018.HideForm();
        }

        public static void UnhideSplash()
        {
            Forms.frmSplash2018.UnHideForm();
        }

        /// <summary>
        /// Without a System.ini file it returns bDefaultValue. Otherwise it reads the entry
        /// addressed by key and value and turns the number into a bool with ConvertEx.IntToBool.
        /// </summary>
        public static Boolean CheckSystemIni(String key, string value, bool bDefaultValue = true)
        {
            var systemIni = Path.Combine(SettingsBase.CurrentDirectory, "System.ini");

            return !File.Exists(systemIni) ? bDefaultValue : ConvertEx.IntToBool(new IniFile(systemIni).getValue(key, value, false));
        }

        #endregion

        #region JumpList

        /// <summary>
        /// Only on Windows 7 or later. It adds five fixed tasks that start the program with
        /// command-line switches. It then adds a custom category built from the files under
        /// ConfigPath\jumpList, one sub-folder per connection ID. Refresh publishes the whole list;
        /// any error is only logged.
        /// </summary>
        public void CreateJumpList()
        {
            if (OperatingSystemEx.OsVersion < OperatingSystemEx.osVersionEnum.Windows_7)
                return;

            try
            {
                var jumpList = JumpList.CreateJumpList();
                var jumpResourcePath = Path.Combine(Application.StartupPath, "res");

                // App Tasks
                var jumpListTask = new JumpListLink(Path.Combine(Application.StartupPath, Consts.RdpManagerExeName), MainLng.strJumpListTaskNewConnection);
                jumpListTask.IconReference = new IconReference(Path.Combine(jumpResourcePath, "jumpIconCreateConnection.ico"), 0);
                jumpListTask.Arguments = @"/ShowNewConnectionDialog";
                jumpList.AddUserTasks(new JumpListTask[] { jumpListTask });

                jumpListTask = new JumpListLink(Path.Combine(Application.StartupPath, Consts.RdpManagerExeName), MainLng.strJumpListTaskNewFolder);
                jumpListTask.IconReference = new IconReference(Path.Combine(jumpResourcePath, "jumpIconCreateFolder.ico"), 0);
                jumpListTask.Arguments = @"/ShowNewFolderDialog";
                jumpList.AddUserTasks(new JumpListTask[] { jumpListTask });

                jumpListTask = new JumpListLink(Path.Combine(Application.StartupPath, Consts.RdpManagerExeName), MainLng.strJumpListTaskSettings);
                jumpListTask.IconReference = new IconReference(Path.Combine(jumpResourcePath, "jumpIconGroupSettings.ico"), 0);
                jumpListTask.Arguments = @"/ShowGroupSettings";
                jumpList.AddUserTasks(new JumpListTask[] { jumpListTask });

                jumpListTask = new JumpListLink(Path.Combine(Application.StartupPath, Consts.RdpManagerExeName), MainLng.strJumpListTaskCredentials);
                jumpListTask.IconReference = new IconReference(Path.Combine(jumpResourcePath, "jumpIconGroupCredentials.ico"), 0);
                jumpListTask.Arguments = @"/ShowGroupCredentials";
                jumpList.AddUserTasks(new JumpListTask[] { jumpListTask });

                jumpListTask = new JumpListLink(Path.Combine(Application.StartupPath, Consts.RdpManagerExeName), MainLng.strJumpListLockApplication);
                jumpListTask.IconReference = new IconReference(Path.Combine(jumpResourcePath, "jumpIconLock.ico"), 0);
                jumpListTask.Arguments = @"/LockApplication";
                jumpList.AddUserTasks(new JumpListTask[] { jumpListTask });

                // Custom Connections
                var jumpFile = Path.Combine(ConfigPath, "jumpList");

                if (Directory.Exists(jumpFile))
                {
                    var jumpListConnection = new JumpListCustomCategory(MainLng.strJumpListConnections);
                    var folders = Directory.GetDirectories(jumpFile);

                    foreach (var folder in folders)
                    {
                        var files = Directory.GetFiles(folder);
                        FileInfo fileInfo;

                        foreach (var file in files)
                        {
                            fileInfo = new FileInfo(file);

                            // The title is the file name with its extension text removed; for
                            // example, "Server01.rdpm" appears as "Server01".
                            jumpListTask = new JumpListLink(fileInfo.FullName, fileInfo.Name.Replace(fileInfo.Extension, string.Empty));
                            jumpListTask.IconReference = new IconReference(Path.Combine(Application.StartupPath, Consts.RdpManagerExeName), 0);

                            jumpListConnection.AddJumpListItems(jumpListTask);
                        }

                        fileInfo = null;
                    }
                    jumpList.AddCustomCategories(jumpListConnection);
                }

                jumpList.Refresh();
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Failed to create Jumplist");
            }
        }

        /// <summary>
        /// Creates ConfigPath\jumpList\&lt;connection id&gt;\&lt;name&gt;.rdpm containing the ID,
        /// then rebuilds the jump list. CreateDirectory does nothing when the folder already
        /// exists. A connection name that is not a valid file name makes the write throw, and the
        /// method returns false.
        /// </summary>
        public Boolean CreateJumplistEntry(ConnectionBase connInfo)
        {
            var jumpFile = Path.Combine(ConfigPath, "jumpList");
            jumpFile = Path.Combine(jumpFile, connInfo.Id.ToString());

            try
            {
                // Create DIrectory
                Directory.CreateDirectory(jumpFile);

                // Create File
                File.WriteAllText(Path.Combine(jumpFile, $"{connInfo.Name}.rdpm"), connInfo.Id.ToString());

                // Reset Jumplist
                CreateJumpList();

                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "CreateJumplistEntry");
                return false;
            }
        }

        /// <summary>
        /// Deletes the connection's whole ID folder and rebuilds the jump list. Returns false when
        /// the folder does not exist or the delete fails.
        /// </summary>
        public Boolean DeleteJumplistEntry(ConnectionBase connInfo)
        {
            var jumpFile = Path.Combine(ConfigPath, "jumpList");
            jumpFile = Path.Combine(jumpFile, connInfo.Id.ToString());

            if (Directory.Exists(jumpFile))
            {
                try
                {
                    Directory.Delete(jumpFile, true);
                    CreateJumpList();
                    return true;
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "CreateJumplistEntry");
                }
            }

            return false;
        }
        #endregion

        #region Misc

        /// <summary>
        /// Only a No answer returns false. After confirmation it turns the toolbar and status strip
        /// back on, deletes the saved dock layout and the program's folder under %LocalAppData%,
        /// and saves ResetWindowSettings so DbToSettings applies the window reset on the next
        /// start. A caught exception also returns true.
        /// </summary>
        public static Boolean ResetGui()
        {
            if (MessageBoxEx.Show(MainLng.msgBoxResetWindows, MainLng.msgBoxResetWindowsTitle, MainLng.msgBoxResetWindowsContent,
                    MessageBoxButtons.YesNo, MessageBoxExIcon.Question) == DialogResult.No)
                return false;

            try
            {
                _appCtrl.ShowToolbar = true;
                _appCtrl.ShowStatusStrip = true;

                var dockConfigPath = Path.Combine(_appCtrl.ConfigPath, "dockPanelStyle.xml");
                if (File.Exists(dockConfigPath))
                    File.Delete(dockConfigPath);

                var appPath = Path.Combine(Environment.GetEnvironmentVariable("LocalAppData"), @"Ixvivel");

                if (Directory.Exists(appPath))
                {
                    Directory.Delete(appPath, true);
                }

                // The flag goes into the database with the settings; the next start reads it.
                _appCtrl.ResetWindowSettings = true;
                _appCtrl.SettingsToDb();

                // The caller ends the program: /resetgui at once, Options once its dialog is closed
                // (under Mono, Application.Exit inside a modal dialog ends only the dialog's loop).
                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "ResetGui failed");
            }

            return true;
        }

        #region Help

        public static void OpenHelp(string page)
        {
            OpenHelp(page, HelpNavigator.Topic);
        }

        public static void OpenHelp(int page)
        {
            // The number is formatted with the invariant culture and looked up as a topic ID.
            OpenHelp(page.ToString(CultureInfo.InvariantCulture), HelpNavigator.TopicId);
        }

        /// <summary>
        /// The help file is looked up in Environment.CurrentDirectory, not in the startup folder.
        /// If it is missing, Consts.linkIxvivel is opened with the shell's default handler. An
        /// empty page opens the table of contents.
        /// </summary>
        public static void OpenHelp(String page, HelpNavigator navigator)
        {
            var path = Path.Combine(Environment.CurrentDirectory, Consts.helpFile);

            if (!File.Exists(path))
            {
                Log.Error("Hilfe nicht gefunden -> {0}", path);
                Process.Start(Consts.linkIxvivel);
            }
            else
            {
                if (string.IsNullOrEmpty(page))
                {
                    Help.ShowHelp(null, path, HelpNavigator.TableOfContents);
                }
                else
                {
                    Help.ShowHelp(null, path, navigator, page);
                }
            }
        }
        #endregion

        /// <summary>
        /// Removes backslashes, colons and spaces from the startup path; other characters stay. For
        /// example, C:\Program Files\App gives RdpManagerUniqueCProgramFilesApp, with the session
        /// ID appended when bWithSession is true (for example ...App1). The version without the
        /// session names the file-association key.
        /// </summary>
        public static string GetAppId(bool bWithSession = true)
        {
            var cleanedPath = Application.StartupPath.Trim().Replace("\\", "").Replace(":", "").Replace(" ", "");
            var id = "RdpManagerUnique" + cleanedPath;

            if (bWithSession)
            {
                var session = Process.GetCurrentProcess().SessionId.ToString(CultureInfo.InvariantCulture);
                id += session;
            }

            return id;
        }
        #endregion

        #region IdleTime Lock
        /// <summary>
        /// When enabled, it disposes any old timer and starts a new one that fires every 1000 ms;
        /// when disabled, it only stops the existing timer. The constructor, SettingsToDb and
        /// LockApplication call it, so each call replaces the timer.
        /// </summary>
        public void InitIdleLock()
        {
            if (AutoIdleLock)
            {
                if (_idleLockTimer != null) _idleLockTimer.Dispose();
                _idleLockTimer = new Timer();
                _idleLockTimer.Tick += AutoLockTick;
                _idleLockTimer.Interval = 1000;
                _idleLockTimer.Start();
            }
            else
            {
                if(_idleLockTimer != null) _idleLockTimer.Stop();
            }
        }

        /// <summary>
        /// Locks once system inactivity exceeds AutoLockIdleTime minutes; for example, with 5 it
        /// locks after more than 300 seconds. The timer is stopped before the modal password dialog
        /// and started again by InitIdleLock inside LockApplication. If the inactivity time cannot
        /// be read, a warning is logged on every tick.
        /// </summary>
        void AutoLockTick(object sender, EventArgs e)
        {
            var inactiveTimeOut = OperatingSystemEx.GetInactiveTime();
            if (inactiveTimeOut != null)
            {
                if (inactiveTimeOut.Value.TotalSeconds > AutoLockIdleTime*60 && !bApplicationLocked)
                {
                    bApplicationLocked = true;
                    _idleLockTimer.Stop();
                    Log.Info($"Anwendung automatisch gesperrt nach {inactiveTimeOut.Value.TotalMinutes} Minuten");
                    // A forced lock asks for the password even when no app password is set, and
                    // does not touch the splash.
                    LockApplication(true);
                    bApplicationLocked = false;
                }
            }
            else
            {
                Log.Warn("GetInactiveTime konnte nicht ermittelt werden | Value is null");
            }
        }
        #endregion
    }
}
