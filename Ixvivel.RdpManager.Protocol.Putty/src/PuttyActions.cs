/*
 * Declares an empty action list for this protocol, adding nothing to its base.
 */
using Ixvivel.RdpManager.Interface.AppObjects;

namespace Ixvivel.RdpManager.Protocol.Putty
{
    public class PuttyActions : ActionListBase
    {
    }
}
