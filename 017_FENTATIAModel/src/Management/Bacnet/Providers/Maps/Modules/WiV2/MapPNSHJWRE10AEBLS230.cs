/*
 * Builds the BACnet object list for a PNSHJWRE10AEBLS230 module. After the base setup, two binary
 * inputs come first at indices 0 and 1. They are followed by eight analog measurement inputs at 2
 * to 9, one binary output at 10 and six diagnostics at 11 to 16. The order of measurements and
 * diagnostics is the same as in the map without inputs, shifted up by two.
 */
#region Using directives

using FENTATIA.Model.Core.Modules.Dupline.WiV2;
using FENTATIA.Model.Management.Common.Bacnet;
using static FENTATIA.Model.Management.Common.Bacnet.BACnetEnums;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

#endregion

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.WiV2
{
    internal class MapPNSHJWRE10AEBLS230 : GenericsModuleMap<PNSHJWRE10AEBLS230>
    {
        public MapPNSHJWRE10AEBLS230(PNSHJWRE10AEBLS230 module) : base(module)
        {
        }
        
        public override void SetupMap()
        {
            // The base setup runs before the seventeen module-specific objects are appended.
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // The two digital inputs are placed ahead of the measurements, which is why every
            // later index is two higher than in the map that has no inputs.
            AddObject(GetObject(0, Module.SignalInput1, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1, Module.SignalInput2, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The measurements run from energy to reactive power at indices 2 to 9, all typed as
            // analog inputs.
            AddObject(GetObject(2, Module.SignalInputWh, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(3, Module.SignalInputV, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(4, Module.SignalInputA, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(5, Module.SignalInputW, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(6, Module.SignalInputWdmd, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(7, Module.SignalInputPF, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(8, Module.SignalInputVA, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(9, Module.SignalInputVar, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));

            // The single output is the only binary-output object and sits at index 10.
            AddObject(GetObject(10, Module.SignalOutput, BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));

            // Diagnostics take indices 11 to 16; presence and configuration are binary.
            AddObject(GetObject(11, Module.SignalDiagnostic1Presence, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(12, Module.SignalDiagnostic2Configuration, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(13, Module.SignalDiagnostic3QualityIndex, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // Both quality indices are analog, while overload and load-not-present are binary
            // inputs.
            AddObject(GetObject(14, Module.SignalDiagnostic4QualityIndexSubMaster, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(15, Module.SignalDiagnostic5OverLoad, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(16, Module.SignalDiagnostic6LoadNotPresent, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
        }
    }
}
