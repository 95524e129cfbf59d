/*
 * Defines the option enums for a session. Each enum is bound to LocalizedEnumConverter through its
 * TypeConverter attribute, and each member carries a LocalizedDescription key looked up in
 * PuttyLocalization. Every member has an explicit number, and those numbers, not the order of
 * declaration, define the values: PuttyLogFile lists 1 before 0, and FunctionKeys skips 3.
 * PuttyCredentials.GetSshKeyPath reads PuttySshKeyType to choose between a stored path and
 * embedded key bytes.
 */
using System.ComponentModel;

using Ixvivel.RdpManager.Resources.Mui;

namespace Ixvivel.RdpManager.Protocol.Putty
{
    /// <summary>
    /// ForceOn is numbered 0, so default(LocalOptions) and an unset field read as ForceOn, not
    /// Auto.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum LocalOptions
    {
        /// <summary>
        ///     Force on
        /// </summary>
        [LocalizedDescription("PuttyLocalOptionsForceOn", typeof(PuttyLocalization))]
        ForceOn = 0,

        /// <summary>
        ///     Force off
        /// </summary>
        [LocalizedDescription("PuttyLocalOptionsForceOff", typeof(PuttyLocalization))]
        ForceOff = 1,

        /// <summary>
        ///     Auto
        /// </summary>
        [LocalizedDescription("PuttyLocalOptionsAuto", typeof(PuttyLocalization))]
        Auto = 2
    }

    /// <summary>
    /// Block is numbered 0, so an unset value reads as Block.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum PuttyCursorType
    {
        /// <summary>
        ///     Block
        /// </summary>
        [LocalizedDescription("PuttyPuttyCursorTypeBlock", typeof(PuttyLocalization))]
        Block = 0,

        /// <summary>
        ///     Underline
        /// </summary>
        [LocalizedDescription("PuttyPuttyCursorTypeUnderline", typeof(PuttyLocalization))]
        Underline = 1,

        /// <summary>
        ///     Vertical Line
        /// </summary>
        [LocalizedDescription("PuttyPuttyCursorTypeVerticalLine", typeof(PuttyLocalization))]
        VerticalLine = 2
    }

    /// <summary>
    /// AlwaysOverwrite is declared first but numbered 1, so default(PuttyLogFile) is AlwaysAppend
    /// and (PuttyLogFile)1 gives AlwaysOverwrite.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum PuttyLogFile
    {
        /// <summary>
        ///     Always overwrite it
        /// </summary>
        [LocalizedDescription("PuttyLogFileAlwaysOverwrite", typeof(PuttyLocalization))]
        AlwaysOverwrite = 1,

        /// <summary>
        ///     Always append to the end if it
        /// </summary>
        [LocalizedDescription("PuttyLogFileAlwaysAppend", typeof(PuttyLocalization))]
        AlwaysAppend = 0,

        /// <summary>
        ///     Ask the user every time
        /// </summary>
        [LocalizedDescription("PuttyLogFileAskUser", typeof(PuttyLocalization))]
        AskUser = 2
    }

    /// <summary>
    /// Members run from 0 to 4 in declared order, so None is the default and a comparison such as
    /// value &gt;= SshPackets picks both SSH levels.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum PuttyLogging
    {
        /// <summary>
        ///     Logging turned off
        /// </summary>
        [LocalizedDescription("PuttyLoggingNone", typeof(PuttyLocalization))]
        None = 0,

        /// <summary>
        ///     Log printable output only
        /// </summary>
        [LocalizedDescription("PuttyLoggingPrintableOutput", typeof(PuttyLocalization))]
        PrintableOutput = 1,

        /// <summary>
        ///     Log all session output
        /// </summary>
        [LocalizedDescription("PuttyLoggingAllSessionOutput", typeof(PuttyLocalization))]
        AllSessionOutput = 2,

        /// <summary>
        ///     Log SSH protocol details
        /// </summary>
        [LocalizedDescription("PuttyLoggingSshPackets", typeof(PuttyLocalization))]
        SshPackets = 3,

        /// <summary>
        ///     Log SSH protocol details and raw data
        /// </summary>
        [LocalizedDescription("PuttyLoggingSshPacketsAndRawData", typeof(PuttyLocalization))]
        SshPacketsAndRawData = 4
    }

