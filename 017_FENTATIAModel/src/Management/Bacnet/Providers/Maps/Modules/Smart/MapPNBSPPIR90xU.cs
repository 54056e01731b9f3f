/*
 * Maps a PNBSPPIR90xU module to BACnet objects. After the base setup it adds four inputs, one
 * binary output and three diagnostics, numbered 0 to 7 in call order. Three of the inputs are
 * taken by position from the module's provided input signals instead of named properties, so the
 * map depends on how that collection is ordered.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    internal class MapPNBSPPIR90xU : GenericsModuleMap<PNBSPPIR90xU>
    {
        #region " Constructors "
        public MapPNBSPPIR90xU(PNBSPPIR90xU module) : base(module)
        {
        }
        #endregion
        #region " Overrides "
        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }
        #endregion
        #region " Private Methods "
        private void SetupMapRev()
        {
            //input signals
            AddObject(GetObject(0, Module.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1, Module.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(2, Module.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(3, Module.SignalInput3VBus, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            //output signals
            AddObject(GetObject(4, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            //diagnostic signals
            AddObject(GetObject(5, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(6, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(7, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
        #endregion
    }
}
