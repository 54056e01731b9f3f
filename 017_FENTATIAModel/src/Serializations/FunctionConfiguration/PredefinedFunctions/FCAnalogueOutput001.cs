/*
 * Builds the function-configuration entry for an analogue output function. The constructor first
 * registers the function's input, reset and output signals with the base class at low priority. It
 * then attaches a reset link from this function to each configured output it drives, and calls
 * Manage_Me. Manage_Me builds one FCFunction with its diagnostic additional outputs, default input
 * links and rising/falling reset links. The reset links are skipped when there is no driven output
 * or the first one comes from provider "SHPOUTV224". Manage_Me then adds the function to the
 * shared Configuration.
 */
using System.Linq;
using FENTATIA.Model.Interfaces;
using PResources = FENTATIA.Model.Properties.Resources;
using FENTATIA.Model.Common;
using CCommon = FENTATIA.Model.Management.Common;
using FCS = FENTATIA.Model.Serializations.FunctionConfiguration;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Options;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using System;
using System.Collections.Generic;
using FENTATIA.Model.Core;
using FENTATIA.Model.Management.Common;
using FENTATIA.Model.Extensions;
using ConsumedSignal = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    /// <summary>
    /// This class provides a file serialization (Function Configuration) for the FnAnalogueOutput001
    /// </summary>
    internal class FCAnalogueOutput001 : FCPredefinedBaseFunction<FnAnalogueOutput001>
    {
        #region "Properties"

        /// <summary >
        /// Sequence usage buffer
        /// </summary>
        private FCSequenceUsed SequenceUsedBuffer { get; set; }

        #endregion

        #region "Constructor / Destructor"

        /// <summary >
        /// Public constructor
        /// </summary>
        public FCAnalogueOutput001(FnAnalogueOutput001 fnAnalogueOutput, FCConfiguration config, AutomaticGeneratedFunctionBuffer autoBuffer, FCSequenceUsed _sequenceUsedBuffer) : base(fnAnalogueOutput, config, autoBuffer)
        {
            this.SequenceUsedBuffer = _sequenceUsedBuffer;
            Manage_InputSignals(this.CurrentFunction.InputSignals, false, Common.SchedulerPriority.LOW_PRIORITY);
            Manage_InputSignals(this.CurrentFunction.ResetSignals, false, Common.SchedulerPriority.LOW_PRIORITY);
            // The output signals are handled before ManageOutputReset, which only touches outputs
            // already present in Configuration.FCOutputs; a driven output with no entry at that
            // point gets no reset link.
            Manage_OutputsSignals(this.CurrentFunction.OutputSignals, null, null, null, Common.SchedulerPriority.LOW_PRIORITY);
            ManageOutputReset(this.CurrentFunction.OutputSignals);
            // Manage_Me runs last, after every signal of the function has been registered with the
            // base class.
            Manage_Me();
        }

        /// <summary>
        /// For each signal consumed on the output side, looks it up in the installation. If it is a
        /// Core.Signal with an FCOutput registered under its UId, adds a link keyed by this
        /// function's UId, with input type reset and output type on_reset. Ids that are not
        /// Core.Signal, missing keys and entries of another type are skipped silently.
        /// </summary>
        private void ManageOutputReset(FunctionItemSignal functionItemSignal)
        {
            foreach (ConsumedSignal.ConsumedSignalObject conSig in functionItemSignal.ConsumedSignals())
            {
                Core.Signal outSig = this.CurrentInstallation[conSig.SignalId] as Core.Signal;
                if (outSig != null && this.Configuration.FCOutputs.ContainsKey(outSig.UId))
                {
                    // The dictionary value is cast with as, so an entry that is not an FCOutput
                    // yields null and is ignored by the check below.
                    FCOutput currentOut = this.Configuration.FCOutputs[outSig.UId] as FCOutput;
                    if (currentOut != null)
                    {
                        FCInputLink currentFCInput = new FCInputLink(this.CurrentFunction.RawFunction.UId);
                        currentFCInput.InputType = FunctionConfigurationTagsContent.reset;
                        currentFCInput.OutputType = FunctionConfigurationTagsContent.on_reset;
                        currentOut.Add(currentFCInput);
                    }
                }
            }

        }

        #endregion

        #region "Methods"

        #region "Virtual methods"

        /// <summary >
        /// Implementation of <see cref="FCPredefinedBaseFunction{T}.OnManageCalendarActivity"/>
        /// does nothing
        /// </summary >
        protected override void OnManageCalendarActivity(OptionCalendarActivityV2 optionActivity, FCS.FCCalendarActivity serializedActivity)
        {
        }

        #endregion

        #region "Private methods"

        /// <summary >
        /// Manage myself
        /// </summary >
        /// <remarks >
        /// Creates a new FCFunction, add it to the collection of FCFunction and fills it with the appropriates attributes
        /// </remarks >
        protected override void Manage_Me()
        {
            FCFunction fun = new FCFunction(this.CurrentFunction.RawFunction.UId);
            fun.LocationId = this.CurrentFunction.RawFunction.CurrentLocation.UId.ToString(System.Globalization.CultureInfo.InvariantCulture);

            FCPropertyFunction FCproperty = new FCPropertyFunction();

            fun.DisplayName = this.CurrentFunction.RawFunction.Name;

            // Takes the relationship from the first State signal the function provides, so the
            // function must provide at least one State signal.
            fun.Relationship = FileSerializationHelper.GetRelationship(this.CurrentFunction.RawFunction.ProvidedSignals[SignalDirections.State][0]);
            fun.SystemName = string.Empty;
            fun.LocationId = this.CurrentFunction.RawFunction.CurrentLocation.UId.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // Part number and UId joined by an underscore, with the UId formatted invariantly;
            // part number "AB" and UId 42 give "AB_42".
            fun.DebugName = this.CurrentFunction.RawFunction.PartNumber + "_" + this.CurrentFunction.RawFunction.UId.ToString(System.Globalization.CultureInfo.InvariantCulture);
            fun.ObjectFamily = FunctionConfigurationTagsContent.analogue_output_function;
            fun.PartNumber = fun.PartNumberDisplay = "FN__AnalogueOutput001";

            // Flattens the provided-signal lists of every direction key into one sequence and
            // keeps only signals whose direction is Diagnostic.
            foreach (ISignal sigDiag in this.CurrentFunction.RawFunction.ProvidedSignals.Keys.SelectMany(key => this.CurrentFunction.RawFunction.ProvidedSignals[key]).Where(k => k.Direction == SignalDirections.Diagnostic))
            {
                // Only visible diagnostic signals are considered.
                if (sigDiag.Visibility != Visibilities.HiddenToTheUser)
                {
                    FCAdditionalOutput outDiag = new FCAdditionalOutput();

                    outDiag.UniqueId = sigDiag.UId.ToString();
                    outDiag.DebugName = sigDiag.Name.XmlEncode();
                    outDiag.OutputType = GetOutputTypeForFunctionState(sigDiag as Core.Signal).ToString();
                    // Of those, only signals in the reset-output-value work mode are added. The
                    // additional output built for any other mode is discarded.
                    if (sigDiag.CurrentWorkMode == SignalModalities.Diagnostic_Fx_Predefined_Analogue_Reset_Output_Value)
                    {
                        outDiag.Relationship = FileSerializationHelper.GetRelationship(sigDiag);
                        outDiag.SystemName = string.Empty;
                        fun.Add(outDiag);
                    }
                }
            }
            // No dimmer module, ramps, filter, curve or offsets are serialized for this function;
            // all are written as null.
            FCproperty.DimmerConnectedModule = null;
            FCproperty.RampStartTime = null;
            FCproperty.RampStopTime = null;
            FCproperty.Filter = null;
            FCproperty.CurvePoints = null;
            FCproperty.OffsetList = null;
            fun.FCProperties = FCproperty;
            Manage_InputLinkDefault(fun, this.CurrentFunction.InputSignals);
            // Reset links depend on the first signal consumed on the output side. With no consumed
            // output signal, no reset links are added at all.
            List<Management.ConsumedSignalsLinker.ConsumedSignal.ConsumedSignalObject> consumedSignals = this.CurrentFunction.OutputSignals.ConsumedSignals();
            if (consumedSignals.Count > 0)
            {
                Core.Signal outSig = this.CurrentInstallation[consumedSignals[0].SignalId] as Core.Signal;
                // Reset links are added unless that first output resolves to a Core.Signal whose
                // provider part number is "SHPOUTV224". An id that is not a Core.Signal still gets
                // reset links.
                if (!(outSig != null && outSig.Provider.PartNumber == "SHPOUTV224"))
                {
                    Manage_ResetInputLink(fun, this.CurrentFunction.ResetSignals, FunctionConfigurationTagsContent.reset);
                }
            }

            // The function is added to the configuration only after all its outputs and links are
            // filled.
            this.Configuration.Add(fun);
        }

        /// <summary>
        /// Builds two links per consumed reset signal on the same signal: inLink reacts to the
        /// rising edge and inLink2 to the falling edge, each with its own reset action. Both links
        /// are added only when the signal has a reset-options work-mode option; otherwise the
        /// signal contributes nothing.
        /// </summary>
        private void Manage_ResetInputLink(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent, bool isStepTurnOnOffLight = false)
        {
            foreach (ConsumedSignal.ConsumedSignalObject conSig in functionItemSignal.ConsumedSignals())
            {
                // A consumed id that is not a Core.Signal is skipped, as in the other loops.
                Core.Signal sig = this.CurrentInstallation[conSig.SignalId] as Core.Signal;
                if (sig == null)
                {
                    continue;
                }
                FCInputLink inLink = new FCInputLink(sig.UId);
                FCInputLink inLink2 = new FCInputLink(sig.UId);

                // The chained assignments give both links identical debug name, UId, part numbers,
                // inversion, input type and forced-reset flag.
                inLink2.DebugName = inLink.DebugName = sig.GetDebugName();
                inLink2.UId = inLink.UId = sig.UId;
                ManageInlinkFxStateDiagnostic(inLink, conSig);
                ManageInlinkFxStateDiagnostic(inLink2, conSig);
                inLink2.PartNumber = inLink.PartNumber = sig.Provider.PartNumber;
                inLink2.PartNumberDisplay = inLink.PartNumberDisplay = sig.Provider.PartNumberDisplay;
                inLink2.Inverted = inLink.Inverted = ManageOptionInvertedForCurrentStep(conSig);
                inLink2.OutputEvent = inLink.OutputEvent = GetOutputEventForCurrentSignal(conSig, false);
                inLink2.InputType = inLink.InputType = functionConfigurationTagsContent;
                inLink2.ResetActionForced = inLink.ResetActionForced = GetResetActionForced(conSig);
                // Replaces the event computed just above, so the pair always splits into one
                // on_rising and one on_falling link.
                inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                inLink2.OutputEvent = FunctionConfigurationTagsContent.on_falling;

                // SingleOrDefault returns null when no option of this family is configured and
                // throws if more than one is.
                OptionResetOptionsActionWorkMode resetOption = conSig.ConfiguredOptions.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_ResetOptionsActionWorkMode) as OptionResetOptionsActionWorkMode;
                if (resetOption != null)
                {
                    inLink2.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                    inLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                    this.GetInhibitionProperty(sig, inLink, sig.Provider.PartNumber);
                    this.GetInhibitionProperty(sig, inLink2, sig.Provider.PartNumber);
                    // Maps the rising-edge choice: NoAction to no_action, Reset0 to reset_min,
                    // Reset100 to reset_max. Any other value leaves the link's ResetAction
                    // unchanged.
                    switch (resetOption.SelectedRisingEdgeOptions)
                    {
                        case Common.ResetOptions.NoAction:
                            inLink.ResetAction = FunctionConfigurationTagsContent.no_action;
                            break;

                        case Common.ResetOptions.Reset0:
                            inLink.ResetAction = FunctionConfigurationTagsContent.reset_min;
                            break;

                        case Common.ResetOptions.Reset100:
                            inLink.ResetAction = FunctionConfigurationTagsContent.reset_max;
                            break;
                    }

                    // The rising-edge link is added before the falling-edge link is completed and
                    // added.
                    fun.Add(inLink, sig.Provider.IsActive, IsSimpleDuplineSignal(sig));

                    switch (resetOption.SelectedFallingEdgeOptions)
                    {
                        case Common.ResetOptions.NoAction:
                            inLink2.ResetAction = FunctionConfigurationTagsContent.no_action;
                            break;

                        case Common.ResetOptions.Reset0:
                            inLink2.ResetAction = FunctionConfigurationTagsContent.reset_min;
                            break;

                        case Common.ResetOptions.Reset100:
                            inLink2.ResetAction = FunctionConfigurationTagsContent.reset_max;
                            break;
                    }

                    fun.Add(inLink2, sig.Provider.IsActive, IsSimpleDuplineSignal(sig));
                }
            }
        }

        /// <summary>
        /// Returns the selected value of the signal's force-reset option. Returns null when no such
        /// option is configured, so callers can tell "not set" from true or false. SingleOrDefault
        /// throws if the option is configured more than once.
        /// </summary>
        private bool? GetResetActionForced(ConsumedSignal.ConsumedSignalObject conSig)
        {
            OptionExclusiveSelectionValued<bool> option = conSig.ConfiguredOptions.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_ForceReset) as OptionExclusiveSelectionValued<bool>;
            if (option != null)
            {
                return option.SelectedValue;
            }
            return null;

        }

        /// <summary>
        /// Adds one default input link per consumed input signal that resolves to a Core.Signal. A
        /// signal qualifies when it has no related signals, or is a room or system analogue
        /// temperature even if it has related signals. Other signals get no link here.
        /// </summary>
        private void Manage_InputLinkDefault(FCFunction fun, FunctionItemSignal functionItemSignal)
        {
            // Stays false throughout, so every event lookup in this method asks for the
            // non-on-change behaviour.
            bool optionGenerateOnChange = false;

            foreach (ConsumedSignal.ConsumedSignalObject conSig in functionItemSignal.ConsumedSignals())
            {
                Core.Signal sig = this.CurrentInstallation[conSig.SignalId] as Core.Signal;

                if (sig != null)
                {
                    if (sig.RelatedSignals.Count <= 0 || sig.CurrentWorkMode == SignalModalities.In_Real_Analogue_Temp_Room || sig.CurrentWorkMode == SignalModalities.In_Real_Analogue_Temp_System)
                    {
                        FCInputLink inLink = new FCInputLink(sig.UId);

                        // Debug name built from direction, work mode and UId; direction State,
                        // work mode M and UId 7 give "State_M__7".
                        inLink.DebugName = sig.Direction.ToString() + "_" + sig.CurrentWorkMode.ToString() + "__" + sig.UId.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        inLink.UId = sig.UId;
                        ManageInlinkFxStateDiagnostic(inLink, conSig);
                        inLink.PartNumber = sig.Provider.PartNumber;
                        inLink.PartNumberDisplay = sig.Provider.PartNumberDisplay;
                        inLink.Inverted = ManageOptionInvertedForCurrentStep(conSig);
                        // always on event for analog input
                        if (sig.CurrentWorkMode != SignalModalities.In_Real_Analogue_Lux)
                        {
                            inLink.OutputEvent = this.GetOutputEventForCurrentSignal(conSig, optionGenerateOnChange);
                        }
                        // State and Diagnostic signals are forced to on_rising unless their event
                        // is on_level. For example, an on_falling result becomes on_rising.
                        if (sig.Direction == SignalDirections.State || sig.Direction == SignalDirections.Diagnostic)
                        {
                            if (inLink.OutputEvent != FunctionConfigurationTagsContent.on_level)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            }
                        }

                        inLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                        this.GetInhibitionProperty(sig, inLink, sig.Provider.PartNumber);
                        // The inhibition property is applied before the link is added, so the
                        // added link already carries it.
                        fun.Add(inLink, sig.Provider.IsActive, IsSimpleDuplineSignal(sig));
                    }
                }
            }
        }

        /// <summary>
        /// Gets the counter consumed mode option of the consumed signal
        /// </summary>
        /// <param name="inLink"></param>
        /// <param name="conSig"></param>
        protected OptionSignalCounterFxConsumedMode SetOptionSignalCounterFxConsumedMode(FCInputLink inLink, FunctionItemSignalConsumed conSig)
        {
            // Returns the signal's counter consumed-mode option, or null if none is configured or
            // it is of another type. Throws if more than one option of that family is configured.
            OptionSignalCounterFxConsumedMode option = conSig.ConfiguredOptions.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_CounterFxConsumedMode) as OptionSignalCounterFxConsumedMode;
            return option;
        }

        #endregion

        #endregion
    }
}
