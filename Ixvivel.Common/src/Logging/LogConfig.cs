namespace Ixvivel.Common.Logging
{
    /// <summary>
    /// Where LogBase sends the log
    /// </summary>
    public enum LogConfig
    {
        File
    }
}
