/*
 * Builds the BACnet object map of a PNSHA4XLS4P90L module: SetupMap first runs the generic base
 * setup, then SetupMapRev adds thirteen objects. The first eight are taken by position from the
 * module's input signal list, and the rest come from the module's named VBus, output and
 * diagnostic signals. Each object pairs a number with a signal and a BACnet object type.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    /// <summary>
    /// Bacnet provider module map for the PNSHA4XLS4P90L module.
    /// </summary>
    internal class MapPNSHA4XLS4P90L : GenericsModuleMap<PNSHA4XLS4P90L>
    {
        public MapPNSHA4XLS4P90L(PNSHA4XLS4P90L module) : base(module)
        {
        }

        public override void SetupMap()
        {
            // The base setup runs to completion before any of this module's objects are added.
            base.SetupMap();

            // Input-list positions 0 to 7 get numbers 0 to 4 and 6 to 8: no object takes number 5,
            // so from the first scan input on, the number is the position plus one (position 5
            // gives 6, position 7 gives 8), and the named signals then take 9 to 13. Each list
            // entry goes through an as-cast, which yields null instead of throwing when the entry
            // is not a ModuleSignal.
            SetupMapRev();
        }

        /// <summary>
        /// Setups the map - for the MAP file revision "R".
        /// </summary>
        private void SetupMapRev()
        {
            // BinaryInput @ DI1
            AddObject(GetObject(0, Module.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // BinaryInput @ DI2
            AddObject(GetObject(1, Module.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // BinaryInput @ DI3
            AddObject(GetObject(2, Module.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // BinaryInput @ DI4
            AddObject(GetObject(3, Module.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // AnalogInput @ AI
            AddObject(GetObject(4, Module.ProvidedSignals[SignalDirections.Input][4] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // BinaryInput @ Scan1
            AddObject(GetObject(6, Module.ProvidedSignals[SignalDirections.Input][5] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // BinaryInput @ Scan2
            AddObject(GetObject(7, Module.ProvidedSignals[SignalDirections.Input][6] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // BinaryInput @ Scan3
            AddObject(GetObject(8, Module.ProvidedSignals[SignalDirections.Input][7] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // AnalogInput @ VBus mA
            AddObject(GetObject(9, Module.SignalInputVBus, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // BinaryOutput @ DO1
            AddObject(GetObject(10, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            // BinaryInput @ Diagnostic1.Pres
            AddObject(GetObject(11, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // BinaryInput @ Diagnostic2.Conf
            AddObject(GetObject(12, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // AnalogInput @ Diagnostic3.QualityIndex
            AddObject(GetObject(13, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
