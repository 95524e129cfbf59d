namespace Ixvivel.Common.Interactive
{
    /// <summary>
    /// Result of the report worker
    /// </summary>
    public enum WorkerResponce
    {
        Ok,
        SaveReport,
        ReportSaved,
        SerializeDataFailed,
        CreateReportFailed,
        SendReportFailed
    }
}
