/*
 * Builds the serialized configuration entry for an intruder siren function and adds it to the
 * shared Configuration. The constructor first hands the trigger, reset and output signal groups to
 * base-class helpers, then calls Manage_Me. Manage_Me creates one FCFunction, fills in its
 * identity and siren timing, attaches sequence links, then fills its input links through four
 * private methods. Each of those methods walks the consumed signals of one group, resolves each
 * one against CurrentInstallation, skips signals that do not resolve, and adds FCInputLink entries
 * whose input type and output event depend on the group. The trigger and reset methods can add a
 * second turn_off link for a signal when the standard-mode option helper asks for it.
 */
using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Serializations.FunctionConfiguration;
using System;
using System.Globalization;
using System.Linq;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    /// <summary>
    /// Specialisation of the predefined-function serializer for FnIntruderSiren001;
    /// CurrentFunction, Configuration and CurrentInstallation come from the generic base.
    /// </summary>
    internal class FCIntruderSiren001 : FCPredefinedBaseFunction<FnIntruderSiren001>
    {
        #region propriétés

        /// <summary>
        /// Sequence-usage buffer passed in by the caller and forwarded to ManageInLinkForSequence
        /// inside Manage_Me.
        /// </summary>
        private FCSequenceUsed SequenceUsedBuffer { get; set; }

        #endregion

        #region Constructeur

        public FCIntruderSiren001(FnIntruderSiren001 fnLight, FCConfiguration config, AutomaticGeneratedFunctionBuffer autoBuffer, FCSequenceUsed _sequenceUsedBuffer)
            : base(fnLight, config, autoBuffer)
        {
            // Must be assigned before Manage_Me runs, because Manage_Me reads this buffer; with
            // the calls in another order a null buffer would be forwarded.
            this.SequenceUsedBuffer = _sequenceUsedBuffer;
            // Trigger and reset groups are registered with the base helpers before the function
            // entry is built, so that registration is done by the time Manage_Me creates links for
            // the same groups.
            this.Manage_InputSignals(CurrentFunction.TriggerSignals, false);
            this.Manage_InputSignals(CurrentFunction.ResetSignals, false);
            this.Manage_OutputsSignals(CurrentFunction.Outputs);
            this.Manage_Me();
        }

        #endregion

        #region méthodes

        protected override void Manage_Me()
        {
            // The entry is keyed by the raw function's UId, and its location id is formatted with
            // the invariant culture so the text does not vary with the machine's regional
            // settings.
            FCFunction fun = new FCFunction(this.CurrentFunction.RawFunction.UId);
            fun.LocationId = this.CurrentFunction.RawFunction.CurrentLocation.UId.ToString(CultureInfo.InvariantCulture);

            FCPropertyFunction fp = new FCPropertyFunction();

            #region ManageFun

            fun.DisplayName = this.CurrentFunction.RawFunction.Name;
            fun.DebugName = this.CurrentFunction.RawFunction.GetDebugName();
            fun.ObjectFamily = FunctionConfigurationTagsContent.siren_function;
            // The relationship comes from the first State-direction signal the function provides,
            // so the function is assumed to provide at least one State signal.
            fun.Relationship = FileSerializationHelper.GetRelationship(this.CurrentFunction.RawFunction.ProvidedSignals[SignalDirections.State][0]);
            fun.SystemName = string.Empty;
            // The part number and its display form get the same fixed literal.
            fun.PartNumber = fun.PartNumberDisplay = "FN__SIREN001";

            #endregion

            #region Manage_Properties

            fp.DimmerConnectedModule = null;
            // The siren's activation time is copied from the SirenTime output setting.
            fp.ActivationTime = this.CurrentFunction.Outputs.SirenTime.CurrentValue;

            // On and off times are written only when flashing is enabled. Otherwise both are set
            // to 0, so stale SirenTOn and SirenTOff values are never serialized for a non-flashing
            // siren.
            if (this.CurrentFunction.Outputs.SirenFlashing.CurrentValue == true)
            {
                fp.TimeOff = this.CurrentFunction.Outputs.SirenTOff.CurrentValue;
                fp.TimeOn = this.CurrentFunction.Outputs.SirenTOn.CurrentValue;
            }
            else
            {
                fp.TimeOff = fp.TimeOn = 0;
            }

            fun.FCProperties = fp;
            fun.FCLuxIntervals = null;

            #endregion

            // Sequence links are attached before any signal input link. The later calls then
            // append trigger, reset, alarm-activate and alarm-reset links in that order.
            this.ManageInLinkForSequence(fun, this.SequenceUsedBuffer, null);

            #region Manage_InputsSignals

            this.Manage_InputLink(fun, this.CurrentFunction.TriggerSignals, FunctionConfigurationTagsContent.activate);
            this.Manage_InputLinkReset(fun, this.CurrentFunction.ResetSignals, FunctionConfigurationTagsContent.reset);

            // The same AlarmOnlySignals group is passed to both alarm methods, so each resolved
            // alarm-only signal gives two links: one activate link on the rising edge and one
            // reset link on every change.
            this.Manage_InputLinkForActivateAlarmFunction(fun, this.CurrentFunction.AlarmOnlySignals);
            this.Manage_InputLinkForResetAlarmFunction(fun, this.CurrentFunction.AlarmOnlySignals, FunctionConfigurationTagsContent.on_reset);

            #endregion

            // The entry is added to the configuration only after all of its properties and links
            // are set.
            this.Configuration.Add(fun);
        }

        /// <summary>
        /// fonction important
        /// Permet d'ajouter les liens d'entrées des signaux activate pour la fonction Siren
        /// </summary>
        private void Manage_InputLinkForActivateAlarmFunction(FCFunction fun, FunctionItemSignal functionItemSignal)
        {
            // Unlike Manage_InputLink, this method does not filter on RelatedSignals and never
            // creates a second low link. It adds exactly one activate link per consumed signal
            // that resolves to a Signal.
            foreach (var consumedSignal in functionItemSignal.ConsumedSignals())
            {

                // The "as" cast yields null when the id does not map to a Signal. Such entries are
                // skipped silently.
                Signal consumedSignalRef = this.CurrentInstallation[consumedSignal.SignalId] as Signal;
                if (consumedSignalRef != null)
                {
                    FCInputLink inputLink = new FCInputLink(consumedSignalRef.UId);

                    inputLink.DebugName = consumedSignalRef.GetDebugName();
                    // At first the link points at the signal's own UId. For State or Diagnostic
                    // signals provided by a Function, this is replaced by the function's UId
                    // below.
                    inputLink.UId = consumedSignalRef.UId;

                    #region Manage_InlinkStateFxDiag

                    this.ManageInlinkFxStateDiagnostic(inputLink, consumedSignal);

                    #endregion

                    #region ManageProviderRef

                    inputLink.PartNumber = consumedSignalRef.Provider.PartNumber;
                    inputLink.PartNumberDisplay = consumedSignalRef.Provider.PartNumberDisplay;

                    #endregion

                    #region Manage_Option_Push

                    #region Manage_Inverted

                    inputLink.Inverted = this.ManageOptionInvertedForCurrentStep(consumedSignal);

                    #endregion                                                

                    #region Manage_Option_AdditionalSettingsConsumedSignal

                    // For state and diagnostic signals, the link references the providing function
                    // rather than the signal itself. Signals of other directions, or from a
                    // provider that is not a Function, keep the signal UId.
                    if (consumedSignalRef.Direction == SignalDirections.State || consumedSignalRef.Direction == SignalDirections.Diagnostic)
                    {
                        Function fn = consumedSignalRef.Provider as Function;
                        if (fn != null)
                        {
                            inputLink.DebugName = consumedSignalRef.GetDebugName();
                            inputLink.UId = fn.UId;
                        }
                    }

                    #endregion

                    #region Manage_Option_AdditionalSettingsConsumedSignal_MultigateFunction

                    // For a signal that comes from a multigate function, this picks which of its
                    // outputs the link follows.
                    inputLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(consumedSignal);

                    #endregion

                    #endregion

                    // The input type and edge are fixed here: alarm-only signals always activate
                    // on a rising edge, whatever event the signal is configured with.
                    inputLink.InputType = FunctionConfigurationTagsContent.activate;
                    inputLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;

                    // OutputType is set only when the provider is the intruder main function. For
                    // any other provider it keeps whatever FCInputLink starts with.
                    if (consumedSignalRef.Provider.PartNumber == "FN__IntruderMain001")
                    {
                        inputLink.OutputType = FunctionConfigurationTagsContent.on_activate;
                    }

                    inputLink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();

                    // Inhibition is computed after the other link fields are filled and before the
                    // link is added.
                    this.GetInhibitionProperty(consumedSignalRef, inputLink, consumedSignalRef.Provider.PartNumber);

                    // The link is added together with the provider's active flag and whether the
                    // signal is a simple Dupline signal.
                    fun.Add(inputLink, consumedSignalRef.Provider.IsActive, this.IsSimpleDuplineSignal(consumedSignalRef));
                }
            }
        }

        /// <summary>
        /// fonction important
        /// Permet d'ajouter les liens d'entrées des signaux resetactivate pour la fonction Siren
        /// </summary>
        private void Manage_InputLinkForResetAlarmFunction(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            // This mirrors the alarm activate method, but builds reset links. Each resolved
            // alarm-only signal gets a second link that resets the siren on every change of the
            // signal.
            foreach (var consumedSignal in functionItemSignal.ConsumedSignals())
            {

                Signal consumedSignalRef = this.CurrentInstallation[consumedSignal.SignalId] as Signal;
                if (consumedSignalRef == null)
                {
                    continue;
                }

                FCInputLink inputLink = new FCInputLink(consumedSignalRef.UId);

                inputLink.DebugName = consumedSignalRef.GetDebugName();
                inputLink.UId = consumedSignalRef.UId;

                #region Manage_InlinkStateFxDiag

                this.ManageInlinkFxStateDiagnostic(inputLink, consumedSignal);

                #endregion

                #region ManageProviderRef

                inputLink.PartNumber = consumedSignalRef.Provider.PartNumber;
                inputLink.PartNumberDisplay = consumedSignalRef.Provider.PartNumberDisplay;

                #endregion

                #region Manage_Option_Push

                #region Manage_Inverted

                inputLink.Inverted = this.ManageOptionInvertedForCurrentStep(consumedSignal);

                #endregion                                                                

                #region Manage_Option_AdditionalSettingsConsumedSignal

                if (consumedSignalRef.Direction == SignalDirections.State || consumedSignalRef.Direction == SignalDirections.Diagnostic)
                {
                    Function fn = consumedSignalRef.Provider as Function;
                    if (fn != null)
                    {
                        inputLink.DebugName = consumedSignalRef.GetDebugName();
                        inputLink.UId = fn.UId;
                    }
                }

                #endregion

                #region Manage_Option_AdditionalSettingsConsumedSignal_MultigateFunction

                inputLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(consumedSignal);

                #endregion

                #endregion

                // OutputType here always comes from the caller, which passes on_reset, whatever
                // the provider is. The activate method instead sets it only for the intruder main
                // provider.
                inputLink.OutputType = functionConfigurationTagsContent;
                inputLink.InputType = FunctionConfigurationTagsContent.reset;
                // The event is on_every_change rather than a rising edge, so both transitions of
                // the alarm signal reach the reset input.
                inputLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;

                inputLink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();

                this.GetInhibitionProperty(consumedSignalRef, inputLink, consumedSignalRef.Provider.PartNumber);

                fun.Add(inputLink, consumedSignalRef.Provider.IsActive, this.IsSimpleDuplineSignal(consumedSignalRef));
            }
        }

        /// <summary>
        /// fonction important
        /// Permet d'ajouter les liens d'entrées des signaux de déclenchement pour la fonction Siren
        /// </summary>
        private void Manage_InputLink(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            // Builds the activation links for the trigger group. Each eligible signal gives one
            // link, plus a second turn_off link when the standard-mode helper asks for it and the
            // provider is a Function.
            foreach (var consumedSignal in functionItemSignal.ConsumedSignals())
            {
                Signal consumedSignalRef = this.CurrentInstallation[consumedSignal.SignalId] as Signal;
                // Signals that have any related signals are skipped entirely here; only signals
                // whose RelatedSignals list is empty produce links.
                if (consumedSignalRef != null && consumedSignalRef.RelatedSignals.Count <= 0)
                {
                    FCInputLink inputLink = new FCInputLink(consumedSignalRef.UId);
                    // The low link is created up front because the standard-mode helper receives
                    // it and may fill it. It is added to the function only in the branch further
                    // down.
                    FCInputLink inputLink_Low = new FCInputLink(consumedSignalRef.UId);

                    inputLink.DebugName = consumedSignalRef.GetDebugName();
                    inputLink.UId = consumedSignalRef.UId;

                    #region Manage_InlinkStateFxDiag

                    this.ManageInlinkFxStateDiagnostic(inputLink, consumedSignal);

                    #endregion

                    #region ManageProviderRef

                    inputLink.PartNumber = consumedSignalRef.Provider.PartNumber;
                    inputLink.PartNumberDisplay = consumedSignalRef.Provider.PartNumberDisplay;

                    #endregion

                    #region Manage_Option_Push                    

                    #region Manage_Inverted

                    inputLink.Inverted = this.ManageOptionInvertedForCurrentStep(consumedSignal);

                    #endregion

                    // Signals in lux analogue mode keep the link's initial OutputEvent; every
                    // other mode takes the event configured for the consumed signal.
                    if (consumedSignalRef.CurrentWorkMode != SignalModalities.In_Real_Analogue_Lux)
                    {
                        inputLink.OutputEvent = this.GetOutputEventForCurrentSignal(consumedSignal);
                    }

                    // This stays null unless the signal is State or Diagnostic and its provider is
                    // a Function. That null test later decides both OutputType and whether the low
                    // link is added.
                    Function foundRef = null;

                    #region Manage_Option_AdditionalSettingsConsumedSignal

                    if (consumedSignalRef.Direction == SignalDirections.State || consumedSignalRef.Direction == SignalDirections.Diagnostic)
                    {
                        foundRef = consumedSignalRef.Provider as Function;
                        if (foundRef != null)
                        {
                            inputLink.DebugName = consumedSignalRef.GetDebugName();
                            inputLink.UId = foundRef.UId;
                        }
                    }

                    #endregion

                    #region Manage_ConfigurationSignalModeModalityStandard

                    {
                        inputLink.InputType = functionConfigurationTagsContent;

                        // The helper receives both the main link and the low link. Its boolean
                        // result is the only thing that decides whether the low-link branch below
                        // runs.
                        bool value = this.SetOptionSignalPushConsumedModeModalityStandard(inputLink, consumedSignal, inputLink_Low);

                        // State and diagnostic sources are forced to trigger on the rising edge,
                        // unless the event is already on_level. For example, on_every_change
                        // becomes on_rising, while on_level is kept.
                        if (consumedSignalRef.Direction == SignalDirections.State || consumedSignalRef.Direction == SignalDirections.Diagnostic)
                        {
                            if (inputLink.OutputEvent != FunctionConfigurationTagsContent.on_level)
                            {
                                inputLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            }
                        }

                        #region Manage_Option_AdditionalSettingsConsumedSignal_MultigateFunction

                        // The multigate output number is applied after the standard-mode helper
                        // has run.
                        inputLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(consumedSignal);

                        #endregion

                        #endregion

                        if (foundRef != null)
                        {
                            // Manage_Me passes activate for this group, so any link fed by the
                            // intruder main function gets the on_activate output type.
                            if (inputLink.InputType == FunctionConfigurationTagsContent.activate && foundRef.PartNumber == "FN__IntruderMain001")
                            {
                                inputLink.OutputType = FunctionConfigurationTagsContent.on_activate;
                            }
                        }

                        inputLink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();

                        this.GetInhibitionProperty(consumedSignalRef, inputLink, consumedSignalRef.Provider.PartNumber);

                        // The main link is added whether or not the low link is used.
                        fun.Add(inputLink, consumedSignalRef.Provider.IsActive, this.IsSimpleDuplineSignal(consumedSignalRef));

                        // arrive uniquement si on a passé le mode simple                        
                        if (value == true)
                        {
                            #region Manage_InlinkStateFxDiag

                            // The low link gets its own diagnostic state handling, because it was
                            // created separately and the earlier call only touched the main link.
                            this.ManageInlinkFxStateDiagnostic(inputLink_Low, consumedSignal);

                            #endregion

                            inputLink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                            // The pair splits the level: the main link turns the siren on and the
                            // low link turns it off. Both share the same input type and inversion.
                            inputLink_Low.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();

                            inputLink.InputType = functionConfigurationTagsContent;
                            inputLink_Low.InputType = functionConfigurationTagsContent;

                            #region Manage_Inverted

                            inputLink_Low.Inverted = this.ManageOptionInvertedForCurrentStep(consumedSignal);

                            #endregion

                            // The low link always uses level triggering, whatever event the main
                            // link ended up with.
                            inputLink_Low.OutputEvent = FunctionConfigurationTagsContent.on_level;

                            #region Manage_Option_AdditionalSettingsConsumedSignal_MultigateFunction

                            inputLink_Low.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(consumedSignal);

                            #endregion

                            // The low link is added only when foundRef is set. If the helper
                            // returns true for a signal whose provider is not a Function, or whose
                            // direction is not State or Diagnostic, no turn_off link is produced.
                            if (foundRef != null)
                            {
                                if (inputLink_Low.InputType == FunctionConfigurationTagsContent.activate && foundRef.PartNumber == "FN__IntruderMain001")
                                {
                                    inputLink_Low.OutputType = FunctionConfigurationTagsContent.on_activate;
                                }
                                this.GetInhibitionProperty(consumedSignalRef, inputLink_Low, consumedSignalRef.Provider.PartNumber);

                                fun.Add(inputLink_Low, consumedSignalRef.Provider.IsActive, this.IsSimpleDuplineSignal(consumedSignalRef));
                            }

                        }
                    }

                    #endregion
                }
            }
        }

        /// <summary>
        /// fonction important
        /// Permet d'ajouter les liens d'entrées des signaux resetactivate pour la fonction Siren
        /// </summary>
        private void Manage_InputLinkReset(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            // This follows the same steps as Manage_InputLink for the reset group. The difference
            // is that state and diagnostic sources always use on_every_change, so every transition
            // of such a source reaches the reset input.
            foreach (var consumedSignal in functionItemSignal.ConsumedSignals())
            {
                Signal consumedSignalRef = this.CurrentInstallation[consumedSignal.SignalId] as Signal;

                // As with the trigger group, signals that have related signals produce no reset
                // link here.
                if (consumedSignalRef != null && consumedSignalRef.RelatedSignals.Count <= 0)
                {
                    FCInputLink inputLink = new FCInputLink(consumedSignalRef.UId);
                    FCInputLink inputLink_Low = new FCInputLink(consumedSignalRef.UId);

                    inputLink.DebugName = consumedSignalRef.GetDebugName();
                    inputLink.UId = consumedSignalRef.UId;

                    #region Manage_InlinkStateFxDiag

                    this.ManageInlinkFxStateDiagnostic(inputLink, consumedSignal);

                    #endregion

                    #region ManageProviderRef

                    inputLink.PartNumber = consumedSignalRef.Provider.PartNumber;
                    inputLink.PartNumberDisplay = consumedSignalRef.Provider.PartNumberDisplay;

                    #endregion                                        

                    #region Manage_Option_Push

                    #region Manage_Inverted

                    inputLink.Inverted = this.ManageOptionInvertedForCurrentStep(consumedSignal);

                    #endregion                    

                    // Lux analogue signals keep the link's initial event; other modes take the
                    // event configured for the consumed signal.
                    if (consumedSignalRef.CurrentWorkMode != SignalModalities.In_Real_Analogue_Lux)
                    {
                        inputLink.OutputEvent = this.GetOutputEventForCurrentSignal(consumedSignal);
                    }

                    Function foundRef = null;

                    #region Manage_Option_AdditionalSettingsConsumedSignal

                    if (consumedSignalRef.Direction == SignalDirections.State || consumedSignalRef.Direction == SignalDirections.Diagnostic)
                    {
                        foundRef = consumedSignalRef.Provider as Function;
                        if (foundRef != null)
                        {
                            inputLink.DebugName = consumedSignalRef.GetDebugName();
                            inputLink.UId = foundRef.UId;
                        }
                    }

                    #endregion

                    #region Manage_ConfigurationSignalModeModalityStandard

                    {
                        inputLink.InputType = functionConfigurationTagsContent;
                        // The helper's result decides, as in the trigger method, whether a
                        // turn_off low link is also emitted.
                        bool value = this.SetOptionSignalPushConsumedModeModalityStandard(inputLink, consumedSignal, inputLink_Low);


                        if (consumedSignalRef.Direction == SignalDirections.State || consumedSignalRef.Direction == SignalDirections.Diagnostic)
                        {
                            // Unlike the trigger method, this overwrites even on_level, so for
                            // example an on_level state source becomes on_every_change.
                            inputLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                        }

                        #region Manage_Option_AdditionalSettingsConsumedSignal_MultigateFunction

                        inputLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(consumedSignal);

                        #endregion

                        #endregion

                        if (foundRef != null)
                        {
                            // Manage_Me passes reset for this group, so this activate check does
                            // not match for that call and OutputType is left unchanged.
                            if (inputLink.InputType == FunctionConfigurationTagsContent.activate && foundRef.PartNumber == "FN__IntruderMain001")
                            {
                                inputLink.OutputType = FunctionConfigurationTagsContent.on_activate;
                            }
                        }

                        // Even for reset links the command is turn_on. The input type carries the
                        // reset meaning.
                        inputLink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();

                        this.GetInhibitionProperty(consumedSignalRef, inputLink, consumedSignalRef.Provider.PartNumber);

                        fun.Add(inputLink, consumedSignalRef.Provider.IsActive, this.IsSimpleDuplineSignal(consumedSignalRef));

                        // arrive uniquement si on a passé le mode simple                        
                        if (value == true)
                        {
                            #region Manage_InlinkStateFxDiag

                            this.ManageInlinkFxStateDiagnostic(inputLink_Low, consumedSignal);

                            #endregion

                            // The main and low links repeat the on and off split of the trigger
                            // method, now applied to the reset input type.
                            inputLink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                            inputLink_Low.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();

                            inputLink.InputType = functionConfigurationTagsContent;
                            inputLink_Low.InputType = functionConfigurationTagsContent;

                            #region Manage_Inverted

                            inputLink_Low.Inverted = this.ManageOptionInvertedForCurrentStep(consumedSignal);

                            #endregion

                            // The low reset link is level-triggered, while the main link keeps the
                            // event chosen above.
                            inputLink_Low.OutputEvent = FunctionConfigurationTagsContent.on_level;

                            #region Manage_Option_AdditionalSettingsConsumedSignal_MultigateFunction

                            inputLink_Low.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(consumedSignal);

                            #endregion

                            // As in the trigger method, a low reset link is added only when the
                            // provider resolved to a Function through a State or Diagnostic
                            // signal.
                            if (foundRef != null)
                            {
                                if (inputLink_Low.InputType == FunctionConfigurationTagsContent.activate && foundRef.PartNumber == "FN__IntruderMain001")
                                {
                                    inputLink_Low.OutputType = FunctionConfigurationTagsContent.on_activate;
                                }

                                this.GetInhibitionProperty(consumedSignalRef, inputLink_Low, consumedSignalRef.Provider.PartNumber);

                                fun.Add(inputLink_Low, consumedSignalRef.Provider.IsActive, this.IsSimpleDuplineSignal(consumedSignalRef));
                            }
                        }
                    }

                    #endregion
                }
            }
        }

        /// <summary>
        /// Empty override: calendar activities add nothing to the siren's configuration entry.
        /// </summary>
        protected override void OnManageCalendarActivity(OptionCalendarActivityV2 activity, FCCalendarActivity calActivity)
        {

        }

        #endregion
    }
}
