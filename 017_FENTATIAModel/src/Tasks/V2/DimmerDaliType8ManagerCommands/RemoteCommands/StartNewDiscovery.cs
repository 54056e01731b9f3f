namespace FENTATIA.Model.Tasks.V2.DimmerDaliType8ManagerCommands.RemoteCommands
{
    /// <summary>
    /// Starts a new DALI discovery of the module, dropping the devices found before.
    /// </summary>
    public class StartNewDiscovery : RemoteCommand
    {
        public StartNewDiscovery(byte moduleNetwork, byte moduleAddress, int moduleId)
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
