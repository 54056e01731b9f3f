namespace FENTATIA.IO
{
    /// <summary>
    /// Where the controller stands with its configuration, as Configuration_GetState and
    /// Notify_ConfigurationState report it. Listed in the order of the columns of the state log.
    /// </summary>
    public enum ConfigurationStates
    {
        NoActiveConfiguration,
        NotSynchronized,
        GetNetworkInfo,
        UpdateNetworkInfo,
        WiredConfiguration,
        WirelessConfiguration,
        MixedConfiguration,
        Completed,
        StandardMode,
    }

    /// <summary>
    /// The kind of configuration the controller runs.
    /// </summary>
    public enum ConfigurationType
    {
        SmartDupline,
    }
}
