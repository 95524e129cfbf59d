/*
 * Holds one log record and a list type for such records. ClassIcon derives a display image from
 * the Class text on each read instead of storing one.
 */
using System;
using System.Drawing;
using Ixvivel.RdpManager.Resources;

namespace Ixvivel.RdpManager.Interface.DbObjects
{
    public class LogEntry
    {
        public int Id { get; set; }

        public Image ClassIcon
        {
            get
            {
                // A null or empty Class gives the blank image, and so does any value that matches
                // no case below. Matching is exact and case-sensitive: "error" gets imgNull while
                // "Error" gets the error icon.
                if (string.IsNullOrEmpty(Class)) return Images.imgNull;

                switch (Class)
                {
                    case "Error":
                        return Images.logError;

                    case "Fatal":
                        return Images.logFatal;

                    case "Info":
                        return Images.information;

                    // Both "Warn" and "Warning" map to the same warning image.
                    case "Warn":
                        return Images.logWarning;

                    case "Warning":
                        return Images.logWarning;

                    case "Debug":
                        return Images.logDebug;

                    case "Trace":
                        return Images.logTrace;

                    default:
                        return Images.imgNull;
                }
            }
        }

        public string Class { get; set; }
        public DateTime Date { get; set; }
        public string Message { get; set; }
        public string Target { get; set; }
    }

    public class LogList : System.Collections.Generic.List<LogEntry>
    {
    }
}
