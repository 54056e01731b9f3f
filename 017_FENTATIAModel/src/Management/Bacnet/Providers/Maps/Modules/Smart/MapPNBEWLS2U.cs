/*
 * Builds the BACnet object list for a PNBEWLS2U module. It runs the base GenericsModuleMap setup,
 * then adds seven objects numbered 0 to 6 through AddObject(GetObject(...)). The objects are two
 * binary inputs, two binary outputs and three diagnostics. With only two inputs and outputs, the
 * diagnostics start at 4 rather than 8 as in the four-channel maps.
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
    /// Remapping PNBEWLS2U map
    /// </summary>
    /// <seealso cref="GenericsModuleMap{T}" />
    internal class MapPNBEWLS2U : GenericsModuleMap<PNBEWLS2U>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapPNBEWLS2U"/> class.
        /// </summary>
        /// <param name="module">The module.</param>
        public MapPNBEWLS2U(PNBEWLS2U module) : base(module)
        {
            
        }

        /// <summary>
        /// Setups the map.
        /// </summary>
        public override void SetupMap()
        {
            // Base setup first, then the module objects below.
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Setups the map revision.
        /// </summary>
        private void SetupMapRev()
        {
            // Numbers 0 and 1 go to the two inputs. Each number is tied to its call position, so
            // reordering calls renumbers the published objects.
            AddObject(GetObject(0, Module.SignalInput1, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1, Module.SignalInput2, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // Outputs follow at 2 and 3.
            AddObject(GetObject(2, Module.SignalOutput1, BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(3, Module.SignalOutput2, BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            // Diagnostics occupy 4 to 6.
            AddObject(GetObject(4, Module.SignalDiagnostic1Presence, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(5, Module.SignalDiagnostic2Configuration, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The quality index is the only analog object in this map.
            AddObject(GetObject(6, Module.SignalDiagnostic3QualityIndex, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
