/*
 * Stored settings for web connections. WebSettingsBase puts a fresh WebSettings payload into
 * BinarySettings and reports the protocol's type GUID. WebSettings holds the engine, window start,
 * pop-up and SSL-error choices.
 */
using Ixvivel.RdpManager.Interface.DbObjects;
using System;

namespace Ixvivel.RdpManager.Protocol.Web
{
    [Serializable]
    public class WebSettingsBase : SettingsBase
    {
        public WebSettingsBase()
        {
            // Every new settings object starts with a WebSettings payload.
            BinarySettings = new WebSettings();
        }

        /// <summary>
        /// Same GUID as WebConnection.ConnectionType.
        /// </summary>
        public override Guid SettingType => new Guid("{8FC21DE3-EA31-4125-97F7-E191BA32EE9B}");
    }

    [Serializable]
    public class WebSettings : BinarySettingsBase
    {
        public bool UseChromiumEngine { get; set; }
        public WindowStartType WindowsStart { get; set; }
        public PopupModes PopupMode { get; set; }
        public bool IgnoreSslError { get; set; }
    }
}
