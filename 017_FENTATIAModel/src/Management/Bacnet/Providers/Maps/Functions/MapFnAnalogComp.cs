/*
 * Builds the BACnet object map for an analog comparator function. It first runs the generic map
 * setup, then registers six objects, each pairing an index with a predefined function value, a
 * partial object name and a BACnet object type. The on/off state is a binary input and the input
 * value an analog input. The two references and the on and off delays are analog values.
 */
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    internal class MapFnAnalogComp : GenericsFunctionMap<FnAnalogComparator001>
    {
        public MapFnAnalogComp(FnAnalogComparator001 function) : base(function)
        {
        }

        public override void SetupMap()
        {
            // The base setup runs first, so the comparator objects are added after whatever the
            // generic map registers.
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // The state is a binary input, and its text gives 0 as Off and 1 as On.
            AddObject(GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State,
                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, 0, null, "0: Off, 1: On"));
            AddObject(GetObject(1, PredefinedFunction.AddStateAnalogueInputValue, PartialObjectName.InputValue, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
            // The two references and the two delays at indices 2 to 5 all use the analog value
            // type with 0 in the numeric slot.
            AddObject(GetObject(2, PredefinedFunction.Reference.RangeOne, PartialObjectName.Ref1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(3, PredefinedFunction.Reference.RangeTwo, PartialObjectName.Ref2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(4, PredefinedFunction.ComparatorMode.DelayOn, PartialObjectName.OnDelay, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(5, PredefinedFunction.ComparatorMode.DelayOff, PartialObjectName.OffDelay, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
        }
    }
}
