using System;
using System.Collections.Generic;
using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.Protocol.Rdp
{
    [Serializable]
    public class RdpSettingsBase : SettingsBase 
    {
        public RdpSettingsBase()
        {
            BinarySettings = new RdpSettings();
        }
        public override Guid SettingType
        {
            get { return new Guid("604B598C-A359-4CD0-81FD-96298ABB962D"); }
        }
    }

    [Serializable]
    public class RdpDriveList : List<string>
    {
        public bool AllDrives { get; set; }

        /// <summary>
        /// Every drive gets a leading ';', so "C:\" and "D:\" give ";C:\;D:\".
        /// </summary>
        public new string ToString()
        {
            string drives = String.Empty;
            foreach (string drive in this)
            {
                drives += ";" + drive;
            }
            return drives;
        }

        public void ToList(string s)
        {
            // The leading ';' from ToString yields an empty first entry, which is added too.
            string[] drives = s.Split(';');
            foreach (string drive in drives)
            {
                Add(drive);
            }
        }
    }
}
