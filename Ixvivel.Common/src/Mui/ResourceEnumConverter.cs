/*
 * Converts enum values to display text from a resource table and back. Both directions go through
 * GetDisplayName, so text from ConvertTo converts back to its value; other types and unmatched
 * text fall through to EnumConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Ixvivel.Common.Mui
{
    /// <summary>
    /// Enum converter that shows each value by the text stored under "EnumType_Member" in a
    /// resource table, and the member name where the table has no such entry.
    /// </summary>
    public class ResourceEnumConverter : EnumConverter
    {
        #region Members

        private readonly ResourceManager _resourceManager;

        #endregion

        #region Construction

        public ResourceEnumConverter(Type type, ResourceManager resourceManager) : base(type)
        {
            _resourceManager = resourceManager;
        }

        #endregion

        #region Methods

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Only values whose type is exactly EnumType are looked up; null and other types go to
            // the base converter.
            if (destinationType == typeof(string) && value != null && value.GetType() == EnumType)
                return GetDisplayName(value, culture);

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            if (text != null)
            {
                foreach (var enumValue in Enum.GetValues(EnumType))
                {
                    // Exact, case-sensitive match; if two members share a display text, the first
                    // in GetValues order wins.
                    if (GetDisplayName(enumValue, culture) == text)
                        return enumValue;
                }
            }
            return base.ConvertFrom(context, culture, value);
        }

        private string GetDisplayName(object value, CultureInfo culture)
        {
            var name = Enum.GetName(EnumType, value);
            if (name == null)
                return value.ToString();

            // For member Red of enum Color the key is Color_Red; a missing entry gives the plain
            // name Red.
            return _resourceManager.GetString($"{EnumType.Name}_{name}", culture) ?? name;
        }

        #endregion
    }
}
