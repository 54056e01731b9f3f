namespace FENTATIA.Model.Common
{
    /// <summary>
    /// Messages of a network discovery; each name is a key of the discovery texts
    /// (LocalizationExtensions.Localize).
    /// </summary>
    public enum DiscoveryMessages
    {
        StartingNetworkDiscovery,
        FoundDevice,
        CollectingDeviceData,
        EndingNetworkDiscovery,
        DeviceUnreachable,
        DeviceDataCollected,
        Error
    }
}
