/*
 * Defines the action list for external-application connections, exposing a single set-credentials
 * action identifier.
 */
using Ixvivel.RdpManager.Interface;
using Ixvivel.RdpManager.Interface.AppObjects;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using System;

namespace Ixvivel.RdpManager.Protocol.ExternalApp
{
    public class ExtAppActions : ActionListBase
    {
        /// <summary>
        /// A new Guid is built from a fixed string on each read, so every access returns an equal
        /// value.
        /// </summary>
        public Guid SetCredentials { get => new Guid("ACC5228B-76F7-43ED-A295-40B9913AB3E2"); }
    }
}
