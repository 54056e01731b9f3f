/*
 * Builds the BACnet map for an analogue math function. After the generic setup it registers the
 * state as an analog input, plus the input offset and output offset from the math options as
 * analog values.
 */
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    internal class MapFnMathAnalogue : GenericsFunctionMap<FnMathAnalogue001>
    {
        public MapFnMathAnalogue(FnMathAnalogue001 function) : base(function)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // The state carries no value text, because as an analog input it has no enumerated
            // codes to list.
            AddObject(GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State,
                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));

            // The two offsets sit at indices 1 and 2, after the state at 0, and both pass 0 in the
            // numeric slot.
            AddObject(GetObject(1, PredefinedFunction.MathOptions.Offset, PartialObjectName.Offset, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(2, PredefinedFunction.MathOptions.OutputOffset, PartialObjectName.OutputOffset, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
        }
    }
}
