namespace FENTATIA.Model.Tasks.V2.ConfigurationDownload
{
    /// <summary>
    /// The download state of one programmed element (a module or a network's sub-master) and the
    /// network (OwnerUId) it belongs to. The wireless retry data is set only for wireless items.
    /// </summary>
    public class DownloadItem
    {
        public int UId { get; set; }

        public int OwnerUId { get; set; }

        public DownloadItemState State { get; set; }

        public int? WirelessTimeout { get; set; }

        public int? WirelessMaxConfigRetries { get; set; }
    }
}
