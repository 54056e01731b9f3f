/*
 * Builds the function-configuration entry for a Modbus output bridge function. The constructor
 * registers the input signals at low priority and then calls Manage_Me. Manage_Me creates one
 * FCFunction carrying the frame configurator's multiplier, adds links from the shared
 * sequence-usage buffer, then adds input links, and finally adds the function to the
 * configuration. Analogue inputs get a single link fired on every change. Other inputs get a
 * turn_on/turn_off pair when the push-mode check passes, or a single link otherwise. Each link
 * takes its Modbus frame id from the first "on" frame and its instrument id from the selected
 * module when that is set.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Core.Functions;
using PResources = FENTATIA.Model.Properties.Resources;
using FENTATIA.Model.Common;
using CCommon = FENTATIA.Model.Management.Common;
using FCS = FENTATIA.Model.Serializations.FunctionConfiguration;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Options;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Core;
using ConsumedSignal = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    /// <summary>
    /// This class provides a file serialization (Function Configuration) for the FnModbusOutputBridge001
    /// </summary>
    internal class FCModbusOutputBridge001 : FCPredefinedBaseFunction<FnModbusOutputBridge001>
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
        public FCModbusOutputBridge001(FnModbusOutputBridge001 fnModbusOutputBridge, FCConfiguration config, AutomaticGeneratedFunctionBuffer autoBuffer, FCSequenceUsed _sequenceUsedBuffer) : base(fnModbusOutputBridge, config, autoBuffer)
        {
            this.SequenceUsedBuffer = _sequenceUsedBuffer;
            Manage_InputSignals(this.CurrentFunction.InputsSignals, false, Common.SchedulerPriority.LOW_PRIORITY);
            // Manage_Me runs after the input signals have been registered with the base class.
            Manage_Me();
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

            fun.DisplayName = CurrentFunction.RawFunction.Name;

            // Takes the relationship from the first provided State signal, so the function must
            // provide at least one.
            fun.Relationship = FileSerializationHelper.GetRelationship(this.CurrentFunction.RawFunction.ProvidedSignals[SignalDirections.State][0]);
            fun.SystemName = string.Empty;
            fun.DebugName = CurrentFunction.RawFunction.GetDebugName();
            fun.ObjectFamily = FunctionConfigurationTagsContent.modbus_output_bridge_function;
            fun.PartNumber = fun.PartNumberDisplay = "FN__ModbusOutputBridge001".ToString();
            FCproperty.RampStartTime = null;
            FCproperty.RampStopTime = null;
            // The function-level multiplier comes from the frame configurator, not from any
            // signal.
            FCproperty.Multiplier = this.CurrentFunction.FrameConfigurator.Multiplier;
            fun.FCProperties = FCproperty;
            FCproperty.DimmerConnectedModule = null;
            // Links derived from the sequence-usage buffer given to the constructor are added
            // before the input-signal links.
            this.ManageInLinkForSequence(fun, this.SequenceUsedBuffer);

            Manage_InputLink(fun, this.CurrentFunction.InputsSignals, FunctionConfigurationTagsContent.input_signal);
            this.Configuration.Add(fun);
        }

        /// <summary>
        /// Function for managing inlinks
        /// </summary>
        /// <param name="fun"></param>
        /// <param name="functionItemSignal"></param>
        /// <param name="functionConfigurationTagsContent"></param>
        private void Manage_InputLink(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            // Consumed ids that do not resolve to a Core.Signal are skipped.
            foreach (ConsumedSignal.ConsumedSignalObject conSig in functionItemSignal.ConsumedSignals())
            {
                Core.Signal sig = this.CurrentInstallation[conSig.SignalId] as Core.Signal;

                if (sig != null)
                {
                    FCInputLink inLink = new FCInputLink(sig.UId);
                    // A second link is created for every signal, but it is only filled and added
                    // in the push-mode branch below.
                    FCInputLink inLink2 = new FCInputLink(sig.UId);

                    inLink.DebugName = sig.GetDebugName();
                    inLink.UId = sig.UId;
                    ManageInlinkFxStateDiagnostic(inLink, conSig);

                    inLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                    inLink.PartNumber = sig.Provider.PartNumber;
                    inLink.PartNumberDisplay = sig.Provider.PartNumberDisplay;
                    inLink.Inverted = ManageOptionInvertedForCurrentStep(conSig);

                    // Only the first "on" frame is used; with an empty list, no frame or
                    // instrument id is set on the link.
                    if (this.CurrentFunction.FrameConfigurator.ObsFrameListOn.Count > 0)
                    {
                        inLink.FrameId = this.CurrentFunction.FrameConfigurator.ObsFrameListOn[0].ModbusFrameId;
                        // A module id of 0 means no module is selected, so InstrumentId is left
                        // unset.
                        if (this.CurrentFunction.FrameConfigurator.SelectedModuleId != 0)
                        {
                            inLink.InstrumentId = this.CurrentFunction.FrameConfigurator.SelectedModuleId;
                        }
                    }

                    // Analogue signals produce one link that fires on every change, and no
                    // turn-off link.
                    if (sig.IsAnalogue())
                    {
                        ManageInlinkFxStateDiagnostic(inLink2, conSig);
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;

                        if (sig is Interfaces.ISignalState || sig is Interfaces.IAdditionalState || sig is FunctionSignalDiagnostic || sig is Interfaces.ISignalDiagnosable) // 100x SWF issue
                        {
                            inLink.Multiplier = 0.01;//desactiver le raw value
                        }
                        else
                        {
                            // Analogue signals that are not state, additional-state or diagnostic
                            // types keep their own analog multiplier.
                            inLink.Multiplier = sig.AnalogInfo.Multiplier;
                        }
                    }
                    else if (SetOptionSignalPushConsumedModeModalityStandard(inLink, conSig, inLink2))
                    {
                        // 100x SWF issue
                        ManageInlinkFxStateDiagnostic(inLink2, conSig);
                        // The pair splits commands: the main link turns on and the second link
                        // turns off. Only the second link gets the caller's input type.
                        inLink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                        inLink2.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                        inLink2.InputType = functionConfigurationTagsContent;
                        inLink2.Inverted = ManageOptionInvertedForCurrentStep(conSig);
                        // Repeats the frame and module lookup for the turn-off link, with the same
                        // rules: first "on" frame only, and no instrument id for module 0.
                        if (this.CurrentFunction.FrameConfigurator.ObsFrameListOn.Count > 0)
                        {
                            inLink2.FrameId = this.CurrentFunction.FrameConfigurator.ObsFrameListOn[0].ModbusFrameId;
                            if (this.CurrentFunction.FrameConfigurator.SelectedModuleId != 0)
                            {
                                inLink2.InstrumentId = this.CurrentFunction.FrameConfigurator.SelectedModuleId;
                            }
                        }
                        inLink2.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);

                        this.GetInhibitionProperty(sig, inLink2, sig.Provider.PartNumber);
                        // The turn-off link is added before the main link.
                        fun.Add(inLink2, sig.Provider.IsActive, IsSimpleDuplineSignal(sig));
                    }
                    this.GetInhibitionProperty(sig, inLink, sig.Provider.PartNumber);
                    // The main link is added for every resolved signal, whichever branch ran, with
                    // its inhibition property applied first.
                    fun.Add(inLink, sig.Provider.IsActive, IsSimpleDuplineSignal(sig));
                }
            }
        }

        #endregion

        #endregion
    }
}
