/*
 * Base for configurations identified by a fixed type Guid, carrying a binary payload converted to
 * and from bytes through Helper.
 */
using System;

namespace Ixvivel.RdpManager.Interface.DbObjects
{
    [Serializable]
    public abstract class ConfigurationBase
    {
        public abstract Guid ConfigurationType { get; }

        public BinaryConfigurationBase BinaryConfigurations { get; set; }

        public byte[] GetBinSettings()
        {
            return Helper.GetByteArray(BinaryConfigurations);
        }

        public void SetBinSettings(byte[] buffer)
        {
            // A null buffer leaves the existing payload unchanged.
            if (buffer == null) return;

            BinaryConfigurations = (BinaryConfigurationBase) Helper.GetClassFromByteArray(buffer);
        }
    }
}
