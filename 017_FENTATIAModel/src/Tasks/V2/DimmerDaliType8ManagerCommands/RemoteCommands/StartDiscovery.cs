namespace FENTATIA.Model.Tasks.V2.DimmerDaliType8ManagerCommands.RemoteCommands
{
    /// <summary>
    /// Starts the DALI discovery of the module at ModuleAddress on the Smart Dupline network ModuleNetwork, keeping the devices already found.
    /// </summary>
    public class StartDiscovery : RemoteCommand
    {
        public StartDiscovery(byte moduleNetwork, byte moduleAddress, int moduleId)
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
