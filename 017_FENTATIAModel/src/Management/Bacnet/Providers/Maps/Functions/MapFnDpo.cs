/*
 * Builds the BACnet map for a DPO function, with twelve objects added after the generic setup.
 * Index 0 is the state and index 1 the raw command. Indices 2 to 4 expose the entry-exit, entry
 * and exit counters as analog inputs. Indices 5 to 11 are analog values taken from the function's
 * options: a timeout, three maximum counters and three overwrite values, one per counter.
 */
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    internal class MapFnDpo : GenericsFunctionMap<FnDpo001>
    {
        public MapFnDpo(FnDpo001 function) : base(function)
        {
        }

        public override void SetupMap()
        {
            // The generic setup runs first, and this class only appends its DPO-specific objects
            // after it.
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // The state passes null in the numeric slot, while every other entry here passes 0.
            AddObject(GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State,
                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, null));
            AddObject(GetObject(1, PredefinedFunction.RawFunction, PartialObjectName.Cmd, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT, 0));
            AddObject(GetObject(2, PredefinedFunction.EntryExitCounter, PartialObjectName.InputValue, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
            AddObject(GetObject(3, PredefinedFunction.EntryCounter, PartialObjectName.InputValue, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
            AddObject(GetObject(4, PredefinedFunction.ExitCounter, PartialObjectName.InputValue, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
            AddObject(GetObject(5, PredefinedFunction.Options.DpoTimeout, PartialObjectName.DpoTimeout, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            // The maximum values at 6 to 8 and the overwrite values at 9 to 11 follow the same
            // order as the counters at 2, 3 and 4: entry-exit, entry, exit.
            AddObject(GetObject(6, PredefinedFunction.Options.MaxEntryExitCounter, PartialObjectName.MaxEntryExitCounter, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(7, PredefinedFunction.Options.MaxEntryCounter, PartialObjectName.MaxEntryCounter, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(8, PredefinedFunction.Options.MaxExitCounter, PartialObjectName.MaxExitCounter, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(9, PredefinedFunction.Options.OverwriteEntryExitCounter, PartialObjectName.OverWriteEntryExitCounter, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(10, PredefinedFunction.Options.OverwriteEntryCounter, PartialObjectName.OverWriteEntryCounter, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(11, PredefinedFunction.Options.OverwriteExitCounter, PartialObjectName.OverWriteExitCounter, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
        }
    }
}
