/*
 * Synchronizes the host's credentials, external apps, folders, icons, settings and connections
 * between clients through binary package files in a "Changes" folder under a shared path. Init
 * loads the local settings, hooks the host's change events and, when the shared path exists,
 * starts a timer that calls CheckFiles. A local change is serialized into a package that lists
 * this client's id as a subscriber. CheckFiles reads the package files, applies those this client
 * has not seen through the GuiManager, adds its id and writes each file back. A package file is
 * deleted once it lists every subscriber named in the shared global settings.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Ixvivel.Common.SecurityEx;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Interface.DbObjects;
using NLog;
using RdpManager.Plugin.DataSync2.Properties;

namespace RdpManager.Plugin.DataSync2
{
    
    /// <summary>
    /// Single instance reached through Instance; GuiManager and ConfigPath must be set before Init,
    /// since Init reads the settings file from ConfigPath.
    /// </summary>
    public sealed class DsController
    {

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Static, so listeners such as a monitor window receive messages from static helpers like
        /// CheckPath and DeSerialize as well as from the instance.
        /// </summary>
        public static event DsMessageEvent OnDsMessage;

        public IGuiManager GuiManager { get; set; }
        public String ConfigPath { get; set; }
        /// <summary>
        /// Null until LoadSettings runs; nearly every method reads SharedPath, ClientId or the
        /// encryption key from here, so Init has to come first.
        /// </summary>
        public DsSettings Settings { get; private set; }
        /// <summary>
        /// Reloaded from the shared folder by CheckForDelete for each package, so it reflects other
        /// clients' registrations made since the last pass.
        /// </summary>
        public DsGlobalSettings GlobalSettings { get; private set; }

        
        private static DsController _instance;
        public static DsController Instance
        {
            // Created lazily on first access, with no locking.
            get { return _instance ?? (_instance = new DsController()); }
        }

        public static void SendDsMessage(string msg)
        {
            SendDsMessage(new DsMessage {EventTime = DateTime.Now, Message = msg});
        }

        public static void SendDsMessage(DsMessage msg)
        {
            // With no listener attached, the message is dropped.
            if(OnDsMessage != null)
                OnDsMessage(msg);
        }

        public void Init()
        {
            if (GuiManager == null)
                throw new Exception("GuiManager nicht zugewiesen");

            // Settings must be loaded before the checks below read MonitoringOnStartup, SharedPath
            // and CheckInterval.
            LoadSettings();

            if (Settings.MonitoringOnStartup)
            {
                var frm = new frmDsMonitor();
                frm.Show();
            }


            // Directory.Exists is false for a null or empty path, so without a reachable share at
            // startup no timer exists and CheckFiles runs only when called directly.
            if (Directory.Exists(Settings.SharedPath))
            {
                _autoCheckTimer = new Timer();
                // CheckInterval is in minutes; for example 5 gives 300000 ms. A Windows Forms
                // timer rejects an interval below 1, so a CheckInterval of 0 throws here. Its
                // ticks run on the UI thread.
                _autoCheckTimer.Interval = Settings.CheckInterval*60000;
                _autoCheckTimer.Tick += AutoCheckTick;
                _autoCheckTimer.Start();
            }

            // Each handler logs the change and passes the host's object to ManagePackage.
            GuiManager.OnCredentialEvent += CredentialChanged;
            GuiManager.OnExternalAppEvent += ExternalAppChanged;
            GuiManager.OnFolderEvent += FolderChanged;
            GuiManager.OnIconEvent += IconChanged;
            GuiManager.OnSettingEvent += SettingChanged;
            GuiManager.OnConnectionEvent += ConnectionChanged;
        }

        private void AutoCheckTick(object sender, EventArgs e)
        {
           CheckFiles();
        }

        /// <summary>
        /// Wraps one changed object in a package and writes it to the share; the package references
        /// the host's live object, so whatever is set on it at write time is what gets serialized.
        /// </summary>
        private void ManagePackage(Object obj, EventAction action, DataTypes type)
        {
            // Without a shared folder there is nothing to write to; the host's save goes on.
            if (string.IsNullOrEmpty(Settings.SharedPath))
                return;

            var pkg = new DsPackage();
            pkg.DataType = type;
            pkg.TargetObj = obj;
            pkg.Action = action;
            // Adding the author's id means this client skips its own package in HandleContainers,
            // and the id already counts toward the deletion check.
            pkg.Subscriber.Add(Settings.ClientId);

            string plainPassword = null;
            if (type.Equals(DataTypes.Credential))
            {
                var cred = (obj as CredentialBase);
                if (cred != null && !string.IsNullOrEmpty(cred.Password))
                {
                    // The plaintext is kept so the host object can be restored after the write,
                    // whether or not the write succeeds.
                    plainPassword = cred.Password;
                    cred.Password = SecurityCrypt.EncryptAesString(cred.Password, Settings.GetEncryptionKey());
                }
            }

            // CheckPath only reports when it cannot create the folder; the write below then fails,
            // ObjectToFile returns false and the error balloon is shown.
            var path = Path.Combine(Settings.SharedPath, "Changes");
            CheckPath(path);

            // The same GetFileName result is used when the package is rewritten and deleted, so
            // each package keeps a single file on the share.
            path = Path.Combine(path, pkg.GetFileName());
            
            var written = ObjectToFile(pkg, path);
            // The host still holds the object it saved: give it back its own password.
            if (plainPassword != null)
                ((CredentialBase)obj).Password = plainPassword;
            if (written)
            {
                SendDsMessage(string.Format("Datensatz vom Typ {0} wurde erfolgreich nach {1} geschrieben",
                    pkg.DataType, path));
            }
            else
            {
                GuiManager.ShowErrorBalloon("DataSync Datensatz konnte nicht geschrieben werden!");
            }
        }

        /// <summary>
        /// Creates the folder when it is missing; a failure is logged and reported but not thrown,
        /// so callers carry on.
        /// </summary>
        private static void CheckPath(string path)
        {
            if (Directory.Exists(path)) return;
            SendDsMessage(string.Format("Verzeichnis nicht gefunden {0}", path));
            try
            {

                Directory.CreateDirectory(path);
                SendDsMessage(string.Format("Verzeichnis angelegt: {0}", path));
            }
            catch (Exception ex)
            {
                Log.ErrorException("DataSync2 | Verzeichnis konnte nicht angelegt werden", ex);
                SendDsMessage(string.Format(" Verzeichnis konnte nicht angelegt werden {0}", path));
            }
        }

        /// <summary>
        /// Gathers all readable package files from the share and applies them grouped by data type
        /// in a fixed order (icons, credentials, settings, external apps, folders, connections),
        /// whatever order the files were found in.
        /// </summary>
        public void CheckFiles()
        {
            var list = new DsPackageList();
            var path = Path.Combine(Settings.SharedPath, "Changes");
            if (!Directory.Exists(path))
            {
                SendDsMessage(string.Format("Changepfad nicht gefunden -> {0}", path));
                return;
            }

            foreach (var file in Directory.GetFiles(path, "*.bin"))
            {
                // A file that cannot be read yields null, which DeSerialize has already reported;
                // it is skipped and tried again on the next pass.
                var obj = DeSerialize(file);
                if(obj!=null)
                    list.Add(obj);
            }

            HandleContainers(list.GetSortedByType(DataTypes.Icon));
            HandleContainers(list.GetSortedByType(DataTypes.Credential));
            HandleContainers(list.GetSortedByType(DataTypes.Setting));
            HandleContainers(list.GetSortedByType(DataTypes.ExternalApp));
            HandleContainers(list.GetSortedByType(DataTypes.Folder));
            HandleContainers(list.GetSortedByType(DataTypes.Connection));


        }

        /// <summary>
        /// For each package this client has not yet processed, Add and Edit call the matching
        /// SaveOrUpdate and Remove calls the matching Remove on the host. Any other action or a
        /// TargetObj of the wrong type changes nothing, yet the package is still marked as
        /// processed.
        /// </summary>
        private void HandleContainers(DsPackageList containerList)
        {
            foreach (var item in containerList)
            {
                // The client id in Subscriber is what prevents a package from being applied twice
                // on the same client, including packages it wrote itself.
                if (!item.Subscriber.Contains(Settings.ClientId))
                {
                    switch (item.DataType)
                    {
                        case DataTypes.Folder:
                            var folder = item.TargetObj as Folder;
                            if (folder != null)
                            {
                                if (item.Action.Equals(EventAction.Add) || item.Action.Equals(EventAction.Edit))
                                    GuiManager.SaveOrUpdateFolder(folder, true, false);
                                if (item.Action.Equals(EventAction.Remove))
                                    GuiManager.RemoveFolder(folder, false, true, false);
                            }
                            break;

                        case DataTypes.Connection:
                            var con = item.TargetObj as ConnectionBase;
                            if (con != null)
                            {
                                if (item.Action.Equals(EventAction.Add) || item.Action.Equals(EventAction.Edit))
                                    GuiManager.SaveOrUpdateConnection(con, true, false);
                                if (item.Action.Equals(EventAction.Remove))
                                    GuiManager.RemoveConnection(con, false, true, false);
                            }
                            break;

                        case DataTypes.Setting:
                            var sett = item.TargetObj as SettingsBase;
                            if (sett != null)
                            {
                                if (item.Action.Equals(EventAction.Add) || item.Action.Equals(EventAction.Edit))
                                    GuiManager.SaveOrUpdateSetting(sett, false);
                                if (item.Action.Equals(EventAction.Remove))
                                    GuiManager.RemoveSetting(sett, false);
                            }
                            break;

                        case DataTypes.ExternalApp:
                            var ext = item.TargetObj as ExternalApp;
                            if (ext != null)
                            {
                                if (item.Action.Equals(EventAction.Add) || item.Action.Equals(EventAction.Edit))
                                    GuiManager.SaveOrUpdateExternalApp(ext, false);
                                if (item.Action.Equals(EventAction.Remove))
                                    GuiManager.RemoveExternalApp(ext, false, false);
                            }
                            break;

                        case DataTypes.Credential:
                            var cred = item.TargetObj as CredentialBase;
                            if (cred != null)
                            {
                                // If decryption throws, the password keeps its encrypted text and
                                // the save or remove below still runs with that value.
                                var encryptedPassword = cred.Password;
                                try
                                {
                                    cred.Password = SecurityCrypt.DecryptAesString(cred.Password, Settings.GetEncryptionKey());
                                }
                                catch (Exception ex)
                                {
                                    Log.ErrorException("DataSync2 | Kennwort konnte nicht entschlüsselt werden", ex);
                                    SendDsMessage("Kennwort konnte nicht entschlüsselt werden");

                                    GuiManager.ShowErrorBalloon("DataSync Kennwort konnte nicht entschlüsselt werden! Key gesetzt?");
                                }

                                if (item.Action.Equals(EventAction.Add) || item.Action.Equals(EventAction.Edit))
                                    GuiManager.SaveOrUpdateCredential(cred, false);
                                if (item.Action.Equals(EventAction.Remove))
                                    GuiManager.RemoveCredential(cred, false);
                                // The package goes back to the share below, so it keeps the password encrypted.
                                cred.Password = encryptedPassword;
                            }
                            break;

                        case DataTypes.Icon:
                            var icon = item.TargetObj as IconBase;
                            if (icon != null)
                            {
                                if (item.Action.Equals(EventAction.Add) || item.Action.Equals(EventAction.Edit))
                                    GuiManager.SaveOrUpdateIcon(icon, false);
                                if (item.Action.Equals(EventAction.Remove))
                                    GuiManager.RemoveIconById(icon, false);
                            }
                            break;
                    }

                    // Marking and rewriting the file records this client as done, so later passes
                    // take the else branch and the deletion check can count it.
                    SendDsMessage(string.Format("Verarbeitung abgeschlossen | {0} | {1} | {2}", item.Id, item.Action, item.DataType));
                    item.Subscriber.Add(Settings.ClientId);

                    var changeFilePath = Path.Combine(Settings.SharedPath, "Changes");
                    changeFilePath = Path.Combine(changeFilePath, item.GetFileName());
                    // The result is not checked; if the rewrite fails, the file keeps the old
                    // subscriber list and the package is applied again on the next pass.
                    ObjectToFile(item, changeFilePath);
                }
                else
                {
                    SendDsMessage(string.Format("ClientID bereits im Datensatz {0} vorhanden {1}", item.Id, Settings.ClientId));
                }

                // Runs for packages already seen as well, so whichever client completes the
                // subscriber list, or any later pass, removes the file.
                CheckForDelete(item);
            }



        }

        /// <summary>
        /// Returns true only when the package file was deleted. It returns false as soon as a
        /// registered subscriber's id is missing. Example: subscribers A, B and C with a package
        /// listing A and B gives false; after C applies it and adds itself, C's own check deletes
        /// it. With no registered subscribers, the loop passes and the file is deleted at once.
        /// </summary>
        private bool CheckForDelete(DsPackage obj)
        {
            // Reloaded on every call, so new registrations on the share are honored before a
            // package is removed.
            LoadGlobalSettings();

            foreach (var sub in GlobalSettings.Subscribers)
            {
                if (!obj.Subscriber.Contains(sub.ClientId))
                    return false;
            }

            try
            {
                var path = Path.Combine(Settings.SharedPath, "Changes");
                path = Path.Combine(path, obj.GetFileName());
                // File.Delete does not throw when the file is already gone, so two clients
                // deleting the same package both report success.
                File.Delete(path);
                SendDsMessage(string.Format("Changeset ({0}) gelöscht!", obj.GetFileName()));
            }
            catch (Exception ex)
            {
                SendDsMessage(string.Format("Konnte Changeset ({0}) nicht löschen: {1}",obj.GetFileName(),ex.Message));
                Log.ErrorException(string.Format("DataSync 2 | Konnte Changeset ({0}) nicht löschen", obj.GetFileName()), ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each of these handlers reports the type, action, name and runtime type of the changed
        /// object, then hands it to ManagePackage with its DataTypes value.
        /// </summary>
        private void CredentialChanged(CredentialBase credinfo, EventAction action)
        {
            SendDsMessage(string.Format("Type: Credential | Action: {0} | Name: {1} | Base: {2}", action,  credinfo.Name, credinfo.GetType()));
            ManagePackage(credinfo, action, DataTypes.Credential);
        }

        private void ExternalAppChanged(ExternalApp appinfo, EventAction action)
        {
            SendDsMessage(string.Format("Type: ExternalApp | Action: {0} | Name: {1} | Base: {2}", action,  appinfo.Name, appinfo.GetType()));
            ManagePackage(appinfo, action, DataTypes.ExternalApp);
        }

        private void FolderChanged(Folder folderinfo, EventAction action)
        {
            SendDsMessage(string.Format("Type: Folder | Action: {0} | Name: {1} | Base: {2}", action, folderinfo.Name, folderinfo.GetType()));
            ManagePackage(folderinfo, action, DataTypes.Folder);
        }

        private void IconChanged(IconBase iconinfo, EventAction action)
        {
            SendDsMessage(string.Format("Type: Icon | Action: {0} | Name: {1} | Base: {2}", action, iconinfo.Name, iconinfo.GetType()));
            ManagePackage(iconinfo, action, DataTypes.Icon);
        }

        private void SettingChanged(SettingsBase settinfo, EventAction action)
        {
            SendDsMessage(string.Format("Type: Setting | Action: {0} | Name: {1} | Base: {2}", action, settinfo.Name, settinfo.GetType()));
            ManagePackage(settinfo, action, DataTypes.Setting);
        }

        private void ConnectionChanged(ConnectionBase conninfo, EventAction action)
        {
            SendDsMessage(string.Format("Type: Connection | Action: {0} | Name: {1} | Base: {2}", action, conninfo.Name, conninfo.GetType()));
            ManagePackage(conninfo, action, DataTypes.Connection);
        }


        /// <summary>
        /// Serializes the whole object graph into memory first and only then opens the file, so a
        /// serialization error leaves an existing file untouched. FileMode.Create truncates any
        /// existing file. It is used for packages, local settings and global settings, and returns
        /// false after logging and reporting any exception.
        /// </summary>
        public bool ObjectToFile(object obj, string file)
        {
            try
            {
                var ms = new MemoryStream();
                var bf = new BinaryFormatter();

                bf.Serialize(ms, obj);
                var arr = ms.ToArray();

                var fileStream = new FileStream(file, FileMode.Create, FileAccess.Write);
                fileStream.Write(arr, 0, arr.Length);

                fileStream.Close();
                ms.Close();
                ms.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                Log.ErrorException("DataSync2 | Datensatz konnte nicht geschrieben werden", ex);
                SendDsMessage(string.Format("Datensatz konnte nicht geschrieben werden: {0}", ex.Message));
                return false;
            }
        }

        /// <summary>
        /// File.Open with only a mode opens for read and write with no sharing, so a file another
        /// client holds open fails here and yields null. A file holding some other type fails the
        /// cast and also yields null.
        /// </summary>
        public static DsPackage DeSerialize(string filename)
        {
            try
            {
                var myFileStream = File.Open(filename, FileMode.Open);
                // The formatter resolves stored type names through StoredTypesBinder; the local
                // settings load in LoadSettings does not set a binder.
                var myBinaryFormatter = new BinaryFormatter { Binder = new StoredTypesBinder() };

                var obj = (DsPackage)myBinaryFormatter.Deserialize(myFileStream);
                myFileStream.Close();
                return obj;
            }
            catch (Exception ex)
            {
                Log.ErrorException("DataSync2 | Datensatz konnte nicht gelesen werden", ex);
                SendDsMessage(string.Format("Datensatz konnte nicht gelesen werden: {0}", ex.Message));

                return null;
            }
        }

        public void SaveSettings()
        {
            // Writes to the local config folder, not the share; failures are only logged and
            // reported by ObjectToFile.
            ObjectToFile(Settings, Path.Combine(ConfigPath, "DataSync2Settings.bin"));
        }

        /// <summary>
        /// A missing file gives fresh default settings; an unreadable file is reported and Settings
        /// keeps its previous value.
        /// </summary>
        public void LoadSettings()
        {
            var file = Path.Combine(ConfigPath, "DataSync2Settings.bin");
            if (File.Exists(file))
            {
                try
                {
                    Stream myFileStream = File.Open(file, FileMode.Open);
                    var myBinaryFormatter = new BinaryFormatter();

                    Settings = (DsSettings)myBinaryFormatter.Deserialize(myFileStream);
                    myFileStream.Close();
                }
                catch (Exception ex)
                {
                    Log.ErrorException("DataSync2 | Einstellungen konnte nicht gelesen werden", ex);
                    SendDsMessage(string.Format("Einstellungen konnte nicht gelesen werden: {0}", ex.Message));
                }
            }
            else
            {
                Settings = new DsSettings();
            }
        }

        /// <summary>
        /// Same pattern as LoadSettings but reads from the share: a missing file gives an empty
        /// subscriber set, and a read error keeps the previous GlobalSettings.
        /// </summary>
        public void LoadGlobalSettings()
        {
            var file = Path.Combine(Settings.SharedPath, "DataSync2GlobalSettings.bin");
            if (File.Exists(file))
            {
                try
                {
                    Stream myFileStream = File.Open(file, FileMode.Open);
                    var myBinaryFormatter = new BinaryFormatter { Binder = new StoredTypesBinder() };

                    GlobalSettings = (DsGlobalSettings)myBinaryFormatter.Deserialize(myFileStream);
                    myFileStream.Close();
                }
                catch (Exception ex)
                {
                    Log.ErrorException("DataSync2 | Globale Einstellungen konnte nicht gelesen werden", ex);
                    SendDsMessage(string.Format("Globale Einstellungen konnte nicht gelesen werden: {0}", ex.Message));
                }
            }
            else
            {
                GlobalSettings = new DsGlobalSettings();
            }
        }

        public void WriteGlobalSettings()
        {
            // Overwrites the shared file for all clients.
            ObjectToFile(GlobalSettings, Path.Combine(Settings.SharedPath, "DataSync2GlobalSettings.bin"));
        }

        /// <summary>
        /// Read, remove and add, then write, so this client's entry is replaced rather than
        /// duplicated; the local settings object itself is stored as the subscriber entry, with
        /// whatever it holds.
        /// </summary>
        public void UpdateGlobalSettings()
        {
            LoadGlobalSettings();
            GlobalSettings.RemoveSubscriberById(Settings.ClientId);
            GlobalSettings.Subscribers.Add(Settings);
            WriteGlobalSettings();
        }

        /// <summary>
        /// Created only in Init when the shared path exists at startup, otherwise it stays null.
        /// </summary>
        private Timer _autoCheckTimer;
    }
}
