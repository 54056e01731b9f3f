/*
 * Builds the configuration entry for a window-control predefined function. The constructor
 * registers the input signal groups, the feedback outputs and, when the scheduler has activities,
 * the calendar, then calls Manage_Me. Manage_Me assembles one FCFunction from several parts:
 * common properties, diagnostic additional outputs, and motor timing and feedback read from the
 * first consumed signal of the controlled output. It then adds input links through the private
 * link builders and temperature and wind threshold intervals through the two comparator helpers,
 * and appends the finished entry to Configuration. The sequence buffer given to the constructor is
 * stored before Manage_Me runs, because Manage_Me passes it to the sequence link step.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml;
using FENTATIA.IO;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Common;
using FENTATIA.Model.Serializations.Common;
using FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Serializations.FunctionConfiguration;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    /// <summary>
    /// Serializer for one FnWindowControl001 instance; the constructor drives the whole
    /// serialization, ending in Manage_Me, so creating the object is what emits its entry.
    /// </summary>
    internal class FCWindow001 : FCPredefinedBaseFunction<FnWindowControl001>
    {
        #region Properties

        /// <summary>
        /// Buffer received from the caller and read only in Manage_Me, which passes it to
        /// ManageInLinkForSequence.
        /// </summary>
        private FCSequenceUsed SequenceUsedBuffer { get; set; }

        #endregion

        #region Constructors

        public FCWindow001(FnWindowControl001 fnLight, FCConfiguration config, AutomaticGeneratedFunctionBuffer autoBuffer, FCSequenceUsed _sequenceUsedBuffer) : base(fnLight, config, autoBuffer)
        {
            // Must stay before the Manage_Me call below, since Manage_Me reads SequenceUsedBuffer;
            // the property is set nowhere else, so moving this later would hand null to the
            // sequence step.
            SequenceUsedBuffer = _sequenceUsedBuffer;
            // Each of the ten input groups is registered the same way, with false and low
            // priority; an input group added to the function would need a call here as well as a
            // link in Manage_Me.
            Manage_InputSignals(CurrentFunction.OpenSignal, false, SchedulerPriority.LOW_PRIORITY);
            Manage_InputSignals(CurrentFunction.CloseSignal, false, SchedulerPriority.LOW_PRIORITY);
            Manage_InputSignals(CurrentFunction.SignalsControl, false, SchedulerPriority.LOW_PRIORITY);
            Manage_InputSignals(CurrentFunction.WindSpeed, false, SchedulerPriority.LOW_PRIORITY);
            Manage_InputSignals(CurrentFunction.RainSignal, false, SchedulerPriority.LOW_PRIORITY);
            Manage_InputSignals(CurrentFunction.Temperature, false, SchedulerPriority.LOW_PRIORITY);
            Manage_InputSignals(CurrentFunction.Emergency, false, SchedulerPriority.LOW_PRIORITY);
            Manage_InputSignals(CurrentFunction.StopAutomation, false, SchedulerPriority.LOW_PRIORITY);
            Manage_InputSignals(CurrentFunction.OverrideOn, false, SchedulerPriority.LOW_PRIORITY);
            Manage_InputSignals(CurrentFunction.OverrideOff, false, SchedulerPriority.LOW_PRIORITY);
            // Feedbacks is the only group registered through the output path.
            Manage_OutputsSignals(CurrentFunction.Feedbacks);

            //Scheduler Events
            if (CurrentFunction.Scheduler.Activities.Count > 0)
            {
                // The calendar is registered only when the scheduler holds at least one activity,
                // with null as the second argument; Manage_Me makes the same count check before
                // adding the calendar input link, so registration and link stay in step.
                Manage_CalendarLowPriority(CurrentFunction.Scheduler, null, CurrentFunction.RawFunction.PartNumber);
            }

            // Called last so that the stored buffer and the registered inputs are already in place
            // when the function entry is built.
            Manage_Me();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Override that copies a calendar option onto its serialized activity. A value of -1 in
        /// Raise or Fall means no value and leaves BeginValue or EndValue untouched; for example
        /// Raise 40 and Fall -1 give BeginValue 40 and keep the existing EndValue.
        /// </summary>
        protected override void OnManageCalendarActivity(Options.OptionCalendarActivityV2 optionActivity, FCCalendarActivity serializedActivity)
        {
            if (optionActivity.Raise.CurrentValue != -1)
            {
                // Convert.ToInt32 narrows the option value to the integer field used by the
                // serialized activity.
                serializedActivity.BeginValue = Convert.ToInt32(optionActivity.Raise.CurrentValue);
            }

            if (optionActivity.Fall.CurrentValue != -1)
            {
                serializedActivity.EndValue = Convert.ToInt32(optionActivity.Fall.CurrentValue);
            }

            // Steady maps to ThroughDisable as 0 for zero and 1 for any positive value; a negative
            // Steady, such as -1, leaves ThroughDisable as it was.
            if (optionActivity.Steady.CurrentValue == 0)
            {
                serializedActivity.ThroughDisable = 0;
            }
            else if (optionActivity.Steady.CurrentValue > 0)
            {
                serializedActivity.ThroughDisable = 1;
            }
        }

        #endregion

        #region Protected members

        /// <summary>
        /// Builds the FCFunction in a fixed order: identity and header, diagnostic outputs, safe
        /// position and tilt/full flags, automation-disable delay, connected modules, motor timing
        /// and feedback, sequence links, input links, then intervals. The entry is added to
        /// Configuration only at the end.
        /// </summary>
        protected override void Manage_Me()
        {
            // ProvidedSignals must have an output entry holding at least one signal, because the
            // relationship is read from element [0] of that list; the part number strings are
            // fixed for this function type.
            FCFunction xmlFunction = new FCFunction(CurrentFunction.RawFunction.UId)
            {
                LocationId = CurrentFunction.RawFunction.CurrentLocation.UId.ToString(CultureInfo.InvariantCulture),
                FCProperties = new FCPropertyFunction
                {
                    FwRev4 = CheckIfFxRevOfMotorIs4(CurrentFunction.ControlledOutput)
                },
                DisplayName = CurrentFunction.RawFunction.Name,
                Relationship = FileSerializationHelper.GetRelationship(CurrentFunction.RawFunction.ProvidedSignals[SignalDirections.Output][0]),
                SystemName = string.Empty,
                DebugName = CurrentFunction.RawFunction.GetDebugName(),
                ObjectFamily = FunctionConfigurationTagsContent.window_function,
                PartNumber = "FN__WindowControl001",
                PartNumberDisplay = "FN__WindowControl001"
            };

            //Additional output
            var resultDiag = CurrentFunction.RawFunction.ProvidedSignals
                    .SelectMany(key => key.Value)
                    .Where(k => k.Direction == SignalDirections.Diagnostic && k.Visibility != Visibilities.HiddenToTheUser);

            // Only diagnostic signals not hidden from the user reach this loop; each builds an
            // FCAdditionalOutput with its id, XML-encoded name and an output type derived from the
            // function state.
            foreach (var signal in resultDiag)
            {
                FCAdditionalOutput fCAdditionalOutput = new FCAdditionalOutput
                {
                    UniqueId = signal.UId.ToString(),
                    DebugName = signal.Name.XmlEncode(),
                    OutputType = GetOutputTypeForFunctionState(signal as FENTATIA.Model.Core.Signal).ToString()
                };

                // Only the six work modes listed below attach the output, each with its
                // relationship and an empty system name; a diagnostic signal in any other mode
                // builds an output that is not added to xmlFunction.
                switch (signal.CurrentWorkMode)
                {
                    case SignalModalities.Status_Fx_Predefined_Digital_AutomationDisable:
                        fCAdditionalOutput.Relationship = FileSerializationHelper.GetRelationship(signal);
                        fCAdditionalOutput.SystemName = string.Empty;
                        xmlFunction.Add(fCAdditionalOutput);
                        break;

                    case SignalModalities.Status_Fx_Predefined_Digital_Override_Open:
                        fCAdditionalOutput.Relationship = FileSerializationHelper.GetRelationship(signal);
                        fCAdditionalOutput.SystemName = string.Empty;
                        xmlFunction.Add(fCAdditionalOutput);
                        break;
                    case SignalModalities.Status_Fx_Predefined_Digital_Override_Close:
                        fCAdditionalOutput.Relationship = FileSerializationHelper.GetRelationship(signal);
                        fCAdditionalOutput.SystemName = string.Empty;
                        xmlFunction.Add(fCAdditionalOutput);
                        break;
                    case SignalModalities.Status_Fx_Predefined_Analogue_Movement:
                        fCAdditionalOutput.Relationship = FileSerializationHelper.GetRelationship(signal);
                        fCAdditionalOutput.SystemName = string.Empty;
                        xmlFunction.Add(fCAdditionalOutput);
                        break;
                    case SignalModalities.Status_Fx_Predefined_Digital_OnUp:
                        fCAdditionalOutput.Relationship = FileSerializationHelper.GetRelationship(signal);
                        fCAdditionalOutput.SystemName = string.Empty;
                        xmlFunction.Add(fCAdditionalOutput);
                        break;
                    case SignalModalities.Status_Fx_Predefined_Digital_OnDown:
                        fCAdditionalOutput.Relationship = FileSerializationHelper.GetRelationship(signal);
                        fCAdditionalOutput.SystemName = string.Empty;
                        xmlFunction.Add(fCAdditionalOutput);
                        break;
                }
            }

            //Common properties
            if (!CurrentFunction.ControlledOutput.IsSafeConditionSetToUP.CurrentValue)
            {
                // IsSafeConditionSetToUP false gives move_down and true gives move_up, so
                // SafePosition is written in both cases.
                xmlFunction.FCProperties.SafePosition = FunctionConfigurationTagsContent.move_down;
            }
            else
            {
                xmlFunction.FCProperties.SafePosition = FunctionConfigurationTagsContent.move_up;
            }

            // Tilt is only ever switched on here; when the option is off, EnableTiltCommand keeps
            // whatever value FCPropertyFunction starts with.
            if (CurrentFunction.ControlledOutput.IsTiltEnable.CurrentValue)
            {
                xmlFunction.FCProperties.EnableTiltCommand = true;
            }
            // EnableFullDown is assigned only when the flag is true, so any value written is true;
            // the same flag later decides whether reset or full links are added for the open and
            // close signals.
            if (CurrentFunction.ControlledOutput.IsFullUpDownEnabled.CurrentValue)
            {
                xmlFunction.FCProperties.EnableFullDown = CurrentFunction.ControlledOutput.IsFullUpDownEnabled.CurrentValue;
            }

            //Automation Disable                      
            if (CurrentFunction.StopAutomation.ConsumedSignalsCount() > 0 &&
                CurrentFunction.StopAutomation.RangeOne.CurrentValue != 0)
            {
                // Reached only when StopAutomation has a consumed signal and a non-zero RangeOne.
                // The delay is RangeOne times 60, so RangeOne 15 gives AutomationInputs 900; with
                // no signal or a zero range, AutoresetDelays is not set.
                FCAutoresetDelayFunction rt1 = new FCAutoresetDelayFunction();
                rt1.AutomationInputs = CurrentFunction.StopAutomation.RangeOne.CurrentValue * 60;
                xmlFunction.AutoresetDelays = rt1;
            }

            //Dimming Protocol
            foreach (ConsumedSignalsLinker.ConsumedSignal.ConsumedSignalObject uid in CurrentFunction.ControlledOutput.ConsumedSignals())
            {
                // Each consumed signal of the controlled output that resolves to a Signal with an
                // active Module provider adds that module's id. Nothing removes repeats, so two
                // signals on one module list it twice; inactive providers and providers that are
                // not a Module are skipped.
                if (CurrentInstallation[uid.SignalId] is Signal signal)
                {
                    Module provider = signal.Provider as Module;
                    if (provider != null && provider.IsActive == true)
                    {
                        FCDimmerConnectedModule m = new FCDimmerConnectedModule();
                        m.ConnectedModule = provider.UId;
                        xmlFunction.FCProperties.DimmerConnectedModule.Add(m);
                    }
                }
            }

            //motor time  movement for actuator
            //Control only first consumer signal for get module type
            var signalObjectList = CurrentFunction.ControlledOutput.ConsumedSignals();
            // Motor timing and feedback come only from the first consumed signal; with no consumed
            // signal this whole block is skipped and none of these properties are set.
            if (signalObjectList.Count > 0)
            {
                // The first signal id must resolve to a Signal whose provider is a Module for
                // anything below to run.
                if (CurrentInstallation[signalObjectList[0].SignalId] is Signal signal)
                {
                    Module module = signal.Provider as Module;
                    if (module != null)
                    {
                        // The three listed part numbers are checked first and, among them,
                        // revision 4 or higher is separated from older ones. Each of the three
                        // branches reads the up running time, writes a tilt time of 0 and, for a
                        // motor module option, sets group and motor number by ordinal.
                        if (module.PartNumber == "SH2RODC224"
                            || module.PartNumber == "SH2ROAC224" ||
                            module.PartNumber == "SHDRODC230")
                        {
                            if (module.Revision.Current >= 4)
                            {
                                // SingleOrDefault throws if more than one option of the current
                                // work mode has the Signal_RunningTimeUp family; its value becomes
                                // MotorMovemetSecs and the tilt time is fixed at 0.
                                var motorTime = signal.OptionsForCurrentWorkMode.SingleOrDefault(
                                        o => o.OptionFamily == OptionFamilies.Signal_RunningTimeUp) as
                                    Options.OptionSingleValued<double>;

                                xmlFunction.FCProperties.MotorMovemetSecs = motorTime.CurrentValue;
                                xmlFunction.FCProperties.MotorTiltSecs = 0;

                                // Group, offset and motor number are written only when the
                                // module's running-time property is an OptionMotorModule.
                                var rt = module.Properties[OptionFamilies.Module_Motor_Running_Time];

                                if (rt is Options.OptionMotorModule)
                                {
                                    // Ordinal 1 maps to motor 1 and ordinal 4 to motor 2, both
                                    // with RamPercentageOffset 6; any other ordinal, such as 2,
                                    // leaves group, offset and motor unset.
                                    if (signal.OrdinalCounter == 1)
                                    {
                                        xmlFunction.FCProperties.Group = signal.GetGroupAsNullable();
                                        xmlFunction.FCProperties.RamPercentageOffset = 6;
                                        xmlFunction.FCProperties.Motor = 1;
                                    }
                                    else if (signal.OrdinalCounter == 4)
                                    {
                                        xmlFunction.FCProperties.Group = signal.GetGroupAsNullable();
                                        xmlFunction.FCProperties.RamPercentageOffset = 6;
                                        xmlFunction.FCProperties.Motor = 2;
                                    }
                                }
                            }
                            else
                            {
                                // Listed part numbers with a revision below 4, for example
                                // revision 3, take this branch.
                                var motorTime = signal.OptionsForCurrentWorkMode.SingleOrDefault(
                                        o => o.OptionFamily == OptionFamilies.Signal_RunningTimeUp) as
                                    Options.OptionSingleValued<double>;

                                xmlFunction.FCProperties.MotorMovemetSecs = motorTime.CurrentValue;
                                xmlFunction.FCProperties.MotorTiltSecs = 0;

                                var rt = module.Properties[OptionFamilies.Module_Motor_Running_Time];
                                if (rt is Options.OptionMotorModule)
                                {
                                    if (signal.OrdinalCounter == 1)
                                    {
                                        xmlFunction.FCProperties.Group = signal.GetGroupAsNullable();
                                        xmlFunction.FCProperties.RamPercentageOffset = 6;
                                        xmlFunction.FCProperties.Motor = 1;
                                    }
                                    else if (signal.OrdinalCounter == 4)
                                    {
                                        xmlFunction.FCProperties.Group = signal.GetGroupAsNullable();
                                        xmlFunction.FCProperties.RamPercentageOffset = 6;
                                        xmlFunction.FCProperties.Motor = 2;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Modules whose part number is not in the list take this branch and
                            // still read the up running time from the signal.
                            var motorTime = signal.OptionsForCurrentWorkMode.SingleOrDefault(
                                        o => o.OptionFamily == OptionFamilies.Signal_RunningTimeUp) as
                                    Options.OptionSingleValued<double>;

                            xmlFunction.FCProperties.MotorMovemetSecs = motorTime.CurrentValue;
                            xmlFunction.FCProperties.MotorTiltSecs = 0;

                            var rt = module.Properties[OptionFamilies.Module_Motor_Running_Time];
                            if (rt is Options.OptionMotorModule)
                            {
                                if (signal.OrdinalCounter == 1)
                                {
                                    xmlFunction.FCProperties.Group = signal.GetGroupAsNullable();
                                    xmlFunction.FCProperties.RamPercentageOffset = 6;
                                    xmlFunction.FCProperties.Motor = 1;
                                }
                                else if (signal.OrdinalCounter == 4)
                                {
                                    xmlFunction.FCProperties.Group = signal.GetGroupAsNullable();
                                    xmlFunction.FCProperties.RamPercentageOffset = 6;
                                    xmlFunction.FCProperties.Motor = 2;
                                }
                            }
                        }

                        //Feedback signals
                        foreach (ISignal rs in signal.RelatedSignals)
                        {
                            // A related signal counts as motor feedback only if it has a compiled
                            // channel, is an input and works in In_Real_Feedback mode. Each match
                            // replaces FeedbackSignalDimmer, so with several matches the last one
                            // in RelatedSignals is kept.
                            if (rs.GetCompiledChannel().HasValue && rs.Direction == SignalDirections.Input &&
                                rs.CurrentWorkMode == SignalModalities.In_Real_Feedback)
                            {
                                FCDimmerFeedbackFunction feedbackMotor = new FCDimmerFeedbackFunction();
                                // The bus interface combines the related signal's channel with the
                                // provider module's network and address; BusType is set again just
                                // below by network family.
                                FCBusInterface busInterface = new FCBusInterface
                                {
                                    Channel = rs.GetCompiledChannel().Value,
                                    SubNet = SerializationSupport.GetNetworkForSerialization(module),
                                    BusType = "DUPLINE",
                                    ModuleAddress = module.AddressAsByte()
                                };

                                xmlFunction.FCProperties.FeedbackSignalDimmer = feedbackMotor;
                                xmlFunction.FCProperties.FeedbackSignalDimmer.BusInterface = busInterface;

                                // WiDupline modules are written as WIRELESS and all other network
                                // families as DUPLINE, replacing the value from the initializer.
                                if (module.NetFamily == NetworkFamilies.WiDupline)
                                {
                                    xmlFunction.FCProperties.FeedbackSignalDimmer.BusInterface.BusType = "WIRELESS";
                                }
                                else
                                {
                                    xmlFunction.FCProperties.FeedbackSignalDimmer.BusInterface.BusType = "DUPLINE";
                                }
                            }
                        }//signal.RelatedSignals
                    }//module != null
                }//signal != null
            }//CurrentFunction.ControlledOutput.ConsumedSignals().Count > 0)

            // Sequence links use the buffer stored by the constructor.
            ManageInLinkForSequence(xmlFunction, SequenceUsedBuffer);

            //Inputs signals
            Manage_MoveInputLink(xmlFunction, CurrentFunction.OpenSignal, FunctionConfigurationTagsContent.move_up);
            // Opening signals become move_up links and closing signals move_down links, with two
            // links per signal as built in Manage_MoveInputLink.
            Manage_MoveInputLink(xmlFunction, CurrentFunction.CloseSignal, FunctionConfigurationTagsContent.move_down);
            // Control signals use the same part number string as the function header.
            Manage_SignalControlInputLink(xmlFunction, CurrentFunction.SignalsControl, "FN__WindowControl001");
            // With full up/down enabled, each open and close signal gets one more link:
            // reset_up/reset_down when reset is enabled, otherwise full_up/full_down. For example,
            // an open signal with no related signals then has three links, two move links and one
            // reset or full link.
            if (CurrentFunction.ControlledOutput.IsFullUpDownEnabled.CurrentValue)
            {
                if (CurrentFunction.ControlledOutput.IsFullUpDownResetEnabled.CurrentValue)
                {
                    Manage_ResetInputLink(xmlFunction, CurrentFunction.OpenSignal, FunctionConfigurationTagsContent.reset_up);
                    Manage_ResetInputLink(xmlFunction, CurrentFunction.CloseSignal, FunctionConfigurationTagsContent.reset_down);
                }
                else
                {
                    Manage_ResetInputLink(xmlFunction, CurrentFunction.OpenSignal, FunctionConfigurationTagsContent.full_up);
                    Manage_ResetInputLink(xmlFunction, CurrentFunction.CloseSignal, FunctionConfigurationTagsContent.full_down);
                }
            }

            if (CurrentFunction.Emergency.ConsumedSignalsCount() > 0)
            {
                // The controlled output motor is handled for emergency only when an emergency
                // signal is consumed; the emergency input link below is attempted in any case and
                // adds nothing when no signal is consumed.
                ManageOutputMotorForRollerblindAndWindowFunction(xmlFunction, CurrentFunction.ControlledOutput);
            }
            // Wind, rain, temperature and emergency all go through the generic link builder; only
            // rain gets extra options, and emergency links end without an output event.
            Manage_InputLink(xmlFunction, CurrentFunction.WindSpeed, FunctionConfigurationTagsContent.wind_sensor);
            Manage_InputLink(xmlFunction, CurrentFunction.RainSignal, FunctionConfigurationTagsContent.rain_sensor);
            Manage_InputLink(xmlFunction, CurrentFunction.Temperature, FunctionConfigurationTagsContent.temp_sensor);
            Manage_InputLink(xmlFunction, CurrentFunction.Emergency, FunctionConfigurationTagsContent.emergency);
            // External calendar links combine the set-percentage event link with the scheduler and
            // the part number.
            ManageInputLinkForExternalCalendarForPredefinedStep(xmlFunction, CurrentFunction.FunctionSetPercentageEventLink, CurrentFunction.Scheduler, CurrentFunction.RawFunction.PartNumber);
            Manage_EnableAutomatismInputLink(xmlFunction, CurrentFunction.StopAutomation, FunctionConfigurationTagsContent.disable_automation);
            Manage_OverridesInputLink(xmlFunction, CurrentFunction.OverrideOn, FunctionConfigurationTagsContent.override_high);
            Manage_OverridesInputLink(xmlFunction, CurrentFunction.OverrideOff, FunctionConfigurationTagsContent.override_low);
            if (CurrentFunction.Scheduler.Activities.Count > 0)
            {
                // Added only with at least one scheduler activity, matching the calendar
                // registration in the constructor.
                Manage_InputLinkForCalendar(xmlFunction, CurrentFunction.Scheduler, FunctionConfigurationTagsContent.calendar);
            }
            // Lux intervals are always cleared for this function type; temperature and wind
            // intervals are filled only when their sensor groups have consumed signals, and set to
            // null otherwise.
            xmlFunction.FCLuxIntervals = null;
            if (CurrentFunction.Temperature.ConsumedSignalsCount() > 0)
            {
                ManageTemperatureComparator(xmlFunction);
            }
            else
            {
                xmlFunction.FCTempIntervals = null;
            }

            if (CurrentFunction.WindSpeed.ConsumedSignalsCount() > 0)
            {
                ManageWindComparator(xmlFunction);
            }
            else
            {
                xmlFunction.FCWindIntervals = null;
            }

            // Only the completed entry is added; nothing reaches Configuration before this point.
            Configuration.Add(xmlFunction);
        }

        /// <summary>
        /// Appends four temperature intervals in a fixed order: a default one, a lower_than on the
        /// low threshold with the low action, a higher_than on the high threshold with the high
        /// action, and a higher_than on the low threshold without an action. Each one takes the
        /// current interval count as both its id and its index.
        /// </summary>
        private void ManageTemperatureComparator(FCFunction fun)
        {
            // If FCTempIntervals is empty on entry and each Add appends one item, the ids run 0,
            // 1, 2, 3. Reading Count before each Add is what keeps them consecutive, so each Add
            // must stay after its interval is built.
            FCTempInterval defaultTemperatureInterval = new FCTempInterval
            {
                IsDefaultActivity = true,
                ArrayIndex = fun.FCTempIntervals.Count,
                IntervalId = fun.FCTempIntervals.Count,
                SystemName = IntervalSystemNames.null_.ToString()
            };

            fun.Add(defaultTemperatureInterval);

            FCTempInterval temperatureInterval1 = new FCTempInterval
            {
                BeginValue = CurrentFunction.Temperature.LowTemperatureAction.CurrentValue,
                ComparatorType = FunctionConfigurationTagsContent.lower_than,
                Threshold = CurrentFunction.Temperature.LowTemperatureThreshold.CurrentValue,
                HysteresisPercentage = 0,
                ForceEvents = true,
                SystemName = IntervalSystemNames.LowTemperatureInterval_0.ToString(),
                IntervalId = fun.FCTempIntervals.Count,
                ArrayIndex = fun.FCTempIntervals.Count
            };

            // A delay of zero or less leaves OnDelay and OffDelay unset; a positive delay, for
            // example 10, sets both to 10. The same rule applies to the other two intervals that
            // follow.
            if (CurrentFunction.Temperature.Delay.CurrentValue > 0)
            {
                temperatureInterval1.OnDelay = CurrentFunction.Temperature.Delay.CurrentValue;
                temperatureInterval1.OffDelay = CurrentFunction.Temperature.Delay.CurrentValue;
            }

            fun.Add(temperatureInterval1);

            FCTempInterval temperatureInterval2 = new FCTempInterval
            {
                BeginValue = CurrentFunction.Temperature.HighTemperatureAction.CurrentValue,
                ComparatorType = FunctionConfigurationTagsContent.higher_than,
                Threshold = CurrentFunction.Temperature.HighTemperatureThreshold.CurrentValue,
                HysteresisPercentage = 0,
                ForceEvents = true,
                SystemName = IntervalSystemNames.HighTemperatureInterval_0.ToString(),
                IntervalId = fun.FCTempIntervals.Count,
                ArrayIndex = fun.FCTempIntervals.Count
            };

            if (CurrentFunction.Temperature.Delay.CurrentValue > 0)
            {
                temperatureInterval2.OnDelay = CurrentFunction.Temperature.Delay.CurrentValue;
                temperatureInterval2.OffDelay = CurrentFunction.Temperature.Delay.CurrentValue;
            }

            fun.Add(temperatureInterval2);

            // This last interval reuses the low threshold with higher_than and sets neither
            // BeginValue nor ForceEvents, unlike the two action intervals.
            FCTempInterval defaultTemperatureInterval2 = new FCTempInterval
            {
                Threshold = CurrentFunction.Temperature.LowTemperatureThreshold.CurrentValue,
                ComparatorType = FunctionConfigurationTagsContent.higher_than,
                HysteresisPercentage = 0,
                SystemName = IntervalSystemNames.null_.ToString(),
                IntervalId = fun.FCTempIntervals.Count,
                ArrayIndex = fun.FCTempIntervals.Count
            };
            if (CurrentFunction.Temperature.Delay.CurrentValue > 0)
            {
                defaultTemperatureInterval2.OnDelay = CurrentFunction.Temperature.Delay.CurrentValue;
                defaultTemperatureInterval2.OffDelay = CurrentFunction.Temperature.Delay.CurrentValue;
            }

            fun.Add(defaultTemperatureInterval2);
        }

        /// <summary>
        /// Appends four wind intervals: a default one, a lower_than on the low speed threshold with
        /// the low-speed-off event, a higher_than on the high threshold with ThroughValue 1, and a
        /// higher_than on the low threshold with the low-speed-on event. Ids and indexes come from
        /// the interval count, as in the temperature comparator.
        /// </summary>
        private void ManageWindComparator(FCFunction fun)
        {
            FCWindInterval defaultWindInterval = new FCWindInterval
            {
                IsDefaultActivity = true,
                ArrayIndex = fun.FCWindIntervals.Count,
                IntervalId = fun.FCWindIntervals.Count,
                SystemName = IntervalSystemNames.null_.ToString()
            };

            fun.Add(defaultWindInterval);

            FCWindInterval windInterval1 = new FCWindInterval
            {
                BeginValue = CurrentFunction.WindSpeed.EventLowSpeedOff.CurrentValue,
                ComparatorType = FunctionConfigurationTagsContent.lower_than,
                Threshold = CurrentFunction.WindSpeed.LowSpeedLevelThreshold.CurrentValue,
                HysteresisPercentage = 0,
                ForceEvents = true,
                SystemName = IntervalSystemNames.WindInterval_0.ToString(),
                IntervalId = fun.FCWindIntervals.Count,
                ArrayIndex = fun.FCWindIntervals.Count
            };

            // A positive LowSpeedDelay, for example 5, sets both delays to 5; zero or a negative
            // value leaves them unset.
            if (CurrentFunction.WindSpeed.LowSpeedDelay.CurrentValue > 0)
            {
                windInterval1.OnDelay = CurrentFunction.WindSpeed.LowSpeedDelay.CurrentValue;
                windInterval1.OffDelay = CurrentFunction.WindSpeed.LowSpeedDelay.CurrentValue;
            }

            fun.Add(windInterval1);

            // OnDelay always comes from HighSpeedDelay, even when zero, while OffDelay comes from
            // LowSpeedDelay only when that is positive; for example, HighSpeedDelay 3 and
            // LowSpeedDelay 0 give OnDelay 3 and no OffDelay.
            FCWindInterval windInterval2 = new FCWindInterval
            {
                ThroughValue = 1,
                ComparatorType = FunctionConfigurationTagsContent.higher_than,
                Threshold = CurrentFunction.WindSpeed.HighSpeedLevelThreshold.CurrentValue,
                OnDelay = CurrentFunction.WindSpeed.HighSpeedDelay.CurrentValue,
                HysteresisPercentage = 0,
                SystemName = IntervalSystemNames.WindInterval_2.ToString(),
                IntervalId = fun.FCWindIntervals.Count,
                ArrayIndex = fun.FCWindIntervals.Count
            };

            if (CurrentFunction.WindSpeed.LowSpeedDelay.CurrentValue > 0)
            {
                windInterval2.OffDelay = CurrentFunction.WindSpeed.LowSpeedDelay.CurrentValue;
            }

            fun.Add(windInterval2);

            // Uses the same low threshold as the lower_than interval above, covering the other
            // side of that level.
            FCWindInterval windInterval3 = new FCWindInterval
            {
                BeginValue = CurrentFunction.WindSpeed.EventLowSpeedOn.CurrentValue,
                Threshold = CurrentFunction.WindSpeed.LowSpeedLevelThreshold.CurrentValue,
                ComparatorType = FunctionConfigurationTagsContent.higher_than,
                HysteresisPercentage = 0,
                ForceEvents = true,
                SystemName = IntervalSystemNames.null_.ToString(),
                IntervalId = fun.FCWindIntervals.Count,
                ArrayIndex = fun.FCWindIntervals.Count
            };

            if (CurrentFunction.WindSpeed.LowSpeedDelay.CurrentValue > 0)
            {
                windInterval3.OnDelay = CurrentFunction.WindSpeed.LowSpeedDelay.CurrentValue;
                windInterval3.OffDelay = CurrentFunction.WindSpeed.LowSpeedDelay.CurrentValue;
            }

            fun.Add(windInterval3);
        }

        /// <summary>
        /// For each consumed signal that resolves to a Signal with no related signals, adds two
        /// links with the given input type: turn_on on a very long pulse and turn_off on a falling
        /// edge. Ids that do not resolve to a Signal, and signals with related signals, add
        /// nothing.
        /// </summary>
        private void Manage_MoveInputLink(FCFunction fun, Core.Functions.FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            foreach (var c in functionItemSignal.ConsumedSignals())
            {
                if (CurrentInstallation[c.SignalId] is Signal signal && signal.RelatedSignals.Count <= 0)
                {
                    // for all signal we need a very long pulse
                    FCInputLink signalInput1 = new FCInputLink(signal.UId)
                    {
                        DebugName = signal.GetDebugName(),
                        UId = signal.UId
                    };
                    ManageInlinkFxStateDiagnostic(signalInput1, c);
                    signalInput1.PartNumber = signal.Provider.PartNumber;
                    signalInput1.PartNumberDisplay = signal.Provider.PartNumberDisplay;
                    // Inversion is read from the consumed-signal entry, so the same physical
                    // signal can be inverted differently in different functions.
                    signalInput1.Inverted = ManageOptionInvertedForCurrentStep(c);
                    signalInput1.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                    signalInput1.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                    signalInput1.InputType = functionConfigurationTagsContent;

                    // For State or Diagnostic signals the pulse event is replaced: move_up gives
                    // on_rising and any other input type gives on_falling. The turn_off link below
                    // gets the same replacement.
                    if (signal.Direction == SignalDirections.State || signal.Direction == SignalDirections.Diagnostic)
                    {
                        if (signalInput1.OutputEvent != FunctionConfigurationTagsContent.on_level)
                        {
                            signalInput1.OutputEvent = functionConfigurationTagsContent == FunctionConfigurationTagsContent.move_up ? FunctionConfigurationTagsContent.on_rising :
                                FunctionConfigurationTagsContent.on_falling;
                        }
                    }

                    // Output number, inhibition and the two Add flags (provider active, simple
                    // Dupline signal) are set the same way for both links.
                    signalInput1.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(c);
                    GetInhibitionProperty(signal, signalInput1, signal.Provider.PartNumber);

                    fun.Add(signalInput1, signal.Provider.IsActive == true, (IsSimpleDuplineSignal(signal)));


                    // I need also to serialize the InputLink innesco
                    FCInputLink signalInput2 = new FCInputLink(signal.UId)
                    {
                        DebugName = signal.GetDebugName(),
                        UId = signal.UId
                    };
                    ManageInlinkFxStateDiagnostic(signalInput2, c);
                    signalInput2.PartNumber = signal.Provider.PartNumber;
                    signalInput2.PartNumberDisplay = signal.Provider.PartNumberDisplay;
                    signalInput2.Inverted = ManageOptionInvertedForCurrentStep(c);
                    // The second link sends turn_off on the falling edge of the same input that
                    // started the move.
                    signalInput2.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                    signalInput2.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                    signalInput2.InputType = functionConfigurationTagsContent;

                    if (signal.Direction == SignalDirections.State || signal.Direction == SignalDirections.Diagnostic)
                    {
                        if (signalInput2.OutputEvent != FunctionConfigurationTagsContent.on_level)
                        {
                            signalInput2.OutputEvent = functionConfigurationTagsContent == FunctionConfigurationTagsContent.move_up ? FunctionConfigurationTagsContent.on_rising :
                                FunctionConfigurationTagsContent.on_falling;
                        }
                    }

                    signalInput2.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(c);
                    GetInhibitionProperty(signal, signalInput2, signal.Provider.PartNumber);
                    fun.Add(signalInput2, signal.Provider.IsActive == true, (IsSimpleDuplineSignal(signal)));
                }
            }
        }

        /// <summary>
        /// Adds one link per consumed signal without related signals, sending toggle on a short
        /// pulse with the reset or full input type chosen by Manage_Me; State and Diagnostic
        /// signals use on_rising instead of the pulse.
        /// </summary>
        private void Manage_ResetInputLink(FCFunction fun, Core.Functions.FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            foreach (var c in functionItemSignal.ConsumedSignals())
            {
                if (CurrentInstallation[c.SignalId] is Signal signal && signal.RelatedSignals.Count <= 0)
                {
                    FCInputLink signalInput1 = new FCInputLink(signal.UId)
                    {
                        DebugName = signal.GetDebugName(),
                        UId = signal.UId
                    };
                    ManageInlinkFxStateDiagnostic(signalInput1, c);
                    signalInput1.PartNumber = signal.Provider.PartNumber;
                    signalInput1.PartNumberDisplay = signal.Provider.PartNumberDisplay;
                    signalInput1.Inverted = ManageOptionInvertedForCurrentStep(c);
                    signalInput1.InputType = functionConfigurationTagsContent;
                    signalInput1.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                    signalInput1.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();

                    if (signal.Direction == SignalDirections.State || signal.Direction == SignalDirections.Diagnostic)
                    {
                        if (signalInput1.OutputEvent != FunctionConfigurationTagsContent.on_level)
                        {
                            signalInput1.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                        }
                    }

                    signalInput1.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(c);
                    GetInhibitionProperty(signal, signalInput1, signal.Provider.PartNumber);

                    fun.Add(signalInput1, signal.Provider.IsActive == true, (IsSimpleDuplineSignal(signal)));
                }
            }
        }

        /// <summary>
        /// Generic link builder for sensor and emergency inputs: one link per resolved signal
        /// without related signals, plus a second link when the push-mode setup reports two
        /// momentary inputs. attributValue stays false for every call to
        /// GetOutputEventForCurrentSignal.
        /// </summary>
        private void Manage_InputLink(FCFunction fun, Core.Functions.FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent, bool isStepTurnOnOffLight = false)
        {
            var attributValue = false;

            foreach (var c in functionItemSignal.ConsumedSignals())
            {
                if (CurrentInstallation[c.SignalId] is Signal signal && signal.RelatedSignals.Count <= 0)
                {
                    var signalInput1 = new FCInputLink(signal.UId);
                    var signalInput2 = new FCInputLink(signal.UId); //è usato nel caso di 2 momentanei

                    signalInput1.DebugName = signal.GetDebugName();
                    signalInput1.UId = signal.UId;
                    ManageInlinkFxStateDiagnostic(signalInput1, c);
                    signalInput1.PartNumber = signal.Provider.PartNumber;
                    signalInput1.PartNumberDisplay = signal.Provider.PartNumberDisplay;

                    signalInput1.Inverted = ManageOptionInvertedForCurrentStep(c);

                    // Lux analogue signals get no output event at this step.
                    if (signal.CurrentWorkMode != SignalModalities.In_Real_Analogue_Lux)
                    {
                        signalInput1.OutputEvent = GetOutputEventForCurrentSignal(c, attributValue);
                    }

                    signalInput1.InputType = functionConfigurationTagsContent;

                    // Returns whether a second momentary link is needed and receives signalInput2
                    // to configure; its result decides the block at the end of the loop.
                    var pushButton2 = SetOptionSignalPushConsumedModeModality(signalInput1, c, functionConfigurationTagsContent,
                        signalInput2);

                    // manage Rain Sensor Options
                    if (functionConfigurationTagsContent == FunctionConfigurationTagsContent.rain_sensor)
                    {
                        // Rain options are applied to the first link only.
                        ManageRainSensorOptions(signalInput1);
                    }

                    // The rising-edge override for State and Diagnostic signals leaves on_level
                    // untouched, and it runs before the emergency check so that emergency links
                    // still end without an event.
                    if (signal.Direction == SignalDirections.State || signal.Direction == SignalDirections.Diagnostic)
                    {
                        if (signalInput1.OutputEvent != FunctionConfigurationTagsContent.on_level)
                        {
                            signalInput1.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                        }
                    }

                    signalInput1.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(c);

                    //not required for emergency link in Multigate.AIO
                    if (functionConfigurationTagsContent == FunctionConfigurationTagsContent.emergency)
                    {
                        // Emergency links are written without an output event; this runs after
                        // every other step that sets the event.
                        signalInput1.OutputEvent = null;
                    }

                    GetInhibitionProperty(signal, signalInput1, signal.Provider.PartNumber);

                    fun.Add(signalInput1, signal.Provider.IsActive == true,
                        (IsSimpleDuplineSignal(signal)));

                    //2 momentary
                    if (pushButton2)
                    {
                        // For two momentary inputs the first link sends turn_on and the second
                        // turn_off, both with the same input type, inversion rule, output number
                        // and inhibition.
                        ManageInlinkFxStateDiagnostic(signalInput2, c);
                        signalInput1.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                        signalInput2.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                        signalInput2.InputType = functionConfigurationTagsContent;
                        signalInput2.Inverted = ManageOptionInvertedForCurrentStep(c);

                        //not required for emergency link in Multigate.AIO
                        if (functionConfigurationTagsContent == FunctionConfigurationTagsContent.emergency)
                        {
                            signalInput2.OutputEvent = null;
                        }

                        signalInput2.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(c);
                        GetInhibitionProperty(signal, signalInput2, signal.Provider.PartNumber);

                        fun.Add(signalInput2, signal.Provider.IsActive == true,
                            (IsSimpleDuplineSignal(signal)));
                    }
                }
            }
        }

        /// <summary>
        /// Copies rain options onto the link only when they are set: delays must be positive, the
        /// overwrite flag must be true, and positions must be above -1. For example,
        /// StartRainingPosition 0 sets SetOnActivation 0, while -1 leaves it unset.
        /// </summary>
        private void ManageRainSensorOptions(FCInputLink inLink)
        {
            if (CurrentFunction.RainSignal.DelayOn.CurrentValue > 0)
            {
                inLink.DelayOn = CurrentFunction.RainSignal.DelayOn.CurrentValue;
            }

            if (CurrentFunction.RainSignal.DelayOff.CurrentValue > 0)
            {
                inLink.DelayOff = CurrentFunction.RainSignal.DelayOff.CurrentValue;
            }

            if (CurrentFunction.RainSignal.OverwriteOtherAutomations.CurrentValue)
            {
                inLink.ForceActivationState = CurrentFunction.RainSignal.OverwriteOtherAutomations.CurrentValue;
            }

            if (CurrentFunction.RainSignal.StartRainingPosition.CurrentValue > -1)
            {
                inLink.SetOnActivation = CurrentFunction.RainSignal.StartRainingPosition.CurrentValue;
            }

            if (CurrentFunction.RainSignal.StopRainingPosition.CurrentValue > -1)
            {
                inLink.SetOnDeactivation = CurrentFunction.RainSignal.StopRainingPosition.CurrentValue;
            }
        }

        #endregion       
    }
}
