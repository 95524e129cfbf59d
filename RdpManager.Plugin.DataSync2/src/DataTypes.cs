namespace RdpManager.Plugin.DataSync2
{
    /// <summary>
    /// Kind of object a DsPackage carries; CheckFiles applies the kinds in a fixed order.
    /// </summary>
    public enum DataTypes
    {
        Icon,
        Credential,
        Setting,
        ExternalApp,
        Folder,
        Connection
    }
}
