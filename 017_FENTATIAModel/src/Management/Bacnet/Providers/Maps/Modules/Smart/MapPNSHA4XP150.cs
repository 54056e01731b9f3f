/*
 * Exposes the PNSHA4XP150 module as seven BACnet objects: one binary output, the Pir and Alarm
 * binary inputs, the VBus analog input and three diagnostics. SetupMap runs the GenericsModuleMap
 * setup first. It then adds each object that GetObject builds from a running index, a signal and
 * an object type.
 */
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    /// <summary>
    /// BACnet objects of the PNSHA4XP150 module.
    /// </summary>
    internal class MapPNSHA4XP150 : GenericsModuleMap<PNSHA4XP150>
    {
        public MapPNSHA4XP150(PNSHA4XP150 module) : base(module)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The objects follow the module's signals in order (as the Modbus map of the same module lists them).
            AddObject(GetObject(0, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            // Index 0 is the output, so the inputs start at 1.
            AddObject(GetObject(1, Module.SignalInput1Pir, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(2, Module.SignalInput2Alarm, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // SignalInputVBus is analog, at index 3, just ahead of the diagnostics at 4 to 6.
            AddObject(GetObject(3, Module.SignalInputVBus, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(4, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(5, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(6, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
