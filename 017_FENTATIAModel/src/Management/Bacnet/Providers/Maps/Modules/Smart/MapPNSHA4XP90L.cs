/*
 * Publishes a PNSHA4XP90L module as BACnet objects. Base setup runs first, then the revision "R"
 * table adds nine objects. Their numbers are 0, 1, 2 and then 4 through 9, and number 3 is never
 * used. The input list entries at positions 0–3 therefore get numbers 0, 1, 2 and 4, so position
 * and number differ from the fourth entry on. Input3VBus becomes analog object 5 and Output1
 * becomes binary output 6. The three diagnostic signals take 7–9.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    /// <summary>
    /// Bacnet provider module map for the PNSHA4XP90L module.
    /// </summary>
    internal class MapPNSHA4XP90L : GenericsModuleMap<PNSHA4XP90L>
    {
        /// <summary>
        /// The module passed here is stored by the generic base and read through Module when the
        /// map is filled. This class keeps no fields of its own.
        /// </summary>
        public MapPNSHA4XP90L(PNSHA4XP90L module) : base(module)
        {
        }

        /// <summary>
        /// Fills the map in a fixed order: the generic part from the base, then the module-specific
        /// table.
        /// </summary>
        public override void SetupMap()
        {
            // Base setup comes first, so the objects added below follow whatever the base
            // registers.
            base.SetupMap();

            // Needs the input list to hold at least four entries. When adding or moving an object,
            // keep the skipped number 3 in mind: GetObject receives the explicit number, not the
            // list position.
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
            // AnalogInput @ AI
            AddObject(GetObject(2, Module.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // BinaryInput @ Scan DALI bus
            AddObject(GetObject(4, Module.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // AnalogInput @ Input3VBus
            AddObject(GetObject(5, Module.SignalInput3VBus, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // BinaryOutput @ BinOut1
            AddObject(GetObject(6, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            // BinaryInput @ Diagnostic1.Pres
            AddObject(GetObject(7, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // BinaryInput @ Diagnostic2.Conf
            AddObject(GetObject(8, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // AnalogInput @ Diagnostic3.QualityIndex
            AddObject(GetObject(9, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
