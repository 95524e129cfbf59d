/*
 * Groups the four configuration parts of one connection type and finds a group by its connection
 * type id. The General part supplies both that id and the display name.
 */
using Ixvivel.RdpManager.Interface.ConfigBase;
using System;
using System.Collections.Generic;

namespace Ixvivel.RdpManager.Controller
{
    public class UcItem
    {
        public Guid ConnectionType { get { return (General == null) ? Guid.Empty : General.ConnectionType; } }
        public string DescriptionName { get { return (General == null) ? String.Empty : General.ConnectionName; } }
        public UcGeneralBase General { get; set; }
        public UcCredentialBase Credential { get; set; }
        public UcSettingBase Setting { get; set; }
        public UcConfigurationBase Configuration { get; set; }
    }

    internal class UcItems : List<UcItem>
    {
        /// <summary>
        /// Returns the first item whose General part has the given type, skipping items without
        /// one, or null when none match.
        /// </summary>
        public UcItem GetConfigByType(Guid id)
        {
            foreach (var item in this)
                if (item.General != null && item.General.ConnectionType.Equals(id))
                    return item;
            return null;
        }
    }
}
