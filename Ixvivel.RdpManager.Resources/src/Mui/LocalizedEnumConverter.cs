/*
 * Hands an enum type and a ResourceManager to the base ResourceEnumConverter, with
 * MainLng.ResourceManager as the default manager.
 */
using System.Resources;
using Ixvivel.Common.Mui;

namespace Ixvivel.RdpManager.Resources.Mui
{
    public class LocalizedEnumConverter : ResourceEnumConverter
    {
        public LocalizedEnumConverter(System.Type type) : base(type, MainLng.ResourceManager)
        {
        }

        /// <summary>
        /// Use this overload to take the enum's entries from a ResourceManager other than
        /// MainLng's.
        /// </summary>
        public LocalizedEnumConverter(System.Type type, ResourceManager mgr) : base(type, mgr)
        {
        }
    }
}
