/*
 * Serializes one hour-counting function into the shared function configuration. The constructor
 * first registers the function's counted inputs, reset inputs and outputs through base-class
 * helpers, then calls Manage_Me. Manage_Me builds an FCFunction holding the visible alarm and
 * work-hour diagnostic outputs, the work-hour unit and limit, and the input, reset and sequence
 * links, and appends it to Configuration. Manage_InputLink can emit a second link for each
 * consumed signal. Manage_InputLinkReset attaches a counter preset in seconds to each reset link.
 * Both link builders skip consumed ids that do not resolve to a Signal, and signals that have
 * related signals.
 */
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Common;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using ConsumedSignal = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    internal class FCHourCounting001 : FCPredefinedBaseFunction<FnHourCounting001>
    {
        /// <summary>
        /// Set in the constructor and read only by Manage_Me when sequence links are added, so it
        /// must be assigned before Manage_Me runs.
        /// </summary>
        private FCSequenceUsed SequenceUsedBuffer { get; set; }


        #region Constructor

        public FCHourCounting001(FnHourCounting001 hourCounting,
            FCConfiguration config,
            AutomaticGeneratedFunctionBuffer autoBuffer,
            FCSequenceUsed _sequenceUsedBuffer)
            : base(hourCounting, config, autoBuffer)
        {
            // Must happen before the Manage_Me call below, which passes this buffer to
            // ManageInLinkForSequence.
            SequenceUsedBuffer = _sequenceUsedBuffer;

            // Inputs, reset and outputs are registered first, and Manage_Me runs last to build and
            // add the function entry itself.
            Manage_InputSignals(CurrentFunction.Inputs, false);
            Manage_InputSignals(CurrentFunction.Reset, false);
            // Outputs are tagged on_alarm. The two null arguments go to the base helper unchanged.
            Manage_OutputsSignals(CurrentFunction.Outputs, null, null, FunctionConfigurationTagsContent.on_alarm);
            Manage_Me();
        }

        #endregion

        #region Private Methods

        protected override void OnManageCalendarActivity(OptionCalendarActivityV2 optionActivity, FCCalendarActivity serializedActivity)
        {

        }
        #endregion

        protected override void Manage_Me()
        {
            // The serialized entry is keyed by the raw function's UId.
            var serializedFunction = new FCFunction(CurrentFunction.RawFunction.UId);
            var serializedFunctionProperty = new FCPropertyFunction();

            // Invariant culture keeps the location id text independent of the machine's regional
            // settings.
            serializedFunction.LocationId = CurrentFunction.RawFunction.CurrentLocation.UId.ToString(System.Globalization.CultureInfo.InvariantCulture);

            serializedFunction.DebugName = CurrentFunction.RawFunction.GetDebugName();
            serializedFunction.ObjectFamily = FunctionConfigurationTagsContent.hour_counting_function;
            serializedFunction.DisplayName = CurrentFunction.RawFunction.Name;
            // Takes the relationship from the first diagnostic signal, so the function is assumed
            // to provide at least one diagnostic signal.
            serializedFunction.Relationship = FileSerializationHelper.GetRelationship(CurrentFunction.RawFunction.ProvidedSignals[SignalDirections.Diagnostic][0]);
            serializedFunction.SystemName = string.Empty;
            serializedFunction.PartNumber = serializedFunction.PartNumberDisplay = "FN__HourCounting001";

            // Flattens the signal lists for every direction and keeps only the diagnostic signals,
            // which become the candidate additional outputs.
            foreach (var signalKey in CurrentFunction.RawFunction.ProvidedSignals.Keys.SelectMany(key => CurrentFunction.RawFunction.ProvidedSignals[key]).Where(k => k.Direction == SignalDirections.Diagnostic))
            {

                // Signals hidden to the user never become additional outputs.
                if (signalKey.Visibility != Visibilities.HiddenToTheUser)
                {
                    // Built for every visible diagnostic signal, but added only when its work mode
                    // matches one of the two cases below. Signals in any other mode are dropped.
                    var signal = new FCAdditionalOutput
                    {
                        UniqueId = signalKey.UId.ToString(),
                        DebugName = signalKey.Name.XmlEncode(),
                        OutputType = GetOutputTypeForFunctionState(signalKey as Signal).ToString()
                    };

                    // Only the AlarmStatus and WorkHourSet modes are serialized. Both cases fill
                    // the same fields: the signal's own relationship and an empty system name.
                    switch (signalKey.CurrentWorkMode)
                    {
                        case SignalModalities.Diagnostic_Fx_Predefined_Digital_AlarmStatus:
                            {
                                signal.Relationship = FileSerializationHelper.GetRelationship(signalKey);
                                signal.SystemName = string.Empty;

                                serializedFunction.Add(signal);
                            }
                            break;
                        case SignalModalities.Diagnostic_Fx_Predefined_Digital_WorkHourSet:
                            {
                                signal.Relationship = FileSerializationHelper.GetRelationship(signalKey);
                                signal.SystemName = string.Empty;

                                serializedFunction.Add(signal);
                            }
                            break;
                    }
                }

            }


            // The units are tested in a fixed order: minutes, then hours_60, then hours_100. The
            // first option that is true wins. If none is true, WorkHourSettings keeps whatever
            // value FCPropertyFunction starts with.
            if (CurrentFunction.Property.WorkHourSettingMinute.CurrentValue)
            {
                serializedFunctionProperty.WorkHourSettings = FunctionConfigurationTagsContent.minutes;
            }
            else if (CurrentFunction.Property.WorkHourSettingHour60.CurrentValue)
            {
                serializedFunctionProperty.WorkHourSettings = FunctionConfigurationTagsContent.hours_60;
            }
            else if (CurrentFunction.Property.WorkHourSettingHour100.CurrentValue)
            {
                serializedFunctionProperty.WorkHourSettings = FunctionConfigurationTagsContent.hours_100;
            }

            // The limit is copied as stored, with no unit conversion, whichever unit was chosen
            // above.
            serializedFunctionProperty.WorkHourLimit = CurrentFunction.Property.WorkHourLimit.CurrentValue;
            serializedFunctionProperty.DimmerConnectedModule = null; //needed to be here null


            serializedFunction.FCProperties = serializedFunctionProperty;

            // Links are added in a fixed order: counted inputs tagged default_input, then reset
            // links, then sequence links. The function is added to Configuration only after all of
            // them are attached.
            Manage_InputLink(serializedFunction, CurrentFunction.Inputs, FunctionConfigurationTagsContent.default_input, false);
            Manage_InputLinkReset(serializedFunction, CurrentFunction.Reset, FunctionConfigurationTagsContent.reset);
            ManageInLinkForSequence(serializedFunction, SequenceUsedBuffer);

            Configuration.Add(serializedFunction);
        }

        /// <summary>
        /// For each consumed reset signal that is a Signal without related signals, this adds one
        /// link tagged inputTypeTag. Input-direction signals link by their own UId. Diagnostic or
        /// state signals link by their provider's UId and also carry an output number. Signals in
        /// any other direction produce no link. Every link gets the preset from
        /// GetWorkHourCountingBySeconds.
        /// </summary>
        private void Manage_InputLinkReset(FCFunction fun,
               FunctionItemSignal functionItemSignal,
               FunctionConfigurationTagsContent inputTypeTag)
        {
            foreach (var consumeSignal in functionItemSignal.ConsumedSignals())
            {
                // The as-cast turns a lookup that is not a Signal into null, which the check below
                // skips.
                var signalConsumed = (CurrentInstallation[consumeSignal.SignalId] as Signal);

                if (signalConsumed != null)
                {
                    // Signals with any related signals are skipped entirely.
                    if (signalConsumed.RelatedSignals.Count <= 0)
                    {
                        if (signalConsumed.Direction == SignalDirections.Input)
                        {
                            //SignalProviding                            
                              var inputConfigTwo = new FCInputLink(signalConsumed.UId);                            
                            SetOptionSignalHourCountingResetConsumedMode(inputConfigTwo, consumeSignal, inputTypeTag);
                            inputConfigTwo.InputType = inputTypeTag;
                            GetInhibitionProperty(signalConsumed, inputConfigTwo, signalConsumed.Provider.PartNumber);                            
                            // Provider activity and the Dupline check are passed to fun.Add
                            // together with the link.
                            bool signalProvidingIsActiveForInputConsumed = signalConsumed.Provider.IsActive;
                            bool signalConsumedIsSimpleDupline = IsSimpleDuplineSignal(signalConsumed);
                            // A spin-edit value of 1.5 hours becomes a preset of 5400 seconds.
                            // Zero, negative or non-double values leave the preset null.
                            inputConfigTwo.WorkHourCounter = GetWorkHourCountingBySeconds(consumeSignal);

                            fun.Add(inputConfigTwo, signalProvidingIsActiveForInputConsumed, signalConsumedIsSimpleDupline);
                        }
                        else if (signalConsumed.Direction == SignalDirections.Diagnostic || signalConsumed.Direction == SignalDirections.State)
                        {
                            // For function state or diagnostic sources, the link points at the
                            // providing function's UId rather than at the signal itself.
                            var inputLink = new FCInputLink(signalConsumed.Provider.UId);

                            SetOptionSignalHourCountingResetConsumedMode(inputLink, consumeSignal, inputTypeTag);
                            inputLink.InputType = inputTypeTag;
                            inputLink.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(consumeSignal);
                            inputLink.WorkHourCounter = GetWorkHourCountingBySeconds(consumeSignal);
                            GetInhibitionProperty(signalConsumed, inputLink, signalConsumed.Provider.PartNumber);

                            //signal providing
                            bool signalProvidingIsActiveForFx = signalConsumed.Provider.IsActive;

                            //signal consumed
                            bool signalConsumedIsSimpleDupline = IsSimpleDuplineSignal(signalConsumed);

                            fun.Add(inputLink, signalProvidingIsActiveForFx, signalConsumedIsSimpleDupline);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Manage input link with a built items like digital input, push button etc.
        /// </summary>
        /// <param name="fun"></param>
        /// <param name="functionItemSignal"></param>
        private void Manage_InputLink(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent, bool isStepTurnOnOffLight = false)
        {
            // This fixed false is passed to GetOutputEventForCurrentSignal for every consumed
            // signal.
            const bool improveMultiConsumedSignal = false;

            foreach (var consumeSignal in functionItemSignal.ConsumedSignals())
            {
                var signalConsumed = (CurrentInstallation[consumeSignal.SignalId] as Signal);

                if (signalConsumed != null)
                {
                    // As with reset links, signals that have related signals produce no link.
                    if (signalConsumed.RelatedSignals.Count <= 0)
                    {
                        //SignalProviding
                        var inputConfigOne = new FCInputLink(signalConsumed.UId); // monofied
                        // Created up front because SetOptionSignalPushConsumedModeModality below
                        // may fill it. It is added to fun only when that call returns true.
                        var inputConfigTwo = new FCInputLink(signalConsumed.UId);
                        inputConfigOne.DebugName = signalConsumed.GetDebugName();
                        inputConfigOne.UId = signalConsumed.UId;
                        ManageInlinkFxStateDiagnostic(inputConfigOne, consumeSignal);
                        inputConfigOne.PartNumber = signalConsumed.Provider.PartNumber;
                        inputConfigOne.PartNumberDisplay = signalConsumed.Provider.PartNumberDisplay;
                        inputConfigOne.Inverted = ManageOptionInvertedForCurrentStep(consumeSignal);

                        // Analogue lux signals keep the link's initial OutputEvent. All other
                        // signals get an event derived from the consumed-signal options.
                        if (signalConsumed.CurrentWorkMode != SignalModalities.In_Real_Analogue_Lux)
                            inputConfigOne.OutputEvent = GetOutputEventForCurrentSignal(consumeSignal, improveMultiConsumedSignal);


                        inputConfigOne.InputType = functionConfigurationTagsContent;

                        // The return value decides whether inputConfigTwo is emitted as a second
                        // link for the same consumed signal.
                        bool isSecondSignalNeededToPush = SetOptionSignalPushConsumedModeModality(inputConfigOne, consumeSignal, functionConfigurationTagsContent, inputConfigTwo);

                        // For state or diagnostic sources, any event other than on_level is
                        // overwritten with on_rising. This applies even to an event computed just
                        // above.
                        if (signalConsumed.Direction == SignalDirections.State || signalConsumed.Direction == SignalDirections.Diagnostic)
                        {
                            if (inputConfigOne.OutputEvent != FunctionConfigurationTagsContent.on_level)
                                inputConfigOne.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                        }

                        inputConfigOne.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(consumeSignal);
                        GetInhibitionProperty(signalConsumed, inputConfigOne, signalConsumed.Provider.PartNumber);

                        bool signalProvidingIsActiveForInputConsumed = signalConsumed.Provider.IsActive;
                        bool signalConsumedIsSimpleDupline = IsSimpleDuplineSignal(signalConsumed);
                        // The first link is added before the optional second one, so the two
                        // appear in fun in that order.
                        fun.Add(inputConfigOne, signalProvidingIsActiveForInputConsumed, signalConsumedIsSimpleDupline);

                        //signalProviding
                        if (isSecondSignalNeededToPush)
                        {
                            // The second link reuses the provider-activity and Dupline flags
                            // computed for the first. Its DebugName and part numbers are not
                            // copied here.
                            ManageInlinkFxStateDiagnostic(inputConfigTwo, consumeSignal);
                            inputConfigTwo.InputType = functionConfigurationTagsContent;
                            inputConfigTwo.Inverted = ManageOptionInvertedForCurrentStep(consumeSignal);
                            if (signalConsumed.Direction == SignalDirections.State || signalConsumed.Direction == SignalDirections.Diagnostic)
                            {
                                if (inputConfigTwo.OutputEvent != FunctionConfigurationTagsContent.on_level)
                                    inputConfigTwo.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            }

                            inputConfigTwo.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(consumeSignal);
                            inputConfigTwo.Inverted = ManageOptionInvertedForCurrentStep(consumeSignal);

                            GetInhibitionProperty(signalConsumed, inputConfigTwo, signalConsumed.Provider.PartNumber);

                            fun.Add(inputConfigTwo, signalProvidingIsActiveForInputConsumed, signalConsumedIsSimpleDupline);
                        }
                    }
                }

            }
        }


        /// <summary>
        /// Converts the option value from hours to whole seconds, truncating toward zero. For
        /// example, 2.5 becomes 9000, and 0.0001 becomes 0.36, which truncates to 0 and is returned
        /// as 0 rather than null.
        /// </summary>
        private int? GetWorkHourCountingBySeconds(ConsumedSignal.ConsumedSignalObject conSig)
        {
            var value = GeOptionDoubleSingleValueOnSpinEdit(conSig);
            // The type pattern also rejects a null result, which falls through to return null.
            if (value is double val)
                if (val > 0)
                    return (int)(val * 3600);

            return null;
        }
    }
}
