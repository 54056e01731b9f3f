namespace FENTATIA.Model.Management.Discovery
{
    /// <summary>
    /// Why controllers are being discovered: to connect to one on the network, to add one to the
    /// project, or to import one's configuration.
    /// </summary>
    public enum DiscoverType
    {
        NetWork,
        Add,
        Import,
        // The connect-type searches SxTOOL's discovery commands start (a controller scan, a legacy copy server, network devices).
        DuplineScan,
        Legacy,
        QuickSearch
    }
}
