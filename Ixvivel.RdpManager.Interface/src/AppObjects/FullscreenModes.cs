namespace Ixvivel.RdpManager.Interface.AppObjects
{
    /// <summary>
    ///     Gets or sets the start mode of the connection
    /// </summary>
    public enum FullscreenModes
    {
        //Set the appearance to tabbed window
        TabbedWindow,

        //Set the appearance to window
        NormalWindow,

        //Detect the display of the connection and set the mode to fullscreen, if the app is on a display with only one monitor
        OneDisplay,

        //Detect the display of the connection and set the mode to fullscreen, if the app is on a display with more than on monitor
        MultiDisplay
    }
}
