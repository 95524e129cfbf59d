/*
 * Window start modes, presented through the converter named in the TypeConverter attribute.
 */
using System.ComponentModel;
using Ixvivel.RdpManager.Resources.Mui;

namespace Ixvivel.RdpManager.Interface.DbObjects
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum WindowStartType
    {
        Tabbed,
        Window,
        Fullscreen,
        MultiFullscreen
    }
}
