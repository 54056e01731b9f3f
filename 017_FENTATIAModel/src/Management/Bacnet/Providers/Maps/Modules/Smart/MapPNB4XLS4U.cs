/*
 * Builds the BACnet object list for a PNB4XLS4U module. SetupMap runs the shared GenericsModuleMap
 * setup first, then SetupMapRev turns each module signal into a BACnet object with GetObject and
 * registers it with AddObject. The first argument runs from 0 to 10 with no gaps, giving eleven
 * objects: four binary inputs, four binary outputs and three diagnostics, of which two are binary
 * and one is analog.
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
    /// Remapping PNB4XLS4U map
    /// </summary>
    /// <seealso cref="GenericsModuleMap{T}" />
    internal class MapPNB4XLS4U : GenericsModuleMap<PNB4XLS4U>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapPNB4XLS4U"/> class.
        /// </summary>
        /// <param name="module">The module.</param>
        public MapPNB4XLS4U(PNB4XLS4U module) : base(module)
        {
            
        }

        /// <summary>
        /// Setups the map.
        /// </summary>
        public override void SetupMap()
        {
            // The base setup runs before any module-specific object is added, so the objects below
            // come after whatever the base map prepares.
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Setups the map revision.
        /// </summary>
        private void SetupMapRev()
        {
            // The number passed first follows call order: 0 to 3 for the inputs. Inserting a
            // signal means renumbering every later call, and that changes the number each later
            // signal is published under.
            AddObject(GetObject(0, Module.SignalInput1, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1, Module.SignalInput2, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(2, Module.SignalInput3, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(3, Module.SignalInput4, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // Outputs take 4 to 7, straight after the four inputs, and are the only binary output
            // objects in this map.
            AddObject(GetObject(4, Module.SignalOutput1, BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(5, Module.SignalOutput2, BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(6, Module.SignalOutput3, BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(7, Module.SignalOutput4, BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(8, Module.SignalDiagnostic1Presence, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(9, Module.SignalDiagnostic2Configuration, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The quality index is the only analog object here, at the last number, 10.
            AddObject(GetObject(10, Module.SignalDiagnostic3QualityIndex, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
