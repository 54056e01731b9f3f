/*
 * Exposes the PNSHSBP90L module's signals as nine BACnet objects. SetupMap calls the inherited
 * setup and then SetupMapRev. SetupMapRev first adds the first four entries of the module's input
 * signal list, by position. It then adds named properties for the bus input, the single output and
 * three diagnostics. Indices run 0 to 8 in call order.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    /// <summary>
    /// Binds the generic module map to PNSHSBP90L, giving typed access to its signal list and named
    /// signals.
    /// </summary>
    internal class MapPNSHSBP90L : GenericsModuleMap<PNSHSBP90L>
    {
        #region Cotr

        public MapPNSHSBP90L(PNSHSBP90L module) : base(module)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// setup map base
        /// </summary>
        public override void SetupMap()
        {
            // The base map is set up before the local objects are appended.
            base.SetupMap();

            // setup local map
            SetupMapRev();
        }

        /// <summary>
        /// setup module map rev
        /// </summary>
        private void SetupMapRev()
        {
            // Entries 0 to 3 are read by position from the Input list of ProvidedSignals. If an
            // entry is not a ModuleSignal, the as cast passes null to GetObject rather than
            // throwing.
            AddObject(GetObject(0, Module.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1, Module.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // Position 2 is mapped as an analog input, while positions 0, 1 and 3 are binary
            // inputs.
            AddObject(GetObject(2, Module.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(3, Module.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(4, Module.SignalInput3VBus, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // SignalOutput1 is the only output object in this map, a binary output at index 5.
            AddObject(GetObject(5, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(6, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(7, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(8, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }

        #endregion
    }
}
