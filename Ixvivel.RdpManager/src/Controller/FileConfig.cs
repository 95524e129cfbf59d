using System;

namespace Ixvivel.RdpManager.Controller
{
    /// <summary>
    /// Contents of fileConfig.xml in the config folder: which database provider the program loads.
    /// </summary>
    [Serializable]
    public class FileConfig
    {
        public String DbProvider { get; set; }
    }
}
