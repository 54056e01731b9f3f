/*
 * Converts a roller-blind predefined function into the function-configuration model. The
 * constructor first registers the function's input, feedback and calendar signals with the base
 * class, then calls Manage_Me. Manage_Me builds a single FCFunction and appends it to
 * Configuration. It fills identity and motor properties from the first controlled output, then
 * adds input links for sequences, up/down moves, control, reset, emergency, wind, rain, lux,
 * calendars, automation disabling and overrides, and last the lux and wind comparator intervals.
 * Each private helper walks one FunctionItemSignal's consumed signals, resolves them through
 * CurrentInstallation and adds one or two FCInputLink entries to the FCFunction it is given.
 */
using FENTATIA.IO;
using System;
using System.Linq;
using System.Xml;
using System.Globalization;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Serializations.Common;
using FENTATIA.Model.Management.Common;
using FENTATIA.Model.Options;



namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    /// <summary>
    /// Serializer bound to FnRollerblind002; all its work happens during construction, so creating
    /// an instance is what adds the function to the configuration.
    /// </summary>
    class FCRollerblind002 : FCPredefinedBaseFunction<FnRollerblind002>
    {
        /// <summary>
        /// Sequence-usage buffer passed in by the caller and read only by ManageInLinkForSequence
        /// inside Manage_Me.
        /// </summary>
        private FCSequenceUsed SequenceUsedBuffer { get; set; }
        /// <summary>
        /// Runs the whole serialization: signal registration first, then Manage_Me, which reads
        /// both CurrentFunction and SequenceUsedBuffer.
        /// </summary>
        public FCRollerblind002(
            FnRollerblind002 fnLight,
            FCConfiguration config,
            AutomaticGeneratedFunctionBuffer autoBuffer,
            FCSequenceUsed _sequenceUsedBuffer)

            : base(fnLight, config, autoBuffer)
        {
            // Must be assigned before Manage_Me is called at the end of the constructor, otherwise
            // the sequence links would be built from a null buffer.
            this.SequenceUsedBuffer = _sequenceUsedBuffer;

            #region InputSignals...
            //Input actions signals
            this.Manage_InputSignals(
                signalsList: this.CurrentFunction.UpSignal,
                skipIfIsEditable: false);
            // Every input group is registered with skipIfIsEditable set to false, so editable
            // signals are handled the same as fixed ones; a group with no consumed signals adds
            // nothing.
            this.Manage_InputSignals(
                signalsList: this.CurrentFunction.DownSignal,
                skipIfIsEditable: false);
            this.Manage_InputSignals(
                signalsList: this.CurrentFunction.SignalsControl,
                skipIfIsEditable: false);
            this.Manage_InputSignals(
                signalsList: this.CurrentFunction.WindSpeed,
                skipIfIsEditable: false);
            this.Manage_InputSignals(
                signalsList: this.CurrentFunction.RainSignal,
                skipIfIsEditable: false);
            this.Manage_InputSignals(
                signalsList: this.CurrentFunction.LuxSignal,
                skipIfIsEditable: false);
            this.Manage_InputSignals(
                signalsList: this.CurrentFunction.SignalOnUp,
                skipIfIsEditable: false);
            this.Manage_InputSignals(
                signalsList: this.CurrentFunction.SignalOnDown,
                skipIfIsEditable: false);
            this.Manage_InputSignals(
                signalsList: this.CurrentFunction.Emergency,
                skipIfIsEditable: false);
            this.Manage_InputSignals(
                signalsList: this.CurrentFunction.StopAutomation,
                skipIfIsEditable: false);
            this.Manage_InputSignals(
                signalsList: this.CurrentFunction.OverrideOn,
                skipIfIsEditable: false);
            this.Manage_InputSignals(
                signalsList: this.CurrentFunction.OverrideOff,
                skipIfIsEditable: false);

            //Assignments
            this.Manage_OutputsSignals(
                itemSignal: this.CurrentFunction.Feedbacks);
            // The low-priority calendar is registered only when the scheduler has at least one
            // activity; the same condition guards Manage_InputLinkForCalendar in Manage_Me, so the
            // two stay paired.
            if (this.CurrentFunction.Scheduler.Activities.Count > 0)
                this.Manage_CalendarLowPriority(
                    scheduler: this.CurrentFunction.Scheduler,
                    activity: null,
                    functionId: this.CurrentFunction.RawFunction.PartNumber);
            #endregion



            // Called last so that every signal registered above already exists when the function
            // and its links are built.
            this.Manage_Me();
        }
        /// <summary>
        /// Copies one calendar activity's raise and fall values as integers and turns the steady
        /// value into a 0/1 flag.
        /// </summary>
        protected override void OnManageCalendarActivity(OptionCalendarActivityV2 optionActivity, FCCalendarActivity serializedActivity)
        {
            serializedActivity.BeginValue = Convert.ToInt32(optionActivity.Raise.CurrentValue);
            serializedActivity.EndValue = Convert.ToInt32(optionActivity.Fall.CurrentValue);
            // Steady 0 gives ThroughDisable 0 and any positive value such as 3 gives 1; a negative
            // value matches neither test and leaves ThroughDisable as it was.
            if (optionActivity.Steady.CurrentValue == 0)
                serializedActivity.ThroughDisable = 0;
            if (optionActivity.Steady.CurrentValue > 0)
                serializedActivity.ThroughDisable = 1;
        }

        /// <summary>
        /// Builds the FCFunction in a fixed order: identity, diagnostic outputs, motor and feedback
        /// properties, input links, then comparator intervals. The finished function is added to
        /// Configuration as the final step.
        /// </summary>
        protected override void Manage_Me()
        {
            // The location id is written with the invariant culture so the serialized text does
            // not depend on the machine's regional settings.
            var fun = new FCFunction(this.CurrentFunction.RawFunction.UId)
            {
                LocationId = this.CurrentFunction.RawFunction.CurrentLocation.UId.ToString(CultureInfo.InvariantCulture),
                FCProperties = new FCPropertyFunction()
                {
                    FwRev4 = this.CheckIfFxRevOfMotorIs4(this.CurrentFunction.ControlledOutput)
                }
            };

            fun.DisplayName = this.CurrentFunction.RawFunction.Name;
            // The relationship comes from the first Out signal the function provides, so at least
            // one Out signal is required; indexing an empty list would throw.
            fun.Relationship = FCPredefinedBaseFunction<FnRollerblind002>.FileSerializationHelper.GetRelationship(this.CurrentFunction.RawFunction.ProvidedSignals[SignalDirections.Out][0]);
            fun.SystemName = String.Empty;
            fun.DebugName = this.CurrentFunction.RawFunction.GetDebugName();
            fun.ObjectFamily = FunctionConfigurationTagsContent.rollerblind_function;
            // PartNumber and PartNumberDisplay get the same fixed text, which is also the
            // functionId passed to Manage_SignalControlInputLink further down.
            fun.PartNumber = fun.PartNumberDisplay = $"FN__Rollerblind002";

            #region  Manage Additional outputs -> Useful for debug
            // Flattens the provided signals across every direction key and keeps only the
            // Diagnostic ones, so each diagnostic signal is visited once.
            foreach (var signal in this.CurrentFunction.RawFunction.ProvidedSignals.Keys.SelectMany(key => this.CurrentFunction.RawFunction.ProvidedSignals[key]).Where(k => k.Direction == SignalDirections.Diagnostic))
            {
                // Signals hidden from the user never become additional outputs.
                if (signal.Visibility != Visibilities.HiddenToTheUser)
                {
                    var additionalOutput = new FCAdditionalOutput
                    {
                        UniqueId = signal.UId.ToString(),
                        DebugName = signal.Name.XmlEncode(),
                        OutputType = this.GetOutputTypeForFunctionState(signal as Signal).ToString()
                    };
                    // Only the six work modes listed below are serialized, and each gets the same
                    // relationship and an empty system name. A visible diagnostic signal in any
                    // other mode is built and then dropped without being added.
                    switch (signal.CurrentWorkMode)
                    {
                        case SignalModalities.Status_Fx_Predefined_Digital_AutomationDisable:
                            additionalOutput.Relationship = FCPredefinedBaseFunction<FnRollerblind002>.FileSerializationHelper.GetRelationship(signal);
                            additionalOutput.SystemName = String.Empty;
                            fun.Add(additionalOutput);
                            break;

                        case SignalModalities.Status_Fx_Predefined_Digital_Override_NoSafeState:
                            additionalOutput.Relationship = FCPredefinedBaseFunction<FnRollerblind002>.FileSerializationHelper.GetRelationship(signal);
                            additionalOutput.SystemName = String.Empty;
                            fun.Add(additionalOutput);
                            break;
                        case SignalModalities.Status_Fx_Predefined_Digital_Override_SafeState:
                            additionalOutput.Relationship = FCPredefinedBaseFunction<FnRollerblind002>.FileSerializationHelper.GetRelationship(signal);
                            additionalOutput.SystemName = String.Empty;
                            fun.Add(additionalOutput);
                            break;

                        case SignalModalities.Status_Fx_Predefined_Analogue_Movement:
                            additionalOutput.Relationship = FCPredefinedBaseFunction<FnRollerblind002>.FileSerializationHelper.GetRelationship(signal);
                            additionalOutput.SystemName = String.Empty;
                            fun.Add(additionalOutput);
                            break;
                        case SignalModalities.Status_Fx_Predefined_Digital_OnUp:
                            additionalOutput.Relationship = FCPredefinedBaseFunction<FnRollerblind002>.FileSerializationHelper.GetRelationship(signal);
                            additionalOutput.SystemName = String.Empty;
                            fun.Add(additionalOutput);
                            break;
                        case SignalModalities.Status_Fx_Predefined_Digital_OnDown:
                            additionalOutput.Relationship = FCPredefinedBaseFunction<FnRollerblind002>.FileSerializationHelper.GetRelationship(signal);
                            additionalOutput.SystemName = String.Empty;
                            fun.Add(additionalOutput);
                            break;
                    }
                }
            }
            #endregion

            #region  Manage FCProperties.  
            // The safe position is a choice between two values: move_up when the safe condition is
            // set to up, and move_down in every other case.
            fun.FCProperties.SafePosition = this.CurrentFunction.ControlledOutput.IsSafeConditionSetToUP.CurrentValue ? FunctionConfigurationTagsContent.move_up : FunctionConfigurationTagsContent.move_down;

            // Tilt is always off and only movement actions are allowed, which matches
            // MotorTiltSecs being set to 0 further down.
            fun.FCProperties.EnableTiltCommand = false;
            fun.FCProperties.OnlyMovementAction = true;
            // EnableFullDown is written only when full up/down is enabled, and then it is always
            // true; otherwise it keeps the default of FCPropertyFunction.
            if (this.CurrentFunction.ControlledOutput.IsFullUpDownEnabled.CurrentValue)
                fun.FCProperties.EnableFullDown = this.CurrentFunction.ControlledOutput.IsFullUpDownEnabled.CurrentValue;

            // The autoreset delay needs both a consumed stop-automation signal and a non-zero
            // RangeOne value.
            if (this.CurrentFunction.StopAutomation.ConsumedSignalsCount() > 0 && this.CurrentFunction.StopAutomation.RangeOne.CurrentValue != 0)
            {
                // RangeOne is multiplied by 60, so a RangeOne of 5 gives AutomationInputs of 300.
                fun.AutoresetDelays = new FCAutoresetDelayFunction
                {
                    AutomationInputs = this.CurrentFunction.StopAutomation.RangeOne.CurrentValue * 60
                };
            }

            // Adds one connected-module entry for each controlled output whose provider is an
            // active Module. No de-duplication is done here, so two outputs on the same module add
            // that module twice.
            foreach (var consumedOutput in this.CurrentFunction.ControlledOutput.ConsumedSignals())
            {
                if (this.CurrentInstallation[consumedOutput.SignalId] is Signal outputSignal)
                {
                    if (outputSignal.Provider is Module outputModule && outputModule.IsActive)
                    {
                        fun.FCProperties.DimmerConnectedModule.Add(new FCDimmerConnectedModule
                        {
                            ConnectedModule = outputModule.UId
                        });
                    }
                }
            }

            // Motor timing, group and feedback are taken from the first consumed output only; any
            // later outputs affect nothing below except the connected-module list above.
            var consumedOutputs = this.CurrentFunction.ControlledOutput.ConsumedSignals();
            if (consumedOutputs.Count > 0)
            {
                // The lookup can give something that is not a Signal, in which case up is null and
                // all motor and feedback settings are skipped.
                var up = this.CurrentInstallation[consumedOutputs[0].SignalId] as Signal;
                if (up != null)
                {
                    if (up.Provider is Module modOne)
                    {
                        // The part-number and revision checks pick a branch, but all three
                        // branches write the same fields from the same sources, so the result does
                        // not depend on the module type.
                        if (modOne.PartNumber == "SH2RODC224" || modOne.PartNumber == "SH2ROAC224" || modOne.PartNumber == "SHDRODC230")
                        {
                            // Revision 4 and higher takes this branch; the FwRev4 property was
                            // already set earlier from the controlled output.
                            if (modOne.Revision.Current >= 4)
                            {
                                // SingleOrDefault needs exactly one running-time-up option in the
                                // current work mode; a second one makes it throw. The value must
                                // be an OptionSingleValued<double>, because CurrentValue is read
                                // right after the cast.
                                var motorRunTimeUp = up.OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_RunningTimeUp) as OptionSingleValued<double>;
                                fun.FCProperties.MotorMovemetSecs = motorRunTimeUp.CurrentValue;
                                fun.FCProperties.MotorTiltSecs = 0;

                                // Group, offset and motor index are set only when the module
                                // carries a motor running-time property of type OptionMotorModule.
                                if (modOne.Properties[OptionFamilies.Module_Motor_Running_Time] is OptionMotorModule to1)
                                {

                                    // Only ordinal 1 (Motor 1) and ordinal 4 (Motor 2) are mapped;
                                    // any other ordinal leaves Group, RamPercentageOffset and
                                    // Motor unset.
                                    if (up.OrdinalCounter == 1)
                                    {
                                        fun.FCProperties.Group = up.GetGroupAsNullable();
                                        fun.FCProperties.RamPercentageOffset = 6;
                                        fun.FCProperties.Motor = 1;
                                    }
                                    else if (up.OrdinalCounter == 4)
                                    {
                                        fun.FCProperties.Group = up.GetGroupAsNullable();
                                        fun.FCProperties.RamPercentageOffset = 6;
                                        fun.FCProperties.Motor = 2;
                                    }
                                }
                            }
                            else
                            {
                                //For firmware revision 3 and lower work as SHGROE.
                                var motorRunTimeUp = up.OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_RunningTimeUp) as OptionSingleValued<double>;
                                fun.FCProperties.MotorMovemetSecs = motorRunTimeUp.CurrentValue;
                                fun.FCProperties.MotorTiltSecs = 0;

                                if (modOne.Properties[OptionFamilies.Module_Motor_Running_Time] is OptionMotorModule to1)
                                {

                                    if (up.OrdinalCounter == 1)
                                    {
                                        fun.FCProperties.Group = up.GetGroupAsNullable();
                                        fun.FCProperties.RamPercentageOffset = 6;
                                        fun.FCProperties.Motor = 1;
                                    }
                                    else if (up.OrdinalCounter == 4)
                                    {
                                        fun.FCProperties.Group = up.GetGroupAsNullable();
                                        fun.FCProperties.RamPercentageOffset = 6;
                                        fun.FCProperties.Motor = 2;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Modules outside the three listed part numbers are handled exactly
                            // like the listed ones.
                            var motorRunTimeUp = up.OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_RunningTimeUp) as OptionSingleValued<double>;
                            fun.FCProperties.MotorMovemetSecs = motorRunTimeUp.CurrentValue;
                            fun.FCProperties.MotorTiltSecs = 0;

                            if (modOne.Properties[OptionFamilies.Module_Motor_Running_Time] is OptionMotorModule to1)
                            {
                               
                                if (up.OrdinalCounter == 1)
                                {
                                    fun.FCProperties.Group = up.GetGroupAsNullable();
                                    fun.FCProperties.RamPercentageOffset = 6;
                                    fun.FCProperties.Motor = 1;
                                }
                                else if (up.OrdinalCounter == 4)
                                {
                                    fun.FCProperties.Group = up.GetGroupAsNullable();
                                    fun.FCProperties.RamPercentageOffset = 6;
                                    fun.FCProperties.Motor = 2;
                                }
                            }
                        }


                       
                    }
                }
                // Scans the related signals of the first output for real-feedback inputs that have
                // a compiled channel; each match replaces FeedbackSignalDimmer, so the last match
                // in the list is the one kept.
                if (up != null)
                foreach (var child in up.RelatedSignals)
                {
                    // A null channel excludes the signal, and the channel is compiled again when
                    // the bus interface is built.
                    var channel = child.GetCompiledChannel();
                    if (channel != null && child.Direction == SignalDirections.Input && child.CurrentWorkMode == SignalModalities.In_Real_Feedback)
                    {
                        var FCFbs = new FCDimmerFeedbackFunction();
                        // The provider is assumed to be a Module here, because its address,
                        // network and net family are read without a null check.
                        var module = up.Provider as Module;
                        var FCBus = new FCBusInterface
                        {
                            Channel = child.GetCompiledChannel(),
                            SubNet = SerializationSupport.GetNetworkForSerialization(module),
                            BusType = DUPLINE,
                            ModuleAddress = module.AddressAsByte()
                        };
                        // A new feedback object and bus interface are attached for every match
                        // rather than one shared object being updated.
                        fun.FCProperties.FeedbackSignalDimmer = FCFbs;
                        fun.FCProperties.FeedbackSignalDimmer.BusInterface = FCBus;
                        // The BusType set in the initializer is overwritten at once: the wireless
                        // network family gives WIRELESS, anything else gives DUPLINE.
                        if (module.NetFamily == NetworkFamilies.WiDupline)
                            fun.FCProperties.FeedbackSignalDimmer.BusInterface.BusType = WIRELESS;
                        else
                            fun.FCProperties.FeedbackSignalDimmer.BusInterface.BusType = DUPLINE;
                    }
                }
            }

            #endregion

            #region Inputs

            // Sequence links come before the move links, so they come first in the function's
            // input list.
            this.ManageInLinkForSequence(
                currentFunction: fun,
                sequenceUsedBuffer: this.SequenceUsedBuffer);

            #endregion
            #region Light

            // Up and down each produce a turn-on/turn-off pair per consumed signal; see
            // Manage_MoveInputLink.
            this.Manage_MoveInputLink(
                fun: fun,
                functionItemSignal: this.CurrentFunction.UpSignal,
                functionConfigurationTagsContent: FunctionConfigurationTagsContent.move_up);
            this.Manage_MoveInputLink(
                fun: fun,
                functionItemSignal: this.CurrentFunction.DownSignal,
                functionConfigurationTagsContent: FunctionConfigurationTagsContent.move_down);

            // The on-up and on-down output signals are serialized with their own output events,
            // unlike the feedbacks registered in the constructor.
            this.Manage_OutputsSignals(
                itemSignal: this.CurrentFunction.SignalOnUp,
                outputEvent: FunctionConfigurationTagsContent.on_up);

            this.Manage_OutputsSignals(
              itemSignal: this.CurrentFunction.SignalOnDown,
              outputEvent: FunctionConfigurationTagsContent.on_down);
            #endregion

            #region Throttle

            // Control signals are linked with the fixed function id that matches the PartNumber
            // set above.
            this.Manage_SignalControlInputLink(
              fun: fun,
              itemSignal: this.CurrentFunction.SignalsControl,
              functionId: "FN__Rollerblind002"
            );
            #endregion



            #region Reset

            // Reset links exist only with full up/down enabled. With reset also enabled they are
            // tagged reset_up/reset_down, otherwise full_up/full_down, so the same up and down
            // inputs gain an extra link either way.
            if (this.CurrentFunction.ControlledOutput.IsFullUpDownEnabled.CurrentValue)
            {
                if (this.CurrentFunction.ControlledOutput.IsFullUpDownResetEnabled.CurrentValue)
                {
                    this.Manage_ResetInputLink(
                                            fun: fun,
                                            functionItemSignal: this.CurrentFunction.UpSignal,
                                            functionConfigurationTagsContent: FunctionConfigurationTagsContent.reset_up);
                    this.Manage_ResetInputLink(
                        fun: fun,
                        functionItemSignal: this.CurrentFunction.DownSignal,
                        functionConfigurationTagsContent: FunctionConfigurationTagsContent.reset_down);
                }
                else
                {
                    this.Manage_ResetInputLink(
                        fun: fun,
                        functionItemSignal: this.CurrentFunction.UpSignal,
                        functionConfigurationTagsContent: FunctionConfigurationTagsContent.full_up);
                    this.Manage_ResetInputLink(
                        fun: fun,
                        functionItemSignal: this.CurrentFunction.DownSignal,
                        functionConfigurationTagsContent: FunctionConfigurationTagsContent.full_down);
                }

            }

            #endregion

            #region Emergency signal transferred to the outputModule (Window,Roller)
            // The controlled motor output is configured for emergency only when at least one
            // emergency signal is consumed; the emergency input links themselves are added later
            // in any case.
            if (this.CurrentFunction.Emergency.ConsumedSignalsCount() > 0)
            {
                this.ManageOutputMotorForRollerblindAndWindowFunction(
                    fun: fun,
                    outputFunction: this.CurrentFunction.ControlledOutput);
            }
            #endregion

            #region Wind
            // Wind, rain, lux and emergency inputs all go through Manage_InputLink and differ only
            // in the tag, which changes the rain options and the emergency output event there.
            this.Manage_InputLink(
                fun: fun,
                functionItemSignal: this.CurrentFunction.WindSpeed,
                functionConfigurationTagsContent: FunctionConfigurationTagsContent.wind_sensor);

            #endregion
            #region Rain
            this.Manage_InputLink(
               fun: fun,
               functionItemSignal: this.CurrentFunction.RainSignal,
               functionConfigurationTagsContent: FunctionConfigurationTagsContent.rain_sensor);
            #endregion
            #region Lux
            this.Manage_InputLink(
              fun: fun,
              functionItemSignal: this.CurrentFunction.LuxSignal,
              functionConfigurationTagsContent: FunctionConfigurationTagsContent.lux_sensor);

            #endregion
            #region Emergency
            this.Manage_InputLink(
              fun: fun,
              functionItemSignal: this.CurrentFunction.Emergency,
              functionConfigurationTagsContent: FunctionConfigurationTagsContent.emergency);
            #endregion
            #region Yearly
            // Links the yearly external calendar for the function's state set; it runs even when
            // the scheduler has no activities, unlike the calendar link below.
            this.ManageInputLinkForExternalCalendarForPredefinedStep(
                fun: fun,
                fxStateSetNumber: this.CurrentFunction.FunctionStateSetNumber,
                scheduler: this.CurrentFunction.Scheduler,
                functionId: this.CurrentFunction.RawFunction.PartNumber);
            #endregion


            // Automation disabling and the two overrides are linked after the sensor inputs;
            // override_high and override_low come from separate signal groups.
            this.Manage_EnableAutomatismInputLink(
            fun: fun,
            functionItemSignal: this.CurrentFunction.StopAutomation,
            functionConfigurationTagsContent: FunctionConfigurationTagsContent.disable_automation);

            this.Manage_OverridesInputLink(
            fun: fun,
            functionItemSignal: this.CurrentFunction.OverrideOn,
            functionConfigurationTagsContent: FunctionConfigurationTagsContent.override_high);

            this.Manage_OverridesInputLink(
            fun: fun,
            functionItemSignal: this.CurrentFunction.OverrideOff,
            functionConfigurationTagsContent: FunctionConfigurationTagsContent.override_low);

            // Same activity-count condition as the low-priority calendar registration in the
            // constructor.
            if (this.CurrentFunction.Scheduler.Activities.Count > 0)
                this.Manage_InputLinkForCalendar(
                        fun: fun,
                       scheduler: this.CurrentFunction.Scheduler,
                       functionConfigurationTagsContent: FunctionConfigurationTagsContent.calendar);

            // Lux intervals are built only with a consumed lux signal, and the list is set to null
            // otherwise. Manage_Comparator reads FCLuxIntervals.Count, so it relies on the list
            // existing when it is called.
            if (this.CurrentFunction.LuxSignal.ConsumedSignalsCount() > 0)
                this.Manage_Comparator(
                  fun: fun);
            else
                fun.FCLuxIntervals = null;

            // Same rule for wind: intervals only with a consumed wind-speed signal, a null list
            // otherwise.
            if (this.CurrentFunction.WindSpeed.ConsumedSignalsCount() > 0)
                this.ManageWindComparator(
                  fun: fun);
            else
                fun.FCWindIntervals = null;

            // Adding to Configuration is the last step, so the function is stored with all of its
            // links and intervals in place.
            this.Configuration.Add(fun);
        }

        /// <summary>
        /// Adds one toggle link per consumed signal for the full up/down or reset tag. Signals that
        /// cannot be resolved, or that have related signals, are skipped.
        /// </summary>
        private void Manage_ResetInputLink(
    FCFunction fun,
    FunctionItemSignal functionItemSignal,
    FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            foreach (var consumedSignal in functionItemSignal.ConsumedSignals())
            {
                if (this.CurrentInstallation[consumedSignal.SignalId] is Signal signal)
                {
                    // Only signals with no related signals become links; this same filter is used
                    // in every link helper in this class.
                    if (signal.RelatedSignals.Count <= 0)
                    {
                        FCInputLink inLink = new FCInputLink(signal.UId);

                        inLink.DebugName = signal.GetDebugName();
                        inLink.UId = signal.UId;
                        this.ManageInlinkFxStateDiagnostic(
                        inLink: inLink,
                        consumedSignal: consumedSignal);
                        inLink.PartNumber = signal.Provider.PartNumber;
                        inLink.PartNumberDisplay = signal.Provider.PartNumberDisplay;
                        inLink.Inverted = this.ManageOptionInvertedForCurrentStep(consumedSignal);

                        inLink.InputType = functionConfigurationTagsContent;
                        // Plain inputs fire on a short pulse and send a toggle command.
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;

                        inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();

                        // For state and diagnostic signals the event becomes on_rising, because
                        // the event was just set to on_short_pulse and so is never on_level here.
                        if (signal.Direction == SignalDirections.State || signal.Direction == SignalDirections.Diagnostic)
                            if (inLink.OutputEvent != FunctionConfigurationTagsContent.on_level)
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;

                        // The output number is resolved per consumed signal and matters for
                        // multigate function-state sources.
                        inLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(consumedSignal);

                        // Inhibition settings are applied before the link is added, using the
                        // provider's part number.
                        this.GetInhibitionProperty(signal: signal, inLink: inLink, partNumber: signal.Provider.PartNumber);
                        fun.Add(
                            inLink: inLink,
                            moduleIsActive: signal.Provider.IsActive,
                            isMulticanalModule: this.IsSimpleDuplineSignal(signal));
                    }
                }
            }
        }

        /// <summary>
        /// Produces two links per consumed signal with the same tag: a turn_on on a very long pulse
        /// and a turn_off on the falling edge, so holding the input starts the move and releasing
        /// it stops the move.
        /// </summary>
        private void Manage_MoveInputLink(
          FCFunction fun,
          FunctionItemSignal functionItemSignal,
          FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            foreach (var consumedSignal in functionItemSignal.ConsumedSignals())
            {
                if (this.CurrentInstallation[consumedSignal.SignalId] is Signal signal)
                {
                    if (signal.RelatedSignals.Count <= 0)
                    {
                        FCInputLink inLink = new FCInputLink(signal.UId);
                        inLink.DebugName = signal.GetDebugName();
                        inLink.UId = signal.UId;
                        this.ManageInlinkFxStateDiagnostic(
                        inLink: inLink,
                        consumedSignal: consumedSignal);
                        inLink.PartNumber = signal.Provider.PartNumber;
                        inLink.PartNumberDisplay = signal.Provider.PartNumberDisplay;
                        inLink.Inverted = this.ManageOptionInvertedForCurrentStep(consumedSignal);
                        // Very long pulse is used for turn_on; the companion link for the same
                        // signal handles release.
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                        inLink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();

                        inLink.InputType = functionConfigurationTagsContent;

                        // For state and diagnostic signals both links get the same edge: on_rising
                        // for move_up and on_falling for move_down. A state signal moving up
                        // therefore sends turn_on and turn_off on the rising edge.
                        if (signal.Direction == SignalDirections.State || signal.Direction == SignalDirections.Diagnostic)
                            if (inLink.OutputEvent != FunctionConfigurationTagsContent.on_level)
                                if (functionConfigurationTagsContent == FunctionConfigurationTagsContent.move_up)
                                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                else
                                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_falling;

                        inLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(consumedSignal);

                        this.GetInhibitionProperty(signal: signal, inLink: inLink, partNumber: signal.Provider.PartNumber);
                        fun.Add(
                            inLink: inLink,
                            moduleIsActive: signal.Provider.IsActive,
                            isMulticanalModule: this.IsSimpleDuplineSignal(signal));

                        //Los comandos del TURN OFF
                        FCInputLink inLink2 = new FCInputLink(signal.UId);
                        inLink2.DebugName = signal.GetDebugName();
                        inLink2.UId = signal.UId;
                        this.ManageInlinkFxStateDiagnostic(
                        inLink: inLink2,
                        consumedSignal: consumedSignal);
                        inLink2.PartNumber = signal.Provider.PartNumber;
                        inLink2.PartNumberDisplay = signal.Provider.PartNumberDisplay;
                        inLink2.Inverted = this.ManageOptionInvertedForCurrentStep(consumedSignal);
                        // The turn-off link fires on the falling edge, unless the state or
                        // diagnostic rule below replaces it.
                        inLink2.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                        inLink2.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                        inLink2.InputType = functionConfigurationTagsContent;

                        if (signal.Direction == SignalDirections.State || signal.Direction == SignalDirections.Diagnostic)
                            if (inLink2.OutputEvent != FunctionConfigurationTagsContent.on_level)
                                if (functionConfigurationTagsContent == FunctionConfigurationTagsContent.move_up)
                                    inLink2.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                else
                                    inLink2.OutputEvent = FunctionConfigurationTagsContent.on_falling;

                        inLink2.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(consumedSignal);

                        this.GetInhibitionProperty(signal: signal, inLink: inLink2, partNumber: signal.Provider.PartNumber);
                        fun.Add(
                            inLink: inLink2,
                            moduleIsActive: signal.Provider.IsActive,
                            isMulticanalModule: this.IsSimpleDuplineSignal(signal));
                    }
                }
            }
        }

        /// <summary>
        /// Appends four wind intervals. Each one's ArrayIndex and IntervalId equal the list count
        /// before it is added, so an empty list gives indices 0 to 3. The list must already exist,
        /// because its Count is read first.
        /// </summary>
        private void ManageWindComparator(FCFunction fun)
        {
            FCWindInterval it;
            //No wind
            FCWindInterval comparator0 = new FCWindInterval()
            {
                IsDefaultActivity = true,
                ArrayIndex = fun.FCWindIntervals.Count,
                IntervalId = fun.FCWindIntervals.Count,
                SystemName = IntervalSystemNames.no_wind.ToString()
            };
            // The default interval has no threshold and applies when no comparator matches.
            fun.Add(comparator0);

            //Alta
            it = new FCWindInterval()
            {
                BeginValue = this.CurrentFunction.WindSpeed.EventLowSpeedOff.CurrentValue,
                ComparatorType = FunctionConfigurationTagsContent.lower_than,
                Threshold = this.CurrentFunction.WindSpeed.LowSpeedLevelThreshold.CurrentValue
            };

            // Delays are copied only when positive, so a delay of 0 leaves OnDelay and OffDelay at
            // their defaults.
            if (this.CurrentFunction.WindSpeed.LowSpeedDelay.CurrentValue > 0)
                it.OnDelay = it.OffDelay = this.CurrentFunction.WindSpeed.LowSpeedDelay.CurrentValue;

            // Wind intervals use no hysteresis and force their events, except the low-wind one,
            // which does not set ForceEvents.
            it.HysteresisPercentage = 0;
            it.ForceEvents = true;
            it.SystemName = IntervalSystemNames.high_wind.ToString();
            // Index 1 when the list started empty: a lower_than comparison on the low threshold,
            // named high_wind, that sends EventLowSpeedOff as its begin value.
            it.ArrayIndex = it.IntervalId = fun.FCWindIntervals.Count;
            fun.Add(it);

            //Baja
            FCWindInterval comparator2 = new FCWindInterval()
            {
                ThroughValue = 1,
                ComparatorType = FunctionConfigurationTagsContent.higher_than,
                Threshold = this.CurrentFunction.WindSpeed.HighSpeedLevelThreshold.CurrentValue,
                OnDelay = this.CurrentFunction.WindSpeed.HighSpeedDelay.CurrentValue
            };
            // The higher_than comparison on the high threshold uses HighSpeedDelay to switch on
            // but LowSpeedDelay to switch off, and sets ThroughValue to 1 instead of a begin
            // value.
            if (this.CurrentFunction.WindSpeed.LowSpeedDelay.CurrentValue > 0)
                comparator2.OffDelay = this.CurrentFunction.WindSpeed.LowSpeedDelay.CurrentValue;
            comparator2.HysteresisPercentage = 0;
            // Index 2 when the list started empty.
            comparator2.ArrayIndex = comparator2.IntervalId = fun.FCWindIntervals.Count;
            comparator2.SystemName = IntervalSystemNames.low_wind.ToString();
            fun.Add(comparator2);

            // Index 3 compares higher_than on the low threshold, sends EventLowSpeedOn, and reuses
            // the no_wind system name of the default interval.
            it = new FCWindInterval()
            {
                BeginValue = this.CurrentFunction.WindSpeed.EventLowSpeedOn.CurrentValue,
                Threshold = this.CurrentFunction.WindSpeed.LowSpeedLevelThreshold.CurrentValue,
                ComparatorType = FunctionConfigurationTagsContent.higher_than
            };

            if (this.CurrentFunction.WindSpeed.LowSpeedDelay.CurrentValue > 0)
                it.OnDelay = it.OffDelay = this.CurrentFunction.WindSpeed.LowSpeedDelay.CurrentValue;
            it.HysteresisPercentage = 0;
            it.ForceEvents = true;
            it.ArrayIndex = it.IntervalId = fun.FCWindIntervals.Count;
            it.SystemName = IntervalSystemNames.no_wind.ToString();
            fun.Add(it);
        }

        /// <summary>
        /// Builds the lux intervals in this order: a default one, one for Thresholds[0], one for
        /// each threshold chosen by the loop, and a closing lower_than interval on Thresholds[0].
        /// Indices follow the list count as for wind.
        /// </summary>
        private void Manage_Comparator(FCFunction fun)
        {
            FCLuxInterval it;
            //Excesivamente oscuro
            FCLuxInterval comparator0 = new FCLuxInterval()
            {
                IsDefaultActivity = true,
                ArrayIndex = fun.FCLuxIntervals.Count,
                IntervalId = fun.FCLuxIntervals.Count,
                SystemName = IntervalSystemNames.too_dark.ToString()
            };
            fun.Add(comparator0);

            // A single optional delay is shared by every non-default lux interval; it stays null
            // unless the configured delay is positive.
            int? delay = null;

            if (CurrentFunction.LuxOptions.Delay.CurrentValue > 0)
                delay = CurrentFunction.LuxOptions.Delay.CurrentValue;

            //muy oscuro
            it = new FCLuxInterval()
            {
                ComparatorType = FunctionConfigurationTagsContent.higher_than,
                Threshold = CurrentFunction.LuxOptions.Thresholds[0].CurrentValue,
                SystemName = IntervalSystemNames.very_dark.ToString()
            };

            it.ArrayIndex = fun.FCLuxIntervals.Count;
            it.IntervalId = fun.FCLuxIntervals.Count;
            // Hysteresys is converted to an integer percentage, and the same value is used for
            // every lux interval.
            it.HysteresisPercentage = Convert.ToInt32(CurrentFunction.LuxOptions.Hysteresys);
            it.ForceEvents = true;
            // Each interval's begin value is the command paired with its threshold; this first one
            // uses ThresholdsCommands[0].
            it.BeginValue = CurrentFunction.LuxOptions.ThresholdsCommands[0].CurrentValue;
            it.OnDelay = it.OffDelay = delay;

            fun.Add(it);

            // indexTreshold chooses the threshold and grows only when an interval is added.
            // indexComand counts loop passes and grows every time.
            int indexTreshold = 1;
            int indexComand = 0;

            // The threshold variable is unused; the loop only sets how many passes run, one per
            // entry in Thresholds.
            foreach (var threshold in CurrentFunction.LuxOptions.Thresholds)
            {
                // Once a non-editable threshold is met, indexTreshold stops growing, so later
                // passes test the same entry again. No interval is added until indexComand reaches
                // 5.
                if (CurrentFunction.LuxOptions.Thresholds[indexTreshold].IsEditable || indexComand == 5)
                {
                    // On the pass where indexComand is 5, an interval is added whatever the
                    // editability, using Thresholds[5] and ThresholdsCommands[5] with a
                    // higher_or_equal_than comparison.
                    if (indexComand == 5)
                    {
                        // The system name is the enum value at indexTreshold * 10 + 100, so
                        // indexTreshold 1 gives 110 and 3 gives 130.
                        it = new FCLuxInterval()
                        {
                            ComparatorType = FunctionConfigurationTagsContent.higher_or_equal_than,
                            Threshold = CurrentFunction.LuxOptions.Thresholds[indexComand].CurrentValue,
                            SystemName = ((IntervalSystemNames)(indexTreshold * 10 + 100)).ToString()
                        };
                        it.ArrayIndex = fun.FCLuxIntervals.Count;
                        it.IntervalId = fun.FCLuxIntervals.Count;
                        it.HysteresisPercentage = Convert.ToInt32(CurrentFunction.LuxOptions.Hysteresys);
                        it.BeginValue = CurrentFunction.LuxOptions.ThresholdsCommands[indexComand].CurrentValue;
                        it.OnDelay = it.OffDelay = delay;
                        fun.Add(it);
                        indexTreshold++;
                    }
                    else
                    {
                        // Editable case: a higher_than interval on Thresholds[indexTreshold] that
                        // sends ThresholdsCommands[indexTreshold]. With thresholds 1 and 2
                        // editable, the first two passes add intervals named 110 and 120, and
                        // indexTreshold becomes 3.
                        it = new FCLuxInterval()
                        {
                            ComparatorType = FunctionConfigurationTagsContent.higher_than,
                            Threshold = CurrentFunction.LuxOptions.Thresholds[indexTreshold].CurrentValue,
                            SystemName = ((IntervalSystemNames)(indexTreshold * 10 + 100)).ToString()
                        };
                        it.ArrayIndex = fun.FCLuxIntervals.Count;
                        it.IntervalId = fun.FCLuxIntervals.Count;
                        it.HysteresisPercentage = Convert.ToInt32(CurrentFunction.LuxOptions.Hysteresys);
                        it.BeginValue = CurrentFunction.LuxOptions.ThresholdsCommands[indexTreshold].CurrentValue;
                        it.OnDelay = it.OffDelay = delay;
                        fun.Add(it);
                        indexTreshold++;
                    }
                }

                indexComand++;
            }

            //luz fuerte
            it = new FCLuxInterval()
            {
                ComparatorType = FunctionConfigurationTagsContent.lower_than,
                Threshold = CurrentFunction.LuxOptions.Thresholds[0].CurrentValue,
                SystemName = ((IntervalSystemNames)(indexTreshold * 10 + 100)).ToString()
            };
            // The closing interval's name uses the final indexTreshold, so with three intervals
            // added in the loop it becomes (4 * 10 + 100) = 140. It sets no begin value and does
            // not force events.
            it.ArrayIndex = fun.FCLuxIntervals.Count;
            it.IntervalId = fun.FCLuxIntervals.Count;
            it.HysteresisPercentage = Convert.ToInt32(CurrentFunction.LuxOptions.Hysteresys);
            it.OnDelay = it.OffDelay = delay;
            fun.Add(it);

        }

        /// <summary>
        /// Generic sensor and emergency link builder. It adds one link per consumed signal, plus a
        /// turn_on/turn_off pair when SetOptionSignalPushConsumedModeModality reports a push-style
        /// mode.
        /// </summary>
        private void Manage_InputLink(
          FCFunction fun,
          FunctionItemSignal functionItemSignal,
          FunctionConfigurationTagsContent functionConfigurationTagsContent,
          bool isStepTurnOnOffLight = false)
        {
            // Always false, so GetOutputEventForCurrentSignal is called the same way for every
            // signal.
            bool fromOnUpToOffDown = false;
            foreach (var consumedSignal in functionItemSignal.ConsumedSignals())
            {
                if (this.CurrentInstallation[consumedSignal.SignalId] is Signal signal)
                {
                    if (signal.RelatedSignals.Count <= 0)
                    {
                        FCInputLink inLink = new FCInputLink(signal.UId);
                        // The second link is created for every signal in advance because
                        // SetOptionSignalPushConsumedModeModality may fill it; it is added only
                        // when that call returns true.
                        FCInputLink inLink2 = new FCInputLink(signal.UId);
                        inLink.DebugName = signal.GetDebugName();
                        inLink.UId = signal.UId;

                        this.ManageInlinkFxStateDiagnostic(
                        inLink: inLink,
                        consumedSignal: consumedSignal);

                        inLink.PartNumber = signal.Provider.PartNumber;
                        inLink.PartNumberDisplay = signal.Provider.PartNumberDisplay;
                        inLink.Inverted = this.ManageOptionInvertedForCurrentStep(consumedSignal);
                        // Lux analogue inputs get no output event from here and keep whatever the
                        // link starts with.
                        if (signal.CurrentWorkMode != SignalModalities.In_Real_Analogue_Lux)
                            inLink.OutputEvent = this.GetOutputEventForCurrentSignal(consumedSignal, fromOnUpToOffDown);
                        inLink.InputType = functionConfigurationTagsContent;

                        // The returned flag decides whether inLink2 is added below as the turn_off
                        // half.
                        bool aux = this.SetOptionSignalPushConsumedModeModality(inLink, consumedSignal, functionConfigurationTagsContent, inLink2);

                        // Rain options go on the first link only.
                        if (functionConfigurationTagsContent == FunctionConfigurationTagsContent.rain_sensor)
                            ManageRainSensorOptions(inLink);

                        // State and diagnostic signals switch to on_rising unless their event is
                        // already on_level.
                        if (signal.Direction == SignalDirections.State || signal.Direction == SignalDirections.Diagnostic)
                            if (inLink.OutputEvent != FunctionConfigurationTagsContent.on_level)
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;

                        // Emergency links carry no output event at all, and this overrides the
                        // edge chosen above.
                        if (functionConfigurationTagsContent == FunctionConfigurationTagsContent.emergency)
                            inLink.OutputEvent = null;

                        inLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(consumedSignal);

                        fun.Add(
                            inLink: inLink,
                            moduleIsActive: signal.Provider.IsActive,
                            isMulticanalModule: this.IsSimpleDuplineSignal(signal));

                        // When the push mode applies, the first link becomes turn_on and the
                        // second becomes turn_off with the same tag, inversion and output number.
                        if (aux)
                        {
                            this.ManageInlinkFxStateDiagnostic(
                            inLink: inLink2,
                            consumedSignal: consumedSignal);
                            // The first link is changed after it has already been passed to
                            // fun.Add above.
                            inLink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                            inLink2.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                            inLink2.InputType = functionConfigurationTagsContent;

                            inLink2.Inverted = this.ManageOptionInvertedForCurrentStep(consumedSignal);

                            if (functionConfigurationTagsContent == FunctionConfigurationTagsContent.emergency)
                                inLink2.OutputEvent = null;

                            inLink2.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(consumedSignal);

                            // Inhibition is applied to the second link here before it is added.
                            this.GetInhibitionProperty(signal: signal, inLink: inLink2, partNumber: signal.Provider.PartNumber);
                            fun.Add(
                                inLink: inLink2,
                                moduleIsActive: signal.Provider.IsActive,
                                isMulticanalModule: this.IsSimpleDuplineSignal(signal));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the rain group's delays, override flag and positions onto the link. Each option
        /// is written only when it differs from its "not set" value.
        /// </summary>
        private void ManageRainSensorOptions(FCInputLink inLink)
        {
            // Delays are written only when positive, so a delay of 0 leaves DelayOn and DelayOff
            // unset on the link.
            if (this.CurrentFunction.RainSignal.DelayOn.CurrentValue > 0)
                inLink.DelayOn = Convert.ToInt32(this.CurrentFunction.RainSignal.DelayOn.CurrentValue);

            if (this.CurrentFunction.RainSignal.DelayOff.CurrentValue > 0)
                inLink.DelayOff = Convert.ToInt32(this.CurrentFunction.RainSignal.DelayOff.CurrentValue);

            // ForceActivationState is written only when overwriting is enabled, and then it is
            // always true.
            if (this.CurrentFunction.RainSignal.OverwriteOtherAutomations.CurrentValue)
                inLink.ForceActivationState = Convert.ToBoolean(this.CurrentFunction.RainSignal.OverwriteOtherAutomations.CurrentValue);

            // Minus one marks "no position". A start position of 0 is still copied, as 0.0,
            // because only values above -1 are written.
            if (this.CurrentFunction.RainSignal.StartRainingPosition.CurrentValue > -1)
                inLink.SetOnActivation = Convert.ToDouble(this.CurrentFunction.RainSignal.StartRainingPosition.CurrentValue);

            if (this.CurrentFunction.RainSignal.StopRainingPosition.CurrentValue > -1)
                inLink.SetOnDeactivation = Convert.ToDouble(this.CurrentFunction.RainSignal.StopRainingPosition.CurrentValue);
        }

    }
}
