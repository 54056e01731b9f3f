using FENTATIA.Model.Core;
using FENTATIA.Model.Common;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules
{
    /// <summary>
    /// BACnet objects of a DCT driver module, whose signals are set per installation.
    /// </summary>
    internal class MapPNDriverDct : GenericsModuleMap<Module>
    {
        public MapPNDriverDct(Module module) : base(module)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The objects follow the module's signals in order, as the Modbus map of the same module takes them.
            var ordinal = 0;
            foreach (var group in Module.ProvidedSignals)
            {
                var type = group.Key == SignalDirections.Output ? BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT
                    : group.Key == SignalDirections.Diagnostic ? BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT
                    : BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT;
                foreach (var signal in group.Value)
                {
                    AddObject(GetObject(ordinal++, signal as ModuleSignal, type));
                }
            }
        }
    }
}
