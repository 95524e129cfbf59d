/*
 * Holds stored settings for launching an external process. A SettingsBase wrapper creates its
 * binary payload, which carries the file, folder, arguments, integration flag and wait times.
 */
using Ixvivel.RdpManager.Interface.DbObjects;
using System;

namespace Ixvivel.RdpManager.Protocol.ExternalApp
{
    [Serializable]
    public class ExtAppSettingsBase : SettingsBase
    {
        public ExtAppSettingsBase()
        {
            BinarySettings = new ExtAppSettings();
        }

        public override Guid SettingType => new Guid("{ACC5553A-3334-40FF-AD95-1AE7D4F931A5}");
    }

    [Serializable]
    public class ExtAppSettings : BinarySettingsBase
    {
        public string ProcessFile { get; set; }
        public string WorkingDir { get; set; }
        public string Args { get; set; }
        public bool Integrate { get; set; }
        public int MinWaitTime { get; set; }

        private int _maxWaitTime;
        public int MaxWaitTime
        {
            get
            {
                return _maxWaitTime >= 10 ? _maxWaitTime : 10;
            }
            set
            {
                // Values below 10 are stored as 10, so 3 becomes 10 and 25 stays 25. The getter
                // also clamps, so reads never return less than 10.
                _maxWaitTime = value >= 10 ? value : 10;
            }
        }

    }
}
