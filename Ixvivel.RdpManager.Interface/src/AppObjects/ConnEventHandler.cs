/*
 * Declares the callback signatures used to report connection events and connection state changes.
 */
using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.Interface.AppObjects
{
    public delegate void ConnectionEvent(ConnectionBase connInfo, EventAction action);
    public delegate void ConnStateChanged(ConnectionBase connInfo, ConnectionState state);
}
