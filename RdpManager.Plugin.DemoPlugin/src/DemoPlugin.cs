/*
 * Connects to the host application through IPlugin: DoInitialize builds a fixed menu of ten
 * entries, and DoCommand maps each entry's command string to an action. The actions create or
 * delete a folder, connection, setting or credential through the host's IGuiManager, show a
 * description, or raise an exception. The host must set GuiManagerMain before DoInitialize, which
 * also subscribes four handlers to the host's folder, connection, credential and setting events.
 * Each Create action stores the Guid the host returns in a field, and the matching Delete action
 * reads that field to find the object again, so Delete works only after a Create in the same
 * plugin instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixvivel.RdpManager.Plugin.Interface;
using Ixvivel.RdpManager.Interface.DbObjects;
using System.Windows.Forms;
using Ixvivel.RdpManager.Interface.AppObjects;
using System.Drawing;

namespace RdpManager.Plugin.DemoPlugin
{
    public class DemoPlugin : IPlugin
    {
        #region IPlugin Members

        public string Name
        {
            get { return "Demo Plugin"; }
        }

        /// <summary>
        /// A new Version 4.1 object is built on every read of this property.
        /// </summary>
        public Version RequiredMainVersion
        {
            get { return new Version(4, 1); }
        }

        /// <summary>
        /// Guid.Empty in each of these four fields means no object of that kind has been created by
        /// this instance yet. Each Create overwrites its field with the host's id, and each Delete
        /// tests its field against Guid.Empty before looking the object up.
        /// </summary>
        private Guid _lastFolder = Guid.Empty;
        private Guid _lastCon = Guid.Empty;
        private Guid _lastCred = Guid.Empty;
        private Guid _lastSett = Guid.Empty;

        public string Description
        {
            get { return "DemoPlugin"; }
        }

        /// <summary>
        /// Assigned only through GuiManagerMain, and every create, delete, lookup and event
        /// subscription goes through it. If it is still null when DoInitialize runs, the menu is
        /// built but the first event subscription throws a NullReferenceException.
        /// </summary>
        private IGuiManager _gui;
        /// <summary>
        /// Stays null until DoInitialize runs, so Menu returns null before then.
        /// </summary>
        private List<MenuEntry> _menu;
        public IGuiManager GuiManagerMain
        {
            set { _gui = value; }
        }

        public string HelpLink
        {
            get { return "http://www.vendor.example"; }
        }

        public void DoInitialize()
        {
            // A fresh list is made on each call, but the event subscriptions below are added again
            // each time. After two DoInitialize calls, every host event would show two message
            // boxes.
            _menu = new List<MenuEntry>();

            // Name is the visible label and Command is the string DoCommand switches on. A Command
            // with no matching case there has no effect.
            MenuEntry newEntry = new MenuEntry();
            newEntry.Name = "CreateFolder";
            newEntry.Command = "demoPluginCreateFolder";
            newEntry.Icon = Properties.Resources.bug;
            _menu.Add(newEntry);

            newEntry = new MenuEntry();
            newEntry.Name = "Delete Folder";
            newEntry.Command = "deleteFolder";
            newEntry.Icon = Properties.Resources.bug;
            _menu.Add(newEntry);

            newEntry = new MenuEntry();
            newEntry.Name = "Create Connection";
            newEntry.Command = "createCon";
            newEntry.Icon = Properties.Resources.bug;
            _menu.Add(newEntry);

            newEntry = new MenuEntry();
            newEntry.Name = "Delete Connection";
            newEntry.Command = "deleteCon";
            newEntry.Icon = Properties.Resources.bug;
            _menu.Add(newEntry);

            newEntry = new MenuEntry();
            newEntry.Name = "Create Setting";
            newEntry.Command = "createSett";
            newEntry.Icon = Properties.Resources.bug;
            _menu.Add(newEntry);

            newEntry = new MenuEntry();
            newEntry.Name = "Delete Setting";
            newEntry.Command = "deleteSett";
            newEntry.Icon = Properties.Resources.bug;
            _menu.Add(newEntry);

            newEntry = new MenuEntry();
            newEntry.Name = "Create Credential";
            newEntry.Command = "createCred";
            newEntry.Icon = Properties.Resources.bug;
            _menu.Add(newEntry);

            newEntry = new MenuEntry();
            newEntry.Name = "Delete Credential";
            newEntry.Command = "deleteCred";
            newEntry.Icon = Properties.Resources.bug;
            _menu.Add(newEntry);

            newEntry = new MenuEntry();
            newEntry.Name = "Desc";
            newEntry.Command = "desc";
            newEntry.Icon = Properties.Resources.bug;
            _menu.Add(newEntry);

            // The only entry with the exclamation icon; the other nine use the bug icon, as does
            // RootMenuIcon.
            newEntry = new MenuEntry();
            newEntry.Name = "Exception";
            newEntry.Command = "throwEx";
            newEntry.Icon = Properties.Resources.exclamation;
            _menu.Add(newEntry);
            
            // These subscriptions run after the menu is built. From here on, each add, edit or
            // remove the host raises opens a modal message box that blocks until the user closes
            // it.
            _gui.OnFolderEvent += OnFolderEvent;
            _gui.OnConnectionEvent += OnConnectionEvent;
            _gui.OnCredentialEvent += OnCredentialEvent;
            _gui.OnSettingEvent += OnSettingEvent;
        }

        /// <summary>
        /// Only Add, Edit and Remove show a message; any other action value falls through
        /// the switch silently.
        /// </summary>
        private void OnFolderEvent(Folder folderinfo, EventAction action)
        {
            switch (action)
            {
                case EventAction.Add:
                    MessageBox.Show("Verzeichnis erstellt: \n " + folderinfo.Name, "Demo Plugin");
                    break;

                case EventAction.Edit:
                    MessageBox.Show("Verzeichnis verändert: \n " + folderinfo.Name, "Demo Plugin");
                    break;

                case EventAction.Remove:
                    MessageBox.Show("Verzeichnis entfernt: \n " + folderinfo.Name, "Demo Plugin");
                    break;
            }
        }

        /// <summary>
        /// Uses the same pattern as OnFolderEvent, putting connInfo.Name in the message; actions
        /// other than Add, Edit and Remove are ignored. The credential and setting handlers below
        /// follow the same scheme.
        /// </summary>
        private void OnConnectionEvent(ConnectionBase connInfo, EventAction action)
        {
            switch (action)
            {
                case EventAction.Add:
                    MessageBox.Show("Verbindung erstellt: \n " + connInfo.Name, "Demo Plugin");
                    break;
                case EventAction.Edit:
                    MessageBox.Show("Verbindung verändert: \n " + connInfo.Name, "Demo Plugin");
                    break;

                case EventAction.Remove:
                    MessageBox.Show("Verbindung entfernt: \n " + connInfo.Name, "Demo Plugin");
                    break;
            }
        }

        private void OnCredentialEvent(CredentialBase credInfo, EventAction action)
        {
            switch (action)
            {
                case EventAction.Add:
                    MessageBox.Show("Anmeldedaten erstellt: \n " + credInfo.Name, "Demo Plugin");
                    break;

                case EventAction.Edit:
                    MessageBox.Show("Anmeldedaten verändert: \n " + credInfo.Name, "Demo Plugin");
                    break;

                case EventAction.Remove:
                    MessageBox.Show("Anmeldedaten entfernt: \n " + credInfo.Name, "Demo Plugin");
                    break;
            }
        }

        private void OnSettingEvent(SettingsBase settInfo, EventAction action)
        {
            switch (action)
            {
                case EventAction.Add:
                    MessageBox.Show("Einstellung erstellt: \n " + settInfo.Name, "Demo Plugin");
                    break;

                case EventAction.Edit:
                    MessageBox.Show("Einstellung verändert: \n " + settInfo.Name, "Demo Plugin");
                    break;

                case EventAction.Remove:
                    MessageBox.Show("Einstellung entfernt: \n " + settInfo.Name, "Demo Plugin");
                    break;
            }
        }

        public void DoShutdownPlugin()
        {
        }

        
        public bool RequireMenu
        {
            get { return true; }
        }

        public bool RequireToolbar
        {
            get { return false; }
        }

        /// <summary>
        /// Stays null, as RequireToolbar is false.
        /// </summary>
        public List<MenuEntry> ToolbarButtons
        {
            get { return null; }
        }

        public List<MenuEntry> Menu
        {
            get { return _menu; }
        }

        public string ConfigPath
        {
            get;
            set;
        }

        public Image RootMenuIcon
        {
            get { return Properties.Resources.bug; }
        }

        /// <summary>
        /// There is no default case, so an unknown or null cmd returns without doing anything.
        /// </summary>
        public void DoCommand(string cmd)
        {
            switch (cmd)
            {
                case "demoPluginCreateFolder":
                    CreateNewFolder();
                    break;

                case "desc":
                    ShowDescription();
                    break;

                case "deleteFolder":
                    DeleteFolder();
                    break;

                case "createSett":
                    CreateNewSetting();
                    break;

                case "deleteSett":
                    DeleteSetting();
                    break;

                case "createCred":
                    CreateNewCredential();
                    break;

                case "deleteCred":
                    DeleteCredential();
                    break;

                case "createCon":
                    CreateNewConnection();
                    break;


                case "deleteCon":
                    DeleteConnection();
                    break;

                case "throwEx":
                    ThrowEx();
                    break;
            }
        }

        private void ThrowEx()
        {
            // t is a local variable set to zero, so 2 / t is an integer division by zero at run
            // time. It throws a DivideByZeroException, which leaves DoCommand uncaught and reaches
            // its caller.
            int t = 0;
            t = 2 / t;
        }

        private void CreateNewFolder()
        {
            // Only Name is set here. The id the host returns replaces any earlier _lastFolder, so
            // a previously created demo folder can no longer be reached by DeleteFolder.
            Folder folder = new Folder();
            folder.Name = "Demo PluginVerzeichnis";
            _lastFolder = _gui.SaveOrUpdateFolder(folder, true, false);
        }

        /// <summary>
        /// Creates a connection "Test" of the first protocol the host offers; without a parent it
        /// is saved under the root. As with CreateFolder, only the most recent one can be deleted.
        /// </summary>
        private void CreateNewConnection()
        {
            // Indexing [0] throws if the host offers no protocols. CreateConnectionByType then
            // builds the connection object for that protocol's type.
            ConnectionBase conn = _gui.CreateConnectionByType(_gui.GetAvailableProtocols()[0].ConnectionType);
            conn.Name = "Test";
            conn.Target = "localhost";
            _lastCon = _gui.SaveOrUpdateConnection(conn, true, false);
        }

        private void CreateNewSetting()
        {
            // Built through CreateProtocolObject with Group set to true, then saved. The returned
            // id becomes the target of DeleteSetting.
            SettingsBase sett = CreateProtocolObject<SettingsBase>();
            sett.Name = "Test";
            sett.Group = true;
            _lastSett = _gui.SaveOrUpdateSetting(sett, false);
        }

        private void CreateNewCredential()
        {
            // Built the same way as the setting, with Username also set. The returned id is what
            // DeleteCredential later looks up.
            CredentialBase cred = CreateProtocolObject<CredentialBase>();
            cred.Name = "Test";
            cred.Group = true;
            cred.Username = "Test";
            _lastCred = _gui.SaveOrUpdateCredential(cred, false);
        }

        /// <summary>
        /// The host offers no empty settings or credentials, so the first protocol's own class
        /// deriving from T is created from the protocol's assembly.
        /// </summary>
        private T CreateProtocolObject<T>()
        {
            // BaseType == typeof(T) matches direct subclasses only. First throws
            // InvalidOperationException if the protocol assembly has none, and if it has several,
            // the order from GetTypes decides. For example, with T = SettingsBase and a class in
            // that assembly declared as deriving from SettingsBase, that class is chosen.
            Type type = _gui.GetAvailableProtocols()[0].GetType().Assembly.GetTypes().First(t => t.BaseType == typeof(T));
            // Activator.CreateInstance needs a public parameterless constructor on the chosen
            // type, otherwise it throws MissingMethodException. The cast to T cannot fail because
            // the type derives from T.
            return (T)Activator.CreateInstance(type);
        }

        private void DeleteFolder()
        {
            // Guards against DeleteFolder running before CreateFolder; a hint is shown instead of
            // calling the host.
            if (_lastFolder == Guid.Empty)
            {
                MessageBox.Show("Kein Verzeichnis erstellt!\nBitte vorher Create Folder ausführen");
                return;
            }

            // The folder is fetched again by id rather than kept from CreateNewFolder. _lastFolder
            // is not cleared afterwards, so it still holds the removed folder's id.
            Folder f = _gui.GetFolderById(_lastFolder);
            _gui.RemoveFolder(f, false, true, false);
        }

        /// <summary>
        /// Shows a hint and stops if CreateConnection has not been run in this session; otherwise
        /// removes the connection it created, as DeleteFolder does.
        /// </summary>
        private void DeleteConnection()
        {
            if (_lastCon == Guid.Empty)
            {
                MessageBox.Show("Keine Verbindung erstellt!\nBitte vorher Create Connection ausführen");
                return;
            }

            _gui.RemoveConnection(_gui.GetConnectionFromDbById(_lastCon), false, true, false);
        }

        /// <summary>
        /// Same as DeleteConnection for the setting created by CreateSetting.
        /// </summary>
        private void DeleteSetting()
        {
            if (_lastSett == Guid.Empty)
            {
                MessageBox.Show("Keine Verbindungseinstellungen erstellt!\nBitte vorher Create Settings ausführen");
                return;
            }

            _gui.RemoveSetting(_gui.GetSettingFromDbById(_lastSett), false);
        }

        /// <summary>
        /// Same for the credential created by CreateCredential.
        /// </summary>
        private void DeleteCredential()
        {
            if (_lastCred == Guid.Empty)
            {
                MessageBox.Show("Kein Anmeldedaten erstellt!\nBitte vorher Create Credentials ausführen");
                return;
            }

            _gui.RemoveCredential(_gui.GetCredentialsFromDbById(_lastCred), false);
        }

        /// <summary>
        /// Shows a fixed German help text that is built into the code and does not depend on the
        /// entries in _menu.
        /// </summary>
        private void ShowDescription()
        {
            MessageBox.Show("RDP-Manager DEMO Plugin\n\n" +
                            "* CreateFolder -> Ordner \"Test\" unterhalb von Verbindungen\n" +
                            "* DeleteFolder -> Löscht den vorher erstellen Ordner\n" +
                            "* CreateConnection -> Verbindung \"Test\" unterhalb von Verbindungen\n" +
                            "* DeleteConnection -> Löscht die vorher erstellte Verbindung\n" +
                            "* OnConnectionCreated -> Meldung wenn eine Verbindung angelegt wird\n" +
                            "* OnFolderCreated -> Meldung wenn ein Verzeichnis angelegt wird\n" +
                            "* OnConnectionRemoved -> Meldung wenn eine Verbindung gelöscht wird\n" +
                            "* OnFolderRemoved -> Meldung wenn ein Verzeichnis gelöscht wird\n");
        }

        #endregion
    }
}
