namespace FENTATIA.Model.Tasks.V2.ConfigurationDownload
{
    /// <summary>
    /// One element of a configuration download (a module, or a network) and how far it got; OwnerUId
    /// is the network a module belongs to.
    /// </summary>
    public class DownloadItem
    {
        public int UId { get; set; }

        public int OwnerUId { get; set; }

        public DownloadItemState State { get; set; }
    }
}