    /// <summary>
    /// Numbered 0 to 3, so an unset value reads as Default.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum PuttyFontQuality
    {
        /// <summary>
        ///     Font quality Default
        /// </summary>
        [LocalizedDescription("PuttyPuttyFontQualityDefault", typeof(PuttyLocalization))]
        Default = 0,

        /// <summary>
        ///     Font quality Antialiased
        /// </summary>
        [LocalizedDescription("PuttyPuttyFontQualityAntialiased", typeof(PuttyLocalization))]
        Antialiased = 1,

        /// <summary>
        ///     Font quality Non-Antialiased
        /// </summary>
        [LocalizedDescription("PuttyPuttyFontQualityNonAntialiased", typeof(PuttyLocalization))]
        NonAntialiased = 2,

        /// <summary>
        ///     Font quality ClearType
        /// </summary>
        [LocalizedDescription("PuttyPuttyFontQualityClearType", typeof(PuttyLocalization))]
        ClearType = 3
    }

    /// <summary>
    /// GetSshKeyPath tests only for FilePath; Embedded, and any undefined number cast to this type,
    /// take the branch that writes SshKeyFile to a temp file.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum PuttySshKeyType
    {
        /// <summary>
        /// SSH Key Path
        /// </summary>
        [LocalizedDescription("PuttyPuttySshKeyTypeFilePath", typeof(PuttyLocalization))]
        FilePath = 0,
        /// <summary>
        /// Key File is Embedded
        /// </summary>
        [LocalizedDescription("PuttyPuttySshKeyTypeEmbedded", typeof(PuttyLocalization))]
        Embedded = 1
    }

    /// <summary>
    /// Two members numbered 0 and 1, so an unset value reads as ControlH.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum BackspaceKeys
    {
        [LocalizedDescription("PuttyBackspaceKeysControlH", typeof(PuttyLocalization))]
        ControlH = 0,
        
        [LocalizedDescription("PuttyBackspaceKeysControl127", typeof(PuttyLocalization))]
        Control127 = 1
    }

    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum CursorKeyStates
    {
        [LocalizedDescription("PuttyCursorKeyStatesNormal", typeof(PuttyLocalization))]
        Normal = 0,
        
        [LocalizedDescription("PuttyCursorKeyStatesApplication", typeof(PuttyLocalization))]
        Application = 1
    }

    /// <summary>
    /// Normal is numbered 0 and is the value of an unset field.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum KeypadKeyStates
    {
        [LocalizedDescription("PuttyKeypadKeyStatesNormal", typeof(PuttyLocalization))]
        Normal = 0,
        
        [LocalizedDescription("PuttyKeypadKeyStatesApplication", typeof(PuttyLocalization))]
        Application = 1,
        
        [LocalizedDescription("PuttyKeypadKeyStatesNetHack", typeof(PuttyLocalization))]
        NetHack = 2
    }

    /// <summary>
    /// No member is numbered 3: (FunctionKeys)3 is still a legal cast, but Enum.IsDefined returns
    /// false for it and ToString prints 3.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum FunctionKeys
    {
        [LocalizedDescription("PuttyFunctionKeysESCn", typeof(PuttyLocalization))]
        ESCn = 0,
        
        [LocalizedDescription("PuttyFunctionKeysLinux", typeof(PuttyLocalization))]
        Linux = 1,

        /// <summary>
        /// The resource key spells XTerm while the member is XtermR6; the two are tied together
        /// only through this attribute.
        /// </summary>
        [LocalizedDescription("PuttyFunctionKeysXTermR6", typeof(PuttyLocalization))]
        XtermR6 = 2,

        [LocalizedDescription("PuttyFunctionKeysVT400", typeof(PuttyLocalization))]
        VT400 = 4,

        /// <summary>
        /// Member VT100p is keyed as VT100Plus in its attribute.
        /// </summary>
        [LocalizedDescription("PuttyFunctionKeysVT100Plus", typeof(PuttyLocalization))]
        VT100p = 5,

        [LocalizedDescription("PuttyFunctionKeysSCO", typeof(PuttyLocalization))]
        SCO = 6
    }

    /// <summary>
    /// The member rxvt is lowercase, so a case-sensitive Enum.Parse of "Rxvt" throws while "rxvt"
    /// succeeds.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum HomeEndKeys
    {
        [LocalizedDescription("PuttyHomeEndKeysStandard", typeof(PuttyLocalization))]
        Standard = 0,

        [LocalizedDescription("PuttyHomeEndKeysRxvt", typeof(PuttyLocalization))]
        rxvt = 1
    }
}
