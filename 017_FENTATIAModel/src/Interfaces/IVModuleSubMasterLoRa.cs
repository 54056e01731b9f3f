namespace FENTATIA.Model.Interfaces {
    /// <summary>
    /// The virtual submaster of the LoRa network, which the tool adds to hold the LoRa modules.
    /// </summary>
    public interface IVModuleSubMasterLoRa : IModuleSubMasterBase {
    }
}
