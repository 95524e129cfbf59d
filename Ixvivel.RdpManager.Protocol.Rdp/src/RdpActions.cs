/*
 * Supplies an action-list entry whose property returns a fixed GUID, rebuilt on each read.
 */
using Ixvivel.RdpManager.Interface.AppObjects;
using System;

namespace Ixvivel.RdpManager.Protocol.Rdp
{
  public class RdpActions : ActionListBase
  {
    public Guid HyperVDashboard
    {
      get
      {
        return new Guid("{6BFDEAFB-2B41-41E9-9DD9-AAB58DB90FD4}");
      }
    }
  }
}
