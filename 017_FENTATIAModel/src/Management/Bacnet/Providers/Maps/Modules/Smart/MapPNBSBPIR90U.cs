/*
 * Builds the set of BACnet objects for the motion detector. After the inherited setup, SetupMapRev
 * adds eight objects indexed 0 to 7. The first three are taken by position from the module's
 * input-direction signals rather than from named properties.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    /// <summary> BACnet map of the motion detector </summary>
    internal class MapPNBSBPIR90U : GenericsModuleMap<PNBSBPIR90U>
    {
        /// <summary> ctor </summary>
        public MapPNBSBPIR90U(PNBSBPIR90U module)
            : base(module)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // The as cast gives null instead of an exception when an entry is not a ModuleSignal,
            // and GetObject then receives that null.
            AddObject(GetObject(0, Module.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(1, Module.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(2, Module.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            // SignalInput3VBus is mapped as an analog input at index 3, directly after the three
            // positional inputs.
            AddObject(GetObject(3, Module.SignalInput3VBus, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, default(double?)));
            // The single output is a binary output, and the diagnostics follow at 5 to 7.
            AddObject(GetObject(4, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT, default(double?)));
            AddObject(GetObject(5, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(6, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(7, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, default(double?)));
        }
    }
}
