/*
 * A text message paired with the time of its event.
 */
using System;

namespace RdpManager.Plugin.DataSync2
{
    public class DsMessage
    {
        public DateTime EventTime { get; set; }
        public string Message { get; set; }
    }
}
