/*
 * Contract for the main window's dock panel and tree view, and for stored folders, connections,
 * credentials, settings, icons and external apps. Most entity groups share one shape: lookups by
 * id, type or all entries, a SaveOrUpdate method that returns the entry's key, and a Remove method
 * that returns a bool. Most writes take a fireEvent flag, and folder and connection writes also
 * take informTreeView. Six events each hand subscribers the affected item together with an
 * EventAction. The balloon methods mirror IConnectionManager's and add a title parameter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ixvivel.RdpManager.Interface.DbObjects;
using WeifenLuo.WinFormsUI.Docking;

namespace Ixvivel.RdpManager.Interface.AppObjects
{
    public interface IGuiManager
    {
        #region Properties

        DockPanel MainDockPanel { get; set; }

        #endregion

        #region Events

        event FolderEvent OnFolderEvent;

        event ConnectionEvent OnConnectionEvent;

        event CredentialEvent OnCredentialEvent;

        event SettingEvent OnSettingEvent;

        event IconEvent OnIconEvent;

        event ExternalAppEvent OnExternalAppEvent;

        #endregion

        #region Methods

        /// <summary>
        /// Reordering in this contract is offered for folders only.
        /// </summary>
        void MoveItemUp(Folder folderInfo);

        void MoveItemDown(Folder folderInfo);

        /// <summary>
        /// Icons can be set from a stored icon id or from an Image, for both connections and
        /// folders. ResetTreeNodeIcon covers the same two item types.
        /// </summary>
        void SetTreeNodeIcon(Guid iconId, ConnectionBase connInfo);

        void SetTreeNodeIcon(Image icon, ConnectionBase connInfo);

        void SetTreeNodeIcon(Guid iconId, Folder folderInfo);

        void SetTreeNodeIcon(Image icon, Folder folderInfo);

        void ResetTreeNodeIcon(ConnectionBase connInfo);

        void ResetTreeNodeIcon(Folder folderInfo);

        void ClearTreeView();

        void ToggleCheckbox();

        //Settings
        SettingsBase GetConnectionSettings(ConnectionBase connInfo);

        Guid SaveOrUpdateSetting(SettingsBase settInfo, bool fireEvent);

        SettingsBase GetSettingFromDbById(Guid settId);

        /// <summary>
        /// groupOnly appears on every settings and credential list query here.
        /// </summary>
        SettingsList GetSettingsByType(Guid settType, bool groupOnly);

        bool RemoveSetting(SettingsBase settInfo, bool fireEvent);

        SettingsList GetAllSettingsFromDb(bool groupOnly);

        //Credentials
        CredentialBase GetConnectionCredentials(ConnectionBase connInfo);

        Guid SaveOrUpdateCredential(CredentialBase credInfo, bool fireEvent);

        CredentialBase GetCredentialsFromDbById(Guid credId);

        CredentialList GetCredentialsByType(Guid credType, bool groupOnly);

        CredentialList GetAllCredentialsFomDb(bool groupOnly);

        bool RemoveCredential(CredentialBase credInfo, bool fireEvent);

        //Connections
        ConnectionList GetAvailableProtocols();

        ConnectionBase CreateConnectionByType(Guid type);

        Guid SaveOrUpdateConnection(ConnectionBase connInfo, bool informTreeView, bool fireEvent);

        ConnectionBase GetConnectionFromDbById(Guid connId);

        /// <summary>
        /// Connection and folder removal take an interactive flag plus informTreeView and
        /// fireEvent, while external app removal takes only the interactive flag and fireEvent.
        /// </summary>
        bool RemoveConnection(ConnectionBase connInfo, bool interactiv, bool informTreeView, bool fireEvent);

        void ShowNewConnectionDialog(Guid parentId);

        //Folders
        Guid SaveOrUpdateFolder(Folder folderInfo, bool informTreeView, bool fireEvent);

        bool RemoveFolder(Folder folderInfo, bool interativ, bool informTreeView, bool fireEvent);

        Folder GetFolderById(Guid folderId);

        FolderList GetAllFoldersFromDb();

        void ShowEditFolderDialog(Folder folderInfo);

        void ShowNewFolderDialog(Guid parentId);

        void PasteConnection(Guid parentId);

        //External app settings
        int SaveOrUpdateExternalApp(ExternalApp appInfo, bool fireEvent);

        /// <summary>
        /// The external app save method above returns an int, whereas the other SaveOrUpdate
        /// methods return a Guid.
        /// </summary>
        ExternalAppList GetAllExternalAppsFomDb();

        bool RemoveExternalApp(ExternalApp appInfo, bool interativ, bool fireEvent);

        //Icons
        IconList GetAllIcons();

        bool RemoveIconById(IconBase iconInfo, bool fireEvent);

        Guid SaveOrUpdateIcon(IconBase iconInfo, bool fireEvent);

        IconBase GetIconById(Guid iconId);

        //Other
        void ShowInfoBalloon(string message, Control parent = null, string bottomMessage = null,
            string title = "RDP-Manager");

        /// <summary>
        /// If no title is given, it defaults to "RDP-Manager", as on the info and error variants.
        /// </summary>
        void ShowWarningBalloon(string message, Control parent = null, string bottomMessage = null,
            string title = "RDP-Manager");

        void ShowErrorBalloon(string message, Control parent = null, string bottomMessage = null,
            string title = "RDP-Manager");

        void OpenHelp(string page);

        /// <summary>
        /// Help can be opened by a page name or a page number.
        /// </summary>
        void OpenHelp(int page);

        #endregion
    }
}
