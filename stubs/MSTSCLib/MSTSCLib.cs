// Stand-in for the interop interfaces of the Microsoft RDP client ActiveX (MSTSCLib), which is a
// remote-desktop client and is not rebuilt. Only the members the program uses, written from its calls;
// AxMSTSCLib.cs holds the control that implements them.
namespace MSTSCLib
{
    public interface IMsTscAdvancedSettings
    {
        string KeyBoardLayoutStr { set; }
        int Compress { get; set; }
        int BitmapPeristence { get; set; }
    }

    public interface IMsRdpClientAdvancedSettings : IMsTscAdvancedSettings
    {
        int RDPPort { get; set; }
        bool SmartSizing { get; set; }
        string ClearTextPassword { set; }
        bool RedirectDrives { get; set; }
        bool RedirectPrinters { get; set; }
        bool RedirectPorts { get; set; }
        bool RedirectSmartCards { get; set; }
        int PerformanceFlags { get; set; }
        int BitmapPersistence { get; set; }
    }

    public interface IMsRdpClientAdvancedSettings2 : IMsRdpClientAdvancedSettings
    {
    }

    public interface IMsRdpClientAdvancedSettings3 : IMsRdpClientAdvancedSettings2
    {
    }

    public interface IMsRdpClientAdvancedSettings4 : IMsRdpClientAdvancedSettings3
    {
        uint AuthenticationLevel { get; set; }
    }

    public interface IMsRdpClientAdvancedSettings5 : IMsRdpClientAdvancedSettings4
    {
        bool RedirectClipboard { get; set; }
        uint AudioRedirectionMode { get; set; }
        bool RedirectDevices { get; set; }
    }

    public interface IMsRdpClientAdvancedSettings6 : IMsRdpClientAdvancedSettings5
    {
        bool RelativeMouseMode { get; set; }
        string AuthenticationServiceClass { get; set; }
        string PCB { get; set; }
        bool EnableCredSspSupport { get; set; }
        bool ConnectToAdministerServer { get; set; }
    }

    public interface IMsRdpClientAdvancedSettings7 : IMsRdpClientAdvancedSettings6
    {
        bool AudioCaptureRedirectionMode { get; set; }
    }

    public interface IMsRdpClientAdvancedSettings8 : IMsRdpClientAdvancedSettings7
    {
        bool BandwidthDetection { get; set; }
    }

    public interface IMsTscSecuredSettings
    {
        string StartProgram { get; set; }
        string WorkDir { get; set; }
    }

    public interface IMsRdpClientSecuredSettings : IMsTscSecuredSettings
    {
        int KeyboardHookMode { get; set; }
    }

    public interface IMsRdpClientSecuredSettings2 : IMsRdpClientSecuredSettings
    {
    }

    public interface IMsRdpClientTransportSettings
    {
        int GatewayIsSupported { get; }
        uint GatewayProfileUsageMethod { get; set; }
        uint GatewayUsageMethod { get; set; }
        string GatewayHostname { get; set; }
    }

    public interface IMsRdpClientTransportSettings2 : IMsRdpClientTransportSettings
    {
        string GatewayUsername { get; set; }
        string GatewayDomain { get; set; }
        string GatewayPassword { set; }
        uint GatewayCredSharing { get; set; }
    }

    public interface IMsRdpClientTransportSettings3 : IMsRdpClientTransportSettings2
    {
    }

    public interface IMsRdpClientNonScriptable3
    {
        bool EnableCredSspSupport { set; }
        bool NegotiateSecurityLayer { set; }
    }

    public interface IMsRdpClientNonScriptable4 : IMsRdpClientNonScriptable3
    {
        IMsRdpDriveCollection DriveCollection { get; }
    }

    public interface IMsRdpClientNonScriptable5 : IMsRdpClientNonScriptable4
    {
    }

    public interface IMsRdpDriveCollection
    {
        uint DriveCount { get; }
        IMsRdpDrive this[uint index] { get; }
    }

    public interface IMsRdpDrive
    {
        string Name { get; }
        bool RedirectionState { get; set; }
    }

    public interface IMsRdpExtendedSettings
    {
        void set_Property(string bstrPropertyName, ref object pValue);
    }
}
