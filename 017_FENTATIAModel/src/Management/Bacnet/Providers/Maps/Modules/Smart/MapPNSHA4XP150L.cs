/*
 * Publishes the inputs, output and diagnostics of a PNSHA4XP150L module as BACnet objects. The map
 * is built around one module instance, and SetupMap fills it in two stages: first the generic base
 * setup, then the revision "R" table, which adds nine objects numbered 0 to 8 through
 * AddObject(GetObject(number, signal, object type)). Objects 0–3 are taken by position from the
 * module's input signal list: binary, binary, analog, binary. Each is cast with "as", so an entry
 * that is not a ModuleSignal reaches GetObject as null. Objects 4–8 come from the module's named
 * VBus, output and diagnostic properties.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    /// <summary>
    /// Bacnet provider module map for the PNSHA4XP150L module.
    /// </summary>
    internal class MapPNSHA4XP150L : GenericsModuleMap<PNSHA4XP150L>
    {
        /// <summary>
        /// Holds no state of its own. The module goes to GenericsModuleMap, and the table below
        /// reads it back through the Module property.
        /// </summary>
        public MapPNSHA4XP150L(PNSHA4XP150L module) : base(module)
        {
        }

        /// <summary>
        /// Callers that hold the base map type reach this override. The order inside it is fixed:
        /// base setup first, then this module's objects.
        /// </summary>
        public override void SetupMap()
        {
            // Runs before anything specific to this module is added, so whatever the base setup
            // prepares is in place when AddObject is first called.
            base.SetupMap();

            // Adds the fixed revision "R" objects. It needs at least four entries in the module's
            // input list, at positions 0–3. A second SetupMap call would pass the same numbers to
            // AddObject again.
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
            AddObject(GetObject(3, Module.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // AnalogInput @ VBus mA
            AddObject(GetObject(4, Module.SignalInputVBus, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // BinaryOutput @ BinOut1
            AddObject(GetObject(5, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            // BinaryInput @ Diagnostic1.Pres
            AddObject(GetObject(6, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // BinaryInput @ Diagnostic2.Conf
            AddObject(GetObject(7, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // AnalogInput @ Diagnostic3.QualityIndex
            AddObject(GetObject(8, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
