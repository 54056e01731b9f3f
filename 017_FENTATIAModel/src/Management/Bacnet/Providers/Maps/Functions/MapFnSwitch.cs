/*
 * Builds the BACnet object map for a switch function. After the generic function map's own setup,
 * it adds a multi-state input for the signal state, two analog inputs for timer values from the
 * function's status, and a multi-state output for switch commands. Object keys are the int values
 * of FnSwitch.ObjType members.
 */
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Common.Bacnet;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    /// <summary>
    /// Switch function map
    /// </summary>
    internal class MapFnSwitch : GenericsFunctionMap<PredefinedFunctions.FnSwitch>
    {
        /// <summary>
        /// Only forwards the switch function to the generic base; the objects are added later, when
        /// SetupMap runs.
        /// </summary>
        public MapFnSwitch(PredefinedFunctions.FnSwitch function) :
            base(function)
        {
        }

        /// <summary>
        /// The base setup runs first, then the switch-specific objects are added.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // The state object reads PredefinedFunction.SignalStatus rather than a Status field,
            // using the seven-argument overload with 0d and null; its description gives 1 as OFF
            // and 2 as ON.
            AddObject(GetObject((int)PredefinedFunctions.FnSwitch.ObjType.State,
                                PredefinedFunction.SignalStatus,
                                PartialObjectName.State,
                                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT,
                                0d,
                                null,
                                "1: OFF; 2: ON"));

            // DisableTimer and TimerOff are analog inputs read from the Status fields of the same
            // names; both pass an empty description string.
            AddObject(GetObject((int)PredefinedFunctions.FnSwitch.ObjType.DisableTimer,
                                PredefinedFunction.Status,
                                PredefinedFunction.Status.DisableTimer,
                                PartialObjectName.DisableTimer,
                                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT,
                                0,
                                null,
                                ""));

            AddObject(GetObject((int)PredefinedFunctions.FnSwitch.ObjType.TimerOff,
                                PredefinedFunction.Status,
                                PredefinedFunction.Status.TimerOff,
                                PartialObjectName.TimerOff,
                                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT,
                                0,
                                null,
                                ""));

            // The command object uses the shorter overload on RawFunction and passes
            // FnSwitch.Instruction.OFF cast to double; its description lists six present values, 1
            // to 6.
            AddObject(GetObject((int)PredefinedFunctions.FnSwitch.ObjType.Cmd,
                                PredefinedFunction.RawFunction,
                                PartialObjectName.Cmd,
                                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_OUTPUT,
                                (double)FnSwitch.Instruction.OFF,
                                "When the present value is set to: 1: Turn on; 2: Turn off; 3: Toggle; 4: Automation enable; 5: Automation disable; 6: Automation toggle"));
        }
    }
}
