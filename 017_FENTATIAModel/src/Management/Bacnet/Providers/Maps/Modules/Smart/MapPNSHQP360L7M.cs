/*
 * Exposes the PNSHQP360L7M module as ten BACnet objects: three binary inputs, the Lux and VBus
 * analog inputs, three diagnostics and two outputs. SetupMap runs the GenericsModuleMap setup
 * first. It then adds each object that GetObject builds from a running index, a module signal and
 * an object type, in index order from 0 to 9.
 */
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    /// <summary>
    /// BACnet objects of the PNSHQP360L7M module.
    /// </summary>
    internal class MapPNSHQP360L7M : GenericsModuleMap<PNSHQP360L7M>
    {
        public MapPNSHQP360L7M(PNSHQP360L7M module) : base(module)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The objects follow the module's signals in order (as the Modbus map of the same module lists them).
            AddObject(GetObject(0, Module.SignalInput1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1, Module.SignalInput2Movment, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(2, Module.SignalInput3Alarm, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // Lux and VBus, at 3 and 4, are the analog inputs.
            AddObject(GetObject(3, Module.SignalInput4Lux, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(4, Module.SignalInput5VBus, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(5, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // This module's configuration diagnostic is SignalDiagnostic2ConfigurationOk, not
            // SignalDiagnostic2Configuration as in the other maps.
            AddObject(GetObject(6, Module.SignalDiagnostic2ConfigurationOk, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(7, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // White, at 8, is an analog output while Blue, at 9, is a binary output, so a client
            // writes a numeric value to the first and an active/inactive state to the second.
            AddObject(GetObject(8, Module.SignalOutput1White, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT));
            AddObject(GetObject(9, Module.SignalOutput2Blue, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
        }
    }
}
