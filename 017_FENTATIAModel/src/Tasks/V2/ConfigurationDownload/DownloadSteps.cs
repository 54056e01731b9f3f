/*
 * Download phases numbered 0 to 4; GatheringMissingInfo is the default.
 */
namespace FENTATIA.Model.Tasks.V2.ConfigurationDownload
{
    public enum DownloadSteps
    {
        GatheringMissingInfo,
        Downloading,
        Programming,
        ExtendedProgramming,
        Running
    }
}
