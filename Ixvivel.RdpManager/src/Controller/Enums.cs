namespace Ixvivel.RdpManager.Controller
{
    public enum SortingMode
    {
        AlphabeticSorting,
        ManualSorting
    }

    /// <summary>
    /// What a connection tab's text shows before the connection name.
    /// </summary>
    public enum TabPrefix
    {
        NoPrefix,
        Folder,
        Credential,
        Setting
    }

    public enum UserQuestion
    {
        No,
        Ask,
        Yes
    }

    public enum DockPanelDesign
    {
        VisualStudio2003,
        VisualStudio2005,
        VisualStudio2012,
        VisualStudio2013,
        VisualStudio2015
    }

    /// <summary>
    /// The last one-time upgrade work-around that ran (ApplicationController.CheckUpgradeSteps).
    /// </summary>
    public enum UpgradeStep
    {
        Step0,
        Step1
    }
}
