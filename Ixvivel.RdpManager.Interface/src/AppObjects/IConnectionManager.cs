/*
 * Contract for connection-level operations on ConnectionBase items. It covers starting actions or
 * external apps, and starting connections by one id, an id array or a string of ids. It also
 * covers log entries, connection state checks, session logoff, the config path, and balloon
 * messages that can be anchored to an optional parent control.
 */
using System;
using System.Windows.Forms;
using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.Interface.AppObjects
{
    public interface IConnectionManager
    {
        #region Methods

        /// <summary>
        /// When omitted, uniqueId takes default(Guid).
        /// </summary>
        void StartAction(ConnectionBase connInfo, Guid action, Guid uniqueId = default(Guid));

        void StartAction(ConnectionBase connInfo, ExternalApp appInfo);

        void StartActionRemote(ConnectionBase connInfo, ExternalApp appInfo);

        void StartConnectionById(Guid connId);

        void StartConnectionById(Guid[] connIds);

        void StartConnectionById(string connIds);

        void CreateConnectionLogEntry(ConnectionBase connInfo);

        void OpenAllConnections(Guid parentId);

        bool IsConnected(ConnectionBase connInfo);

        bool LogoffSession(ConnectionBase connInfo);

        string GetAppConfigPath();

        void ShowErrorBalloon(string message, Control parent = null, string bottomMessage = null);

        void ShowWarningBalloon(string message, Control parent = null, string bottomMessage = null);

        void ShowInfoBalloon(string message, Control parent = null, string bottomMessage = null);

        #endregion
    }
}
