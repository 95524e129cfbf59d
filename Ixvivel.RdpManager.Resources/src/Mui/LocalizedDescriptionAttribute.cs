using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace Ixvivel.RdpManager.Resources.Mui
{
    /// <summary>
    /// A description read from a resource class: the key is looked up through the static
    /// ResourceManager of the given type, so the text follows the current UI culture.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private readonly string _key;
        private readonly Type _resourceType;

        public LocalizedDescriptionAttribute(string key, Type resourceType)
        {
            _key = key;
            _resourceType = resourceType;
        }

        /// <summary>
        /// The localized text, or the key itself when the resource class holds none.
        /// </summary>
        public override string Description
        {
            get
            {
                var property = _resourceType.GetProperty("ResourceManager", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
                var manager = property == null ? null : property.GetValue(null, null) as ResourceManager;
                var text = manager == null ? null : manager.GetString(_key);
                return string.IsNullOrEmpty(text) ? _key : text;
            }
        }
    }
}
