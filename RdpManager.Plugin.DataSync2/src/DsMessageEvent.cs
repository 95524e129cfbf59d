namespace RdpManager.Plugin.DataSync2
{
    #region Delegates

    /// <summary>
    /// Raised with each message the controller reports.
    /// </summary>
    public delegate void DsMessageEvent(DsMessage msg);

    #endregion
}
