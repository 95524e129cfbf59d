namespace Ixvivel.RdpManager.Protocol.Rdp
{
    /// <summary>
    /// Colour depth in bits per pixel, the value the client's ColorDepth takes.
    /// </summary>
    public enum RdpColorDepth
    {
        Colors256 = 8,
        HighColor15 = 15,
        HighColor16 = 16,
        TrueColor24 = 24,
        TrueColor32 = 32
    }

    /// <summary>
    /// The client's AudioRedirectionMode.
    /// </summary>
    public enum RdpSoundMode
    {
        PlayOnThisComputer,
        PlayOnRemoteComputer,
        DoNotPlay
    }

    /// <summary>
    /// The client's KeyboardHookMode, numbered like the keyboardhook value of an .rdp file.
    /// </summary>
    public enum RdpShortcutMode
    {
        Inactive,
        LocalMachine,
        RemoteMachine
    }

    /// <summary>
    /// How a session opens. Tabbed fits the remote desktop to the tab; TabbedResolution gives it the
    /// stored resolution.
    /// </summary>
    public enum RdpWindowStartType
    {
        Tabbed,
        TabbedResolution,
        Window,
        Fullscreen,
        MultiFullscreen,
        NativeFullscreen
    }

    /// <summary>
    /// The client's AuthenticationLevel: what happens when the server cannot be authenticated.
    /// </summary>
    public enum RdpServerAuth
    {
        AlwaysConnect,
        DoNotConnect,
        Warn
    }

    /// <summary>
    /// The client's GatewayUsageMethod, numbered like the gatewayusagemethod value of an .rdp file.
    /// </summary>
    public enum RdpGatewayType
    {
        TSC_PROXY_MODE_NONE_DIRECT,
        TSC_PROXY_MODE_DIRECT,
        TSC_PROXY_MODE_DETECT,
        TSC_PROXY_MODE_DEFAULT,
        TSC_PROXY_MODE_NONE_DETECT
    }
}
