/*
 * Builds the BACnet object list for a PNBEWLS3U module. After the shared base setup it adds nine
 * objects numbered 0 to 8: three binary inputs, three binary outputs, and the presence,
 * configuration and quality-index diagnostics. Each object comes from GetObject with a number, a
 * module signal and a BACnet object type, and is then registered with AddObject.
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
    /// Remapping PNBEWLS3U map
    /// </summary>
    /// <seealso cref="GenericsModuleMap{T}" />
    internal class MapPNBEWLS3U : GenericsModuleMap<PNBEWLS3U>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapPNBEWLS3U"/> class.
        /// </summary>
        /// <param name="module">The module.</param>
        public MapPNBEWLS3U(PNBEWLS3U module) : base(module)
        {
            
        }

        /// <summary>
        /// Setups the map.
        /// </summary>
        public override void SetupMap()
        {
            // Runs the shared GenericsModuleMap setup before SetupMapRev appends this module's
            // objects.
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Setups the map revision.
        /// </summary>
        private void SetupMapRev()
        {
            // Inputs take 0 to 2. Numbers are consecutive and follow call order, so inserting a
            // call moves every later number up by one.
            AddObject(GetObject(0, Module.SignalInput1, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1, Module.SignalInput2, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(2, Module.SignalInput3, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // With three inputs, the binary outputs take 3 to 5.
            AddObject(GetObject(3, Module.SignalOutput1, BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(4, Module.SignalOutput2, BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(5, Module.SignalOutput3, BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            // Diagnostics start at 6, the count of inputs plus outputs.
            AddObject(GetObject(6, Module.SignalDiagnostic1Presence, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(7, Module.SignalDiagnostic2Configuration, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The quality index at 8 is the only analog input and the last object.
            AddObject(GetObject(8, Module.SignalDiagnostic3QualityIndex, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
