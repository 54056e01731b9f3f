/*
 * Exposes an hour counting function over BACnet as four objects, indices 0 to 3, added after the
 * base map setup. The status is an analog input, the diagnostic flags a bitstring value, and the
 * warning and work-hour limits analog values.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    internal class MapFnHourCounting : GenericsFunctionMap<FnHourCounting001>
    {

        public MapFnHourCounting(FnHourCounting001 function) : base(function)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();
            // Runs after the base setup, so these four objects are added only once the base step
            // has finished.
            SetupMapRev();
        }

        void SetupMapRev()
        {
            AddObject(GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(1, PredefinedFunction.AddStateDiagnosticFalgs, PartialObjectName.Diagnostic, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BITSTRING_VALUE));
            AddObject(GetObject(2, PredefinedFunction.WarningLimit, PartialObjectName.WarningLimit, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE));
            // The work-hour limit comes from the nested Property group of PredefinedFunction,
            // unlike the three entries above it.
            AddObject(GetObject(3, PredefinedFunction.Property.WorkHourLimit, PartialObjectName.WorkHourLimit, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE));
        }

    }
}
