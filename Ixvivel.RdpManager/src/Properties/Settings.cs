using System.Configuration;

namespace Ixvivel.RdpManager.Properties
{
    /// <summary>
    /// The .NET user settings of the program; the start-up only carries them over from an earlier
    /// version with Upgrade().
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings DefaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return DefaultInstance; }
        }
    }
}
