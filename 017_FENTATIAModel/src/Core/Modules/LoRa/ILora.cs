using FENTATIA.Model.Lora.LoRaObjects;

namespace FENTATIA.Model.Core.Modules.Lora
{
    /// <summary>
    /// Module that takes its signals from imported LoRa device descriptions.
    /// </summary>
    public interface ILora : IModule
    {
        /// <summary>
        /// Create signal form specified LoraDevice provided as <paramref name="lora"/>
        /// </summary>
        /// <param name="lora"></param>
        void CreateSignalFromLoraDevice(LoraDevice lora);
    }
}
