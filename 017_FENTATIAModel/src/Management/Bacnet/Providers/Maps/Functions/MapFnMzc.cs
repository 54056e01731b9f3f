/*
 * Builds the BACnet map for an MZC function, with nine objects added after the generic setup. The
 * state sits at index 0 as an analog value. The cars-in-transit and over-parking counts are analog
 * outputs at 1 and 2. Indices 3 to 8 are analog values from the options: total zone bays, the
 * maximum cars in transit and over-total limits, and three overwrite values for available bays,
 * cars in transit and over-total.
 */
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    internal class MapFnMzc : GenericsFunctionMap<FnMzc001>
    {
        public MapFnMzc(FnMzc001 function) : base(function)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // The state here is an analog value, while the other maps in this set use an input
            // type for their state.
            AddObject(GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State,
                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(1, PredefinedFunction.CarsInTransit, PartialObjectName.InputValue, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT, 0));
            AddObject(GetObject(2, PredefinedFunction.OverParkingCount, PartialObjectName.InputValue, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT, 0));
            // The option entries come in two groups of three: limits at 3 to 5 and overwrite
            // values at 6 to 8, in the same order of bays, cars in transit and over-total.
            AddObject(GetObject(3, PredefinedFunction.Options.TotalZoneBays, PartialObjectName.TotalAvailableBays, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(4, PredefinedFunction.Options.MaxCarsInTransit, PartialObjectName.CarsInTransit, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(5, PredefinedFunction.Options.MaxOverTotalAvailable, PartialObjectName.OverTotalAvailable, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(6, PredefinedFunction.Options.OverWriteAvailableBays, PartialObjectName.OverWriteAvailableBays, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(7, PredefinedFunction.Options.OverWriteCarInTransit, PartialObjectName.OverWriteCarInTransit, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(8, PredefinedFunction.Options.OverWriteOverTotalAvailable, PartialObjectName.OverWriteOverTotalAvailable, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
        }
    }
}
