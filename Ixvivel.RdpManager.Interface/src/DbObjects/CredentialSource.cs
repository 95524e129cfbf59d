namespace Ixvivel.RdpManager.Interface.DbObjects
{
    /// <summary>
    ///     Gets or sets the source where do to save credentials from.
    /// </summary>
    public enum CredentialSource
    {
        //Gets or sets the value of the credentials from the current settngs
        Direct,

        //Gets or sets the value of the credentials from the group settings
        Group,

        //Gets or sets the value of the credentials from parent group. Recursive to the root, if not specified.
        Inherit
    }
}
