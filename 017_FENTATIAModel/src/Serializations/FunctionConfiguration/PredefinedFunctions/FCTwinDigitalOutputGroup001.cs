/*
 * Serializes one twin digital output group function into the shared function configuration. The
 * constructor registers five input groups and the outputs through base-class helpers, then calls
 * Manage_Me. Manage_Me fills the group properties from options and clears the ramp times. It
 * records one related-function id per consumed pump signal, attaches the sequence, start/stop,
 * recalc, disable, update-priority and override-priority links, and adds the function to
 * Configuration. Start/stop and recalc links can come as a turn_on/turn_off pair. Disable and
 * update priority delegate each signal to a base helper. Override priority always yields one
 * toggle link per signal.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    internal class FCTwinDigitalOutputGroup001 : FCPredefinedBaseFunction<FnTwinDigitalOutputGroup001>
    {


        /// <summary>
        /// Set by the constructor before Manage_Me runs, because Manage_Me passes it to
        /// ManageInLinkForSequence.
        /// </summary>
        private FCSequenceUsed SequenceUsedBuffer { get; set; }


        #region Constructor

        public FCTwinDigitalOutputGroup001(FnTwinDigitalOutputGroup001 fn,
            FCConfiguration config,
            AutomaticGeneratedFunctionBuffer autoBuffer,
            FCSequenceUsed _sequenceUsedBuffer
            )
            : base(fn, config, autoBuffer)
        {
            SequenceUsedBuffer = _sequenceUsedBuffer;

            // All five input groups are registered before outputs and before Manage_Me builds the
            // entry.
            Manage_InputSignals(CurrentFunction.OnOffDigital, false);
            Manage_InputSignals(CurrentFunction.RecalcNumOutputs, false);
            Manage_InputSignals(CurrentFunction.Disable, false);
            Manage_InputSignals(CurrentFunction.UpdatePriority, false);
            Manage_InputSignals(CurrentFunction.OverridePrioritySignal, false);
            // Outputs use the base helper's default extra arguments, unlike hour counting, which
            // passes an on_alarm tag.
            Manage_OutputsSignals(CurrentFunction.Outputs);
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

            var serializedFunction = new FCFunction(CurrentFunction.RawFunction.UId);
            serializedFunction.LocationId = CurrentFunction.RawFunction.CurrentLocation.UId.ToString(System.Globalization.CultureInfo.InvariantCulture);
            var serializedFunctionProperty = new FCPropertyFunction();

            // Written as the text "1.0" only when the option is true. Otherwise the property keeps
            // its initial value.
            if (CurrentFunction.DisableSignalsOptions.DefaultOutputStatus.CurrentValue)
            {
                serializedFunctionProperty.DefaultOutputStatus = "1.0";
            }

            // Output counts for normal and error operation come straight from the group options.
            serializedFunctionProperty.NumOutputsToActivate = CurrentFunction.GroupOptions.NumOutputToActivate.CurrentValue;
            serializedFunctionProperty.NumOutputsIfError = CurrentFunction.GroupOptions.NumOutputIfError.CurrentValue;

            // The recalculation range bounds are copied as stored. No ordering between min and max
            // is enforced here.
            serializedFunctionProperty.RecalcOutputRangeMin = CurrentFunction.GroupOptions.RecallOutputRangeMin.CurrentValue;
            serializedFunctionProperty.RecalcOutputRangeMax = CurrentFunction.GroupOptions.RecallOutputRangeMax.CurrentValue;

            serializedFunction.DisplayName = CurrentFunction.RawFunction.Name;
            // Like the hour counter, this assumes the function provides at least one diagnostic
            // signal.
            serializedFunction.Relationship = FileSerializationHelper.GetRelationship(CurrentFunction.RawFunction.ProvidedSignals[SignalDirections.Diagnostic][0]);
            serializedFunction.SystemName = string.Empty;
            serializedFunction.DebugName = CurrentFunction.RawFunction.GetDebugName();
            serializedFunction.ObjectFamily = FunctionConfigurationTagsContent.twin_output_group_function;
            serializedFunction.PartNumber = serializedFunction.PartNumberDisplay = "FN__TwinDigitalOutputGroup001";

            #region ramp

            // Ramp start and stop are always cleared for this digital group.
            serializedFunctionProperty.RampStartTime = null;
            serializedFunctionProperty.RampStopTime = null;

            #endregion

            // Always false here, marking the group as digital.
            serializedFunctionProperty.AnalogTwinFunction = false;


            // Each resolved pump signal adds its provider's UId as a related function. Two pump
            // signals from the same provider add two identical entries, and unresolved ids add
            // nothing.
            foreach (var consumeSignal in CurrentFunction.PumpDigital.ConsumedSignals())
            {
                var signalConsumed = (CurrentInstallation[consumeSignal.SignalId] as Signal);

                if (signalConsumed != null)
                {
                    var fcRelatedFunctionsId = new FCRelatedFunctionsId
                    {
                        RelatedInternalFunctionId = signalConsumed.Provider.UId.ToString(),
                    };

                    serializedFunction.Add(fcRelatedFunctionsId);
                }
            }



            serializedFunction.FCProperties = serializedFunctionProperty;
            serializedFunctionProperty.DimmerConnectedModule = null; //needed to be here null

            // Sequence links come first here, then start/stop, recalc, disable, update priority
            // and override priority. This order is the order in which links are added to the
            // function.
            ManageInLinkForSequence(serializedFunction, SequenceUsedBuffer);
            Manage_InputLink(serializedFunction, CurrentFunction.OnOffDigital, FunctionConfigurationTagsContent.start_stop);
            Manage_InputLink(serializedFunction, CurrentFunction.RecalcNumOutputs, FunctionConfigurationTagsContent.recalc_num_outputs);
            Manage_InputLinkDisable(serializedFunction, CurrentFunction.Disable, FunctionConfigurationTagsContent.disable);
            Manage_InputLinkUpdatePriority(serializedFunction, CurrentFunction.UpdatePriority, FunctionConfigurationTagsContent.update_priorities);
            Manage_InputLinkOverridePrioritySignal(serializedFunction, CurrentFunction.OverridePrioritySignal, FunctionConfigurationTagsContent.override_priorities);

            Configuration.Add(serializedFunction);
        }






        /// <summary>
        /// Manage input link with a build in scheduler 002
        /// </summary>
        /// <param name="fun"></param>
        /// <param name="functionItemSignal"></param>
        private void Manage_InputLink(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            // Unlike the hour counter, this loop does not skip signals that have related signals.
            // Every consumed id that resolves to a Signal produces at least one link.
            foreach (var consumeSignal in functionItemSignal.ConsumedSignals())
            {
                var signalConsumed = (CurrentInstallation[consumeSignal.SignalId] as Signal);

                if (signalConsumed != null)
                {
                    //SignalProviding
                    var inputConfigOne = new FCInputLink(signalConsumed.UId); // monofied
                    var inputConfigTwo = new FCInputLink(signalConsumed.UId);
                    inputConfigOne.DebugName = signalConsumed.GetDebugName();
                    inputConfigOne.UId = signalConsumed.UId;
                    ManageInlinkFxStateDiagnostic(inputConfigOne, consumeSignal);
                    inputConfigOne.PartNumber = signalConsumed.Provider.PartNumber;
                    inputConfigOne.PartNumberDisplay = signalConsumed.Provider.PartNumberDisplay;
                    // The output number is set on both links up front and set again on the second
                    // link if it is emitted.
                    inputConfigOne.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(consumeSignal);
                    inputConfigTwo.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(consumeSignal);
                    inputConfigOne.Inverted = ManageOptionInvertedForCurrentStep(consumeSignal);

                    inputConfigOne.InputType = functionConfigurationTagsContent;

                    // Links whose provider has this part number get OutputType command. Every
                    // other provider keeps the default output type.
                    if(signalConsumed.Provider.PartNumber== "FN__SCHEDULER002")
                    {
                        inputConfigOne.OutputType = FunctionConfigurationTagsContent.command;
                    }

                    // The final false argument is passed unchanged. A true result means
                    // inputConfigTwo must also be emitted.
                    bool isSecondSignalNeededToPush = SetOptionSignalPushConsumedModeModalityStandard(inputConfigOne, consumeSignal, inputConfigTwo, false);

                    //signalProviding
                    if (isSecondSignalNeededToPush)
                    {
                        ManageInlinkFxStateDiagnostic(inputConfigTwo, consumeSignal);

                        // When a pair is emitted, the first link becomes turn_on and the second
                        // turn_off. A single link gets no InputCommand from this method.
                        inputConfigOne.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();

                        inputConfigTwo.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();

                        inputConfigTwo.InputType = functionConfigurationTagsContent;
                        inputConfigTwo.Inverted = ManageOptionInvertedForCurrentStep(consumeSignal);

                        if (signalConsumed.Provider.PartNumber == "FN__SCHEDULER002")
                        {
                            inputConfigTwo.OutputType = FunctionConfigurationTagsContent.command;
                        }

                        inputConfigTwo.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(consumeSignal);

                        GetInhibitionProperty(signalConsumed, inputConfigTwo, signalConsumed.Provider.PartNumber);

                        bool signalProvidingIsActiveForInputConsumed = signalConsumed.Provider.IsActive;
                        bool signalConsumedIsSimpleDupline = IsSimpleDuplineSignal(signalConsumed);

                        // The second link is added before the first, so in fun the turn_off link
                        // precedes the turn_on link.
                        fun.Add(inputConfigTwo, signalProvidingIsActiveForInputConsumed, signalConsumedIsSimpleDupline);
                    }

                    // Inhibition for the first link is applied only after the optional second link
                    // is handled, just before the first link is added.
                    GetInhibitionProperty(signalConsumed, inputConfigOne, signalConsumed.Provider.PartNumber);

                    bool signalProvidingIsActive = signalConsumed.Provider.IsActive;
                    bool signalConsumedIsSimpleDuplines = IsSimpleDuplineSignal(signalConsumed);
                    fun.Add(inputConfigOne, signalProvidingIsActive, signalConsumedIsSimpleDuplines);
                }
            }
        }

        /// <summary>
        /// Manage update priority link with a built items like digital input, push button etc.
        /// </summary>
        /// <param name="fun"></param>
        /// <param name="functionItemSignal"></param>
        /// <param name="functionConfigurationTagsContent"></param>
        private void Manage_InputLinkUpdatePriority(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            foreach (var consumeSignal in functionItemSignal.ConsumedSignals())
            {
                var signalConsumed = (CurrentInstallation[consumeSignal.SignalId] as Signal);

                if (signalConsumed != null)
                {
                    // Each resolved signal is handed to the base helper with true. The disable
                    // path passes false to the same helper.
                    Manage_InputLinkForDigitalInputOrPushButton(fun, consumeSignal, functionConfigurationTagsContent, true);
                }
            }
        }

        /// <summary>
        /// Manage override priority link with a built items like digital input, push button etc.
        /// </summary>
        /// <param name="fun"></param>
        /// <param name="functionItemSignal"></param>
        /// <param name="functionConfigurationTagsContent"></param>
        private void Manage_InputLinkOverridePrioritySignal(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            foreach (var consumeSignal in functionItemSignal.ConsumedSignals())
            {
                var signalConsumed = (CurrentInstallation[consumeSignal.SignalId] as Signal);

                if (signalConsumed != null)
                {
                    var input = new FCInputLink(signalConsumed.UId);
                    input.DebugName = signalConsumed.GetDebugName();
                    input.UId = signalConsumed.UId;
                    ManageInlinkFxStateDiagnostic(input, consumeSignal);

                    // Analogue sources fire on_discrete and all others on_rising. The command is
                    // always toggle, whatever the signal type.
                    input.OutputEvent = signalConsumed.IsAnalogue() ? FunctionConfigurationTagsContent.on_discrete : FunctionConfigurationTagsContent.on_rising;
                    input.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();                    
                    input.PartNumber = signalConsumed.Provider.PartNumber;
                    input.PartNumberDisplay = signalConsumed.Provider.PartNumberDisplay;  
                    input.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(consumeSignal);
                    input.Inverted = ManageOptionInvertedForCurrentStep(consumeSignal);
                    input.InputType =  functionConfigurationTagsContent;
                    // The same scheduler part-number check as in Manage_InputLink sets OutputType
                    // to command.
                    if (signalConsumed.Provider.PartNumber == "FN__SCHEDULER002")
                    {
                        input.OutputType = FunctionConfigurationTagsContent.command;
                    }
                    GetInhibitionProperty(signalConsumed, input, signalConsumed.Provider.PartNumber);

                    bool signalProvidingIsActiveForInputConsumed = signalConsumed.Provider.IsActive;
                    bool signalConsumedIsSimpleDupline = IsSimpleDuplineSignal(signalConsumed);

                    // Exactly one link is added per resolved consumed signal. There is no
                    // second-link logic on this path.
                    fun.Add(input, signalProvidingIsActiveForInputConsumed, signalConsumedIsSimpleDupline);
                }
            }
        }

        /// <summary>
        /// Manage disable link with a built items like digital input, push button etc.
        /// </summary>
        /// <param name="fun"></param>
        /// <param name="functionItemSignal"></param>
        private void Manage_InputLinkDisable(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            foreach (var consumeSignal in functionItemSignal.ConsumedSignals())
            {
                var signalConsumed = (CurrentInstallation[consumeSignal.SignalId] as Signal);

                if (signalConsumed != null)
                {
                    // False is passed here, where the update-priority path passes true. Unresolved
                    // ids are skipped before the helper is called.
                    Manage_InputLinkForDigitalInputOrPushButton(fun, consumeSignal, functionConfigurationTagsContent, false);
                }
            }
        }
    }
}
