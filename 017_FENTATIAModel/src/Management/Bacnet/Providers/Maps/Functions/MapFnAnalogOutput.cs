/*
 * Builds the BACnet map for an analogue output function. After the generic setup it adds a state
 * object at index 0 as an analog input and a raw command object at index 1 as an analog output.
 */
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    internal class MapFnAnalogOutput : GenericsFunctionMap<FnAnalogueOutput001>
    {
        public MapFnAnalogOutput(FnAnalogueOutput001 function) : base(function)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // The state entry passes null in the numeric slot, while the command entry passes 0.
            AddObject(GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State,
                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, null));
            AddObject(GetObject(1, PredefinedFunction.RawFunction, PartialObjectName.Cmd, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT, 0));
		}
    }
}
