namespace FENTATIA.Model.Interfaces {
    /// <summary>
    /// A field module on a LoRa network; its LoRa settings are among its available options.
    /// </summary>
    public interface IModuleLoRa : IModule {
    }
}
