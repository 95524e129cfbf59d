using System;

namespace Ixvivel.RdpManager.Controller
{
    /// <summary>
    /// The update service's answer: Active is true when a newer version than the running one
    /// is offered.
    /// </summary>
    [Serializable]
    public class UpdateObject
    {
        public bool Active { get; set; }
        public string UpdateVersion { get; set; }
        public string Description { get; set; }
        public string NewsUrl { get; set; }
        public string Zip64Url { get; set; }
        public string Zip86Url { get; set; }
        public string SetupUrl { get; set; }
    }

    /// <summary>
    /// The news service's answer: Active is true when there is news to show at NewsUrl.
    /// </summary>
    [Serializable]
    public class NewsObject
    {
        public bool Active { get; set; }
        public string NewsUrl { get; set; }
        public string NewsVersion { get; set; }
    }
}
