using System;
using Ixvivel.RdpManager.Interface.DbObjects;

namespace Ixvivel.RdpManager.Protocol.Vnc
{
    [Serializable]
    public class VncSettingsBase : SettingsBase
    {
        /// <summary>
        /// BinarySettings is never null on a new object.
        /// </summary>
        public VncSettingsBase()
        {
            // Every new settings object starts with a VncSettings payload.
            BinarySettings = new VncSettings();
        }

        public override Guid SettingType => new Guid("{BEC8FD2B-680F-446D-9CF9-DED005C41F8E}");

        /// <summary>
        /// Enum members take values by position from 0, so inserting or reordering them changes
        /// what a stored value means.
        /// </summary>
        public enum VncType
        {
            TightVnc,
            UltraVnc
        }

        /// <summary>
        /// Tight is 0 here but 1 in UltraVncEncodings, so values of the two enums are not
        /// interchangeable.
        /// </summary>
        public enum TightVncEncodings
        {
            Tight,
            Hextile,
            Zrle,
            ZlibHex,
            Zlib,
            Rre,
            Raw
        }

        public enum CursorTracking
        {
            TrackLocally,
            LetServerDraw,
            DontShow
        }

        public enum CursorTypes
        {
            Dot,
            SmallDot,
            Arrow,
            NoCursor
        }

        public enum UltraVncEncodings
        {
            Ultra,
            Tight,
            Zrle,
            Hextile,
            Zlib,
            Rre,
            Raw
        }

        /// <summary>
        /// Values run from FullColors at 0 to Grey2 at 6, e.g. Colors256 is 1.
        /// </summary>
        public enum UltraColorOptions
        {
            FullColors,
            Colors256,
            Colors64,
            Colors8,
            Grey8,
            Colors4,
            Grey2
        }
    }

    /// <summary>
    /// The viewer options VncConfigSetting edits; both viewers' tabs share one object.
    /// </summary>
    [Serializable]
    public class VncSettings : BinarySettingsBase
    {
        public VncSettings()
        {
            // The VNC port; the panel takes no port outside 1..65535.
            Port = 5900;
        }

        /// <summary>
        /// MinWaitTime, Quality and Compression start at 0.
        /// </summary>
        public int MinWaitTime { get; set; }
        /// <summary>
        /// Defaults to TightVnc, the first member.
        /// </summary>
        public VncSettingsBase.VncType Client { get; set; }
        public int Port { get; set; }
        public bool DisableClipboard { get; set; }
        public bool Shared { get; set; }
        public bool SwapMouseButtons { get; set; }
        public bool Quality256 { get; set; }
        public bool ViewOnly { get; set; }
        public bool CustomQuality { get; set; }
        public int Quality { get; set; }
        public bool CustomCompression { get; set; }
        public int Compression { get; set; }
        public VncSettingsBase.TightVncEncodings TightVncEncoding { get; set; }
        public VncSettingsBase.CursorTracking CursorTrackingMode { get; set; }
        public VncSettingsBase.CursorTypes CursorType { get; set; }
        public VncSettingsBase.UltraVncEncodings UltraVncEncoding { get; set; }
        public VncSettingsBase.UltraColorOptions UltraColors { get; set; }
        public bool UltraUseDirectX { get; set; }
        public bool UltraShowToolbar { get; set; }
        public bool AutoScaling { get; set; }
        public bool UseOwnFile { get; set; }
        /// <summary>
        /// Null until set.
        /// </summary>
        public string OwnFilePath { get; set; }
    }
}
