namespace FENTATIA.Model.Common
{
    /// <summary>
    /// What a module discovery is for: the modules of a new installation, those of a location, or a
    /// module placed in a location.
    /// </summary>
    public enum DiscoveryMode
    {
        NewInstallation,
        Location,
        ModuleInLocation
    }
}
