/*
 * Builds the BACnet object list for a smart light function. The constructor hands the FnSmartLight
 * to the generic base map, and SetupMap first runs the base setup and then appends fifty-six
 * objects in a fixed order. GetObject creates each object from a running index, a predefined
 * function (usually with one of its members), a partial object name, a BACnet object type, a zero
 * and a description text, and AddObject then registers it. The list runs from a state signal and
 * two status words, through levels, lux values and timers, to the S1–S5 commands, step 1 of
 * sequences A and B, the virtual-off settings and the energy save timer.
 */
namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    using FENTATIA.Assets;
    using FENTATIA.Model.Management.Bacnet.MemoryMaps;
    using FENTATIA.Model.Management.Common.Bacnet;
    using FENTATIA.Model.PredefinedFunctions;
    using FENTATIA.ObjectModel.OptionModels.Functions;
    using static FENTATIA.Model.Management.Common.Bacnet.BACnetEnums;
    using PartialObjectName = Bacnet.PartialObjectName;

    /// <summary>
    /// Takes all map handling from GenericsFunctionMap typed on FnSmartLight; this class only
    /// supplies the smart light object list and declares no fields of its own.
    /// </summary>
    internal class MapFnLightSmart : GenericsFunctionMap<FnSmartLight>
    {
        /// <summary>
        /// Passes the function straight to the base constructor; the objects defined in this class
        /// are added only when SetupMap is called, not here.
        /// </summary>
        public MapFnLightSmart(FnSmartLight function) : base(function)
        {
        }

        /// <summary>
        /// Overrides the base setup so that a single call yields the base map followed by the smart
        /// light objects.
        /// </summary>
        public override void SetupMap()
        {
            // The base setup runs first, so anything it adds comes before the smart light objects;
            // swapping these two calls would change the order in which objects are added.
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Adds one object per call, with indexes 0 to 55 each used once and in ascending order;
        /// inserting an entry in the middle means shifting every later index to keep the run
        /// without gaps.
        /// </summary>
        private void SetupMapRev()
        {
            //Signals
            AddObject(GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State, BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 0, null, "1: OFF; 2: ON"));

            // Status word
            AddObject(GetObject(1, PredefinedFunction.Status, PredefinedFunction.Status.WorkingStatus, PartialObjectName.WorkingStatus, BACNET_OBJECT_TYPE.OBJECT_BITSTRING_VALUE, 0, null, "Working status state"));
            // Both status words are bitstring values rather than analog objects, so each is
            // exposed as a bit array; they share the Status function with every entry down to
            // index 17 and differ only in member, name and text.
            AddObject(GetObject(2, PredefinedFunction.Status, PredefinedFunction.Status.AutomationStatus, PartialObjectName.AutomationStatus, BACNET_OBJECT_TYPE.OBJECT_BITSTRING_VALUE, 0, null, "Automation status bit array"));

            // Relevant variables
            AddObject(GetObject(3, PredefinedFunction.Status, PredefinedFunction.Status.DimmerSet, PartialObjectName.DimmerSet, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0, null, "Dimmer set"));
            // Indexes 3 to 17 are all analog inputs on the Status function, and each pairs a
            // Status member with the PartialObjectName of the same name.
            AddObject(GetObject(4, PredefinedFunction.Status, PredefinedFunction.Status.ConstantSet, PartialObjectName.ConstantSet, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0, null, "Constant set"));
            AddObject(GetObject(5, PredefinedFunction.Status, PredefinedFunction.Status.TcSet, PartialObjectName.TcSet, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0, null, "Tc set"));
            AddObject(GetObject(6, PredefinedFunction.Status, PredefinedFunction.Status.MasterLevel, PartialObjectName.MasterLevel, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0, null, "Master level"));
            AddObject(GetObject(7, PredefinedFunction.Status, PredefinedFunction.Status.Slave1Level, PartialObjectName.Slave1Level, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0, null, "Slave1 level"));
            AddObject(GetObject(8, PredefinedFunction.Status, PredefinedFunction.Status.Slave2Level, PartialObjectName.Slave2Level, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0, null, "Slave2 level"));
            // This Tc is the output-level read-out, distinct from TcSet at index 5; the same
            // partial name Tc is reused by every command and sequence entry below.
            AddObject(GetObject(9, PredefinedFunction.Status, PredefinedFunction.Status.Tc, PartialObjectName.Tc, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0, null, "Tc output level"));
            AddObject(GetObject(10, PredefinedFunction.Status, PredefinedFunction.Status.LuxCurrent, PartialObjectName.LuxCurrent, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0, null, "Lux current"));
            AddObject(GetObject(11, PredefinedFunction.Status, PredefinedFunction.Status.LuxEstimated, PartialObjectName.LuxEstimated, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0, null, "Lux estimated"));
            AddObject(GetObject(12, PredefinedFunction.Status, PredefinedFunction.Status.LuxAutomation, PartialObjectName.LuxAutomation, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0, null, "Lux automation"));

            // The five timers at 13 to 17 give their unit, seconds, only in the description text
            // and use the same analog input type as the levels above.
            AddObject(GetObject(13, PredefinedFunction.Status, PredefinedFunction.Status.EnergySaveTimer, PartialObjectName.EnergySaveTimer, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0, null, "Energy save timer (sec)"));
            AddObject(GetObject(14, PredefinedFunction.Status, PredefinedFunction.Status.DisableTimer, PartialObjectName.DisableTimer, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0, null, "Disable automation timer (sec)"));
            AddObject(GetObject(15, PredefinedFunction.Status, PredefinedFunction.Status.ConstantTimer, PartialObjectName.ConstantTimer, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0, null, "Return to Tc auto mode timer (sec)"));
            AddObject(GetObject(16, PredefinedFunction.Status, PredefinedFunction.Status.ColourTimer, PartialObjectName.ColourTimer, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0, null, "Return to Tc auto mode timer (sec)"));
            AddObject(GetObject(17, PredefinedFunction.Status, PredefinedFunction.Status.RefreshTimer, PartialObjectName.RefreshTimer, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0, null, "Refresh Timer (sec)"));

            //Commands
            AddObject(GetObject(18, PredefinedFunction.RawFunction, PartialObjectName.TriggerS1Action, BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_OUTPUT, 0, "1: Trigger S1 Action"));

            // Index 18 just above is the only multi-state output in this list, and it uses
            // RawFunction with no member, so its call takes one argument fewer, with the text
            // right after the zero. From here on, each of S1 to S5 gets four analog values: Level,
            // Tc, Option and Enable.
            AddObject(GetObject(19, PredefinedFunction.S1Action, PredefinedFunction.S1Action.Level, PartialObjectName.Level, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Command S1 - Level"));
            // The action's Colour member is published under the partial name Tc, matching "Tc" in
            // its description; the same Colour-to-Tc pairing repeats for S2 to S5.
            AddObject(GetObject(20, PredefinedFunction.S1Action, PredefinedFunction.S1Action.Colour, PartialObjectName.Tc, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Command S1 - Tc"));
            AddObject(GetObject(21, PredefinedFunction.S1Action, PredefinedFunction.S1Action.Option, PartialObjectName.Option, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Command S1 - Option"));
            AddObject(GetObject(22, PredefinedFunction.S1Action, PredefinedFunction.S1Action.Enable, PartialObjectName.Enable, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Command S1 - Enable"));

            // S2 to S5 repeat the S1 block with the next action function. Each block takes four
            // consecutive indexes, so block Sn starts at 19 + 4 × (n − 1): S3 at 27 and S5 at 35.
            AddObject(GetObject(23, PredefinedFunction.S2Action, PredefinedFunction.S2Action.Level, PartialObjectName.Level, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Command S2 - Level"));
            AddObject(GetObject(24, PredefinedFunction.S2Action, PredefinedFunction.S2Action.Colour, PartialObjectName.Tc, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Command S2 - Tc"));
            AddObject(GetObject(25, PredefinedFunction.S2Action, PredefinedFunction.S2Action.Option, PartialObjectName.Option, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Command S2 - Option"));
            AddObject(GetObject(26, PredefinedFunction.S2Action, PredefinedFunction.S2Action.Enable, PartialObjectName.Enable, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Command S2 - Enable"));

            AddObject(GetObject(27, PredefinedFunction.S3Action, PredefinedFunction.S3Action.Level, PartialObjectName.Level, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Command S3 - Level"));
            AddObject(GetObject(28, PredefinedFunction.S3Action, PredefinedFunction.S3Action.Colour, PartialObjectName.Tc, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Command S3 - Tc"));
            AddObject(GetObject(29, PredefinedFunction.S3Action, PredefinedFunction.S3Action.Option, PartialObjectName.Option, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Command S3 - Option"));
            AddObject(GetObject(30, PredefinedFunction.S3Action, PredefinedFunction.S3Action.Enable, PartialObjectName.Enable, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Command S3 - Enable"));

            AddObject(GetObject(31, PredefinedFunction.S4Action, PredefinedFunction.S4Action.Level, PartialObjectName.Level, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Command S4 - Level"));
            AddObject(GetObject(32, PredefinedFunction.S4Action, PredefinedFunction.S4Action.Colour, PartialObjectName.Tc, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Command S4 - Tc"));
            AddObject(GetObject(33, PredefinedFunction.S4Action, PredefinedFunction.S4Action.Option, PartialObjectName.Option, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Command S4 - Option"));
            AddObject(GetObject(34, PredefinedFunction.S4Action, PredefinedFunction.S4Action.Enable, PartialObjectName.Enable, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Command S4 - Enable"));

            // S5 closes the action blocks at index 38, leaving 39 as the first index of sequence
            // A.
            AddObject(GetObject(35, PredefinedFunction.S5Action, PredefinedFunction.S5Action.Level, PartialObjectName.Level, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Command S5 - Level"));
            AddObject(GetObject(36, PredefinedFunction.S5Action, PredefinedFunction.S5Action.Colour, PartialObjectName.Tc, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Command S5 - Tc"));
            AddObject(GetObject(37, PredefinedFunction.S5Action, PredefinedFunction.S5Action.Option, PartialObjectName.Option, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Command S5 - Option"));
            AddObject(GetObject(38, PredefinedFunction.S5Action, PredefinedFunction.S5Action.Enable, PartialObjectName.Enable, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Command S5 - Enable"));

            // Sequence A step 1 has six entries. StepEnable and Delay belong to the step itself,
            // then Level, Tc, Option and Enable mirror an action command; here the member is named
            // Tc, not Colour as in the actions.
            AddObject(GetObject(39, PredefinedFunction.SmartLightSeqA1, PredefinedFunction.SmartLightSeqA1.StepEnable, PartialObjectName.StepEnable, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Sequence A - Enable step 1"));
            AddObject(GetObject(40, PredefinedFunction.SmartLightSeqA1, PredefinedFunction.SmartLightSeqA1.Delay, PartialObjectName.Delay, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Sequence A - Delay step 1"));
            AddObject(GetObject(41, PredefinedFunction.SmartLightSeqA1, PredefinedFunction.SmartLightSeqA1.Level, PartialObjectName.Level, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Sequence A - Command step 1 - Level"));
            AddObject(GetObject(42, PredefinedFunction.SmartLightSeqA1, PredefinedFunction.SmartLightSeqA1.Tc, PartialObjectName.Tc, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Sequence A - Command step 1 - Tc"));
            AddObject(GetObject(43, PredefinedFunction.SmartLightSeqA1, PredefinedFunction.SmartLightSeqA1.Option, PartialObjectName.Option, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Sequence A - Command step 1 - Option"));
            AddObject(GetObject(44, PredefinedFunction.SmartLightSeqA1, PredefinedFunction.SmartLightSeqA1.Enable, PartialObjectName.Enable, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Sequence A - Command step 1 - Enable"));

            // Sequence B step 1 mirrors sequence A with the SmartLightSeqB1 function and sits six
            // indexes later, at 45 to 50 against 39 to 44.
            AddObject(GetObject(45, PredefinedFunction.SmartLightSeqB1, PredefinedFunction.SmartLightSeqB1.StepEnable, PartialObjectName.StepEnable, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Sequence B - Enable step 1"));
            AddObject(GetObject(46, PredefinedFunction.SmartLightSeqB1, PredefinedFunction.SmartLightSeqB1.Delay, PartialObjectName.Delay, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Sequence B - Delay step 1"));
            AddObject(GetObject(47, PredefinedFunction.SmartLightSeqB1, PredefinedFunction.SmartLightSeqB1.Level, PartialObjectName.Level, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Sequence B - Command step 1 - Level"));
            AddObject(GetObject(48, PredefinedFunction.SmartLightSeqB1, PredefinedFunction.SmartLightSeqB1.Tc, PartialObjectName.Tc, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Sequence B - Command step 1 - Tc"));
            AddObject(GetObject(49, PredefinedFunction.SmartLightSeqB1, PredefinedFunction.SmartLightSeqB1.Option, PartialObjectName.Option, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Sequence B - Command step 1 - Option"));
            AddObject(GetObject(50, PredefinedFunction.SmartLightSeqB1, PredefinedFunction.SmartLightSeqB1.Enable, PartialObjectName.Enable, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Sequence B - Command step 1 - Enable"));

            // The remaining settings each come from their own single-value function, read through
            // its Content member, and name the PartialObjectName type by its full namespace
            // instead of the alias.
            AddObject(GetObject(51, PredefinedFunction.SmartLightVirtualOffThreshold, PredefinedFunction.SmartLightVirtualOffThreshold.Content, FENTATIA.Model.Management.Bacnet.PartialObjectName.VirtualOffThreshold, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Virtual off activation level"));
            AddObject(GetObject(52, PredefinedFunction.SmartLightVirtualOffHysteresis, PredefinedFunction.SmartLightVirtualOffHysteresis.Content, FENTATIA.Model.Management.Bacnet.PartialObjectName.VirtualOffHysteresis, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Virtual off hysteresis"));
            AddObject(GetObject(53, PredefinedFunction.SmartLightVirtualOffDelayOn, PredefinedFunction.SmartLightVirtualOffDelayOn.Content, FENTATIA.Model.Management.Bacnet.PartialObjectName.VirtualOffDelayOn, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Virtual off delay on"));
            // The lux fail state is an analog value even though it describes an output status,
            // unlike the state signal at index 0, which is a multi-state input with labelled
            // states.
            AddObject(GetObject(54, PredefinedFunction.SmartLightRoomLuxFailState, PredefinedFunction.SmartLightRoomLuxFailState.Content, FENTATIA.Model.Management.Bacnet.PartialObjectName.RoomLuxFailState, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Output status if lux meter faulty"));

            // The energy save timer appears twice. Index 13 reads it through the Status function
            // as an analog input, while this last entry, index 55, maps the EnergySaveTimer
            // function's Content as an analog value under a partial name also called
            // EnergySaveTimer.
            AddObject(GetObject(55, PredefinedFunction.EnergySaveTimer, PredefinedFunction.EnergySaveTimer.Content, FENTATIA.Model.Management.Bacnet.PartialObjectName.EnergySaveTimer, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, "Energy Save Timer"));
        }
    }
}
