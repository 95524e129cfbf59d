using System;
using System.Collections.Generic;
using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.Protocol.Putty
{
    /// <summary>
    /// The PuTTY session options that the enums in PuttySessionSettings.cs describe, with the
    /// colours PuttyColour writes; SshSettingsBase stores it as its binary settings.
    /// </summary>
    [Serializable]
    public class PuttySettings : BinarySettingsBase
    {
        public PuttySettings()
        {
            // PuTTY's own defaults.
            this.LocalEcho = LocalOptions.Auto;
            this.LocalLineEditing = LocalOptions.Auto;
            this.LogFileMode = PuttyLogFile.AskUser;
            this.BackspaceKey = BackspaceKeys.Control127;
            this.Colours = new List<PuttyColour>();
        }

        public LocalOptions LocalEcho { get; set; }

        public LocalOptions LocalLineEditing { get; set; }

        public PuttyCursorType CursorType { get; set; }

        public PuttyLogging Logging { get; set; }

        public PuttyLogFile LogFileMode { get; set; }

        public PuttyFontQuality FontQuality { get; set; }

        public BackspaceKeys BackspaceKey { get; set; }

        public CursorKeyStates CursorKeys { get; set; }

        public KeypadKeyStates KeypadKeys { get; set; }

        public FunctionKeys FunctionKeys { get; set; }

        public HomeEndKeys HomeEndKeys { get; set; }

        public List<PuttyColour> Colours { get; set; }
    }
}
