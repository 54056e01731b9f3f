/*
 * Status of each download item; Waiting is 0 and the default.
 */
namespace FENTATIA.Model.Tasks.V2.ConfigurationDownload
{
    public enum DownloadItemState
    {
        Waiting,
        Programming,
        Completed,
        Error,
        Warning
    }
}
