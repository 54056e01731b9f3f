/*
 * Publishes a PNSHE5XP150 module as eight BACnet objects numbered 0–7 with no gaps. After the base
 * setup, the first three entries of the input list become binary inputs 0–2, each cast with "as",
 * so a mismatch reaches GetObject as null. VBus becomes analog input 3. SignalOutput1 is added as
 * a binary input at number 4, so this map contains no binary output object. The three diagnostic
 * signals take 5–7.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    /// <summary>
    /// Bacnet provider module map for the PNSHE5XP150 module.
    /// </summary>
    internal class MapPNSHE5XP150 : GenericsModuleMap<PNSHE5XP150>
    {
        /// <summary>
        /// Stores the module through the generic base, where the table reads it as Module. This
        /// class has no fields.
        /// </summary>
        public MapPNSHE5XP150(PNSHE5XP150 module) : base(module)
        {
        }

        /// <summary>
        /// Order matters here: base setup, then the revision table.
        /// </summary>
        public override void SetupMap()
        {
            // Completes the base's setup before the first module-specific AddObject call.
            base.SetupMap();

            // Needs at least three input list entries, at positions 0–2. A second SetupMap call
            // would repeat the numbers 0–7.
            SetupMapRev();
        }

        /// <summary>
        /// Setups the map - for the MAP file revision "R".
        /// </summary>
        private void SetupMapRev()
        {
            // BinaryInput @ S3N1
            AddObject(GetObject(0, Module.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // BinaryInput @ S3N2
            AddObject(GetObject(1, Module.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // BinaryInput @ S3P
            AddObject(GetObject(2, Module.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // AnalogInput @ VBus mA
            AddObject(GetObject(3, Module.SignalInputVBus, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // BinaryInput @ OutBack1
            AddObject(GetObject(4, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // BinaryInput @ Diagnostic1.Pres
            AddObject(GetObject(5, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // BinaryInput @ Diagnostic2.Conf
            AddObject(GetObject(6, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // AnalogInput @ Diagnostic3.QualityIndex
            AddObject(GetObject(7, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
