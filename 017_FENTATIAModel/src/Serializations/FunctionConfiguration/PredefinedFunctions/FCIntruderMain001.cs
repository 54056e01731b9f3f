using System;
using System.Globalization;
using System.Linq;

using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Common;
using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Serializations;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    class FCIntruderMain001 : FCPredefinedBaseFunction<FnIntruderMain001>
    {
        private AutomaticGeneratedFunctionBuffer AutobufferForZone { get; set; }

        /// <summary>
        /// Shared sequence buffer, used for this function's sequence links and passed on to any
        /// zone serializer this class creates.
        /// </summary>
        private FCSequenceUsed SequenceUsedBuffer { get; set; }

        /// <summary>
        /// The base constructor runs first. The body only registers inputs and outputs, and
        /// Manage_Me at the end writes the record, so Configuration.Add happens during
        /// construction.
        /// </summary>
        public FCIntruderMain001(FnIntruderMain001 fnLight, FCConfiguration config, AutomaticGeneratedFunctionBuffer autoBuffer,
            FCSequenceUsed _sequenceUsedBuffer) : base(fnLight,
            config, autoBuffer)
        {
            AutobufferForZone = autoBuffer;
            SequenceUsedBuffer = _sequenceUsedBuffer;
            // All four input groups are registered with low scheduler priority and with the
            // boolean argument set to false.
            Manage_InputSignals(CurrentFunction.ArmingSignals, false, SchedulerPriority.LOW_PRIORITY);
            Manage_InputSignals(CurrentFunction.StopAutomation, false, SchedulerPriority.LOW_PRIORITY);
            Manage_InputSignals(CurrentFunction.OverrideOff, false, SchedulerPriority.LOW_PRIORITY);
            Manage_InputSignals(CurrentFunction.OverrideOn, false, SchedulerPriority.LOW_PRIORITY);

            // Each feedback group goes through the oscillator helper only when it consumes at
            // least one signal, so empty groups are skipped.
            if (CurrentFunction.FeedbacksFeedback.ConsumedSignalsCount() > 0)
            {
                ManageMultipleOscillatorForAlarmGroupOutputs(CurrentFunction,
                    CurrentFunction.FeedbacksFeedback, CurrentFunction.Feedbacks_FeedbackOptions);
            }

            if (CurrentFunction.FeedbacksBuzzer.ConsumedSignalsCount() > 0)
            {
                ManageMultipleOscillatorForAlarmGroupOutputs(CurrentFunction,
                    CurrentFunction.FeedbacksBuzzer, CurrentFunction.Feedbacks_BuzzerOptions);
            }

            if (CurrentFunction.FeedbacksAlarmStatus.ConsumedSignalsCount() > 0)
            {
                ManageMultipleOscillatorForAlarmGroupOutputs(CurrentFunction,
                    CurrentFunction.FeedbacksAlarmStatus, CurrentFunction.Feedbacks_AlarmStatusOptions);
            }

            // The calendar is registered only when the scheduler has activities; Manage_Me repeats
            // the same check before linking it.
            if (CurrentFunction.Scheduler.Activities.Count > 0)
            {
                Manage_CalendarLowPriority(CurrentFunction.Scheduler, null,
                    CurrentFunction.RawFunction.PartNumber, false);
            }

            // Must stay last, because Manage_Me reads the fields assigned above.
            Manage_Me();
        }

        /// <summary>
        /// Builds the group record step by step and adds it to Configuration only at the very end.
        /// </summary>
        protected override void Manage_Me()
        {
            var fx = new FCFunction(CurrentFunction.RawFunction.UId);
            fx.LocationId = CurrentFunction.RawFunction.CurrentLocation.UId.ToString(CultureInfo.InvariantCulture);
            var propertyFunction = new FCPropertyFunction();

            fx.DisplayName = CurrentFunction.RawFunction.Name;

            // First() needs at least one Consumer-direction provided signal; if that sequence is
            // empty it throws InvalidOperationException.
            fx.Relationship = FileSerializationHelper.GetRelationship(CurrentFunction.RawFunction
                .ProvidedSignals[SignalDirections.Consumer].First());
            fx.SystemName = string.Empty;
            fx.DebugName = CurrentFunction.RawFunction.GetDebugName();
            fx.ObjectFamily = FunctionConfigurationTagsContent.group_alarm_function;
            // The chained assignment sets both part-number fields to the same literal.
            fx.PartNumber =
                fx.PartNumberDisplay = "FN__IntruderMain001";

            // Walks every provided signal under all keys and keeps only those with Diagnostic
            // direction.
            foreach (var actuator in CurrentFunction.RawFunction.ProvidedSignals.Keys
                .SelectMany(key => CurrentFunction.RawFunction.ProvidedSignals[key])
                .Where(k => k.Direction == SignalDirections.Diagnostic))
            {
                // Hidden diagnostic signals get no additional output.
                if (actuator.Visibility == Visibilities.HiddenToTheUser)
                {
                    continue;
                }

                var subFunction = new FCAdditionalOutput();
                subFunction.UniqueId = actuator.UId.ToString();
                subFunction.DebugName = actuator.Name.XmlEncode();
                subFunction.OutputType = GetOutputTypeForFunctionState(actuator as Signal).ToString();

                // Only the two override work modes (low-active and high-active) are attached. For
                // any other mode the FCAdditionalOutput built above is dropped without being
                // added.
                switch (actuator.CurrentWorkMode)
                {
                    case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideLowActive_Alarm_Intruder:

                        subFunction.Relationship = FileSerializationHelper.GetRelationship(actuator);
                        subFunction.SystemName = string.Empty;
                        fx.Add(subFunction);

                        break;

                    case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideHighActive_Alarm_Intruder:

                        subFunction.Relationship = FileSerializationHelper.GetRelationship(actuator);
                        subFunction.SystemName = string.Empty;
                        fx.Add(subFunction);

                        break;
                }
            }

            propertyFunction.DimmerConnectedModule = null;

            fx.FCProperties = propertyFunction;

            // Zone links come first, then the arming links tagged disable_arming, and then the
            // consumed zones are made sure to be serialized.
            Manage_InputLink(fx, CurrentFunction.ZoneFunctionCollector, FunctionConfigurationTagsContent.zone);
            Manage_InputLink(fx, CurrentFunction.ArmingSignals, FunctionConfigurationTagsContent.disable_arming);
            ManageZoneFunctionForCurrentArming(fx, CurrentFunction.ZoneFunctionCollector);

            ManageInLinkForSequence(fx, SequenceUsedBuffer);

            ManageInputLinkForExternalCalendarForPredefinedStep(fx, CurrentFunction.FunctionStateSetNumber,
                CurrentFunction.Scheduler, CurrentFunction.RawFunction.PartNumber, false);
            Manage_EnableAutomatismInputLink(fx, CurrentFunction.StopAutomation,
                FunctionConfigurationTagsContent.disable_group);
            // The stored delay is the option value multiplied by 60; for example, a RangeOne value
            // of 5 gives 300.
            propertyFunction.DisableGroupDelay = CurrentFunction.StopAutomation.RangeOne.CurrentValue*60;
            Manage_OverridesInputLink(fx, CurrentFunction.OverrideOn,
                FunctionConfigurationTagsContent.override_high);
            Manage_OverridesInputLink(fx, CurrentFunction.OverrideOff,
                FunctionConfigurationTagsContent.override_low);

            // Same guard as in the constructor, so a scheduler with no activities produces no
            // calendar link.
            if (CurrentFunction.Scheduler.Activities.Count > 0)
            {
                Manage_InputLinkForCalendar(fx, CurrentFunction.Scheduler,
                    FunctionConfigurationTagsContent.calendar);
            }

            // Lux intervals, wind intervals and output functions are cleared so the record carries
            // none.
            fx.FCLuxIntervals = null;
            fx.FCWindIntervals = null;
            fx.FCOutputFunctions = null;

            Configuration.Add(fx);
        }

        /// <summary>
        /// Makes sure every zone attached to the current arming is serialized.
        /// </summary>
        /// <param name="fun"></param>
        /// <param name="functionItemSignal"></param>
        private void ManageZoneFunctionForCurrentArming(FCFunction fun, FunctionItemSignal functionItemSignal)
        {
            // Only consumed signals that resolve to a Signal whose provider has the part number
            // FN__IntruderSec002 are handled.
            foreach (ConsumedSignalObject consumedSignal in functionItemSignal.ConsumedSignals())
            {
                var parentSignalEnergy = CurrentInstallation[consumedSignal.SignalId] as Signal;
                if (parentSignalEnergy != null && parentSignalEnergy.Provider.PartNumber ==
                                               "FN__IntruderSec002")
                {
                    var fnzone = new FnIntruderSec002(parentSignalEnergy.Provider as IFunction);

                    // The UId check stops a zone shared by several groups from being serialized
                    // twice. The FCIntruderSec002 constructor writes its own record into
                    // Configuration.
                    if (!Configuration.FCFunctions.ContainsKey(fnzone.RawFunction.UId))
                    {
                        new FCIntruderSec002(fnzone, Configuration, AutobufferForZone,SequenceUsedBuffer);
                    }

                    // Indexing assumes the zone's UId is now a key in FCFunctions, either from
                    // before or from the construction just above.
                    var subFx =
                        Configuration.FCFunctions[fnzone.RawFunction.UId] as
                            FCFunction;
                }
            }
        }

        /// <summary>
        /// Builds one input link per consumed signal, plus a companion link when the push-mode
        /// helper asks for it. Signals that are missing from the installation, or that have related
        /// signals, produce no link.
        /// </summary>
        private void Manage_InputLink(FCFunction fun, FunctionItemSignal functionItemSignal,
            FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            foreach (ConsumedSignalObject consumedSignal in functionItemSignal.ConsumedSignals())
            {
                var installSignal = CurrentInstallation[consumedSignal.SignalId] as Signal;
                if (installSignal != null)
                {
                    if (installSignal.RelatedSignals.Count <= 0)
                    {
                        var subLink2 = new FCInputLink(installSignal.UId);
                        // subLink3 starts with the same UId and is filled in by the modality
                        // helpers. It is added only if needAdditionalLink is true.
                        var subLink3 = new FCInputLink(installSignal.UId);
                        subLink2.DebugName = installSignal.GetDebugName();
                        subLink2.UId = installSignal.UId;
                        ManageInlinkFxStateDiagnostic(subLink2, consumedSignal);
                        SetOptionSignalPushConsumedModeModality(subLink2, consumedSignal,
                            functionConfigurationTagsContent, subLink3);
                        subLink2.DelayOn = GetDelayOnOff(consumedSignal);
                        subLink2.PartNumber = installSignal.Provider.PartNumber;
                        subLink2.PartNumberDisplay = installSignal.Provider.PartNumberDisplay;
                        subLink2.Inverted = ManageOptionInvertedForCurrentStep(consumedSignal);
                        // The return value decides whether the companion link subLink3 is emitted
                        // as well.
                        var needAdditionalLink =
                            SetOptionSignalPushConsumedModeModalityStandard(subLink2, consumedSignal, subLink3,
                                false);

                        // For state or diagnostic signals that come from a Function, the link
                        // points at the providing function's UId instead of the signal's own UId.
                        if (installSignal.Direction is SignalDirections.State or SignalDirections.Diagnostic)
                        {
                            if (installSignal.Provider is Function foundFunction)
                            {
                                subLink2.DebugName = installSignal.GetDebugName();
                                subLink2.UId = foundFunction.UId;
                            }
                        }

                        subLink2.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(consumedSignal);

                        subLink2.InputType = functionConfigurationTagsContent;

                        GetInhibitionProperty(installSignal, subLink2, installSignal.Provider.PartNumber);
                        fun.Add(subLink2, installSignal.Provider.IsActive, IsSimpleDuplineSignal(installSignal));
                        // The companion link is filled in again the same way as subLink2:
                        // diagnostic state, provider UId, delay, inversion, output number, input
                        // type and inhibition. The part-number fields and the first modality call
                        // are not repeated for it.
                        if (needAdditionalLink)
                        {
                            ManageInlinkFxStateDiagnostic(subLink3, consumedSignal);
                            if (installSignal.Direction is SignalDirections.State or SignalDirections.Diagnostic)
                            {
                                if (installSignal.Provider is Function foundFunction)
                                {
                                    subLink3.DebugName = installSignal.GetDebugName();
                                    subLink3.UId = foundFunction.UId;
                                }
                            }

                            subLink3.DelayOn = GetDelayOnOff(consumedSignal);
                            subLink3.Inverted = ManageOptionInvertedForCurrentStep(consumedSignal);

                            subLink3.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(consumedSignal);

                            subLink3.InputType = functionConfigurationTagsContent;
                            GetInhibitionProperty(installSignal, subLink3, installSignal.Provider.PartNumber);
                            fun.Add(subLink3, installSignal.Provider.IsActive, IsSimpleDuplineSignal(installSignal));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps calendar option values to flags. Zero gives 0 and any positive value gives 1.
        /// Negative values leave the field untouched. For example, Raise 3, Fall 0 and Steady 0
        /// give BeginValue 1, EndValue 0 and ThroughDisable 0.
        /// </summary>
        protected override void OnManageCalendarActivity(OptionCalendarActivityV2 optionActivity,
            FCCalendarActivity serializedActivity)
        {
            if (optionActivity.Raise.CurrentValue == 0)
            {
                serializedActivity.BeginValue = 0;
            }

            if (optionActivity.Raise.CurrentValue > 0)
            {
                serializedActivity.BeginValue = 1;
            }

            if (optionActivity.Fall.CurrentValue == 0)
            {
                serializedActivity.EndValue = 0;
            }

            if (optionActivity.Fall.CurrentValue > 0)
            {
                serializedActivity.EndValue = 1;
            }

            // A Steady value of zero clears only ThroughDisable, and leaves BeginDisable and
            // EndDisable as they were.
            if (optionActivity.Steady.CurrentValue == 0)
            {
                serializedActivity.ThroughDisable = 0;
            }

            // A positive Steady value disables the start and the duration but not the end of the
            // activity.
            if (optionActivity.Steady.CurrentValue > 0)
            {
                serializedActivity.BeginDisable = 1;
                serializedActivity.ThroughDisable = 1;
                serializedActivity.EndDisable = 0;
            }
        }
    }
}
