namespace FENTATIA.IO.RemoteCommands.BaseCommand
{
    /// <summary>
    /// Which configuration files Configuration_GetAvailable asks the controller for.
    /// </summary>
    public enum ConfigurationExtensionTypes
    {
        All = 0,
    }
}
