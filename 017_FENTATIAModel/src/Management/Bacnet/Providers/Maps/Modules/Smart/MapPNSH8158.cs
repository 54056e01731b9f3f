/*
 * Builds the BACnet object map of a PNSH8158 module: SetupMap first lets the generic base map set
 * itself up, then SetupMapRev adds eleven objects, each pairing a number with one of the module's
 * signals and a BACnet object type.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using BACNET_OBJECT_TYPE = FENTATIA.Model.Management.Common.Bacnet.BACnetEnums.BACNET_OBJECT_TYPE;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    /// <summary>
    /// Remapping PNSH8158 map
    /// </summary>
    /// <seealso cref="GenericsModuleMap{T}" />
    internal class MapPNSH8158 : GenericsModuleMap<PNSH8158>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapPNSH8158"/> class.
        /// </summary>
        /// <param name="module">The module.</param>
        public MapPNSH8158(PNSH8158 module) : base(module)
        {
            
        }

        /// <summary>
        /// Setups the map.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();
            // The module's own objects are added only after the base setup has returned.
            SetupMapRev();
        }

        /// <summary>
        /// Setups the map revision.
        /// </summary>
        private void SetupMapRev()
        {
            // Numbers run 0 to 10 with no gaps, in the order inputs, outputs, diagnostics; inputs
            // 1 to 4 take numbers 0 to 3.
            AddObject(GetObject(0, Module.SignalInput1, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1, Module.SignalInput2, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(2, Module.SignalInput3, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(3, Module.SignalInput4, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // Outputs are numbered from 4, so SignalOutputN gets N + 3, e.g. SignalOutput1 gets 4
            // and SignalOutput4 gets 7.
            AddObject(GetObject(4, Module.SignalOutput1, BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(5, Module.SignalOutput2, BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(6, Module.SignalOutput3, BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(7, Module.SignalOutput4, BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            // Presence and configuration diagnostics are binary inputs; the quality index at
            // number 10 is the only analog object in this map.
            AddObject(GetObject(8, Module.SignalDiagnostic1Presence, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(9, Module.SignalDiagnostic2Configuration, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(10, Module.SignalDiagnostic3QualityIndex, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
