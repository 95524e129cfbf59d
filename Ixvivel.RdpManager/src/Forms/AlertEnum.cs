namespace Ixvivel.RdpManager.Forms
{
    /// <summary>
    /// The kind of an AlertCustom balloon; the values are the modes of its int constructor.
    /// </summary>
    public enum AlertEnum
    {
        Error = 0,
        Warning = 1,
        Info = 2
    }
}
