/*
 * Serializes a twin analogue output group function into the function-configuration model. The
 * constructor passes the function's input and output signals to base handlers and then calls
 * Manage_Me. Manage_Me builds one FCFunction with the group properties, related function ids,
 * sequence links and input links, then adds it to Configuration. Input signals that don't resolve
 * to a Core.Signal in the installation are skipped. Manage_Me reads SequenceUsedBuffer, so the
 * constructor sets it first.
 */
using System.Globalization;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using ConsumedSignal = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    /// <summary>
    /// Because the generic base is closed over FnTwinAnalogueOutputGroup001, CurrentFunction
    /// exposes this function's signal items and GroupOptions.
    /// </summary>
    class FCTwinAnalogueOutputGroup001 : FCPredefinedBaseFunction<FnTwinAnalogueOutputGroup001>
    {
        /// <summary>
        /// Holds the sequence buffer given to the constructor; Manage_Me reads it when adding
        /// sequence input links.
        /// </summary>
        private FCSequenceUsed SequenceUsedBuffer
        {
            get;
            set;
        }

        public FCTwinAnalogueOutputGroup001(FnTwinAnalogueOutputGroup001 fn, FCConfiguration config, AutomaticGeneratedFunctionBuffer autoBuffer, FCSequenceUsed _sequenceUsedBuffer) : base(fn, config, autoBuffer)
        {
            // Must be assigned before Manage_Me runs below, since Manage_Me passes it to
            // ManageInLinkForSequence.
            SequenceUsedBuffer = _sequenceUsedBuffer;
           
            // All four input items and the outputs go through the base handlers before the
            // serialized function is built.
            Manage_InputSignals(CurrentFunction.RecalcNumOutputs);
            Manage_InputSignals(CurrentFunction.OnOffAnalogue);
            Manage_InputSignals(CurrentFunction.Disable);
            Manage_InputSignals(CurrentFunction.UpdatePriority);
            Manage_OutputsSignals(CurrentFunction.Outputs);
            
            Manage_Me();
        }

        /// <summary>
        /// Left empty, so this class writes nothing for calendar activities.
        /// </summary>
        protected override void OnManageCalendarActivity(OptionCalendarActivityV2 optionActivity, FCCalendarActivity serializedActivity)
        {
        }
        protected override void Manage_Me()
        {
            FCFunction function = new FCFunction(base.CurrentFunction.RawFunction.UId);
            // The invariant culture keeps the location id's text the same on every machine locale.
            function.LocationId = this.CurrentFunction.RawFunction.CurrentLocation.UId.ToString(CultureInfo.InvariantCulture);
            FCPropertyFunction propertyFunction = new FCPropertyFunction();
            function.DisplayName = base.CurrentFunction.RawFunction.Name;
            // Relationship comes from the first provided OUTPUTS signal, so the function needs at
            // least one provided output.
            function.Relationship = FileSerializationHelper.GetRelationship(CurrentFunction.RawFunction.ProvidedSignals[FunctionProvidedSignals.OUTPUTS][0]);
            function.SystemName = string.Empty;
            function.DebugName = CurrentFunction.RawFunction.GetDebugName();

            function.ObjectFamily = FunctionConfigurationTagsContent.twin_output_group_function;
            // PartNumber and PartNumberDisplay both get the same literal.
            function.PartNumber = function.PartNumberDisplay = "FN__TwinAnalogueOutputGroup001";

            // Ramp start and stop times are left unset.
            propertyFunction.RampStartTime = null;
            propertyFunction.RampStopTime = null;

            propertyFunction.AnalogTwinFunction = true;
            // Each group property copies the CurrentValue of the matching option.
            propertyFunction.NumOutputsToActivate = CurrentFunction.GroupOptions.NumOutputToActivate.CurrentValue;
            propertyFunction.NumOutputsIfError = CurrentFunction.GroupOptions.NumOutputIfError.CurrentValue;
            propertyFunction.InputRangeMin = CurrentFunction.GroupOptions.InputRangeMin.CurrentValue;
            propertyFunction.InputRangeMax = CurrentFunction.GroupOptions.InputRangeMax.CurrentValue;

            function.FCProperties = propertyFunction;

            // For each pump analogue consumed signal that resolves to a Core.Signal, the UId of
            // the signal's provider is added as a related function id; ids that don't resolve are
            // skipped.
            foreach (ConsumedSignal.ConsumedSignalObject csObject in CurrentFunction.PumpAnalogue.ConsumedSignals())
            {
                Core.Signal mySignal = CurrentInstallation[csObject.SignalId] as Core.Signal;
                if (mySignal != null)
                {
                    FCRelatedFunctionsId specialFn = new FCRelatedFunctionsId();
                    specialFn.RelatedInternalFunctionId = mySignal.Provider.UId.ToString();
                    function.Add(specialFn);
                }
            }

            propertyFunction.DimmerConnectedModule = null;

            // Sequence links are added before the four input kinds below.
            ManageInLinkForSequence(function, SequenceUsedBuffer);

            // Start/stop and recalc use the local pairing logic; disable and update priority go
            // through the base per-signal helper.
            Manage_InputLink(function, CurrentFunction.OnOffAnalogue, FunctionConfigurationTagsContent.start_stop);
            Manage_InputLink(function, CurrentFunction.RecalcNumOutputs, FunctionConfigurationTagsContent.recalc_num_outputs);
            Manage_InputLinkDisable(function, CurrentFunction.Disable, FunctionConfigurationTagsContent.disable);
            Manage_InputLinkUpdatePriority(function, CurrentFunction.UpdatePriority, FunctionConfigurationTagsContent.update_priorities);
            
            // The function is added to Configuration only after all its links are attached.
            Configuration.Add(function);
        }

        /// <summary>
        /// Adds one input link per resolved consumed signal, tagged with the given input type, and
        /// a paired second link when the signal is a push button in standard mode.
        /// </summary>
        private void Manage_InputLink(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            foreach (ConsumedSignal.ConsumedSignalObject signalObject in functionItemSignal.ConsumedSignals())
            {
                Core.Signal mySignal = CurrentInstallation[signalObject.SignalId] as Core.Signal;

                if (mySignal != null)
                {
                    // Both links share the signal's UId; the second is kept only if the
                    // push-button check below returns true.
                    FCInputLink fcInputLink = new FCInputLink(mySignal.UId);
                    FCInputLink fcInputLinkNotWith = new FCInputLink(mySignal.UId);

                    fcInputLink.DebugName = mySignal.GetDebugName();
                    fcInputLink.UId = mySignal.UId;
                    ManageInlinkFxStateDiagnostic(fcInputLink, signalObject);
                    fcInputLink.PartNumber = mySignal.Provider.PartNumber;
                    fcInputLink.PartNumberDisplay = mySignal.Provider.PartNumberDisplay;

                    fcInputLink.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(signalObject);
                    fcInputLinkNotWith.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(signalObject);

                    fcInputLink.Inverted = ManageOptionInvertedForCurrentStep(signalObject);
                    fcInputLink.InputType = functionConfigurationTagsContent;

                    // When the provider is a FN__SCHEDULER002, the link's output type is set to
                    // command.
                    if (mySignal.Provider.PartNumber == "FN__SCHEDULER002")
                    {
                        fcInputLink.OutputType = FunctionConfigurationTagsContent.command;
                    }

                    //SIGNAL PUSHBUTTON
                    if (SetOptionSignalPushConsumedModeModalityStandard(fcInputLink, signalObject, fcInputLinkNotWith))
                    {
                        //ASSIGN FXSTATE
                        ManageInlinkFxStateDiagnostic(fcInputLinkNotWith, signalObject);


                        // A paired push button gives two links: the main one carries turn_on and
                        // the second carries turn_off, with the same input type, inversion and
                        // output number.
                        fcInputLink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();

                        fcInputLinkNotWith.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                        fcInputLinkNotWith.InputType = functionConfigurationTagsContent;
                        fcInputLinkNotWith.Inverted = ManageOptionInvertedForCurrentStep(signalObject);

                        if (mySignal.Provider.PartNumber == "FN__SCHEDULER002")
                        {
                            fcInputLinkNotWith.OutputType = FunctionConfigurationTagsContent.command;
                        }


                        fcInputLinkNotWith.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(signalObject);

                        // The turn_off link is added before the main link, so it comes first in
                        // the function.
                        GetInhibitionProperty(mySignal, fcInputLinkNotWith, mySignal.Provider.PartNumber);
                        fun.Add(fcInputLinkNotWith, mySignal.Provider.IsActive, IsSimpleDuplineSignal(mySignal));
                    }

                    // The main link is added in every case, with or without a paired link.
                    GetInhibitionProperty(mySignal, fcInputLink, mySignal.Provider.PartNumber);
                    fun.Add(fcInputLink, mySignal.Provider.IsActive, IsSimpleDuplineSignal(mySignal));
                }
            }
        }

        /// <summary>
        /// Each consumed signal is passed to the shared base helper with the update_priorities tag
        /// from the caller.
        /// </summary>
        private void Manage_InputLinkUpdatePriority(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            foreach (ConsumedSignal.ConsumedSignalObject signalObject in functionItemSignal.ConsumedSignals())
            {
                Manage_InputLinkForDigitalInputOrPushButton(fun, signalObject, functionConfigurationTagsContent);
            }
        }

        /// <summary>
        /// Same body as Manage_InputLinkUpdatePriority; only the tag passed in by Manage_Me
        /// differs.
        /// </summary>
        private void Manage_InputLinkDisable(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            foreach (ConsumedSignal.ConsumedSignalObject signalObject in functionItemSignal.ConsumedSignals())
            {
                Manage_InputLinkForDigitalInputOrPushButton(fun, signalObject, functionConfigurationTagsContent);
            }
        }

       
    }
}
