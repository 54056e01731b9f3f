/*
 * Abstract base for LoRa device modules. It passes id and temp to Module with an empty third
 * argument. It exposes CreateSignalFromLoraDevice as a public entry point that forwards to an
 * overridable protected hook.
 */
using FENTATIA.Model.Lora.LoRaObjects;

namespace FENTATIA.Model.Core.Modules.Lora
{
    internal abstract class BaseLora : Module, ILora
    {
        //=============================================================================
        //=============================================================================
        public BaseLora(int? id, bool? temp) : base(id, temp, "") { }
        //=============================================================================
        public void CreateSignalFromLoraDevice(LoraDevice lora) => OnCreateSignalFromLoraDevice(lora);
        //=============================================================================
        protected virtual void OnCreateSignalFromLoraDevice(LoraDevice lora) { }
        //=============================================================================
    }//Cls BaseLora
}
