/*
 * Turns one predefined dimmer lighting function into entries of the serialized function
 * configuration. The constructor registers each command, scenario, clock, override, sensor and
 * feedback item with the base class, then calls Manage_Me. Manage_Me builds one FCFunction and its
 * FCPropertyFunction from the output connections, the feedback connections and the option values,
 * attaches input links for the command, scenario, sensor and clock items, and adds the result to
 * the shared Configuration. When the function's status signal feeds the stress-light feedback of
 * an intruder function, a separate stress-light function is also created or reused, linked to this
 * one and added to the same Configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Core;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Options;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Extensions;
using FENTATIA.IO;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations.Helpers;
using FENTATIA.Model.Installation.StandardCriteria;
using ConsumedSignal = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    /// <summary>
    /// Serializer for FnLight014; CurrentFunction, CurrentInstallation and Configuration used below
    /// come from the generic base class.
    /// </summary>
    internal class FCLight014 :
        FCPredefinedBaseFunction<FnLight014>
    {
        /// <summary>
        /// Sequence-usage buffer supplied by the caller; within this class it is read only when
        /// Manage_Me passes it to ManageInLinkForSequence.
        /// </summary>
        private FCSequenceUsed SequenceUsedBuffer { get; set; }

        public FCLight014(
            FnLight014 fnLight,
            FCConfiguration config,
            AutomaticGeneratedFunctionBuffer autoBuffer,
            FCSequenceUsed _sequenceUsedBuffer
            )
            : base(fnLight, config, autoBuffer)
        {
            // Assigned before anything else because the Manage_Me call at the end of this
            // constructor reads it.
            SequenceUsedBuffer = _sequenceUsedBuffer;

            // The command input and the six scenario items are registered with true, while the
            // clock, state-set number, override, luxmeter and motion items are registered with
            // false; the flag is passed unchanged to the base class.
            Manage_InputSignals(CurrentFunction.Inputs, true);

            Manage_InputSignals(CurrentFunction.RealTimeSignal, false);

            Manage_InputSignals(CurrentFunction.FunctionStateSetNumber, false);

            Manage_InputSignals(CurrentFunction.Scenario1_20p, true);

            Manage_InputSignals(CurrentFunction.Scenario2_40p, true);

            Manage_InputSignals(CurrentFunction.Scenario3_60p, true);

            Manage_InputSignals(CurrentFunction.Scenario4_80p, true);

            Manage_InputSignals(CurrentFunction.Scenario5, true);

            Manage_InputSignals(CurrentFunction.Scenario6, true);

            Manage_InputSignals(CurrentFunction.AutomationOverride, false);

            Manage_InputSignals(CurrentFunction.Luxmeter, false);

            Manage_InputSignals(CurrentFunction.MotionDetection, false);

            // Feedback is the only item registered through the output-signal path.
            Manage_OutputsSignals(CurrentFunction.Feedback);

            // Called last, after every item has been registered with the base class.
            Manage_Me();
        }

        /// <summary>
        /// Empty override, so no calendar activity content is written by this class.
        /// </summary>
        protected override void OnManageCalendarActivity(OptionCalendarActivityV2 optionActivity, FCCalendarActivity serializedActivity)
        {
        }

        /// <summary>
        /// Builds the function record, fills its properties step by step, attaches all input links
        /// and only then hands the finished function to Configuration.
        /// </summary>
        protected override void Manage_Me()
        {
            // Relationship is taken from the first input signal the raw function provides, so at
            // least one provided input signal is expected here or the index throws; the location
            // UId is formatted with the invariant culture so the text does not depend on the
            // machine locale.
            FCFunction myFunction = new FCFunction(CurrentFunction.RawFunction.UId)
            {
                DebugName = ((AbstractElement)CurrentFunction.RawFunction).GetDebugName(),
                ObjectFamily = FunctionConfigurationTagsContent.dupline_dimmer_function,
                DisplayName = CurrentFunction.RawFunction.Name,
                Relationship = FileSerializationHelper.GetRelationship(CurrentFunction.RawFunction.ProvidedSignals[SignalDirections.Input][0]),
                SystemName = string.Empty,
                LocationId = CurrentFunction.RawFunction.CurrentLocation.UId.ToString(System.Globalization.CultureInfo.InvariantCulture),
                PartNumberDisplay = "FN__LGT014",
                PartNumber = "FN__LGT014"
            };

            // Property groups this function does not use are set to null explicitly; the reference
            // dimmer type is derived from the output connections.
            FCPropertyFunction myProperties = new FCPropertyFunction()
            {
                RampStartTime = null,
                RampStopTime = null,
                ReferenceDimmerType = GetReferenceDimmerType(CurrentFunction.Outputs),
                Filter = null,
                OffsetList = null,
                CurvePoints = null,
                AnaloguePidProperties = null,
                SlaveZones = null,
                EepromTables = null,
                ThresholdEnableList = null
            };

            // The feedback scan walks the same output connections as the output scan below, but
            // keeps only input-direction signals that have a compiled channel.
            List<ConsumedSignal.ConsumedSignalObject> connectedFeedback = CurrentFunction.Outputs.ConsumedSignals();
            //Feedback (Hmi_Signal) will always connect only to a module, not to a slave of a module
            //So, in this case, BusInterface/Channel property is mandatory for the feedback function
            //and BusInterface/SubNet is only mandatory for multimodules
            if (connectedFeedback.Count > 0)
            {
                // Each qualifying signal replaces FeedbackSignalDimmer, so when several feedback
                // signals are connected the last one in the list is the one serialized.
                foreach (ConsumedSignal.ConsumedSignalObject feed in connectedFeedback)
                {
                    // Connection ids that do not resolve to a Signal in the installation are
                    // skipped.
                    Signal feedSignal = CurrentInstallation[feed.SignalId] as Signal;
                    if (feedSignal != null)
                    {
                        if (feedSignal.GetCompiledChannel() != null &&
                            feedSignal.Direction == SignalDirections.Input)
                        {
                            FCDimmerFeedbackFunction dimmerFB = new FCDimmerFeedbackFunction();

                            // The provider module supplies both the subnet and, through its
                            // network family, the bus type.
                            Module mod = feedSignal.Provider as Module;

                            FCBusInterface busTypeObject = new FCBusInterface()
                            {
                                Channel = feedSignal.GetCompiledChannel(),
                                SubNet = SerializationSupport.GetNetworkForSerialization(mod)
                            };
                            myProperties.FeedbackSignalDimmer = dimmerFB;
                            myProperties.FeedbackSignalDimmer.BusInterface = busTypeObject;

                            // WiDupline gives WIRELESS, SimpleDupline gives DUPLINESIMPLE, and any
                            // other network family falls back to DUPLINE.
                            if (mod.NetFamily == NetworkFamilies.WiDupline)
                            {
                                myProperties.FeedbackSignalDimmer.BusInterface.BusType = BusTypes.WIRELESS;
                            }
                            else if (mod.NetFamily == NetworkFamilies.SimpleDupline)
                            {
                                myProperties.FeedbackSignalDimmer.BusInterface.BusType = BusTypes.DUPLINESIMPLE;
                            }
                            else
                            {
                                myProperties.FeedbackSignalDimmer.BusInterface.BusType = BusTypes.DUPLINE;
                            }
                        }
                    }
                }
            }

            int countOutputChannels = 0;
            // Each output-direction connection with a compiled channel becomes one
            // FCDimmerChannelOutputFunction, added to the function in the order the connections
            // are listed.
            List<ConsumedSignal.ConsumedSignalObject> connectedOutput = CurrentFunction.Outputs.ConsumedSignals();
            //Outputs can connect to slaves or to modules of a network
            //if connects to a channel of a module -> it's mandatory to fill BusInterface/Channel property
            foreach (ConsumedSignal.ConsumedSignalObject connection in connectedOutput)
            {
                Signal connectedSignal = CurrentInstallation[connection.SignalId] as Signal;
                if (connectedSignal != null)
                {
                    if (connectedSignal.GetCompiledChannel() != null &&
                        connectedSignal.Direction == SignalDirections.Output)
                    {

                        // ArrayIndex follows the work mode: Dim gives 0, DimC1 gives 1, DimC2
                        // gives 2, DimC3 gives 3; for example a DimC2 output gets ArrayIndex 2,
                        // and any other work mode leaves the value the object was created with.
                        FCDimmerChannelOutputFunction myOutput = new FCDimmerChannelOutputFunction();

                        //just in case one day we need it...
                        if (connectedSignal.CurrentWorkMode == SignalModalities.Out_Real_Dimmer_Dupline_Dim)
                        {
                            myOutput.ArrayIndex = 0;
                        }
                        else if (connectedSignal.CurrentWorkMode == SignalModalities.Out_Real_Dimmer_Dupline_DimC1)
                        {
                            myOutput.ArrayIndex = 1;
                        }
                        else if (connectedSignal.CurrentWorkMode == SignalModalities.Out_Real_Dimmer_Dupline_DimC2)
                        {
                            myOutput.ArrayIndex = 2;
                        }
                        else if (connectedSignal.CurrentWorkMode == SignalModalities.Out_Real_Dimmer_Dupline_DimC3)
                        {
                            myOutput.ArrayIndex = 3;
                        }

                        myOutput.Channel = connectedSignal.GetCompiledChannel();

                        // The subnet is resolved from the provider module the same way as for the
                        // feedback bus interface.
                        Module mod = connectedSignal.Provider as Module;
                        myOutput.Subnet = SerializationSupport.GetNetworkForSerialization(mod);

                        countOutputChannels++;
                        myFunction.FCOutputFunctions.Add(myOutput);
                    }
                }
            }

            // Connected and master module are taken only from the first output connection; later
            // connections do not change them.
            if (connectedOutput.Count > 0)
            {
                Signal connectedSignal = CurrentInstallation[connectedOutput[0].SignalId] as Signal;
                if (connectedSignal != null)
                {
                    Module mod = connectedSignal.Provider as Module;

                    ModulesSearchCriteria msc = new ModulesSearchCriteria();
                    msc.PartNumber = "SH2DUG24"; //module current dimmer
                    string network = mod.GetNetworkEnum();
                    msc.AttachToNetwork = network;

                    myProperties.ConnectedModule = mod.UId;

                    // With a compiled DALI ballast address the master is the signal itself,
                    // otherwise the module; for example a ballast-addressed output yields
                    // MasterModule equal to the signal UId while ConnectedModule still holds the
                    // module UId.
                    if (connectedSignal.GetCompiledDaliBallastAddress() != null)
                    {
                        myProperties.MasterModule = connectedSignal.UId;
                    }
                    else
                    {
                        myProperties.MasterModule = mod.UId;
                    }
                }
            }

            // The following helpers fill myProperties and myFunction in turn; the properties
            // object is attached only near the end, so every helper that writes to it has to run
            // before that assignment.
            ManageEnergySaveTimer(myFunction, myProperties);

            ManageInLinkForSequence(myFunction, SequenceUsedBuffer, FunctionConfigurationTagsContent.input_value);

            // Sets the autoscene fields and, when motion detection is connected, the PIR options
            // on the properties.
            ManageAutosceneMotionDetector(myFunction, CurrentFunction.MotionDetection, myProperties);

            // The command input becomes a toggle link, and each scenario item is linked with its
            // own tag, s1 through s6 in order.
            Manage_InputLinkCommandDimmer(myFunction, CurrentFunction.Inputs, FunctionConfigurationTagsContent.toggle);

            Manage_InputLinkCommandDimmer(myFunction, CurrentFunction.Scenario1_20p, FunctionConfigurationTagsContent.s1);

            Manage_InputLinkCommandDimmer(myFunction, CurrentFunction.Scenario2_40p, FunctionConfigurationTagsContent.s2);

            Manage_InputLinkCommandDimmer(myFunction, CurrentFunction.Scenario3_60p, FunctionConfigurationTagsContent.s3);

            Manage_InputLinkCommandDimmer(myFunction, CurrentFunction.Scenario4_80p, FunctionConfigurationTagsContent.s4);

            Manage_InputLinkCommandDimmer(myFunction, CurrentFunction.Scenario5, FunctionConfigurationTagsContent.s5);

            Manage_InputLinkCommandDimmer(myFunction, CurrentFunction.Scenario6, FunctionConfigurationTagsContent.s6);

            // Motion detection, luxmeter, state-set number and clock each use their own helper
            // with a dedicated input tag.
            Manage_Motion_Detector_InputLink(myFunction, CurrentFunction.MotionDetection, FunctionConfigurationTagsContent.motion_detection, false);

            Manage_OverridesInputLink(myFunction, CurrentFunction.Luxmeter, FunctionConfigurationTagsContent.lux_sensor);

            // The state-set number is linked as an external calendar input, with no step and the
            // raw function's part number.
            ManageInputLinkForExternalCalendarForPredefinedStep(myFunction, CurrentFunction.FunctionStateSetNumber, null, CurrentFunction.RawFunction.PartNumber);

            Manage_InputLinkRTS(myFunction, CurrentFunction.RealTimeSignal, FunctionConfigurationTagsContent.rts);

            // May add a stress-light function to Configuration before this dimmer function itself
            // is added.
            ManageInputLinkForInstuderAlarmStressLight(myFunction);

            // Lux intervals are built only when a lux sensor is connected; otherwise the interval
            // list is set to null. The comparator helper reads the list count, so it runs while
            // the list still exists.
            if (CurrentFunction.Luxmeter.ConsumedSignalsCount() > 0)
            {
                Manage_ComparatorLuxSensor(myFunction);
            }
            else
            {
                myFunction.FCLuxIntervals = null;
            }

            Manage_EnableAutomatismInputLink(myFunction, CurrentFunction.AutomationOverride, FunctionConfigurationTagsContent.disable_automation);

            // Flag derived from the part number of the first output connection's provider.
            myProperties.IsDoepke = IsDoepkeDimmer();


            // Properties are attached only after every helper above has written to them.
            myFunction.FCProperties = myProperties;
            // The finished function is added to the shared configuration as the final step.
            Configuration.Add(myFunction);


        }

        /// <summary>
        /// Returns true only when the first output connection resolves to a Signal whose provider
        /// part number matches the fixed value; no connection, an unresolved id or any other part
        /// number give false.
        /// </summary>
        private bool IsDoepkeDimmer()
        {
            List<ConsumedSignal.ConsumedSignalObject> connectedOutput = CurrentFunction.Outputs.ConsumedSignals();
            if (connectedOutput.Count > 0)
            {
                // Only the first connection is checked; further outputs do not affect the result.
                Signal connectedSignal = CurrentInstallation[connectedOutput[0].SignalId] as Signal;
                if (connectedSignal != null)
                {
                    if (connectedSignal.Provider.PartNumber == "G42484134")
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Creates one input link per consumed clock signal, tagged with the given input type, with
        /// output type from the function-state rules and an on_every_change output event.
        /// </summary>
        private void Manage_InputLinkRTS(FCFunction fun, FunctionItemSignal fItemSig, FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            foreach (ConsumedSignal.ConsumedSignalObject conSig in fItemSig.ConsumedSignals())
            {
                Signal signal = this.CurrentInstallation[conSig.SignalId] as Signal;
                // Signals that have related signals, and ids that do not resolve to a Signal,
                // produce no link.
                if (signal != null && signal.RelatedSignals.Count <= 0)
                {
                    FCInputLink inLink = new FCInputLink(signal.UId)
                    {
                        DebugName = signal.GetDebugName(),
                        UId = signal.UId
                    };
                    // Diagnostic state handling runs first, before the remaining link fields are
                    // set.
                    this.ManageInlinkFxStateDiagnostic(inLink, conSig);
                    inLink.PartNumber = signal.Provider.PartNumber;
                    inLink.PartNumberDisplay = signal.Provider.PartNumberDisplay;
                    inLink.Inverted = base.ManageOptionInvertedForCurrentStep(conSig);
                    inLink.OutputType = this.GetOutputTypeForFunctionState(signal);
                    inLink.InputType = new FunctionConfigurationTagsContent?(functionConfigurationTagsContent);
                    inLink.OutputEvent = new FunctionConfigurationTagsContent?(FunctionConfigurationTagsContent.on_every_change);
                    inLink.OutputNumber = base.GetOutputNumberForFunctionStateIfMultigate(conSig);
                    base.GetInhibitionProperty(signal, inLink, signal.Provider.PartNumber);
                    // The link is added together with the provider's active flag and whether the
                    // signal belongs to simple Dupline.
                    fun.Add(inLink, signal.Provider.IsActive, IsSimpleDuplineSignal(signal));
                }
            }
        }
        /// <summary>
        /// Same pattern as the clock links, but without an output type or output event; only the
        /// input type tag differs between callers.
        /// </summary>
        private void Manage_InputLinkCommandDimmer(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            foreach (ConsumedSignal.ConsumedSignalObject conSig in functionItemSignal.ConsumedSignals())
            {
                Signal signal = this.CurrentInstallation[conSig.SignalId] as Signal;
                // Signals with related signals and unresolved ids are skipped, as for the clock
                // links.
                if (signal != null && signal.RelatedSignals.Count <= 0)
                {
                    FCInputLink inLink = new FCInputLink(signal.UId)
                    {
                        DebugName = signal.GetDebugName(),
                        UId = signal.UId,
                    };
                    this.ManageInlinkFxStateDiagnostic(inLink, conSig);
                    inLink.PartNumber = signal.Provider.PartNumber;
                    inLink.PartNumberDisplay = signal.Provider.PartNumberDisplay;
                    inLink.Inverted = base.ManageOptionInvertedForCurrentStep(conSig);
                    inLink.InputType = new FunctionConfigurationTagsContent?(functionConfigurationTagsContent);
                    inLink.OutputNumber = base.GetOutputNumberForFunctionStateIfMultigate(conSig);
                    base.GetInhibitionProperty(signal, inLink, signal.Provider.PartNumber);
                    fun.Add(inLink, signal.Provider.IsActive, IsSimpleDuplineSignal(signal));
                }
            }
        }
        /// <summary>
        /// Copies the autoscene options into the properties: Scenario1 becomes AutosceneOff and
        /// Scenario2 becomes AutosceneOn, both translated by GetAutosceneForDimmer.
        /// </summary>
        private void ManageAutosceneMotionDetector(FCFunction fun, FunctionItemSignalMotionDetectionCompatibility fIMotionDetectionCompatibility, FCPropertyFunction fProp)
        {
            fProp.EnableAutoscene = fIMotionDetectionCompatibility.UseAutoScenarios.CurrentValue;
            fProp.AutosceneOff = this.GetAutosceneForDimmer(fIMotionDetectionCompatibility.Scenario1);
            fProp.AutosceneOn = this.GetAutosceneForDimmer(fIMotionDetectionCompatibility.Scenario2);
            // PIR options are written only when motion detection consumes signals; otherwise
            // FCPirOn is left as it was.
            if (fIMotionDetectionCompatibility.ConsumedSignalsCount() > 0)
            {
                FCPirOnOffOptionsDimmer fcPirOn = new FCPirOnOffOptionsDimmer()
                {
                    PirCanTurnOn = new bool?(fIMotionDetectionCompatibility.AllowPirToSwitchOn.CurrentValue),
                    LuxIntervals = null
                };
                fProp.FCPirOn = fcPirOn;
            }
        }

        /// <summary>
        /// Translates a level into a scene tag: 0 gives turn_off, 20 s1, 40 s2, 60 s3, 80 s4 and
        /// 100 s100; any other value returns an empty string, so 60 yields "s3" while 50 yields "".
        /// </summary>
        private string GetAutosceneForDimmer(OptionRangeValued<int> optionRangeValued)
        {
            string text = string.Empty;
            switch (optionRangeValued.CurrentValue)
            {
                case 0:
                    text = "turn_off";
                    break;
                case 20:
                    text = "s1";
                    break;
                case 40:
                    text = "s2";
                    break;
                case 60:
                    text = "s3";
                    break;
                case 80:
                    text = "s4";
                    break;
                case 100:
                    text = "s100";
                    break;
            }
            return text;
        }

        /// <summary>
        /// Links this dimmer to a stress-light function for each intruder function whose
        /// stress-light feedback consumes this function's status signal.
        /// </summary>
        private void ManageInputLinkForInstuderAlarmStressLight(FCFunction fun)
        {
            // Only functions with the intruder part number whose stress-light feedback item lists
            // SignalStatus are handled; every other consumer is ignored.
            foreach (IFunction function in FunctionSignalUseHelper.GetFunctionThatConsumeSignal(CurrentFunction.SignalStatus))
            {
                if (function.PartNumber == "FN__IntruderSec002")
                {
                    FunctionItemSignal functionItemSignal = function.FunctionItems[FnIntruderSec002.FItems.Feedbacks_StressLight.ToString()] as FunctionItemSignal;
                    bool signalIsConnectedToStressLight = false;
                    foreach (ConsumedSignal.ConsumedSignalObject item in functionItemSignal.ConsumedSignals())
                    {
                        if (item.SignalId == CurrentFunction.SignalStatus.UId)
                        {
                            signalIsConnectedToStressLight = true;
                            break;
                        }
                    }

                    if (signalIsConnectedToStressLight)
                    {
                        int stressLightFunctionUId = -1;
                        FCFunction stressLightFunction = null;
                        // A singleton helper maps the alarm function's UId to a stress-light
                        // function UId; when a mapping exists the function is fetched from
                        // Configuration, so several dimmers linked to the same alarm share one
                        // stress-light function.
                        if (FileSerializationHelper.GetInstance().GetMultipulseIdFromAllarmId(function.UId) != null)
                        {
                            stressLightFunctionUId = (int)FileSerializationHelper.GetInstance().GetMultipulseIdFromAllarmId(function.UId);
                            if (this.Configuration.FCFunctions.ContainsKey(stressLightFunctionUId))
                            {
                                stressLightFunction = Configuration.FCFunctions[stressLightFunctionUId] as FCFunction;
                            }
                        }
                        else
                        {
                            // On first use the stress-light function takes this dimmer's
                            // MultipulseFxUId, and the mapping is recorded so later dimmers for
                            // the same alarm reuse it.
                            stressLightFunctionUId = CurrentFunction.MultipulseFxUId;
                            FileSerializationHelper.GetInstance().AddDicStressLightUidFunctionHelper(function.UId, stressLightFunctionUId);
                            stressLightFunction = new FCFunction(stressLightFunctionUId);
                            FCPropertyFunction fprop = new FCPropertyFunction();

                            // The same feedback item is read again as a two-range item; its
                            // RangeOne value is passed to the oscillator timer helper.
                            FunctionItemSignalWithTwoIntRange functionItemSignalValue = function.FunctionItems[FnIntruderSec002.FItems.Feedbacks_StressLight.ToString()] as FunctionItemSignalWithTwoIntRange;
                            FCOscillationType oscillationTypeFlasing = new FCOscillationType();

                            ManageOScillatorTimersForStressLight(oscillationTypeFlasing, functionItemSignalValue.RangeOne.CurrentValue, functionItemSignalValue.RangeOne.CurrentValue, 0, 7, null);

                            fprop.add(oscillationTypeFlasing);

                            // Interval and property groups the stress-light function does not use
                            // are set to null.
                            stressLightFunction.FCWindIntervals = null;
                            stressLightFunction.FCLuxIntervals = null;

                            stressLightFunction.DisplayName = CurrentFunction.RawFunction.Name;
                            // Debug name is the part number plus the UId, for example UId 42 gives
                            // "FN__StressLightFunction001_42".
                            stressLightFunction.DebugName = "FN__StressLightFunction001" + "_" + stressLightFunctionUId.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            stressLightFunction.ObjectFamily = FunctionConfigurationTagsContent.stress_light_function;
                            stressLightFunction.PartNumber = stressLightFunction.PartNumberDisplay = "FN__StressLightFunction001";

                            fprop.ThresholdList = null;
                            fprop.OscillatorParams = null;
                            fprop.DimmerConnectedModule = null;

                            stressLightFunction.FCProperties = fprop;
                        }

                        // Link from the alarm function into the stress-light function; it is added
                        // only when no existing input link carries the alarm UId, so reuse by
                        // another dimmer does not duplicate it.
                        FCInputLink inLink1 = new FCInputLink(function.UId)
                        {
                            DebugName = "link to Zone: " + ((AbstractElement)function).GetDebugName(),
                            UId = function.UId,
                            PartNumber = function.PartNumber,
                            PartNumberDisplay = function.PartNumberDisplay,
                            OutputEvent = FunctionConfigurationTagsContent.on_every_change
                        };

                        bool foundTheInLink = false;
                        foreach (FCSerializableBase link in stressLightFunction.FCInputLinks)
                        {
                            FCInputLink existingLink = link as FCInputLink;
                            if (existingLink != null)
                            {
                                if (existingLink.UId == function.UId)
                                {
                                    foundTheInLink = true;
                                }
                            }
                        }

                        if (!foundTheInLink)
                        {
                            stressLightFunction.Add(inLink1, function.IsActive);
                        }

                        // Link from the stress-light function into this dimmer with a stress_light
                        // input and an on_level event; unlike the links above, it is added to this
                        // dimmer on every pass.
                        FCInputLink InLinkEnableFunction = new FCInputLink(stressLightFunctionUId);
                        new FCInputLink(stressLightFunctionUId);
                        string debug = string.Format("Multiout: {0} - NewId: {1}", ((AbstractElement)function).GetDebugName(), stressLightFunctionUId.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        InLinkEnableFunction.DebugName = debug;
                        InLinkEnableFunction.UId = stressLightFunctionUId;
                        InLinkEnableFunction.PartNumberDisplay = InLinkEnableFunction.PartNumber = "FN__StressLightFunction001";
                        InLinkEnableFunction.InputType = FunctionConfigurationTagsContent.stress_light;
                        InLinkEnableFunction.OutputEvent = FunctionConfigurationTagsContent.on_level;

                        fun.Add(InLinkEnableFunction, function.IsActive);

                        // For each main intruder function consuming the alarm's status signal, an
                        // enable link is added to the stress-light function.
                        FnIntruderSec002 outStressLight = function.GetAsPredefinedFunction() as FnIntruderSec002;
                        if (outStressLight != null)
                        {
                            foreach (IFunction item in FunctionSignalUseHelper.GetFunctionThatConsumeSignal(outStressLight.SignalStatus))
                            {
                                if (item.PartNumber == "FN__IntruderMain001")
                                {

                                    FCInputLink InLinkEnableAlarm = new FCInputLink(item.UId)
                                    {
                                        DebugName = item.PartNumber + "__" + item.UId.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                        UId = item.UId,
                                        PartNumberDisplay = "FN__IntruderMain001",
                                        PartNumber = "FN__IntruderMain001",
                                        InputType = FunctionConfigurationTagsContent.enable,
                                        OutputEvent = FunctionConfigurationTagsContent.on_level
                                    };

                                    // An existing link counts as a duplicate only when UId,
                                    // on_level event and enable input type all match; unset values
                                    // compare as the enum default through GetValueOrDefault.
                                    bool foundTheInLinkEnableAlarm = false;
                                    foreach (FCSerializableBase link in stressLightFunction.FCInputLinks)
                                    {
                                        FCInputLink existingLink = link as FCInputLink;
                                        if (existingLink != null)
                                        {
                                            if (existingLink.UId == item.UId)
                                            {
                                                if (existingLink.OutputEvent.GetValueOrDefault() == FunctionConfigurationTagsContent.on_level)
                                                {
                                                    if (existingLink.InputType.GetValueOrDefault() == FunctionConfigurationTagsContent.enable)
                                                    {
                                                        foundTheInLinkEnableAlarm = true;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (!foundTheInLinkEnableAlarm)
                                    {
                                        stressLightFunction.Add(InLinkEnableAlarm, item.IsEnabled);
                                    }
                                }
                            }
                        }
                        // Added on both the new and the reuse path, after all links have been
                        // attached.
                        Configuration.Add(stressLightFunction);
                    }
                }
            }

        }

        /// <summary>
        /// The energy-save delay is copied from the first range of the EnergySave option into a
        /// dimmer timer on the properties.
        /// </summary>
        private void ManageEnergySaveTimer(FCFunction fun, FCPropertyFunction fprop)
        {
            FCDimmerTimer FCEnergySaveTimer = new FCDimmerTimer()
            {
                EnergySaveDelay = CurrentFunction.EnergySave.RangeOne.CurrentValue
            };
            fprop.EnergySaveTimer = FCEnergySaveTimer;
        }

        /// <summary>
        /// Appends three lux intervals; each takes ArrayIndex and IntervalId from the list count at
        /// the moment it is created, so starting from an empty list they get 0, 1 and 2.
        /// </summary>
        private void Manage_ComparatorLuxSensor(FCFunction fun)
        {
            // The first interval is the default activity and has no comparator or threshold.
            FCLuxInterval comparator1 = new FCLuxInterval()
            {
                IsDefaultActivity = true,
                ArrayIndex = fun.FCLuxIntervals.Count,
                IntervalId = fun.FCLuxIntervals.Count,
                SystemName = IntervalSystemNames.first_entry_stuck.ToString()
            };
            fun.Add(comparator1);

            // The second interval compares lower than the luxmeter's RangeOne value with begin and
            // through values 1, no hysteresis and forced events.
            FCLuxInterval comparator2 = new FCLuxInterval()
            {
                ComparatorType = FunctionConfigurationTagsContent.lower_than,
                Threshold = CurrentFunction.Luxmeter.RangeOne.CurrentValue,
                SystemName = IntervalSystemNames.second_entry_stuck_entry_night.ToString(),
                ArrayIndex = fun.FCLuxIntervals.Count,
                IntervalId = fun.FCLuxIntervals.Count,
                HysteresisPercentage = 0,
                ForceEvents = true,
                BeginValue = 1,
                ThroughValue = 1,

            };
            fun.Add(comparator2);

            // The third interval compares higher than RangeTwo with begin and through values 0;
            // for example with RangeOne 100 and RangeTwo 300, readings below 100 fall in the
            // interval set to 1 and readings above 300 in the interval set to 0.
            FCLuxInterval comparator3 = new FCLuxInterval()
            {
                ComparatorType = FunctionConfigurationTagsContent.higher_than,
                Threshold = CurrentFunction.Luxmeter.RangeTwo.CurrentValue,
                HysteresisPercentage = 0,
                BeginValue = 0,
                ArrayIndex = fun.FCLuxIntervals.Count,
                IntervalId = fun.FCLuxIntervals.Count,
                ForceEvents = true,
                SystemName = IntervalSystemNames.third_entry_stuck_entry_day.ToString(),
                ThroughValue = 0
            };
            fun.Add(comparator3);

        }
    }
}
