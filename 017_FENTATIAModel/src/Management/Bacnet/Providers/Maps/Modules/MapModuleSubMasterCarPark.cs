/*
 * Maps a car-park sub-master module's diagnostic current, voltage and quality index to analog
 * inputs 0, 1 and 2. SetupMap always runs the base setup before SetupMapRev adds these
 * module-specific objects, the same order the other maps in this folder use.
 */
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules
{
    internal class MapModuleSubMasterCarPark : GenericsModuleMap<ModuleSubMasterCarPark>
    {
        public MapModuleSubMasterCarPark(ModuleSubMasterCarPark module) : base(module)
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
