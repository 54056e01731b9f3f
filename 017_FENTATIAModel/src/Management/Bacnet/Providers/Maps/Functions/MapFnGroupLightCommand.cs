/*
 * Builds the BACnet objects for a group light command function after the base map setup. The
 * function's status is added as a multi-state input at index 0, and its raw command as a
 * multi-state output at index 1.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    internal class MapFnGroupLightCommand : GenericsFunctionMap<FnGroupLightCommand001>
    {

        public MapFnGroupLightCommand(FnGroupLightCommand001 function) : base(function)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        void SetupMapRev()
        {
            // The states are coded 1 ON, 2 OFF, 3 TOGGLE, the same values the command object below
            // describes. Here the text is the last argument, after a null.
            AddObject(GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 0, null, "1: ON; 2: OFF; 3: TOGGLE"));
            // The command text sits one argument earlier than in the status call, so the two calls
            // cannot be aligned by position.
            AddObject(GetObject(1, PredefinedFunction.RawFunction, PartialObjectName.Cmd, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_OUTPUT, 1, "When the present value is set to: 1: Trigger output to ON; 2: Trigger output to OFF; 3: Trigger output to Toggle"));
        }

    }
}
