/*
 * Exposes a sub-master module's three diagnostic signals to BACnet as analog inputs: current at
 * index 0, voltage at 1 and quality index at 2. SetupMap runs the base setup first and then
 * SetupMapRev adds these objects, so they are added after whatever the base registers.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules
{
    internal class MapModuleSubMaster : GenericsModuleMap<ModuleSubMaster>
    {
        public MapModuleSubMaster(ModuleSubMaster module) : base(module)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            AddObject(GetObject(0, Module.SignalDiagnostic1Current, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(1, Module.SignalDiagnostic2Voltage, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(2, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
