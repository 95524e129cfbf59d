using Ixvivel.RdpManager.Interface.AppObjects;

namespace Ixvivel.RdpManager.Protocol.Web
{
    /// <summary>
    /// The web view knows only the common actions.
    /// </summary>
    public class WebActions : ActionListBase
    {
    }
}
