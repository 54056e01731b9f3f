/*
 * Carries the network, address and id of the module whose DALI discovery is to stop; the
 * constructor sets them once and nothing here changes them afterwards.
 */
namespace FENTATIA.Model.Tasks.V2.DimmerDaliType8ManagerCommands.RemoteCommands
{
    /// <summary>
    /// Stops the DALI discovery running on the module.
    /// </summary>
    public class StopDiscovery : RemoteCommand
    {
        public StopDiscovery(byte moduleNetwork, byte moduleAddress, int moduleId)
        {
            ModuleNetwork = moduleNetwork;
            ModuleAddress = moduleAddress;
            ModuleId = moduleId;
        }

        public byte ModuleNetwork { get; private set; }
        public byte ModuleAddress { get; private set; }
        public int ModuleId { get; private set; }
    }
}
