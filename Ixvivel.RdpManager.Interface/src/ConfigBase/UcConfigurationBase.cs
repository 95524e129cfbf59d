/*
 * Holds the configuration a page edits in _currentConfig and offers two empty hooks that
 * subclasses may override; ConnectionType names the page's protocol.
 */
using System;
using System.Windows.Forms;
using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.Interface.ConfigBase
{
    /// <summary>
    /// Page of the protocol-wide configuration dialog; direct subclasses are found by
    /// reflection.
    /// </summary>
    public abstract class UcConfigurationBase : UserControl
    {
        /// <summary>
        /// Null until SetConfigObj is called, and returned as is by the base GetConfigObj.
        /// </summary>
        protected ConfigurationBase _currentConfig;

        public abstract Guid ConnectionType { get; }

        public virtual ConfigurationBase GetConfigObj()
        {
            return _currentConfig;
        }

        public virtual void SetConfigObj(ConfigurationBase configInfo)
        {
            _currentConfig = configInfo;
        }

        public virtual void InitOnce()
        {
        }

        public virtual void InitOnVisible()
        {
        }
    }
}
