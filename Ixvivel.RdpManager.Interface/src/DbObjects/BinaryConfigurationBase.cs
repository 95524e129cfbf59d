/*
 * Empty serializable base for configuration payloads that ConfigurationBase converts to bytes.
 */
using System;

namespace Ixvivel.RdpManager.Interface.DbObjects
{
    [Serializable]
    public abstract class BinaryConfigurationBase
    {
    }
}
