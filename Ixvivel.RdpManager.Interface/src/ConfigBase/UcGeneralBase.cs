using System;
using System.Windows.Forms;
using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.Interface.ConfigBase
{
    /// <summary>
    /// General page of a protocol's connection dialog. The host finds direct subclasses by
    /// reflection, hands the edited connection in and reads it back with GetConnectionObj.
    /// </summary>
    public abstract class UcGeneralBase : UserControl
    {
        protected ConnectionBase _currentConnection;

        public abstract Guid ConnectionType { get; }

        public string ConnectionName { get; protected set; }

        public abstract ConnectionBase GetConnectionObj();

        /// <summary>
        /// Null makes InitOnce start a new connection of the protocol.
        /// </summary>
        public void SetConnectionObj(ConnectionBase connInfo)
        {
            _currentConnection = connInfo;
        }

        public virtual IconBase GetDefaultIcon()
        {
            return IconBase.ConnectionIcon;
        }

        public string GetTarget()
        {
            return _currentConnection == null ? string.Empty : _currentConnection.Target;
        }

        public virtual void InitOnce()
        {
        }

        public virtual void InitOnVisible()
        {
        }
    }
}
