/*
 * Builds the BACnet map for a Dupline digital thermostat, adding only one object after the generic
 * setup: its state as a multi-state input whose text numbers ON as 1 and OFF as 2.
 */
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    internal class MapFnDuplineDigitalThermostat : GenericsFunctionMap<FnDigitalThermostat010>
    {
        public MapFnDuplineDigitalThermostat(FnDigitalThermostat010 function) : base(function)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            AddObject(GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State,
                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 0, null, "1: ON; 2: OFF"));
        }
    }
}
