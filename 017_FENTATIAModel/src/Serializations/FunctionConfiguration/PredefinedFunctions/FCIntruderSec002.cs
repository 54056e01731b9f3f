/*
 * Turns an FnIntruderSec002 alarm zone into one FCFunction record in the shared FCConfiguration.
 * It is built either directly or on demand by the group serializer for zones the configuration
 * does not yet hold. The constructor registers the alarm and override inputs and the non-empty
 * feedback outputs with base helpers, then calls Manage_Me. Manage_Me adds the visible armed,
 * disarmed and automation-disable outputs, and lists the UIds of FN__IntruderMain001 functions
 * that consume the zone's status signal. It then adds the arming and disarming times, sequence
 * links, override links and alarm input links before adding the record.
 */
using System;
using System.Globalization;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Common;
using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    class FCIntruderSec002 : FCPredefinedBaseFunction<FnIntruderSec002>
    {
        /// <summary>
        /// Shared sequence buffer, supplied by the caller (for example the group serializer) and
        /// used for this zone's sequence links.
        /// </summary>
        private FCSequenceUsed SequenceUsedBuffer { get; set; }

        /// <summary>
        /// This zone registers no scheduler, and its calendar hook below is empty.
        /// </summary>
        public FCIntruderSec002(FnIntruderSec002 fnFx, FCConfiguration config, AutomaticGeneratedFunctionBuffer autoBuffer,
            FCSequenceUsed _sequenceUsedBuffer) : base(fnFx, config, autoBuffer)
        {
            SequenceUsedBuffer = _sequenceUsedBuffer;
            Manage_InputSignals(CurrentFunction.AlarmSignals, false, SchedulerPriority.LOW_PRIORITY);
            Manage_InputSignals(CurrentFunction.OverrideOn, false, SchedulerPriority.LOW_PRIORITY);
            Manage_InputSignals(CurrentFunction.OverrideOff, false, SchedulerPriority.LOW_PRIORITY);

            if (CurrentFunction.FeedbacksFeedback.ConsumedSignalsCount() > 0)
            {
                ManageMultipleOscillatorForAlarmZoneOutputs(CurrentFunction,
                    CurrentFunction.FeedbacksFeedback, CurrentFunction.Feedbacks_FeedbackOptions);
            }

            if (CurrentFunction.FeedbacksBuzzer.ConsumedSignalsCount() > 0)
            {
                ManageMultipleOscillatorForAlarmZoneOutputs(CurrentFunction,
                    CurrentFunction.FeedbacksBuzzer, CurrentFunction.Feedbacks_BuzzerOptions);
            }

            if (CurrentFunction.FeedbacksAlarmStatus.ConsumedSignalsCount() > 0)
            {
                ManageMultipleOscillatorForAlarmZoneOutputs(CurrentFunction,
                    CurrentFunction.FeedbacksAlarmStatus, CurrentFunction.Feedbacks_AlarmStatusOptions);
            }

            // Must come after the registrations above, because Manage_Me writes the finished
            // record.
            Manage_Me();
        }

        protected override void Manage_Me()
        {
            var fx = new FCFunction(CurrentFunction.RawFunction.UId);
            fx.LocationId = CurrentFunction.RawFunction.CurrentLocation.UId.ToString(CultureInfo.InvariantCulture);
            var propertyFunction = new FCPropertyFunction();

            fx.DisplayName = CurrentFunction.RawFunction.Name;

            // First() needs at least one Consumer-direction provided signal, or it throws
            // InvalidOperationException.
            fx.Relationship = FileSerializationHelper.GetRelationship(CurrentFunction.RawFunction
                .ProvidedSignals[SignalDirections.Consumer].First());
            fx.SystemName = string.Empty;
            fx.DebugName = CurrentFunction.RawFunction.GetDebugName();
            fx.ObjectFamily = FunctionConfigurationTagsContent.zone_alarm_function;
            fx.PartNumber = fx.PartNumberDisplay = "FN__IntruderSec002";

            foreach (var actuator in CurrentFunction.RawFunction.ProvidedSignals.Keys
                .SelectMany(key => CurrentFunction.RawFunction.ProvidedSignals[key])
                .Where(k => k.Direction == SignalDirections.Diagnostic))
            {
                // Hidden diagnostic signals produce no additional output.
                if (actuator.Visibility == Visibilities.HiddenToTheUser)
                {
                    continue;
                }

                var subFunction = new FCAdditionalOutput();
                subFunction.UniqueId = actuator.UId.ToString();
                subFunction.DebugName = actuator.Name.XmlEncode();
                subFunction.OutputType = GetOutputTypeForFunctionState(actuator as Signal).ToString();

                // Three work modes are attached: automation disable, armed and disarmed. For any
                // other mode the FCAdditionalOutput is dropped without being added.
                switch (actuator.CurrentWorkMode)
                {
                    case SignalModalities.Diagnostic_Fx_Predefined_Digital_AlarmAutomationDisable:

                        subFunction.Relationship = FileSerializationHelper.GetRelationship(actuator);
                        subFunction.SystemName = string.Empty;
                        fx.Add(subFunction);

                        break;

                    case SignalModalities.Diagnostic_Fx_Predefined_Digital_AlarmArmed:

                        subFunction.Relationship = FileSerializationHelper.GetRelationship(actuator);
                        subFunction.SystemName = string.Empty;
                        fx.Add(subFunction);

                        break;

                    case SignalModalities.Diagnostic_Fx_Predefined_Digital_AlarmDisarmed:

                        subFunction.Relationship = FileSerializationHelper.GetRelationship(actuator);
                        subFunction.SystemName = string.Empty;
                        fx.Add(subFunction);

                        break;
                }
            }

            // Finds the functions that consume this zone's status signal, which is how the zone
            // learns the group functions it belongs to.
            var relatedFunctions = FunctionSignalUseHelper.GetFunctionThatConsumeSignal(CurrentFunction.SignalStatus);

            if (relatedFunctions.Count > 0)
            {
                var relatedFunctionIds = new FCRelatedFunctionsId();
                var functionsList = string.Empty;
                // Builds a comma-separated list of the UIds of consuming FN__IntruderMain001
                // functions. For example, groups 12 and 15 give "12,15". Other consumers are
                // skipped, so the list can be empty even when relatedFunctions is not.
                foreach (var relatedFunction in relatedFunctions
                )
                {
                    if (relatedFunction.PartNumber == "FN__IntruderMain001")
                    {
                        if (string.IsNullOrEmpty(functionsList))
                        {
                            functionsList += relatedFunction.UId;
                        }
                        else
                        {
                            functionsList += "," + relatedFunction.UId;
                        }
                    }
                }

                relatedFunctionIds.RelatedInternalFunctionId = functionsList;
                fx.Add(relatedFunctionIds);
            }

            // Each time is copied only when it is positive; otherwise the property keeps the value
            // FCPropertyFunction was created with.
            if (CurrentFunction.AlarmSignals.RangeOne.CurrentValue > 0)
            {
                propertyFunction.ArmingTime = CurrentFunction.AlarmSignals.RangeOne.CurrentValue;
            }

            if (CurrentFunction.AlarmSignals.RangeTwo.CurrentValue > 0)
            {
                propertyFunction.DisarmingTime =CurrentFunction.AlarmSignals.RangeTwo.CurrentValue;
            }

            propertyFunction.DimmerConnectedModule = null;

            fx.FCProperties = propertyFunction;

            ManageInLinkForSequence(fx, SequenceUsedBuffer);

            Manage_OverridesInputLink(fx,CurrentFunction.OverrideOn, FunctionConfigurationTagsContent.override_high);
            Manage_OverridesInputLink(fx,CurrentFunction.OverrideOff, FunctionConfigurationTagsContent.override_low);
            // Alarm links are added after the sequence and override links, and before the
            // intervals are cleared and the record is added.
            Manage_InputLink(fx, CurrentFunction.AlarmSignals, FunctionConfigurationTagsContent.alarm);

            fx.FCLuxIntervals = null;
            fx.FCWindIntervals = null;
            fx.FCOutputFunctions = null;

            Configuration.Add(fx);
        }

        /// <summary>
        /// Emits one input link per consumed alarm signal. Unlike the group version, it has no
        /// companion link and no push-mode modality handling. Missing signals, and signals that
        /// have related signals, are skipped.
        /// </summary>
        private void Manage_InputLink(FCFunction fun,FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            foreach (ConsumedSignalObject consumedSignal in functionItemSignal.ConsumedSignals())
            {
                var installSignal = Installation[consumedSignal.SignalId] as Signal;

                if (installSignal != null && installSignal.RelatedSignals.Count <= 0)
                {
                    var subLink2 = new FCInputLink(installSignal.UId);
                    subLink2.DebugName = installSignal.GetDebugName();
                    subLink2.UId = installSignal.UId;
                    ManageInlinkFxStateDiagnostic(subLink2, consumedSignal);
                    subLink2.DelayOn = GetDelayOnOff(consumedSignal);
                    subLink2.PartNumber = installSignal.Provider.PartNumber;
                    subLink2.PartNumberDisplay = installSignal.Provider.PartNumberDisplay;
                    subLink2.Inverted = ManageOptionInvertedForCurrentStep(consumedSignal);

                    // For state or diagnostic signals that come from a Function, the link points
                    // at the providing function's UId.
                    if (installSignal.Direction is SignalDirections.State or SignalDirections.Diagnostic)
                    {
                        if (installSignal.Provider is Function foundFunction)
                        {
                            subLink2.DebugName = installSignal.GetDebugName();
                            subLink2.UId = foundFunction.UId;
                        }
                    }

                    subLink2.InputType = functionConfigurationTagsContent;

                    subLink2.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(consumedSignal);

                    GetInhibitionProperty(installSignal, subLink2, installSignal.Provider.PartNumber);
                    fun.Add(subLink2, installSignal.Provider.IsActive,
                        IsSimpleDuplineSignal(installSignal));
                }
            }
        }

        /// <summary>
        /// Left empty, so serialized calendar activities keep whatever values the caller set.
        /// </summary>
        protected override void OnManageCalendarActivity(OptionCalendarActivityV2 optionActivity,
            FCCalendarActivity serializedActivity)
        {
        }
    }
}
