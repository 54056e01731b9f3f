/*
 * Builds the BACnet object list for an FnIntruderSiren001 function. After the base setup, it adds
 * six objects, indexed 0 to 5, with no diagnostic object among them.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    /// <summary>
    /// BACnet objects of FnIntruderSiren001.
    /// </summary>
    internal class MapFnSiren : GenericsFunctionMap<FnIntruderSiren001>
    {
        public MapFnSiren(FnIntruderSiren001 function) : base(function)
        {
        }

        public override void SetupMap()
        {
            // Base setup runs first, before the objects below.
            base.SetupMap();

            // Laid out as MapFnWaterAlarm lays out its family (state, command, then the states and settings of the Modbus map in order).
            AddObject(GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 0));
            AddObject(GetObject(1, PredefinedFunction.RawFunction, PartialObjectName.Cmd, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_OUTPUT, 0));
            // Index 2 holds the reset timer as an analog input, the slot that the other function
            // maps give to diagnostics.
            AddObject(GetObject(2, PredefinedFunction.AddStateResetTimer, PartialObjectName.ResetDelay, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
            // Indexes 3 to 5 carry the siren time, on delay and off delay from the Outputs
            // members, in that order, as analog values.
            AddObject(GetObject(3, PredefinedFunction.Outputs.SirenTime, PartialObjectName.Delay, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(4, PredefinedFunction.Outputs.SirenTOn, PartialObjectName.OnDelay, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(5, PredefinedFunction.Outputs.SirenTOff, PartialObjectName.OffDelay, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
        }
    }
}
