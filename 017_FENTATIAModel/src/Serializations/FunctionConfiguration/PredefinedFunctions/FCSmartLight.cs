/*
 * Turns one smart light function into serialized function configuration entries. The constructor
 * registers the light's signal items with the inherited signal management. It then builds or
 * reuses a stress light function for each matching intruder function that consumes this light's
 * status signal. Manage_Me assembles the light's own FCFunction: slave module lists for the two
 * output zones, master module channels from the controller output, and input links from the
 * private helpers. It adds that function to Configuration last. Each helper walks the consumed
 * signals of one function item, looks each one up in CurrentInstallation, and maps the options
 * configured on it to FCInputLink types, events and actions. State is shared through the inherited
 * CurrentFunction, CurrentInstallation and Configuration, and through the FileSerializationHelper
 * singleton, which maps an intruder function to a stress light id.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations.Helpers;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Serializations.Common;
using ConsumedSignal = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    /// <summary>
    /// Represents serialization for >smart< light.
    /// </summary>
    internal class FCSmartLight : FCPredefinedBaseFunction<FnSmartLight>
    {
        private const int val30001 = 30001;
        private const int val30002 = 30002;
        /// <summary>
        /// Holds the sequence usage buffer passed to the constructor. It is assigned before any of
        /// the signal management calls below run.
        /// </summary>
        private FCSequenceUsed SequenceUsedBuffer { get; set; }
        
        /// <summary>
        /// Stores the buffer first, then registers the signal items, then runs the stress light
        /// step. The stress light step must come last because it reads CurrentFunction.SignalStatus
        /// and writes into Configuration while the object is still being constructed.
        /// </summary>
        public FCSmartLight(FnSmartLight fnLight, FCConfiguration config, AutomaticGeneratedFunctionBuffer autoBuffer, FCSequenceUsed _sequenceUsedBuffer) : base(fnLight, config, autoBuffer)
        {
            SequenceUsedBuffer = _sequenceUsedBuffer;
            // Each Manage_InputSignals call hands one function item to the inherited signal
            // management. The calls are grouped as commands and sensors, then outputs, sequences
            // and the glass interface, then functions, recovery and automation, then the two force
            // overrides.
            this.Manage_InputSignals(CurrentFunction.SignalCommands);
            this.Manage_InputSignals(CurrentFunction.RoomLuxSensor);
            this.Manage_InputSignals(CurrentFunction.FeedbackSignals);
            this.Manage_InputSignals(CurrentFunction.RoomPresence);
            this.Manage_InputSignals(CurrentFunction.DayNightSignals);
            this.Manage_InputSignals(CurrentFunction.CorridorLight);

            this.Manage_InputSignals(CurrentFunction.OutputZone1);
            this.Manage_InputSignals(CurrentFunction.OutputZone2);
            this.Manage_InputSignals(CurrentFunction.SequenceAStartStopSignals);
            this.Manage_InputSignals(CurrentFunction.SequenceBStartStopSignals);
            this.Manage_InputSignals(CurrentFunction.MasterGlassSwitchInterface);

            this.Manage_InputSignals(CurrentFunction.Functions);
            this.Manage_InputSignals(CurrentFunction.RecoverySignal);
            this.Manage_InputSignals(CurrentFunction.DisableAutomation);

            this.Manage_InputSignals(CurrentFunction.ForceOutputFullyOn);
            this.Manage_InputSignals(CurrentFunction.ForceOutputFullyOff);
            // Feedback signals are passed twice: as inputs a few lines above and as outputs here.
            // Both the input side and the output side of the feedback item are therefore managed.
            this.Manage_OutputsSignals(CurrentFunction.FeedbackSignals);
            // Runs inside the constructor, so the stress light functions reach Configuration
            // through its Add calls as soon as this object is created.
            this.ManageStressLightForSmartLightFunction();
        }

        /// <summary>
        /// Manages the calendar activity.
        /// </summary>
        /// <param name="optionActivity">Related object from wich gather informations.</param>
        /// <param name="serializedActivity">Object to fill.</param>
        protected override void OnManageCalendarActivity(OptionCalendarActivityV2 optionActivity, FCCalendarActivity serializedActivity)
        {
            // Both branches copy the same fields. The raise side fills the Begin values and the
            // fall side fills the End values. Convert.ToInt32 turns the raise value into the
            // integer BeginValue. EndValue itself is not set here; only its automation, level,
            // colour and option companions are.
            if (optionActivity.ActivityType == CalendarActivityTypologies.SetLightZone)
            {
                serializedActivity.BeginValue                 = Convert.ToInt32(optionActivity.Raise.CurrentValue);
                serializedActivity.BeginValueEnableAutomation = optionActivity.RaiseEnableAutomationSignalCheckEs.CurrentValue;
                serializedActivity.BeginValueLevelSet         = optionActivity.RaiseLevelSet.CurrentValue;
                serializedActivity.BeginValueColorSet         = optionActivity.RaiseColorSet.CurrentValue;
                serializedActivity.BeginValueOptionSet        = optionActivity.RaiseOption.CurrentValue;
                serializedActivity.EndValueEnableAutomation   = optionActivity.FallEnableAutomationSignalCheckEs.CurrentValue;
                serializedActivity.EndValueLevelSet           = optionActivity.FallLevelSet.CurrentValue;
                serializedActivity.EndValueColorSet           = optionActivity.FallColorSet.CurrentValue;
                serializedActivity.EndValueOptionSet          = optionActivity.FallOption.CurrentValue;
            }
            else
            {
                serializedActivity.BeginValue                 = Convert.ToInt32(optionActivity.Raise.CurrentValue);
                serializedActivity.BeginValueEnableAutomation = optionActivity.RaiseEnableAutomationSignalCheckEs.CurrentValue;
                serializedActivity.BeginValueLevelSet         = optionActivity.RaiseLevelSet.CurrentValue;
                serializedActivity.BeginValueColorSet         = optionActivity.RaiseColorSet.CurrentValue;
                serializedActivity.BeginValueOptionSet        = optionActivity.RaiseOption.CurrentValue;
                serializedActivity.EndValueEnableAutomation   = optionActivity.FallEnableAutomationSignalCheckEs.CurrentValue;
                serializedActivity.EndValueLevelSet           = optionActivity.FallLevelSet.CurrentValue;
                serializedActivity.EndValueColorSet           = optionActivity.FallColorSet.CurrentValue;
                serializedActivity.EndValueOptionSet          = optionActivity.FallOption.CurrentValue;
            }
        }

        /// <summary>
        /// Builds this light's own FCFunction. Zone 1, zone 2 and the controller output each become
        /// a module block in the function properties, but only when they consume at least one
        /// signal. Input links for presence, lux, day/night, sequences, glass interface, recovery,
        /// force overrides and corridor light follow. The finished function is added to
        /// Configuration.
        /// </summary>
        protected override void Manage_Me()
        {
            // The serialized function takes the raw function's UId as its id. The location UId is
            // written with the invariant culture so the text does not depend on the machine's
            // regional settings.
            FCFunction fun = new FCFunction(CurrentFunction.RawFunction.UId);
            fun.LocationId = CurrentFunction.RawFunction.CurrentLocation.UId.ToString(CultureInfo.InvariantCulture);
            FCPropertyFunction functionprops = new FCPropertyFunction();

            // An empty zone 1 leaves Slave1Modules unset on the properties object, so no zone 1
            // block is serialized.
            IList<ConsumedSignal.ConsumedSignalObject> consumedSignalsZone1 = CurrentFunction.OutputZone1.ConsumedSignals();
            if (consumedSignalsZone1.Count > 0)
            {
                // Collects provider ids so each module appears once. For example, consumed signals
                // from providers 12, 12 and 15 produce two FCModule entries, 12 and 15, in
                // first-seen order.
                List<int> listIds = new List<int>();
                FCSlave1Modules slaveModules = new FCSlave1Modules();
                foreach (ConsumedSignal.ConsumedSignalObject item in consumedSignalsZone1)
                {
                    // The `as` cast returns null when the installation element is not a Signal,
                    // and such entries add no module.
                    Signal obj = CurrentInstallation[item.SignalId] as Signal;
                    if (obj != null && !listIds.Contains(obj.ProviderId))
                    {
                        listIds.Add(obj.ProviderId);
                        FCModule mod = new FCModule();
                        mod.Module = obj.ProviderId;
                        slaveModules.Modules.Add(mod);
                    }
                }
                // The addressing is taken from the first consumed signal alone. If that entry is
                // not a Signal, the module list is still attached but LightSda, GroupAdd and
                // Subnet stay unset.
                Signal objSignal = CurrentInstallation[consumedSignalsZone1[0].SignalId] as Signal;
                if (objSignal != null)
                {
                    // The provider part number decides which field carries the address. The first
                    // part number stores the compiled ballast address in LightSda. The second
                    // stores the same compiled address in GroupAdd. Any other provider stores the
                    // signal's nullable group in GroupAdd.
                    if (objSignal.Provider.PartNumber == "SB2DALIT8230")
                    {
                        slaveModules.LightSda = objSignal.GetCompiledDaliBallastAddress();
                    }
                    else if (objSignal.Provider.PartNumber == "SB2DALI230")
                    {
                        slaveModules.GroupAdd = objSignal.GetCompiledDaliBallastAddress();
                    }
                    else
                    {
                        slaveModules.GroupAdd = objSignal.GetGroupAsNullable();
                    }
                    // The explicit cast to Module throws InvalidCastException if the provider is
                    // not a Module, so a zone output must come from a module and not from a
                    // function.
                    slaveModules.Subnet = SerializationSupport.GetNetworkForSerialization((Module)objSignal.Provider);
                }
                functionprops.Slave1Modules = slaveModules;
            }

            // Mirrors the zone 1 block step for step, but writes an FCSlave2Modules into
            // Slave2Modules. A change to one zone's addressing rules has to be repeated in the
            // other.
            IList<ConsumedSignal.ConsumedSignalObject> consumedSignalsZone2 = CurrentFunction.OutputZone2.ConsumedSignals();
            if (consumedSignalsZone2.Count > 0)
            {
                List<int> listIds = new List<int>();
                FCSlave2Modules slaveModules = new FCSlave2Modules();
                foreach (ConsumedSignal.ConsumedSignalObject item in consumedSignalsZone2)
                {
                    Signal obj = CurrentInstallation[item.SignalId] as Signal;
                    if (obj != null && !listIds.Contains(obj.ProviderId))
                    {
                        listIds.Add(obj.ProviderId);
                        FCModule mod = new FCModule();
                        mod.Module = obj.ProviderId;
                        slaveModules.Modules.Add(mod);
                    }
                }
                Signal objSignal = CurrentInstallation[consumedSignalsZone2[0].SignalId] as Signal;
                if (objSignal != null)
                {
                    if (objSignal.Provider.PartNumber == "SB2DALIT8230")
                    {
                        slaveModules.LightSda = objSignal.GetCompiledDaliBallastAddress();
                    }
                    else if (objSignal.Provider.PartNumber == "SB2DALI230")
                    {
                        slaveModules.GroupAdd = objSignal.GetCompiledDaliBallastAddress();
                    }
                    else
                    {
                        slaveModules.GroupAdd = objSignal.GetGroupAsNullable();
                    }
                    slaveModules.Subnet = SerializationSupport.GetNetworkForSerialization((Module)objSignal.Provider);
                }
                functionprops.Slave2Modules = slaveModules;
            }

            // The controller output becomes the master module block. Besides the module list, it
            // carries the fast input channel and up to five fast output channels taken from the
            // first consumed signal's related signals.
            IList<ConsumedSignal.ConsumedSignalObject> consumedSignalsController = CurrentFunction.ControllerOutput.ConsumedSignals();
            if (consumedSignalsController.Count > 0)
            {
                // Deduplicates by provider id in the same way as the zone blocks, so several
                // controller signals on one module give a single FCModule.
                List<int> listIds = new List<int>();
                FCMasterModules masterModules = new FCMasterModules();
                foreach (ConsumedSignal.ConsumedSignalObject item in consumedSignalsController)
                {
                    Signal obj = CurrentInstallation[item.SignalId] as Signal;
                    if (obj != null && !listIds.Contains(obj.ProviderId))
                    {
                        listIds.Add(obj.ProviderId);
                        FCModule mod = new FCModule();
                        mod.Module = obj.ProviderId;
                        masterModules.Modules.Add(mod);
                    }
                }
                Signal objSignal = CurrentInstallation[consumedSignalsController[0].SignalId] as Signal;
                if (objSignal != null)
                {
                    // Looks for the first related signal that has a compiled channel and Input
                    // direction. That signal sets the addressing, the subnet and Fastinput, and
                    // the break stops at it. If no related signal qualifies, the master block
                    // keeps its modules but has no address, subnet or fast input.
                    foreach (ISignal smartInput in objSignal.RelatedSignals)
                    {
                        if (smartInput.GetCompiledChannel() != null)
                        {
                            if (smartInput.Direction == SignalDirections.Input)
                            {
                                if (objSignal.Provider.PartNumber == "SB2DALIT8230")
                                {
                                    masterModules.LightSda = objSignal.GetCompiledDaliBallastAddress();
                                }
                                else if (objSignal.Provider.PartNumber == "SB2DALI230")
                                {
                                    masterModules.GroupAdd = objSignal.GetCompiledDaliBallastAddress();
                                }
                                else
                                {
                                    masterModules.GroupAdd = objSignal.GetGroupAsNullable();
                                }
                                masterModules.Subnet = SerializationSupport.GetNetworkForSerialization((Module)objSignal.Provider);
                                masterModules.Fastinput = smartInput.GetCompiledChannel();
                                break;
                            }
                        }
                    }
                    // Counts only related Output signals that have a compiled channel, so signals
                    // without a channel leave no gap. For example, outputs with channels a, b,
                    // none and c give Fastout0 = a, Fastout1 = b and Fastout2 = c. A fifth
                    // qualifying output increments i but matches no case and is dropped.
                    int i = 0;
                    foreach (ISignal smartInput in objSignal.RelatedSignals)
                    {
                        if (smartInput.GetCompiledChannel() != null)
                        {
                            if (smartInput.Direction == SignalDirections.Output)
                            {
                                switch (i)
                                {
                                    case 0: masterModules.Fastout0 = smartInput.GetCompiledChannel(); break;
                                    case 1: masterModules.Fastout1 = smartInput.GetCompiledChannel(); break;
                                    case 2: masterModules.Fastout2 = smartInput.GetCompiledChannel(); break;
                                    case 3: masterModules.Fastout3 = smartInput.GetCompiledChannel(); break;
                                }
                                i++;
                            }
                        }
                    }
                    // Fastout4 comes from the glass interface signal paired with the controller
                    // signal. The first part number uses its own module type. Every other part
                    // number tries the dimmer type. When the provider cast fails or no paired
                    // signal is returned, Fastout4 stays unset.
                    if (objSignal.Provider.PartNumber == "SB2DALIT8230")
                    {
                        PNSB2DALIT8230 smart = objSignal.Provider as PNSB2DALIT8230;
                        if (smart != null)
                        {
                            // `objSignal as ModuleSignal` yields null when the controller signal
                            // is a plain Signal, and that null is what GetIglassSignal then
                            // receives.
                            ModuleSignal obj = smart.GetIglassSignal(objSignal as ModuleSignal);
                            if (obj != null)
                            {
                                masterModules.Fastout4 = obj.GetCompiledChannel();
                            }
                        }
                    }
                    else
                    {
                        PNSHDimmer smart = objSignal.Provider as PNSHDimmer;
                        if (smart != null)
                        {
                            ISignal obj = smart.GetIglassSignal(objSignal as ModuleSignal);
                            if (obj != null)
                            {
                                masterModules.Fastout4 = obj.GetCompiledChannel();
                            }
                        }
                    }
                }
                functionprops.MasterModules = masterModules;
            }

            // manage InputLinks
            this.Manage_Motion_Detector_InputLink(fun, CurrentFunction.RoomPresence, FunctionConfigurationTagsContent.motion_detection, false);
            // The properties object is attached after the motion detector links are added and
            // before the remaining links. It is the same instance the module blocks above were
            // written into.
            fun.FCProperties = functionprops;
            // Manage_InputLink leaves OutputEvent unset for analogue lux signals, so the room lux
            // links carry only their type, inversion and output number.
            this.Manage_InputLink(fun, CurrentFunction.RoomLuxSensor, FunctionConfigurationTagsContent.room_lux_sensor);
            // Day/night signals are tagged with the lux_sensor input type, which keeps them apart
            // from the room lux links above.
            this.Manage_InputLink(fun, CurrentFunction.DayNightSignals, FunctionConfigurationTagsContent.lux_sensor);

            // Sequence A and sequence B pass different input types. This lets both sets of
            // start/stop links sit in one function and still be told apart.
            this.Manage_InternalStartStopSequenceInputLinkFxLightDimmerDali(fun, CurrentFunction.SequenceAStartStopSignals, FunctionConfigurationTagsContent.play_stop, FunctionConfigurationTagsContent.sequence_a);
            this.Manage_InternalStartStopSequenceInputLinkFxLightDimmerDali(fun, CurrentFunction.SequenceBStartStopSignals, FunctionConfigurationTagsContent.play_stop, FunctionConfigurationTagsContent.sequence_b);

            // Adds five links for each glass interface signal matched on a glass master dimmer.
            // Their interface index depends on the order in which the masters are first met.
            this.Manage_InputLinkIglass(fun, CurrentFunction.MasterGlassSwitchInterface);

            this.Manage_InputLinkRecoverySignal(fun, CurrentFunction.RecoverySignal);

            // Force on and force off reuse one helper. The tag passed here becomes the
            // DisableAction of a disable_command link.
            this.Manage_OverridesInputLinkFxDimmerDali(fun, CurrentFunction.ForceOutputFullyOn, FunctionConfigurationTagsContent.force_high);
            this.Manage_OverridesInputLinkFxDimmerDali(fun, CurrentFunction.ForceOutputFullyOff, FunctionConfigurationTagsContent.force_low);
            this.Manage_InputLink(fun, CurrentFunction.CorridorLight, FunctionConfigurationTagsContent.corridor_light);
            // The function is added only after every link has been attached, so Configuration
            // receives it complete.
            Configuration.Add(fun);
        }

        /// <summary>
        /// Creates or extends stress light functions. Another function counts only if its part
        /// number matches the intruder section part number, it consumes this light's status signal,
        /// and its stress light feedback item lists that same status signal. Links to qualifying
        /// intruder main functions are also added.
        /// </summary>
        void ManageStressLightForSmartLightFunction()
        {
            // GetFunctionThatConsumeSignal returns every function that uses this light's status
            // signal. The part number check below narrows them to intruder section functions.
            foreach (IFunction FunctionThatFollow002 in FunctionSignalUseHelper.GetFunctionThatConsumeSignal(CurrentFunction.SignalStatus))
            {
                if (FunctionThatFollow002.PartNumber == "FN__IntruderSec002")
                {
                    // The feedback item is read by the enum member's name through ToString(), so
                    // the key follows that enum member.
                    FunctionItemSignal flashIntermittenceEnable = FunctionThatFollow002.FunctionItems[FnIntruderSec002.FItems.Feedbacks_StressLight.ToString()] as FunctionItemSignal;
                    // Becomes true only when one of the feedback item's consumed signals has this
                    // light's status UId. Without it, an intruder function that uses the status
                    // elsewhere would wrongly get a stress light.
                    bool byPass = false;
                    foreach (ConsumedSignal.ConsumedSignalObject flashIntermittenceEnableconsumedSignal in flashIntermittenceEnable.ConsumedSignals())
                    {
                        if (flashIntermittenceEnableconsumedSignal.SignalId == CurrentFunction.SignalStatus.UId)
                        {
                            byPass = true;
                            break;
                        }
                    }
                    if (byPass == true)
                    {
                        #region FN__StressLight001

                        int StressLight1 = -1;
                        FCFunction StressLightFunction = null;

                        // The singleton maps an intruder function UId to a stress light id, which
                        // is shared by every smart light followed by that intruder function. For
                        // example, lights A and B both followed by intruder function 500: A finds
                        // no id, builds a function with its own StressLight1 id and records 500 →
                        // that id. B then finds the id and reuses A's function from
                        // Configuration.FCFunctions.
                        int? multipulseid = FileSerializationHelper.GetInstance().GetMultipulseIdFromAllarmId(FunctionThatFollow002.UId);
                        if (multipulseid != null)
                        {
                            multipulseid = FileSerializationHelper.GetInstance().GetMultipulseIdFromAllarmId(FunctionThatFollow002.UId);
                            StressLight1 = multipulseid.Value;
                            // The existing function is fetched only when its id is already a key
                            // in Configuration.FCFunctions; otherwise StressLightFunction keeps
                            // its null value.
                            if (Configuration.FCFunctions.ContainsKey(StressLight1))
                            {
                                StressLightFunction = Configuration.FCFunctions[StressLight1] as FCFunction;
                            }
                        }
                        else
                        {
                            // Requires AdditionalIds.StressLight1 to have a value; `.Value` on an
                            // empty nullable throws InvalidOperationException. The mapping is
                            // recorded before the function is built, so later lights reuse this
                            // id.
                            StressLight1 = CurrentFunction.AdditionalIds.StressLight1.Value;
                            FileSerializationHelper.GetInstance().AddDicStressLightUidFunctionHelper(FunctionThatFollow002.UId, StressLight1);
                            
                            StressLightFunction = new FCFunction(StressLight1);
                            FCPropertyFunction functionprops = new FCPropertyFunction();

                            // The same feedback item is read again as the two-range subtype,
                            // because only that subtype exposes RangeOne, which drives the
                            // oscillator timing.
                            FunctionItemSignalWithTwoIntRange flashIntermittenceEnauble = FunctionThatFollow002.FunctionItems[FnIntruderSec002.FItems.Feedbacks_StressLight.ToString()] as FunctionItemSignalWithTwoIntRange;

                            FCOscillationType osc = new FCOscillationType();
                            // RangeOne's current value is passed in both timing positions, so the
                            // two oscillator timers get the same duration. The oscillator is then
                            // added to the new function's properties.
                            ManageOScillatorTimersForStressLight(osc, flashIntermittenceEnauble.RangeOne.CurrentValue, flashIntermittenceEnauble.RangeOne.CurrentValue, 0, PredefinedFunctionID.StressLightFunction, null);
                            functionprops.add(osc);
                            // Wind and lux intervals, thresholds, oscillator parameters and the
                            // dimmer module are cleared, so the stress light function carries only
                            // the oscillator set up above.
                            StressLightFunction.FCWindIntervals = null;
                            StressLightFunction.FCLuxIntervals = null;
                            StressLightFunction.DisplayName = CurrentFunction.RawFunction.Name;
                            // The debug name joins the part number and the id. For example, id 42
                            // gives the part number followed by "_42", formatted with the
                            // invariant culture.
                            StressLightFunction.DebugName = "FN__StressLightFunction001" + "_" + StressLight1.ToString(CultureInfo.InvariantCulture);
                            StressLightFunction.ObjectFamily = FunctionConfigurationTagsContent.stress_light_function;
                            StressLightFunction.PartNumber = "FN__StressLightFunction001";
                            StressLightFunction.PartNumberDisplay = "FN__StressLightFunction001";
                            functionprops.ThresholdList = null;
                            functionprops.OscillatorParams = null;
                            functionprops.DimmerConnectedModule = null;
                            StressLightFunction.FCProperties = functionprops;
                        }

                        // Links the stress light function to the intruder section function.
                        // on_every_change makes it react to each change of that function's state.
                        FCInputLink inputLinke = new FCInputLink(FunctionThatFollow002.UId);
                        inputLinke.DebugName = FunctionThatFollow002.PartNumber + "__" + FunctionThatFollow002.UId.ToString(CultureInfo.InvariantCulture);
                        inputLinke.UId = FunctionThatFollow002.UId;
                        inputLinke.PartNumber = FunctionThatFollow002.PartNumber;
                        inputLinke.PartNumberDisplay = FunctionThatFollow002.PartNumberDisplay;
                        inputLinke.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                        
                        // Check if already exist in the StressLight1 function or not
                        bool notAlreadyAdded = true;
                        // Scans the existing links by UId, so a stress light function reused by a
                        // second smart light does not get the same intruder link twice.
                        foreach (FCSerializableBase fInlink in StressLightFunction.FCInputLinks)
                        {
                            FCInputLink obj = fInlink as FCInputLink;
                            if (obj != null)
                            {
                                if (obj.UId == FunctionThatFollow002.UId)
                                {
                                    notAlreadyAdded = false;
                                }
                            }
                        }
                        if (notAlreadyAdded == true)
                        {
                            // The link's activation follows the intruder function's IsActive flag.
                            StressLightFunction.Add(inputLinke, FunctionThatFollow002.IsActive);
                        }

                        #endregion
                        // Then looks one level further: for each intruder main function consuming
                        // the intruder section's status, an enable link with on_level is added. If
                        // the intruder function cannot be read as that predefined type, this step
                        // is skipped.
                        FnIntruderSec002 IntruderSec002 = PredefinedFunctionHelper.GetAsPredefinedFunction(FunctionThatFollow002) as FnIntruderSec002;
                        if (IntruderSec002 != null)
                        {
                            foreach (IFunction FunctionThatFollow003 in FunctionSignalUseHelper.GetFunctionThatConsumeSignal(IntruderSec002.SignalStatus))
                            {
                                if (FunctionThatFollow003.PartNumber == "FN__IntruderMain001")
                                {
                                    FCInputLink inputLinke2 = new FCInputLink(FunctionThatFollow003.UId);
                                    inputLinke2.DebugName = FunctionThatFollow003.PartNumber + "__" + FunctionThatFollow003.UId.ToString(CultureInfo.InvariantCulture);
                                    inputLinke2.UId = FunctionThatFollow003.UId;
                                    inputLinke2.PartNumber = "FN__IntruderMain001";
                                    inputLinke2.PartNumberDisplay = "FN__IntruderMain001";
                                    inputLinke2.InputType = FunctionConfigurationTagsContent.enable;
                                    inputLinke2.OutputEvent = FunctionConfigurationTagsContent.on_level;

                                    // Counts a link as already present only when UId, on_level and
                                    // enable all match. A link from the same main function with
                                    // other settings does not block a new one.
                                    bool MastershowNotAlreadyAdded = true;
                                    foreach (FCSerializableBase fInlink in StressLightFunction.FCInputLinks)
                                    {
                                        FCInputLink obj = fInlink as FCInputLink;
                                        if (obj != null)
                                        {
                                            if (obj.UId == FunctionThatFollow003.UId)
                                            {
                                                if(obj.OutputEvent == FunctionConfigurationTagsContent.on_level)
                                                {
                                                    if (obj.InputType == FunctionConfigurationTagsContent.enable)
                                                    {
                                                        MastershowNotAlreadyAdded = false;
                                                    }
                                                }

                                            }
                                        }
                                    }

                                    if (MastershowNotAlreadyAdded == true)
                                    {
                                        // This link's activation uses the main function's
                                        // IsEnabled, whereas the intruder section link above uses
                                        // IsActive.
                                        StressLightFunction.Add(inputLinke2, FunctionThatFollow003.IsEnabled);
                                    }
                                }
                            }
                        }
                        // Add is called both for a newly built function and for one fetched from
                        // Configuration.FCFunctions, once per qualifying intruder function for
                        // this light.
                        Configuration.Add(StressLightFunction);
                    }
                }
            }

        }

        /// <summary>
        /// Builds sequence play/stop links. Only signals whose provider is active and that have no
        /// related signals are handled. The push consumed mode option sets the event, the sequence
        /// action and the input type. The every-change mode produces a second link for the falling
        /// edge.
        /// </summary>
        private void Manage_InternalStartStopSequenceInputLinkFxLightDimmerDali(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent, FunctionConfigurationTagsContent inputType)
        {
            foreach (ConsumedSignal.ConsumedSignalObject conSig in functionItemSignal.ConsumedSignals())
            {
                Signal sign = CurrentInstallation[conSig.SignalId] as Signal;
                // Signals from inactive providers are skipped here, so they create no link at all.
                // Elsewhere in this class, inactive providers still get links that are marked
                // inactive.
                if (sign.Provider.IsActive == true)
                { 
                    if (sign.RelatedSignals.Any() == false)
                    {
                        FCInputLink inLink = new FCInputLink(sign.UId);
                        // The second link is filled in and added only when the mode is every
                        // change. In every other mode it is discarded.
                        FCInputLink inLinkForLevel = new FCInputLink(sign.UId);
                        inLink.DebugName = sign.GetDebugName();
                        inLink.UId = sign.UId;
                        this.ManageInlinkFxStateDiagnostic(inLink, conSig);
                        inLink.PartNumber = sign.Provider.PartNumber;
                        inLink.PartNumberDisplay = sign.Provider.PartNumberDisplay;
                        inLink.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);

                        // Inout types for signals connected to FX functions provided by the  DALI 8 x 3 Ch Dimmer module
                        // This segment of code have been done this way to manage the aggregation of options
                        OptionSignalPushConsumedMode signalPushConsumedMode = conSig.ConfiguredOptions.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_PushConsumedMode) as OptionSignalPushConsumedMode;
                        if (signalPushConsumedMode != null)
                        {
                            // Refreshes the option's flags before they are read, so the branches
                            // below see the state that applies when short pulses are disabled.
                            signalPushConsumedMode.UpdateElementForShortPulseDisabled();
                            // Event on maps to on_rising with play. Event off maps to on_falling
                            // with stop. Level and toggle both map to on_every_change with
                            // play_stop. Every change splits into on_rising/play on the main link
                            // and on_falling/stop on the second link.
                            if (signalPushConsumedMode.IsEventOn)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                inLink.SequenceAction = FunctionConfigurationTagsContent.play;
                                inLink.InputType = inputType;
                            }
                            else if (signalPushConsumedMode.IsEventOff)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                                inLink.SequenceAction = FunctionConfigurationTagsContent.stop;
                                inLink.InputType = inputType;
                            }
                            else if (signalPushConsumedMode.IsLevel)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                                inLink.SequenceAction = FunctionConfigurationTagsContent.play_stop;
                                inLink.InputType = inputType;
                            }
                            else if (signalPushConsumedMode.IsToggle)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                                inLink.SequenceAction = FunctionConfigurationTagsContent.play_stop;
                                inLink.InputType = inputType;
                            }
                            else if (signalPushConsumedMode.IsEveryChange)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                inLink.SequenceAction = FunctionConfigurationTagsContent.play;
                                inLink.InputType = inputType;
                                inLinkForLevel.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                                inLinkForLevel.SequenceAction = FunctionConfigurationTagsContent.stop;
                                inLinkForLevel.InputType = inputType;
                            }
                            // State and diagnostic signals, and the level and every-change modes,
                            // keep the events chosen above. Otherwise pulse settings replace only
                            // OutputEvent. For example, event on with IsShort and
                            // short/long/very-long enabled gives on_short_pulse but keeps play.
                            // The branch order puts very long first.
                            if (sign.Direction != SignalDirections.State && sign.Direction != SignalDirections.Diagnostic && !signalPushConsumedMode.IsLevel && !signalPushConsumedMode.IsEveryChange)
                            {
                                if (signalPushConsumedMode.IsVeryLong && signalPushConsumedMode.IsShortLongVeryLongEnabled)
                                {
                                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                                }
                                else if (signalPushConsumedMode.IsShort && signalPushConsumedMode.IsShortLongVeryLongEnabled)
                                {
                                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                }
                                else if (signalPushConsumedMode.IsLong && signalPushConsumedMode.IsShortLongVeryLongEnabled)
                                {
                                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_long_pulse;
                                }
                                else if (signalPushConsumedMode.IsShortRise && signalPushConsumedMode.IsShortLongVeryLongEnabled)
                                {
                                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                }
                                else if (signalPushConsumedMode.IsEventOn)
                                {
                                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                }
                                else if (signalPushConsumedMode.IsEventOff)
                                {
                                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                                }
                                else if (signalPushConsumedMode.IsEveryChange)
                                {
                                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                }
                                else if (signalPushConsumedMode.IsToggle)
                                {
                                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                                }
                            }
                            // The falling-edge link is added before the main link. It receives its
                            // own diagnostic, output number, inversion and inhibition settings,
                            // because it skipped the setup done for the main link.
                            if (signalPushConsumedMode.IsEveryChange == true)
                            {
                                this.ManageInlinkFxStateDiagnostic(inLinkForLevel, conSig);
                                inLinkForLevel.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                                inLinkForLevel.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);
                                GetInhibitionProperty(sign, inLinkForLevel, sign.Provider.PartNumber);
                                fun.Add(inLinkForLevel, sign.Provider.IsActive, IsSimpleDuplineSignal(sign));
                            }
                            // Output number and inhibition are set on the main link just before it
                            // is added, so they apply in every push mode, including when no option
                            // was found.
                            inLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                            GetInhibitionProperty(sign, inLink, sign.Provider.PartNumber);
                            fun.Add(inLink, sign.Provider.IsActive, IsSimpleDuplineSignal(sign));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns each consumed signal from an active provider that has no related signals into a
        /// disable_command link. The tag passed in, such as force_high or force_low, becomes its
        /// DisableAction. The on_every_change event makes the link follow each change of the
        /// signal.
        /// </summary>
        protected void Manage_OverridesInputLinkFxDimmerDali(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            foreach (ConsumedSignal.ConsumedSignalObject conSig in functionItemSignal.ConsumedSignals())
            {
                Signal sign = CurrentInstallation[conSig.SignalId] as Signal;
                if (sign.Provider.IsActive == true)
                {
                    if (sign.RelatedSignals.Any() == false)
                    {
                        FCInputLink inLink = new FCInputLink(sign.UId);
                        inLink.DebugName = sign.GetDebugName();
                        inLink.UId = sign.UId;
                        this.ManageInlinkFxStateDiagnostic(inLink, conSig);

                        // For state and diagnostic signals provided by a function, the link's UId
                        // and debug name point to the providing function instead of the signal.
                        // The constructor above still received the signal's UId.
                        if (sign.Direction == SignalDirections.State || sign.Direction == SignalDirections.Diagnostic)
                        {
                            Function provider = sign.Provider as Function;
                            if (provider != null)
                            {
                                inLink.DebugName = sign.GetDebugName() + " provided by " + provider.GetDebugName();
                                inLink.UId = provider.UId;
                            }
                        }
                        inLink.PartNumber = sign.Provider.PartNumber;
                        inLink.PartNumberDisplay = sign.Provider.PartNumberDisplay;
                        inLink.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);
                        inLink.InputType = FunctionConfigurationTagsContent.disable_command;
                        inLink.DisableAction = functionConfigurationTagsContent;
                        inLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                        GetInhibitionProperty(sign, inLink, sign.Provider.PartNumber);
                        fun.Add(inLink, sign.Provider.IsActive, IsSimpleDuplineSignal(sign));
                    }
                }
            }
        }

        /// <summary>
        /// Adds function input links according to the first digital/analogue mode option on each
        /// signal. Digital mode passes the digital thresholds. Analogue mode passes the valid level
        /// range and a working mode. Signals without that option add no link.
        /// </summary>
        private void ManageInputLinkForFunctionsStep(FCFunction fun, FunctionItemSignal functionItemSignal, bool isColorEnabled)
        {
            foreach (ConsumedSignal.ConsumedSignalObject conSig in functionItemSignal.ConsumedSignals())
            {
                Signal sign = CurrentInstallation[conSig.SignalId] as Signal;
                if (sign != null)
                {
                    // Inout types for signals connected to FX functions provided by the  DALI 8 x 3 Ch Dimmer module
                    // This segment of code have been done this way to manage the aggregation of options
                    OptionLightDaliSignalFunctionsFxConsumedMode modeOption = conSig.ConfiguredOptions.Where(p => p is OptionLightDaliSignalFunctionsFxConsumedMode).FirstOrDefault() as OptionLightDaliSignalFunctionsFxConsumedMode;
                    // Digital is checked before analogue, so an option with both flags set
                    // produces one digital link.
                    if (modeOption != null)
                    {
                        if (modeOption.WorkingModeDigital == true)
                        {
                            FCInputLink inLink = new FCInputLink(sign.UId);
                            inLink.DebugName = sign.GetDebugName();
                            this.ManageInlinkFxStateDiagnostic(inLink, conSig);
                            inLink.PartNumber = sign.Provider.PartNumber;
                            inLink.PartNumberDisplay = sign.Provider.PartNumberDisplay;
                            inLink.InputType = FunctionConfigurationTagsContent.function;
                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                            inLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                            inLink.WorkingMode = FunctionConfigurationTagsContent.digital;
                            // In digital mode the high and low thresholds reuse the
                            // HigherHighest/LowerLowest fields that analogue mode fills with the
                            // valid range.
                            inLink.HigherHighest = modeOption.DigitalHighLevelThreshold;
                            inLink.LowerLowest = modeOption.DigitalLowLevelThreshold;
                            GetInhibitionProperty(sign, inLink, sign.Provider.PartNumber);
                            fun.Add(inLink, sign.Provider.IsActive, IsSimpleDuplineSignal(sign));
                        }
                        else if (modeOption.WorkingModeAnalogue == true)
                        {
                            FCInputLink inLink = new FCInputLink(sign.UId);
                            inLink.DebugName = sign.GetDebugName();
                            this.ManageInlinkFxStateDiagnostic(inLink, conSig);
                            inLink.PartNumber = sign.Provider.PartNumber;
                            inLink.PartNumberDisplay = sign.Provider.PartNumberDisplay;
                            inLink.InputType = FunctionConfigurationTagsContent.function;
                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                            inLink.HigherHighest = modeOption.AnalogueHightestValidLevel;
                            inLink.LowerLowest = modeOption.AnalogueLowestValidLevel;
                            // Colour applies only when the caller enables colour. AnalogueLevel is
                            // assigned afterwards, so if both flags are set the level mode wins.
                            // If neither is set, WorkingMode keeps its default.
                            if (isColorEnabled && modeOption.AnalogueColor == true)
                            {
                                inLink.WorkingMode = FunctionConfigurationTagsContent.analogue_colour;
                            }
                            if (modeOption.AnalogueLevel == true)
                            {
                                inLink.WorkingMode = FunctionConfigurationTagsContent.analogue_level;
                            }
                            inLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                            GetInhibitionProperty(sign, inLink, sign.Provider.PartNumber);
                            fun.Add(inLink, sign.Provider.IsActive, IsSimpleDuplineSignal(sign));
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Maps disable-automation options to disable_command links. The push option takes
        /// precedence over the switch option, because the switch branch is an else. Each enabled
        /// push flag adds its own link, so one push signal can yield up to four links: rising,
        /// short, long and very long.
        /// </summary>
        private void Manage_DisableAutomation(FCFunction fun, FunctionItemSignal functionItemSignal, bool isColorEnabled)
        {
            foreach (ConsumedSignal.ConsumedSignalObject conSig in functionItemSignal.ConsumedSignals())
            {
                Signal sign = CurrentInstallation[conSig.SignalId] as Signal;
                if (sign != null)
                {
                    // Inout types for signals connected to FX functions provided by the  DALI 8 x 3 Ch Dimmer module
                    // This segment of code have been done this way to manage the aggregation of options
                    OptionLightDaliSignalDisableAutomationsPushFxConsumedMode modeOptionPush = conSig.ConfiguredOptions.Where(p => p is OptionLightDaliSignalDisableAutomationsPushFxConsumedMode).FirstOrDefault() as OptionLightDaliSignalDisableAutomationsPushFxConsumedMode;
                    OptionLightDaliSignalDisableAutomationsSwitchFxConsumedMode modeOptionSwitch = conSig.ConfiguredOptions.Where(p => p is OptionLightDaliSignalDisableAutomationsSwitchFxConsumedMode).FirstOrDefault() as OptionLightDaliSignalDisableAutomationsSwitchFxConsumedMode;

                    if (modeOptionPush != null)
                    {
                        if (modeOptionPush.IsRising == true)
                        {
                            FCInputLink inLink = new FCInputLink(sign.UId);
                            inLink.DebugName = sign.GetDebugName();
                            this.ManageInlinkFxStateDiagnostic(inLink, conSig);
                            inLink.PartNumber = sign.Provider.PartNumber;
                            inLink.PartNumberDisplay = sign.Provider.PartNumberDisplay;
                            inLink.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);
                            inLink.InputType = FunctionConfigurationTagsContent.disable_command;

                            // Disable-on is checked before exit. If neither flag is set, the link
                            // is still added without a DisableAction.
                            if (modeOptionPush.PressDisableOn == true)
                            {
                                inLink.DisableAction = FunctionConfigurationTagsContent.disable_on;
                            }
                            else if (modeOptionPush.PressExitFromDisable == true)
                            {
                                inLink.DisableAction = FunctionConfigurationTagsContent.disable_off;
                            }

                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            inLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                            GetInhibitionProperty(sign, inLink, sign.Provider.PartNumber);
                            fun.Add(inLink, sign.Provider.IsActive, IsSimpleDuplineSignal(sign));
                        }
                        if (modeOptionPush.IsShortPress == true)
                        {
                            FCInputLink inLink = new FCInputLink(sign.UId);
                            inLink.DebugName = sign.GetDebugName();
                            this.ManageInlinkFxStateDiagnostic(inLink, conSig);
                            inLink.PartNumber = sign.Provider.PartNumber;
                            inLink.PartNumberDisplay = sign.Provider.PartNumberDisplay;
                            inLink.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);
                            inLink.InputType = FunctionConfigurationTagsContent.disable_command;

                            // For a short press, exit is checked first. A click that enables
                            // disabling becomes disable_toggle when toggle-exit is also set, and
                            // disable_on otherwise.
                            if (modeOptionPush.ClickExitFromDisable == true)
                            {
                                inLink.DisableAction = FunctionConfigurationTagsContent.disable_off;
                            }
                            else if (modeOptionPush.ClickDisableOn == true)
                            {
                                if (modeOptionPush.ClickToggleExit == true)
                                {
                                    inLink.DisableAction = FunctionConfigurationTagsContent.disable_toggle;
                                }
                                else
                                {
                                    inLink.DisableAction = FunctionConfigurationTagsContent.disable_on;
                                }
                            }

                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                            inLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                            GetInhibitionProperty(sign, inLink, sign.Provider.PartNumber);
                            fun.Add(inLink, sign.Provider.IsActive, IsSimpleDuplineSignal(sign));
                        }
                        if (modeOptionPush.IsLongPress == true)
                        {
                            FCInputLink inLink = new FCInputLink(sign.UId);
                            inLink.DebugName = sign.GetDebugName();
                            this.ManageInlinkFxStateDiagnostic(inLink, conSig);
                            inLink.PartNumber = sign.Provider.PartNumber;
                            inLink.PartNumberDisplay = sign.Provider.PartNumberDisplay;
                            inLink.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);
                            inLink.InputType = FunctionConfigurationTagsContent.disable_command;
                            if (modeOptionPush.LongClickDisableOn == true)
                            {
                                inLink.DisableAction = FunctionConfigurationTagsContent.disable_on;
                            }
                            else if (modeOptionPush.LongClickExitFromDisable == true)
                            {
                                inLink.DisableAction = FunctionConfigurationTagsContent.disable_off;
                            }

                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_long_pulse;
                            inLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                            GetInhibitionProperty(sign, inLink, sign.Provider.PartNumber);
                            fun.Add(inLink, sign.Provider.IsActive, IsSimpleDuplineSignal(sign));
                        }
                        if (modeOptionPush.IsVeryLongPress == true)
                        {
                            FCInputLink inLink = new FCInputLink(sign.UId);
                            inLink.DebugName = sign.GetDebugName();
                            this.ManageInlinkFxStateDiagnostic(inLink, conSig);
                            inLink.PartNumber = sign.Provider.PartNumber;
                            inLink.PartNumberDisplay = sign.Provider.PartNumberDisplay;
                            inLink.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);
                            inLink.InputType = FunctionConfigurationTagsContent.disable_command;

                            if (modeOptionPush.VeryLongClickDisableOn == true)
                            {
                                inLink.DisableAction = FunctionConfigurationTagsContent.disable_on;
                            }
                            else if (modeOptionPush.VeryLongClickExitFromDisable == true)
                            {
                                inLink.DisableAction = FunctionConfigurationTagsContent.disable_off;
                            }

                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                            inLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                            GetInhibitionProperty(sign, inLink, sign.Provider.PartNumber);
                            fun.Add(inLink, sign.Provider.IsActive, IsSimpleDuplineSignal(sign));
                        }
                    }
                    else if (modeOptionSwitch != null)
                    {
                        // Switch options give at most two links, on_rising and on_falling, each
                        // with its own disable-on or exit choice.
                        if (modeOptionSwitch.IsRising == true)
                        {
                            FCInputLink inLink = new FCInputLink(sign.UId);
                            inLink.DebugName = sign.GetDebugName();
                            this.ManageInlinkFxStateDiagnostic(inLink, conSig);
                            inLink.PartNumber = sign.Provider.PartNumber;
                            inLink.PartNumberDisplay = sign.Provider.PartNumberDisplay;
                            inLink.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);
                            inLink.InputType = FunctionConfigurationTagsContent.disable_command;
                            if (modeOptionSwitch.PressDisableOn == true)
                            {
                                inLink.DisableAction = FunctionConfigurationTagsContent.disable_on;
                            }
                            else if (modeOptionSwitch.PressExitFromDisable == true)
                            {
                                inLink.DisableAction = FunctionConfigurationTagsContent.disable_off;
                            }
                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            inLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                            GetInhibitionProperty(sign, inLink, sign.Provider.PartNumber);
                            fun.Add(inLink, sign.Provider.IsActive, IsSimpleDuplineSignal(sign));

                        }
                        if (modeOptionSwitch.IsFalling == true)
                        {
                            FCInputLink inLink = new FCInputLink(sign.UId);
                            inLink.DebugName = sign.GetDebugName();
                            this.ManageInlinkFxStateDiagnostic(inLink, conSig);
                            inLink.PartNumber = sign.Provider.PartNumber;
                            inLink.PartNumberDisplay = sign.Provider.PartNumberDisplay;
                            inLink.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);
                            inLink.InputType = FunctionConfigurationTagsContent.disable_command;

                            if (modeOptionSwitch.FallingDisableOn == true)
                            {
                                inLink.DisableAction = FunctionConfigurationTagsContent.disable_on;
                            }
                            else if (modeOptionSwitch.FallingExitFromDisable == true)
                            {
                                inLink.DisableAction = FunctionConfigurationTagsContent.disable_off;
                            }

                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                            inLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                            GetInhibitionProperty(sign, inLink, sign.Provider.PartNumber);
                            fun.Add(inLink, sign.Provider.IsActive, IsSimpleDuplineSignal(sign));
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Adds glass interface links. For each consumed signal on a glass master dimmer, the
        /// matching glass signal gives a direct control link at array index 4. The master's four
        /// inputs give links at indexes 0–3. All five share the master's interface index.
        /// </summary>
        private void Manage_InputLinkIglass(FCFunction fun, FunctionItemSignal functionItemSignal)
        {
            List<int> feedbackUids = new List<int>();
            // Gives each glass master an interface index in first-seen order. For example, signals
            // on masters 40, 40 and 77 give 40 → 0 and 77 → 1. A master gets its index even when
            // no matching glass signal is found for it.
            Dictionary<int, int> indexIglassMasterDimmer = new Dictionary<int, int>();
            int indexOffset = 0;
            foreach (ConsumedSignal.ConsumedSignalObject conSig in functionItemSignal.ConsumedSignals())
            {
                Signal sign = CurrentInstallation[conSig.SignalId] as Signal;
                if (sign != null)
                {
                    PNSHSmartIglassDimmer iglassMaster = sign.Provider as PNSHSmartIglassDimmer;
                    if (iglassMaster != null)
                    {
                        ModuleSignal iglassSignal = null;

                        if (indexIglassMasterDimmer.ContainsKey(iglassMaster.UId) == false)
                        {
                            indexIglassMasterDimmer.Add(iglassMaster.UId, indexOffset);
                            indexOffset ++;
                        }
                        
                        iglassSignal = iglassMaster.OnGetMatchingIglassSignal(sign as ModuleSignal);
                        if (iglassSignal != null)
                        {
                            // Deduplicates by matching glass signal UId. Two consumed signals
                            // resolving to the same glass signal add only one set of five links.
                            if (feedbackUids.Contains(iglassSignal.UId) == false)
                            {
                                feedbackUids.Add(iglassSignal.UId);

                                FCInputLink newInput1 = new FCInputLink(iglassSignal.UId);
                                newInput1.DebugName = iglassSignal.GetDebugName();
                                newInput1.UId = iglassSignal.UId;
                                newInput1.PartNumber = iglassSignal.Provider.PartNumber;
                                newInput1.PartNumberDisplay = iglassSignal.Provider.PartNumberDisplay;
                                newInput1.OutputEvent = FunctionConfigurationTagsContent.on_level;
                                newInput1.InputType = FunctionConfigurationTagsContent.iglass_direct_control;
                                newInput1.ArrayIndex = 4;
                                newInput1.InterfaceIndex = indexIglassMasterDimmer[iglassMaster.UId];
                                // These links are added with true for activation, unlike the links
                                // elsewhere in this class, which pass the provider's IsActive.
                                fun.Add(newInput1, true);

                                FCInputLink newInput2 = new FCInputLink(iglassMaster.SignalInput1.UId);
                                newInput2.DebugName = iglassMaster.SignalInput1.GetDebugName();
                                newInput2.UId = iglassMaster.SignalInput1.UId;
                                newInput2.PartNumber = iglassMaster.SignalInput1.Provider.PartNumber;
                                newInput2.PartNumberDisplay = iglassMaster.SignalInput1.Provider.PartNumberDisplay;
                                newInput2.OutputEvent = FunctionConfigurationTagsContent.on_level;
                                newInput2.InputType = FunctionConfigurationTagsContent.iglass_input;
                                newInput2.ArrayIndex = 0;
                                newInput2.InterfaceIndex = indexIglassMasterDimmer[iglassMaster.UId];
                                fun.Add(newInput2, true);

                                FCInputLink newInput3 = new FCInputLink(iglassMaster.SignalInput2.UId);
                                newInput3.DebugName = iglassMaster.SignalInput2.GetDebugName();
                                newInput3.UId = iglassMaster.SignalInput2.UId;
                                newInput3.PartNumber = iglassMaster.SignalInput2.Provider.PartNumber;
                                newInput3.PartNumberDisplay = iglassMaster.SignalInput2.Provider.PartNumberDisplay;
                                newInput3.OutputEvent = FunctionConfigurationTagsContent.on_level;
                                newInput3.InputType = FunctionConfigurationTagsContent.iglass_input;
                                newInput3.ArrayIndex = 1;
                                newInput3.InterfaceIndex = indexIglassMasterDimmer[iglassMaster.UId];
                                fun.Add(newInput3, true);

                                FCInputLink newInput4 = new FCInputLink(iglassMaster.SignalInput3.UId);
                                newInput4.DebugName = iglassMaster.SignalInput3.GetDebugName();
                                newInput4.UId = iglassMaster.SignalInput3.UId;
                                newInput4.PartNumber = iglassMaster.SignalInput3.Provider.PartNumber;
                                newInput4.PartNumberDisplay = iglassMaster.SignalInput3.Provider.PartNumberDisplay;
                                newInput4.OutputEvent = FunctionConfigurationTagsContent.on_level;
                                newInput4.InputType = FunctionConfigurationTagsContent.iglass_input;
                                newInput4.ArrayIndex = 2;
                                newInput4.InterfaceIndex = indexIglassMasterDimmer[iglassMaster.UId];
                                fun.Add(newInput4, true);

                                FCInputLink newInput5 = new FCInputLink(iglassMaster.SignalInput4.UId);
                                newInput5.DebugName = iglassMaster.SignalInput4.GetDebugName();
                                newInput5.UId = iglassMaster.SignalInput4.UId;
                                newInput5.PartNumber = iglassMaster.SignalInput4.Provider.PartNumber;
                                newInput5.PartNumberDisplay = iglassMaster.SignalInput4.Provider.PartNumberDisplay;
                                newInput5.OutputEvent = FunctionConfigurationTagsContent.on_level;
                                newInput5.InputType = FunctionConfigurationTagsContent.iglass_input;
                                newInput5.ArrayIndex = 3;
                                newInput5.InterfaceIndex = indexIglassMasterDimmer[iglassMaster.UId];
                                fun.Add(newInput5, true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds refresh_dimmer links for recovery. A signal with related signals gives one link
        /// per related signal in the PIR movement work mode. A signal without related signals gives
        /// a single link of its own. The push or switch option decides the event, and the command
        /// is toggle.
        /// </summary>
        private void Manage_InputLinkRecoverySignal(FCFunction fun, FunctionItemSignal functionItemSignal)
        {
            foreach (ConsumedSignal.ConsumedSignalObject conSig in functionItemSignal.ConsumedSignals())
            {
                Signal sign = CurrentInstallation[conSig.SignalId] as Signal;
                if (sign != null)
                {
                    if (sign.RelatedSignals.Count > 0)
                    {
                        foreach (ISignal sons in sign.RelatedSignals)
                        {
                            if (sons.CurrentWorkMode == SignalModalities.In_Real_Digital_Pir_Movment)
                            {
                                FCInputLink inLink = new FCInputLink(sons.UId);
                                inLink.DebugName = ((AbstractElement)sons).GetDebugName();
                                inLink.UId = sons.UId;
                                inLink.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);
                                inLink.PartNumber = sons.Provider.PartNumber;
                                inLink.PartNumberDisplay = sons.Provider.PartNumberDisplay;
                                inLink.InputType = FunctionConfigurationTagsContent.refresh_dimmer;

                                // Select(p => p is X).FirstOrDefault() tests only the first
                                // configured option. It is true when that first option is a push
                                // option and false for an empty list. A push option in second
                                // place is therefore not seen.
                                bool isPushMode = conSig.ConfiguredOptions.Select(p => p is OptionLightGroupPushCommandFxConsumedMode).FirstOrDefault();
                                bool isSwitchMode = conSig.ConfiguredOptions.Select(p => p is OptionLightGroupSwitchCommandFxConsumedMode).FirstOrDefault();

                                if (isPushMode == true)
                                {
                                    // Takes the first option cast to the push type. It is
                                    // consistent with the check above, because isPushMode is true
                                    // only when that first option is one. Only one event is set,
                                    // with rising checked before short, long and very long.
                                    OptionLightGroupPushCommandFxConsumedMode modeOptionPush = conSig.ConfiguredOptions.Select(p => p as OptionLightGroupPushCommandFxConsumedMode).FirstOrDefault();
                                    if (modeOptionPush.IsRising == true)
                                    {
                                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                    }
                                    else if (modeOptionPush.IsShortPress == true)
                                    {
                                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                    }
                                    else if (modeOptionPush.IsLongPress == true)
                                    {
                                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_long_pulse;
                                    }
                                    else if (modeOptionPush.IsVeryLongPress == true)
                                    {
                                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                                    }
                                    inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                }
                                else if (isSwitchMode == true)
                                {
                                    OptionLightGroupSwitchCommandFxConsumedMode modeOptionSwitch = conSig.ConfiguredOptions.Select(p => p as OptionLightGroupSwitchCommandFxConsumedMode).FirstOrDefault();
                                    if (modeOptionSwitch.IsRising == true)
                                    {
                                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                    }
                                    else if (modeOptionSwitch.IsFalling == true)
                                    {
                                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                                    }
                                    else if (modeOptionSwitch.IsEveryChange == true)
                                    {
                                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                                    }
                                    inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                }

                                // Inhibition and activation come from the parent signal even
                                // though the link is for the related signal. Unlike the branch
                                // below, this branch sets no output number and no diagnostic
                                // state.
                                GetInhibitionProperty(sign, inLink, sign.Provider.PartNumber);
                                fun.Add(inLink, sign.Provider.IsActive, IsSimpleDuplineSignal(sign));
                            }
                        }
                    }
                    else
                    {
                        FCInputLink inLink = new FCInputLink(sign.UId);
                        FCInputLink inLinkForLevel = new FCInputLink(sign.UId);
                        inLink.DebugName = sign.GetDebugName();
                        inLink.UId = sign.UId;
                        this.ManageInlinkFxStateDiagnostic(inLink, conSig);
                        inLink.PartNumber = sign.Provider.PartNumber;
                        inLink.PartNumberDisplay = sign.Provider.PartNumberDisplay;
                        inLink.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);
                        inLink.InputType = FunctionConfigurationTagsContent.refresh_dimmer;

                        // Inout types for signals connected to FX functions provided by the  DALI 8 x 3 Ch Dimmer module
                        // This segment of code have been done this way to manage the aggregation of options
                        bool isPushMode = conSig.ConfiguredOptions.Select(p => p is OptionLightGroupPushCommandFxConsumedMode).FirstOrDefault();
                        bool isSwitchMode = conSig.ConfiguredOptions.Select(p => p is OptionLightGroupSwitchCommandFxConsumedMode).FirstOrDefault();

                        // Uses the same first-option rule as above. If the first option is neither
                        // push nor switch, the link is still added with refresh_dimmer but without
                        // an event or command.
                        if (isPushMode == true)
                        {
                            OptionLightGroupPushCommandFxConsumedMode modeOptionPush = conSig.ConfiguredOptions.Select(p => p as OptionLightGroupPushCommandFxConsumedMode).FirstOrDefault();
                            if (modeOptionPush.IsRising == true)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            }
                            else if (modeOptionPush.IsShortPress == true)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                            }
                            else if (modeOptionPush.IsLongPress == true)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_long_pulse;
                            }
                            else if (modeOptionPush.IsVeryLongPress == true)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                            }
                            inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                        }
                        else if (isSwitchMode == true)
                        {
                            OptionLightGroupSwitchCommandFxConsumedMode modeOptionSwitch = conSig.ConfiguredOptions.Select(p => p as OptionLightGroupSwitchCommandFxConsumedMode).FirstOrDefault();
                            if (modeOptionSwitch.IsRising == true)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            }
                            else if (modeOptionSwitch.IsFalling == true)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                            }
                            else if (modeOptionSwitch.IsEveryChange == true)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                            }
                            inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                        }

                        inLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                        GetInhibitionProperty(sign, inLink, sign.Provider.PartNumber);
                        fun.Add(inLink, sign.Provider.IsActive, IsSimpleDuplineSignal(sign));
                    }
                }
            }
        }

        /// <summary>
        /// Turns the sequence actions, sorted by Order, into output functions with consecutive
        /// array indexes and delays that add up. For example, delays 100, 50 and 200 give 100, 150
        /// and 350.
        /// </summary>
        private void ManageOutputSequenceFunction(FCFunction fun, FunctionItemSignalSequenceDimmerForDali functionItemSignalSequenceDimmer, bool enableColorTemperatureControl)
        {
            int totalDelay = 0;
            // OrderBy keeps the original order for actions that share the same Order value, so
            // their array indexes follow the list order.
            List<SequenceDimmerForDaliAction> ordAct = functionItemSignalSequenceDimmer.Actions.OrderBy(a => a.Order).ToList();

            int indexLight = 0;

            foreach (SequenceDimmerForDaliAction ord in ordAct)
            {
                FCOutputFunction outfun = new FCOutputFunction();
                
                // Index of workigg output
                // -----------------------------------------------------------------------------
                outfun.ArrayIndex = indexLight ++;
                // ColorSet is written only when colour temperature control is enabled; otherwise
                // it keeps its default. Level and option are always copied.
                if (enableColorTemperatureControl == true)
                {
                    outfun.ColorSet = ord.ColorSet.CurrentValue;
                }
                outfun.LevelSet = ord.LevelSet.CurrentValue;
                outfun.OptionSet = ord.SelectedOption.CurrentValue;
                // Delay is measured from the start of the sequence, not from the previous step.
                // totalDelay holds the sum of the earlier delays.
                outfun.Delay    = ord.Delay.CurrentValue + totalDelay;
                totalDelay     += ord.Delay.CurrentValue;
                fun.FCOutputFunctions.Add(outfun);
            }
        }
        
        
        /// <summary>
        /// Builds one generic link for each consumed Signal. The input type comes from the caller.
        /// An explicit command argument wins over the push-button long activation text. State and
        /// diagnostic signals without an explicit command are forced to on_rising unless their
        /// event is already on_level.
        /// </summary>
        private void Manage_InputLink(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent, FunctionConfigurationTags? inputCommand = null)
        {
            bool isReadOutput = false;
            foreach (ConsumedSignal.ConsumedSignalObject conSig in functionItemSignal.ConsumedSignals())
            {
                Signal sign = CurrentInstallation[conSig.SignalId] as Signal;
                if (sign != null)
                {
                    FCInputLink inLink = new FCInputLink(sign.UId);
                    // The debug name is built from direction, work mode and UId, for example
                    // Input_WorkMode__123, formatted with the invariant culture.
                    inLink.DebugName = sign.Direction.ToString() + "_" + sign.CurrentWorkMode.ToString() + "__" + sign.UId.ToString(CultureInfo.InvariantCulture);
                    inLink.UId = sign.UId;
                    this.ManageInlinkFxStateDiagnostic(inLink, conSig);
                    inLink.PartNumber = sign.Provider.PartNumber;
                    inLink.PartNumberDisplay = sign.Provider.PartNumberDisplay;
                    
                    // Fix for Kanban 6134
                    // ------------------------------------
                    inLink.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);

                    // Fix for Kanban 6103, Feedback and Lux cannot have OutputEvent property
                    // ----------------------------------------------------------------------
                    if (sign.CurrentWorkMode != SignalModalities.In_Real_Analogue_Lux)
                    {
                        // isReadOutput is false at this point, and the event is derived from the
                        // consumed signal's options.
                        inLink.OutputEvent = this.GetOutputEventForCurrentSignal(conSig, isReadOutput);
                    }
                    inLink.InputType = functionConfigurationTagsContent;

                    if (inputCommand != null)
                    {
                        inLink.InputCommand = inputCommand.Value.ToString();
                    }
                    else
                    {
                        // An empty result means the push button uses its default behaviour, and
                        // InputCommand stays unset.
                        string longActivation = GetLongActivationForPushButtonSignals(conSig, sign);
                        if(string.IsNullOrEmpty(longActivation) == false)
                        {
                            inLink.InputCommand = longActivation;
                        }

                        // Add toggle on every change for the signal which is not able to submit oneventoff events.
                        if (sign.Direction == SignalDirections.State || sign.Direction == SignalDirections.Diagnostic)
                        {
                            // this is done temporarily to avoid check the inverting polarity and other properties
                            if (inLink.OutputEvent != FunctionConfigurationTagsContent.on_level)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            }
                        }
                    }
                    inLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                    GetInhibitionProperty(sign, inLink, sign.Provider.PartNumber);
                    fun.Add(inLink, sign.Provider.IsActive, IsSimpleDuplineSignal(sign));
                }
            }
        }
        
        
        /// <summary>
        /// Maps the command options to command links that carry level, colour and option values.
        /// The push option takes precedence over the switch option. Each enabled push event
        /// (rising, short, long, very long) adds its own link. The switch option adds rising and
        /// falling links.
        /// </summary>
        private void Manage_InputLinkForInputCommands(FCFunction fun, FunctionItemSignal functionItemSignal, bool isColorEnabled)
        {
            foreach (ConsumedSignal.ConsumedSignalObject conSig in functionItemSignal.ConsumedSignals())
            {
                Signal sign = CurrentInstallation[conSig.SignalId] as Signal;
                if (sign != null)
                {
                    // Inout types for signals connected to FX functions provided by the  DALI 8 x 3 Ch Dimmer module
                    // This segment of code have been done this way to manage the aggregation of options
                    OptionLightDaliSignalCommandsPushFxConsumedMode modeOptionPush = conSig.ConfiguredOptions.Where(p => p is OptionLightDaliSignalCommandsPushFxConsumedMode).FirstOrDefault() as OptionLightDaliSignalCommandsPushFxConsumedMode;
                    OptionLightDaliSignalCommandsSwitchFxConsumedMode modeOptionSwitch = conSig.ConfiguredOptions.Where(p => p is OptionLightDaliSignalCommandsSwitchFxConsumedMode).FirstOrDefault() as OptionLightDaliSignalCommandsSwitchFxConsumedMode;

                    if (modeOptionPush != null)
                    {
                        if (modeOptionPush.IsRising == true)
                        {
                            FCInputLink inLink = new FCInputLink(sign.UId);
                            inLink.DebugName = sign.GetDebugName();
                            this.ManageInlinkFxStateDiagnostic(inLink, conSig);
                            inLink.PartNumber = sign.Provider.PartNumber;
                            inLink.PartNumberDisplay = sign.Provider.PartNumberDisplay;
                            inLink.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);
                            inLink.InputType = FunctionConfigurationTagsContent.command;
                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            inLink.LevelSet = modeOptionPush.RisingLevel;
                            // The colour is copied only when the caller enables colour, so a light
                            // without colour control never serializes a ColorSet.
                            if (isColorEnabled == true)
                            {
                                inLink.ColorSet = modeOptionPush.RisingColour;
                            }
                            // The option value is stored as its integer value via the cast.
                            inLink.OptionSet = (int)modeOptionPush.RisingOption;
                            inLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                            GetInhibitionProperty(sign, inLink, sign.Provider.PartNumber);
                            fun.Add(inLink, sign.Provider.IsActive, IsSimpleDuplineSignal(sign));
                        }
                        if (modeOptionPush.IsShortPress == true)
                        {
                            FCInputLink inLink = new FCInputLink(sign.UId);
                            inLink.DebugName = sign.GetDebugName();
                            this.ManageInlinkFxStateDiagnostic(inLink, conSig);
                            inLink.PartNumber = sign.Provider.PartNumber;
                            inLink.PartNumberDisplay = sign.Provider.PartNumberDisplay;
                            inLink.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);
                            inLink.InputType = FunctionConfigurationTagsContent.command;
                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                            inLink.LevelSet = modeOptionPush.ClickLevel;
                            if (isColorEnabled == true)
                            {
                                inLink.ColorSet = modeOptionPush.ClickColour;
                            }
                            inLink.OptionSet = (int)modeOptionPush.ClickOption;
                            // The short press link takes its adjustment scenario from
                            // RisingAdjustmentScenarios. Values other than s2–s5 leave
                            // AdjustmentScenario unset.
                            switch(modeOptionPush.RisingAdjustmentScenarios)
                            {
                                case SmartLightAdjustmentScenes.s2:
                                    inLink.AdjustmentScenario = FunctionConfigurationTagsContent.s2;
                                    break;
                                case SmartLightAdjustmentScenes.s3:
                                    inLink.AdjustmentScenario = FunctionConfigurationTagsContent.s3;
                                    break;
                                case SmartLightAdjustmentScenes.s4:
                                    inLink.AdjustmentScenario = FunctionConfigurationTagsContent.s4;
                                    break;
                                case SmartLightAdjustmentScenes.s5:
                                    inLink.AdjustmentScenario = FunctionConfigurationTagsContent.s5;
                                    break;
                            }
                            inLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                            GetInhibitionProperty(sign, inLink, sign.Provider.PartNumber);
                            fun.Add(inLink, sign.Provider.IsActive, IsSimpleDuplineSignal(sign));
                        }
                        if (modeOptionPush.IsLongPress == true)
                        {
                            FCInputLink inLink = new FCInputLink(sign.UId);
                            inLink.DebugName = sign.GetDebugName();
                            this.ManageInlinkFxStateDiagnostic(inLink, conSig);
                            inLink.PartNumber = sign.Provider.PartNumber;
                            inLink.PartNumberDisplay = sign.Provider.PartNumberDisplay;
                            inLink.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);
                            inLink.InputType = FunctionConfigurationTagsContent.command;
                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_long_pulse;
                            inLink.LevelSet = modeOptionPush.LongLevel;
                            if (isColorEnabled == true)
                            {
                                inLink.ColorSet = modeOptionPush.LongColour;
                            }
                            inLink.OptionSet = (int)modeOptionPush.LongOption;
                            inLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                            GetInhibitionProperty(sign, inLink, sign.Provider.PartNumber);
                            fun.Add(inLink, sign.Provider.IsActive, IsSimpleDuplineSignal(sign));
                        }
                        if (modeOptionPush.IsVeryLongPress == true)
                        {
                            FCInputLink inLink = new FCInputLink(sign.UId);
                            inLink.DebugName = sign.GetDebugName();
                            this.ManageInlinkFxStateDiagnostic(inLink, conSig);
                            inLink.PartNumber = sign.Provider.PartNumber;
                            inLink.PartNumberDisplay = sign.Provider.PartNumberDisplay;
                            inLink.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);
                            inLink.InputType = FunctionConfigurationTagsContent.command;
                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                            inLink.LevelSet = modeOptionPush.VeryLongLevel;
                            if (isColorEnabled == true)
                            {
                                inLink.ColorSet = modeOptionPush.VeryLongColour;
                            }
                            inLink.OptionSet = (int)modeOptionPush.VeryLongOption;
                            inLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                            GetInhibitionProperty(sign, inLink, sign.Provider.PartNumber);
                            fun.Add(inLink, sign.Provider.IsActive, IsSimpleDuplineSignal(sign));
                        }
                    }
                    else if (modeOptionSwitch != null)
                    {
                        if (modeOptionSwitch.IsRising == true)
                        {
                            FCInputLink inLink = new FCInputLink(sign.UId);
                            inLink.DebugName = sign.GetDebugName();
                            this.ManageInlinkFxStateDiagnostic(inLink, conSig);
                            inLink.PartNumber = sign.Provider.PartNumber;
                            inLink.PartNumberDisplay = sign.Provider.PartNumberDisplay;
                            inLink.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);
                            inLink.InputType = FunctionConfigurationTagsContent.command;
                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            inLink.LevelSet = modeOptionSwitch.RisingLevel;
                            if (isColorEnabled == true)
                            {
                                inLink.ColorSet = modeOptionSwitch.RisingColour;
                            }
                            inLink.OptionSet = (int)modeOptionSwitch.RisingOption;
                            inLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                            GetInhibitionProperty(sign, inLink, sign.Provider.PartNumber);
                            fun.Add(inLink, sign.Provider.IsActive, IsSimpleDuplineSignal(sign));
                        }
                        if (modeOptionSwitch.IsFalling == true)
                        {
                            FCInputLink inLink = new FCInputLink(sign.UId);
                            inLink.DebugName = sign.GetDebugName();
                            this.ManageInlinkFxStateDiagnostic(inLink, conSig);
                            inLink.PartNumber = sign.Provider.PartNumber;
                            inLink.PartNumberDisplay = sign.Provider.PartNumberDisplay;
                            inLink.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);
                            inLink.InputType = FunctionConfigurationTagsContent.command;
                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                            inLink.LevelSet = modeOptionSwitch.FallingLevel;
                            if (isColorEnabled == true)
                            {
                                inLink.ColorSet = modeOptionSwitch.FallingColour;
                            }
                            inLink.OptionSet = (int)modeOptionSwitch.FallingOption;
                            inLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                            GetInhibitionProperty(sign, inLink, sign.Provider.PartNumber);
                            fun.Add(inLink, sign.Provider.IsActive, IsSimpleDuplineSignal(sign));
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Sets the event and command of a constant light input from its push consumed mode option.
        /// It returns true only for the every-change mode, which fills inLinkForLevel as a second,
        /// falling-edge link that the caller must add. A missing option returns false and leaves
        /// both links untouched.
        /// </summary>
        protected bool SetOptionSignalPushConsumedModeModalityConstantLightInputs(FCInputLink inLink, ConsumedSignal.ConsumedSignalObject conSig, FunctionConfigurationTagsContent functionConfigurationTagsContent, FCInputLink inLinkForLevel)
        {
            OptionSignalPushConsumedMode signalPushConsumedMode = conSig.ConfiguredOptions.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_PushConsumedMode) as OptionSignalPushConsumedMode;
            // The signal is read only when a pulse flag matches, to check the keypad bell and lock
            // work modes.
            Signal sign = CurrentInstallation[conSig.SignalId] as Signal;

            if (signalPushConsumedMode != null)
            {
                signalPushConsumedMode.UpdateElementForShortPulseDisabled();
                // Pulse events apply only when short/long/very-long pulses are enabled. Keypad
                // bell and lock signals get on_rising instead of a pulse event. The check order
                // here is short, short rise, long, very long.
                if (signalPushConsumedMode.IsShort && signalPushConsumedMode.IsShortLongVeryLongEnabled)
                {
                    if(sign.CurrentWorkMode == SignalModalities.In_Real_Digital_KeyPad_Bell || sign.CurrentWorkMode == SignalModalities.In_Real_Digital_KeyPad_Lock)
                    {
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                    }
                    else
                    {
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                    }
                }
                else if (signalPushConsumedMode.IsShortRise && signalPushConsumedMode.IsShortLongVeryLongEnabled)
                {
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                }
                else if (signalPushConsumedMode.IsLong && signalPushConsumedMode.IsShortLongVeryLongEnabled)
                {
                    if (sign.CurrentWorkMode == SignalModalities.In_Real_Digital_KeyPad_Bell || sign.CurrentWorkMode == SignalModalities.In_Real_Digital_KeyPad_Lock)
                    {
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                    }
                    else
                    {
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_long_pulse;
                    }
                }
                else if (signalPushConsumedMode.IsVeryLong && signalPushConsumedMode.IsShortLongVeryLongEnabled)
                {
                    if (sign.CurrentWorkMode == SignalModalities.In_Real_Digital_KeyPad_Bell || sign.CurrentWorkMode == SignalModalities.In_Real_Digital_KeyPad_Lock)
                    {
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                    }
                    else
                    {
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                    }
                }

                // Level mode overrides any pulse event with on_every_change. Toggle, event on and
                // event off set OutputEvent only when pulses are disabled. For example, event off
                // with pulses disabled gives turn_off on on_falling.
                if (signalPushConsumedMode.IsLevel)
                {
                    inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                }
                else if (signalPushConsumedMode.IsToggle)
                {
                    inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                    if (!signalPushConsumedMode.IsShortLongVeryLongEnabled)
                    {
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                    }
                }
                else if (signalPushConsumedMode.IsEventOn)
                {
                    inLink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                    if (!signalPushConsumedMode.IsShortLongVeryLongEnabled)
                    {
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                    }
                }
                else if (signalPushConsumedMode.IsEventOff)
                {
                    inLink.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                    if (!signalPushConsumedMode.IsShortLongVeryLongEnabled)
                    {
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                    }
                }
                else if (signalPushConsumedMode.IsEveryChange)
                {
                    // Every change splits into turn_on on the rising edge of inLink and turn_off
                    // on the falling edge of inLinkForLevel.
                    inLink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                    inLinkForLevel.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                    inLinkForLevel.OutputEvent = FunctionConfigurationTagsContent.on_falling ;
                }
            }
            return signalPushConsumedMode != null && signalPushConsumedMode.IsEveryChange;
        }
        
        /// <summary>
        /// Gets the long activation for push button signals.
        /// The command could be
        /// - toggle#none#enable (default)
        /// - toggle#retrigger#enable
        /// - toggle#none#disable
        /// - toggle#retrigger#disable
        /// </summary>
        /// <param name="conSig">Consumed signal configuration.</param>
        /// <param name="sign">Related signal if it exists.</param>
        private static string GetLongActivationForPushButtonSignals(ConsumedSignal.ConsumedSignalObject conSig, Signal sign)
        {
            // Returns the empty string unless the signal is a push button whose options are
            // exactly two boolean exclusive selections. The first is read as retrigger and the
            // second as enable/disable.
            string finalCommand = "";
            if (sign.CurrentWorkMode != SignalModalities.In_Real_Digital_PushButton)
            {
                return finalCommand;
            }

            // check if 
            // ConfiguredOptions[0] is OptionExclusiveSelectionValued<bool>
            // ConfiguredOptions[1] is OptionExclusiveSelectionValued<bool>
            // -----------------------------------------------------------------------------
            if (conSig.ConfiguredOptions.Count != 2)
            {
                return finalCommand;
            }

            if ( (conSig.ConfiguredOptions[0] is OptionExclusiveSelectionValued<bool>) == false ||
                 (conSig.ConfiguredOptions[1] is OptionExclusiveSelectionValued<bool>) == false )
            {
                return finalCommand;
            }
            OptionExclusiveSelectionValued<bool> retriggerOption = conSig.ConfiguredOptions[0] as OptionExclusiveSelectionValued<bool>;
            OptionExclusiveSelectionValued<bool> enableDisableOption = conSig.ConfiguredOptions[1] as OptionExclusiveSelectionValued<bool>;

            // The command is default, exit
            // -----------------------------------------------------------------------------
            if(retriggerOption.SelectedValue == false && enableDisableOption.SelectedValue == false)
            {
                return finalCommand;
            }
            string retrigger = "";
            string enableDisable = "";

            // Create the datas retrigger
            // -----------------------------------------------------------------------------
            if (retriggerOption.SelectedValue == true)
            {
                retrigger = "retrigger";
            }
            else
            {
                retrigger = "none";
            }

            // Create the datas enable/disable
            // -----------------------------------------------------------------------------
            if (enableDisableOption.SelectedValue == true)
            {
                enableDisable = "enable";
            }
            else
            {
                enableDisable = "disable";
            }

            if (FunctionConfigurationTagsContent.toggle.ToString() == FunctionConfigurationTagsContent.toggle.ToString())
            {
                // Joins toggle, the retrigger part and the enable part with '#'. For example,
                // retrigger true and enable false give "toggle#retrigger#disable"; retrigger false
                // and enable true give "toggle#none#enable".
                finalCommand = FunctionConfigurationTagsContent.toggle.ToString() + "#" + retrigger + "#" + enableDisable;
            }
            else
            {
                finalCommand = FunctionConfigurationTagsContent.toggle.ToString();
            }
            return finalCommand;
        }
    }
}
