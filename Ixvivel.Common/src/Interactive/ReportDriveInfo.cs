namespace Ixvivel.Common.Interactive
{
    /// <summary>
    /// A drive in the system report; sizes in MB
    /// </summary>
    public class ReportDriveInfo
    {
        public long Size { get; set; }
        public long Free { get; set; }
        public string Name { get; set; }
        public string Filesystem { get; set; }
        public string DriveType { get; set; }
    }
}
