namespace FENTATIA.Model.Tasks.V2.DimmerDaliType8ManagerCommands.RemoteCommands
{
    /// <summary>
    /// Gives the module with the SIN sinHigh.sinMed.sinLow the address ModuleAddress on the Smart
    /// Dupline network ModuleNetwork.
    /// </summary>
    public class SetupModuleAddress : RemoteCommand
    {
        public SetupModuleAddress(byte sinLow, byte sinMed, byte sinHigh, byte moduleNetwork, byte moduleAddress, int moduleId)
        {
            SinLow = sinLow;
            SinMed = sinMed;
            SinHigh = sinHigh;
            ModuleNetwork = moduleNetwork;
            ModuleAddress = moduleAddress;
            ModuleId = moduleId;
        }

        public byte SinLow { get; private set; }
        public byte SinMed { get; private set; }
        public byte SinHigh { get; private set; }
        public byte ModuleNetwork { get; private set; }
        public byte ModuleAddress { get; private set; }
        public int ModuleId { get; private set; }
    }
}
