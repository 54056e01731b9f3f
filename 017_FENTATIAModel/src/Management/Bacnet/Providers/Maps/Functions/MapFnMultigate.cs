/*
 * Builds the BACnet map for a multigate function, adding only its state after the generic setup,
 * as a multi-state input whose text numbers On as 1 and Off as 2.
 */
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    internal class MapFnMultigate : GenericsFunctionMap<FnMultigate001>
    {
        public MapFnMultigate(FnMultigate001 function) : base(function)
        {
        }

        public override void SetupMap()
        {
            // The base entries are set up first, and the single state object is appended after
            // them.
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            AddObject(GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State,
                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 0, null, "1: On, 2: Off"));
        }
    }
}
