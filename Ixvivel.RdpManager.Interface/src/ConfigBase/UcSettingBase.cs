using System;
using System.Windows.Forms;
using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.Interface.ConfigBase
{
    /// <summary>
    /// Settings page of a protocol's connection dialog; direct subclasses are found by
    /// reflection.
    /// </summary>
    public abstract class UcSettingBase : UserControl
    {
        protected SettingsBase _currentSetting;

        public abstract Guid ConnectionType { get; }

        public abstract SettingsBase GetSettingObj();

        /// <summary>
        /// Null makes InitOnce start new settings of the protocol.
        /// </summary>
        public void SetSettingObj(SettingsBase settInfo)
        {
            _currentSetting = settInfo;
        }

        public virtual void InitOnce()
        {
        }

        public virtual void InitOnVisible()
        {
        }
    }
}
