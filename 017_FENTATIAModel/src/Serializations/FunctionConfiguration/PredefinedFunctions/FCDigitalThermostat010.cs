/*
 * Builds the serialized configuration record for a digital thermostat predefined function. The
 * constructor first registers the control, thermostat and real-time inputs and the control and
 * night set-back outputs through the base helpers, at low scheduler priority. It then calls
 * Manage_Me, which fills one FCFunction with identity fields and input links and appends it to
 * Configuration. Two private helpers turn each consumed signal of an input group into an
 * FCInputLink, with different filters for the thermostat group and the real-time value group.
 */
using System;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    internal class FCDigitalThermostat010 : FCPredefinedBaseFunction<FnDigitalThermostat010>
    {
        #region Properties

        /// <summary>
        /// Set once in the constructor from the caller's sequence buffer.
        /// </summary>
        FCSequenceUsed SequenceUsedBuffer { get; set; }
        #endregion

        public FCDigitalThermostat010(FnDigitalThermostat010 fnDigitalThermostat010, FCConfiguration config, AutomaticGeneratedFunctionBuffer autoBuffer, FCSequenceUsed _sequenceUsedBuffer) :
          base(fnDigitalThermostat010, config, autoBuffer)
        {
            SequenceUsedBuffer = _sequenceUsedBuffer;
            Manage_InputSignals(CurrentFunction.ControlInput, false, Common.SchedulerPriority.LOW_PRIORITY);
            Manage_InputSignals(CurrentFunction.Thermostat, false, Common.SchedulerPriority.LOW_PRIORITY);
            Manage_InputSignals(CurrentFunction.RealTime, false, Common.SchedulerPriority.LOW_PRIORITY);
            Manage_OutputsSignals(CurrentFunction.ControlOutput, null, null, null, Common.SchedulerPriority.LOW_PRIORITY);
            // Unlike the control output, the night set-back output is tagged thermostat_en_save.
            Manage_OutputsSignals(CurrentFunction.NightSetBack, null, null, FunctionConfigurationTagsContent.thermostat_en_save, Common.SchedulerPriority.LOW_PRIORITY);
            // Runs only after every input and output group above has been registered.
            Manage_Me();
        }


        /// <summary>
        /// Left empty, so calendar activity options add nothing to this function's configuration.
        /// </summary>
        protected override void OnManageCalendarActivity(OptionCalendarActivityV2 optionActivity, FCCalendarActivity serializedActivity)
        {
        }

        protected override void Manage_Me()
        {
            FCFunction fcfn = new FCFunction(CurrentFunction.RawFunction.UId);
            FCPropertyFunction pro = new FCPropertyFunction();

            // Invariant culture keeps the location id string the same whatever the machine's
            // locale.
            fcfn.LocationId = CurrentFunction.RawFunction.CurrentLocation.UId.ToString(System.Globalization.CultureInfo.InvariantCulture);
            fcfn.DebugName = CurrentFunction.RawFunction.GetDebugName();

            fcfn.ObjectFamily = FunctionConfigurationTagsContent.dupline_thermostat_function;
            fcfn.DisplayName = CurrentFunction.RawFunction.Name;
            // The relationship comes from the first ControlOutput signal the function provides, so
            // that list must hold at least one entry or the indexer throws.
            fcfn.Relationship = FileSerializationHelper.GetRelationship(CurrentFunction.RawFunction.ProvidedSignals[Common.SignalDirections.ControlOutput][0]);
            fcfn.SystemName = string.Empty;
            // Part number and its display form get the same fixed text.
            fcfn.PartNumber = fcfn.PartNumberDisplay = "FN__DigitalThermostat010";

            // Each input group is written with its own tag, so the three groups stay
            // distinguishable in the output.
            Manage_InputLinkThermostat(fcfn, CurrentFunction.Thermostat, FunctionConfigurationTagsContent.thermostat_control);
            Manage_OverridesInputLink(fcfn, CurrentFunction.ControlInput, FunctionConfigurationTagsContent.override_low);
            Manage_InputValueInputLink(fcfn, CurrentFunction.RealTime, FunctionConfigurationTagsContent.input_value);
            
            // No dimmer module applies to a thermostat, so the property is cleared before being
            // attached.
            pro.DimmerConnectedModule = null;
            fcfn.FCProperties = pro;
            Configuration.Add(fcfn);
        }

        /// <summary>
        /// For each consumed signal, looks it up in the installation and, when it resolves to a
        /// Core.Signal, adds a link tagged with the given content. Signals whose provider is
        /// inactive are still added; the provider's active flag is passed on to fun.Add.
        /// </summary>
        private void Manage_InputLinkThermostat(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            foreach (ConsumedSignalObject item in functionItemSignal.ConsumedSignals())
            {
                // The as-cast yields null when the id maps to something other than a signal, and
                // such entries are skipped.
                Core.Signal from = CurrentInstallation[item.SignalId] as Core.Signal;
                if (from != null)
                {
                    FCInputLink link = new FCInputLink(from.UId);
                    {
                        link.DebugName = from.GetDebugName();
                        link.UId = from.UId;
                        ManageInlinkFxStateDiagnostic(link, item);
                        link.PartNumber = from.Provider.PartNumber;
                        link.PartNumberDisplay = from.Provider.PartNumberDisplay;
                        link.Inverted = ManageOptionInvertedForCurrentStep(item);
                        link.InputType = functionConfigurationTagsContent;
                        link.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(item);
                        GetInhibitionProperty(from, link, from.Provider.PartNumber);
                    }
                    fun.Add(link, from.Provider.IsActive, IsSimpleDuplineSignal(from));
                }
            }
        }

        /// <summary>
        /// Like the thermostat helper, but keeps a signal only when its provider is active and it
        /// has no related signals (Count of zero).
        /// </summary>
        private void Manage_InputValueInputLink(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            foreach (ConsumedSignalObject item in functionItemSignal.ConsumedSignals())
            {
                Core.Signal from = CurrentInstallation[item.SignalId] as Core.Signal;
                if (from != null && from.Provider.IsActive && from.RelatedSignals.Count <= 0)
                {
                    FCInputLink link = new FCInputLink(from.UId);
                    {
                        link.DebugName = from.GetDebugName();
                        link.UId = from.UId;
                        ManageInlinkFxStateDiagnostic(link, item);
                        // For State or Diagnostic signals provided by a function, the link points
                        // at that function: its UId replaces the signal's, and the debug name
                        // becomes e.g. "Temp provided by Zone1".
                        if (from.Direction == Common.SignalDirections.State || from.Direction == Common.SignalDirections.Diagnostic)
                        {
                            var provider = from.Provider as Core.Function;
                            if (provider != null)
                            {
                                link.DebugName = from.GetDebugName() + " provided by " + provider.GetDebugName();
                                link.UId = provider.UId;
                            }
                        }
                        link.PartNumber = from.Provider.PartNumber;
                        link.PartNumberDisplay = from.Provider.PartNumberDisplay;
                        link.Inverted = ManageOptionInvertedForCurrentStep(item);
                        link.InputType = functionConfigurationTagsContent;
                        link.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(item);
                        // Only value links are tagged on_every_change; thermostat links leave
                        // OutputEvent unset.
                        link.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                        GetInhibitionProperty(from, link, from.Provider.PartNumber);
                    }
                    // The filter above already required an active provider, so the flag passed
                    // here is always true.
                    fun.Add(link, from.Provider.IsActive, IsSimpleDuplineSignal(from));
                }
            }
        }
    }
}
