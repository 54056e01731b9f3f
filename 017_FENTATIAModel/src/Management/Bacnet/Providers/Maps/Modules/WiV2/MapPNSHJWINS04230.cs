/*
 * Maps the PNSHJWINS04230 signals onto BACnet objects. After the base setup, SetupMap adds eight
 * objects: four binary inputs, then four diagnostics, each built by GetObject from an index, a
 * signal and an object type.
 */
using FENTATIA.Model.Core.Modules.Dupline.WiV2;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.WiV2
{
    /// <summary>
    /// BACnet objects of the PNSHJWINS04230 module.
    /// </summary>
    internal class MapPNSHJWINS04230 : GenericsModuleMap<PNSHJWINS04230>
    {
        public MapPNSHJWINS04230(PNSHJWINS04230 module) : base(module)
        {
        }

        public override void SetupMap()
        {
            // Called first so the base class's setup precedes every object added below.
            base.SetupMap();

            // The objects follow the module's signals in order (as the Modbus map of the same module lists them).
            AddObject(GetObject(0, Module.SignalInput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The indices run from 0 to 7 in call order with no gaps.
            AddObject(GetObject(1, Module.SignalInput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(2, Module.SignalInput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(3, Module.SignalInput4, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // Presence and configuration are binary inputs, while the two quality indexes at 6 and
            // 7 are analog inputs.
            AddObject(GetObject(4, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(5, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(6, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(7, Module.SignalDiagnostic4QualityIndexSubMaster, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
