using System;

namespace Ixvivel.Common.Interactive
{
    /// <summary>
    /// A file of the application folder in the system report
    /// </summary>
    public class ReportFileInfo
    {
        public DateTime Date { get; set; }
        public string Name { get; set; }
        public string Version { get; set; }
        public string ProductVersion { get; set; }
        public string FullPath { get; set; }
    }
}
