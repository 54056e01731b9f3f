/*
 * Builds the BACnet object list for a PNB5XPIR90U module, using the same eight-object layout as
 * the PNB4XPIR90U map. After the base setup it adds the first three output-direction signals by
 * list position as binary inputs. It then adds the bus signal as an analog input, one binary
 * output, and three diagnostics numbered 5 to 7.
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
    /// Remapping PNB5XPIR90U map
    /// </summary>
    /// <seealso cref="GenericsModuleMap{T}" />
    internal class MapPNB5XPIR90U : GenericsModuleMap<PNB5XPIR90U>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapPNB5XPIR90U"/> class.
        /// </summary>
        /// <param name="module">The module.</param>
        public MapPNB5XPIR90U(PNB5XPIR90U module) : base(module)
        {
            
        }

        /// <summary>
        /// Setups the map.
        /// </summary>
        public override void SetupMap()
        {
            // The base map is set up before the module objects are appended.
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Setups the map revision.
        /// </summary>
        private void SetupMapRev()
        {
            // Entries 0 to 2 are read by index, so at least three output-direction signals must
            // exist and their order fixes their numbers. The 'as' cast gives null rather than
            // throwing for an entry of another type. Though these signals come from the module,
            // they are exposed as binary inputs.
            AddObject(GetObject(0, (Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal), BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1, (Module.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal), BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(2, (Module.ProvidedSignals[SignalDirections.Output][2] as ModuleSignal), BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // Bus signal at 3 is analog, unlike the binary signals before it.
            AddObject(GetObject(3, Module.SignalInput3VBus, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // The single binary output object sits at 4.
            AddObject(GetObject(4, Module.SignalOutput1, BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            // Diagnostics fill 5 to 7, with the quality index last as analog.
            AddObject(GetObject(5, Module.SignalDiagnostic1Presence, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(6, Module.SignalDiagnostic2Configuration, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(7, Module.SignalDiagnostic3QualityIndex, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
