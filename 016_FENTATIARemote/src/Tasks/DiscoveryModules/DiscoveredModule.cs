namespace FENTATIA.Remote.Tasks.DiscoveryModules
{
    /// <summary>
    /// A module the controller found on the bus during a module discovery.
    /// </summary>
    public class DiscoveredModule
    {
    }
}
