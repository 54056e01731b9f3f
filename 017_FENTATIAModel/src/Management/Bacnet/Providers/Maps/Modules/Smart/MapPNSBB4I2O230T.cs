/*
 * Builds the BACnet object list for a PNSBB4I2O230T module. When SetupMap runs, the generic base
 * sets up first, and then nine objects made from the module's signals are registered: four binary
 * inputs, two binary outputs, two binary diagnostic inputs and one analog diagnostic input.
 */
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    internal class MapPNSBB4I2O230T : GenericsModuleMap<PNSBB4I2O230T>
    {
        public MapPNSBB4I2O230T(PNSBB4I2O230T module) : base(module) { }

        public override void SetupMap()
        {
            // The base setup runs before the module-specific objects are added, so anything it
            // registers comes ahead of these nine.
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // The leading numbers run 0 to 8 in call order, and every call passes null as its last
            // argument.
            AddObject(GetObject(0, Module.SignalInput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, null));
            AddObject(GetObject(1, Module.SignalInput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, null));
            AddObject(GetObject(2, Module.SignalInput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, null));
            AddObject(GetObject(3, Module.SignalInput4, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, null));

            AddObject(GetObject(4, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT, null));
            AddObject(GetObject(5, Module.SignalOutput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT, null));

            AddObject(GetObject(6, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, null));
            AddObject(GetObject(7, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, null));
            AddObject(GetObject(8, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, null));
        }
    }
}
