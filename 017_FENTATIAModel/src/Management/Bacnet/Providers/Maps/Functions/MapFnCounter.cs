/*
 * Builds the BACnet map for a counter function. After the generic setup it registers the state as
 * an analog input at index 0 and the raw command as an analog output at index 2.
 */
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    internal class MapFnCounter : GenericsFunctionMap<FnCounter001>
    {
        public MapFnCounter(FnCounter001 function) : base(function)
        {
        }

        public override void SetupMap()
        {
            // The generic entries are set up before the counter's own objects are appended.
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            AddObject(GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State,
                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
            AddObject(GetObject(2, PredefinedFunction.RawFunction, PartialObjectName.Cmd, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT, 0));
		}
    }
}
