/*
 * Builds the serialized, XML-like text for one predefined function in a shared StringBuilder, and
 * derived serializers fill in the function-specific part. A caller first passes the function to
 * Setup, which empties the buffer and stores the function in Fx. It then calls GetSerialized,
 * which writes the function element: a common header followed by whatever the subclass's
 * OnGetSerialized appends. The protected helpers write single tags or whole input_link elements,
 * resolving ids through the installation singleton and asking the file serialization helper for
 * output types, relationships and the sequences that use the function. Every helper appends to the
 * same buffer, so the order of calls is the order of tags in the output.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using FENTATIA.Model.Configurations.Helpers;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FnBase = FENTATIA.Model.PredefinedFunctions.FnBase;
using Function = FENTATIA.Model.Core.Function;
using IFunction = FENTATIA.Model.Interfaces.IFunction;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.v2
{
    /// <summary>
    /// T fixes which predefined function wrapper a derived serializer accepts; one instance can
    /// serialize many functions in turn, because Setup resets its buffer.
    /// </summary>
    public abstract class BaseFxSerializer<T> : IPredefinedSerializer where T : FnBase
    {
        protected BaseFxSerializer()
        {
            // The buffer is created once and reused: Setup clears it rather than replacing it, so
            // a StringBuilder returned earlier by GetSerialized is this same object and its text
            // is emptied by the next Setup.
            SerializedContent = new StringBuilder();
        }

        /// <summary>
        /// Set only by Setup and null until then, so the header and subclass code that read
        /// Fx.RawFunction need Setup to have run first.
        /// </summary>
        protected T Fx { get; private set; }

        protected StringBuilder SerializedContent { get; private set; }

        /// <summary>
        /// Every id lookup below, for signals, functions and sequences, goes through this
        /// installation singleton's indexer.
        /// </summary>
        protected static FENTATIA.Model.Installation.Installation CurrentInstallation => FENTATIA.Model.Installation.Installation.GetInstance();

        protected static FileSerializationHelper FileSerializationHelper => FileSerializationHelper.GetInstance();

        public void Setup(T fnBase)
        {
            // Clearing before assigning Fx keeps the output of a previous function out of the next
            // one; OnSetup runs last so overrides can already read the new Fx.
            SerializedContent?.Clear();
            Fx = fnBase;
            OnSetup();
        }

        protected virtual void OnSetup()
        {
        }

        /// <summary>
        /// Does not clear the buffer, so calling it twice without a Setup in between appends a
        /// second function element after the first.
        /// </summary>
        public StringBuilder GetSerialized()
        {
            this.AddTagOpen("function");
            OnGetSerializedHeader();
            OnGetSerialized();
            this.AddTagClose("function");
            return SerializedContent;
        }

        protected abstract void OnGetSerialized();

        /// <summary>
        /// Writes six header tags in a fixed order; string values that come out empty are skipped.
        /// part_number is lowercased, so FN__X is written as fn__x. The relationship is taken from
        /// the first State signal the function provides, which assumes there is at least one.
        /// </summary>
        protected virtual void OnGetSerializedHeader()
        {
            this.AddTagWithContent("unique_id", Fx.RawFunction.UId);
            this.AddTagWithContent("object_family", OnGetObjectFamily());
            this.AddTagWithContent("part_number", Fx.RawFunction.PartNumber.ToLowerInvariant());
            this.AddTagWithContent("display_name", Fx.RawFunction.Name.ToBase64String());
            this.AddTagWithContent("location_id", Fx.RawFunction.CurrentLocation.UId);
            this.AddTagWithContent("relationship", FileSerializationHelper.GetRelationship(Fx.RawFunction.ProvidedSignals[SignalDirections.State][0]));
        }

        protected abstract string OnGetObjectFamily();

        #region Utils

        /// <summary>
        /// Null or empty text writes nothing, so optional tags can be passed without a check; the
        /// content is inserted as given, with no escaping.
        /// </summary>
        protected void AddTagWithContent(string tagName, string tagContent)
        {
            if (!string.IsNullOrEmpty(tagContent))
            {
                SerializedContent.AppendLine($"<{tagName}>{tagContent}</{tagName}>");
            }
        }

        /// <summary>
        /// Always writes, so a zero value still appears as &lt;tag&gt;0&lt;/tag&gt;.
        /// </summary>
        protected void AddTagWithContent(string tagName, int tagContent)
        {
            SerializedContent.AppendLine($"<{tagName}>{tagContent}</{tagName}>");
        }
        
        /// <summary>
        /// A null value writes nothing; this is how output_number and an unresolved unique_id are
        /// left out of input links.
        /// </summary>
        protected void AddTagWithContent(string tagName, int? tagContent)
        {
            if (tagContent != null)
                SerializedContent.AppendLine($"<{tagName}>{tagContent.Value}</{tagName}>");
        }

        /// <summary>
        /// bool.ToString gives True or False with a capital letter, which differs from the
        /// lowercase string true passed elsewhere for inverted and inhibited.
        /// </summary>
        protected void AddTagWithContent(string tagName, bool tagContent)
        {
            SerializedContent.AppendLine($"<{tagName}>{tagContent}</{tagName}>");
        }

        /// <summary>
        /// The custom format .0 keeps one decimal place and needs no digit before the point: 12.34
        /// becomes 12.3 and 0.5 becomes .5, and the invariant culture keeps the separator a dot.
        /// </summary>
        protected void AddTagWithContent(string tagName, double tagContent)
        {
            SerializedContent.AppendLine($"<{tagName}>{tagContent.ToString(".0", CultureInfo.InvariantCulture)}</{tagName}>");
        }

        /// <summary>
        /// Opening and closing tags are separate calls, so callers must pair them in matching
        /// order; nothing here checks the nesting.
        /// </summary>
        protected void AddTagOpen(string tagName)
        {
            SerializedContent.AppendLine($"<{tagName}>");
        }

        protected void AddTagClose(string tagName)
        {
            SerializedContent.AppendLine($"</{tagName}>");
        }


        /// <summary>
        /// Identifies the source of a consumed signal. For a signal provided by a function, it
        /// writes the provider function's id plus an output_type naming which output, when the
        /// helper gives one. For any other provider, it writes the signal's own id.
        /// </summary>
        protected void GetConsumedSgnIdForSerializzation(ISignal sgn)
        {
            if (sgn.Provider is IFunction)
            {
                AddTagWithContent("unique_id", sgn.Provider.UId);
                var outputType = FileSerializationHelper.GetOutputTypeForFunctionStateAsString(sgn as Signal);
                if (!string.IsNullOrEmpty(outputType))
                    AddTagWithContent("output_type", outputType);
            }
            else
            {
                AddTagWithContent("unique_id", sgn.UId);
            }
        }

        protected void SerializeInvertedOption(ConsumedSignalObject cs)
        {
            // Only an option of the bool exclusive-selection type counts; a Signal_Inverted option
            // of another type is treated as absent.
            var invOption = cs.ConfiguredOptions.FirstOrDefault(p => p.OptionFamily == OptionFamilies.Signal_Inverted) as Options.OptionExclusiveSelectionValued<bool>;
            if (invOption == null)
                return;

            // Only true writes a tag; false or a missing option leaves inverted out entirely.
            if (invOption.SelectedValue == true)
                AddTagWithContent("inverted", "true");
        }
        /// <summary>
        /// Returns true only when every condition holds: the provider is a module with one of the
        /// four listed part numbers, the signal is in the In_Real_Digital_Button work mode, the
        /// provider is the smart dimmer type checked below, and at least one of its four hidden
        /// dimmer interface signals has a compiled channel. A null signal or any other provider
        /// gives false.
        /// </summary>
        protected static bool GetInhibitionProperty(ISignal sgn)
        {
            /////INHIBITIONS
            /// adding inhibition property to rising output status (such as DI1 on/off) when it is output from Input module for iGlass 3x30m module AND
            /// DI status direction is IN_REAL_DIGITAL_BUTTON
            var _isInhibited = false;

            if ((sgn?.Provider) is IModule)
            {
                var module = sgn.Provider as IModule;
                if (module.PartNumber == "SHG060BSLD" || module.PartNumber == "SHG060WSLD" ||
                    module.PartNumber == "SHG503BSLD" || module.PartNumber == "SHG503WSLD")
                {
                    if (sgn.CurrentWorkMode == SignalModalities.In_Real_Digital_Button)
                    {
                        // The part number test alone does not guarantee this type; if the cast
                        // fails, the result stays false.
                        var iGlass = sgn.Provider as Core.Modules.Dupline.Smart.PNSHSmartIglassDimmer;
                        if (iGlass != null)
                        {
                            if (sgn.CurrentWorkMode == SignalModalities.In_Real_Digital_Button)
                            {
                                if (iGlass.SignalInputDimmerInterfaceHidden1.GetCompiledChannel().HasValue ||
                                    iGlass.SignalInputDimmerInterfaceHidden2.GetCompiledChannel().HasValue ||
                                    iGlass.SignalInputDimmerInterfaceHidden3.GetCompiledChannel().HasValue ||
                                    iGlass.SignalInputDimmerInterfaceHidden4.GetCompiledChannel().HasValue)
                                {
                                    _isInhibited = true;
                                }
                            }
                        }
                    }
                }
            }
            return _isInhibited;
        }

        /// <summary>
        /// Writes one input_link per consumed signal of the given item, then the scheduler links.
        /// Signals that don't resolve to a Signal are skipped, and so are those from the scheduler
        /// part, which the second pass handles instead.
        /// </summary>
        protected void ManageInputLinkForExternalFunction(FunctionItemSignal functionItemSignal)
        {
            var sgnCs = functionItemSignal.ConsumedSignals();

            foreach (var conSig in sgnCs)
            {
                var signal = CurrentInstallation[conSig.SignalId] as Signal;

                if (signal == null)
                    continue;

                if (signal.Provider.PartNumber.Equals("FN__SCHEDULER002"))
                    continue;

                string debugName = string.Empty;
                int? uid = null;
                string outputType = string.Empty;

                var inputType = string.Empty;

                string outputEvent;

                // Replaced just below by the out parameters.
                debugName = signal.GetDebugName();
                uid = signal.UId;

                //get uid of dest function, if it s diagnostic, add diagnostic family to the input type
                ManageInlinkFxStateDiagnostic(conSig, out debugName, out uid, out outputType, out inputType);

                // input_type and output_event are fixed here, whatever the diagnostic lookup
                // returned.
                inputType = "input_value";
                outputEvent = "on_every_change";

                // Null except for multigate providers, so output_number is omitted in every other
                // case.
                var outputNumber = GetOutputNumberForFunctionStateIfMultigate(conSig);

                AddTagOpen("input_link");
                AddTagWithContent("unique_id", uid);
                AddTagWithContent("debug_name", debugName);
                AddTagWithContent("output_event", outputEvent);
                AddTagWithContent("output_type", outputType);
                AddTagWithContent("output_number", outputNumber);
                AddTagWithContent("input_type", inputType);
                AddTagClose("input_link");
            }

            // Collects the provider id of every consumed signal whose provider is the scheduler
            // part. A scheduler feeding several signals appears once per signal, and its links are
            // written that many times.
            var fxSchedulerList = sgnCs.Select(p => p).Where(p => ((Signal)CurrentInstallation[p.SignalId]).Provider.PartNumber == PartNumbersString.FN__SCHEDULER002.ToString()).Select(p => ((Signal)CurrentInstallation[p.SignalId]).Provider.UId).ToList();
            foreach (var fxScheduler in fxSchedulerList)
            {
                if (CurrentInstallation[fxScheduler] == null)
                    continue;

                var fxBase = CurrentInstallation.GetInstalled(fxScheduler) as IFunction;

                if (fxBase == null)
                    continue;

                // Wraps the installed function only to read its scheduler settings.
                var scheduler = new FnScheduler001(fxBase);

                // With LevelCalendar set, one link takes the scheduler's value output into
                // disable_automation. Otherwise two links are written: its enable output drives
                // disable_group on an intruder main function or disable_automation on any other,
                // and its value output feeds input_value on every change.
                if (scheduler.Scheduler.LevelCalendar.CurrentValue == true)
                {
                    AddTagOpen("input_link");
                    AddTagWithContent("unique_id", fxScheduler);
                    AddTagWithContent("debug_name", ((AbstractElement)fxBase).GetDebugName());
                    AddTagWithContent("output_type", "value");
                    AddTagWithContent("input_type", "disable_automation");
                    AddTagClose("input_link");
                }
                else
                {
                    AddTagOpen("input_link");
                    AddTagWithContent("unique_id", fxScheduler);
                    AddTagWithContent("debug_name", ((AbstractElement)fxBase).GetDebugName());

                    if (Fx.RawFunction.PartNumber.Equals(PartNumbersString.FN__IntruderMain001.ToString()))
                    {
                        AddTagWithContent("input_type", "disable_group");
                    }
                    else
                    {
                        AddTagWithContent("input_type", "disable_automation");
                    }

                    AddTagWithContent("output_type", "enable");
                    AddTagClose("input_link");

                    AddTagOpen("input_link");
                    AddTagWithContent("unique_id", fxScheduler);
                    AddTagWithContent("debug_name", ((AbstractElement)fxBase).GetDebugName());
                    AddTagWithContent("output_type", "value");
                    AddTagWithContent("input_type", "input_value");
                    AddTagWithContent("output_event", "on_every_change");
                    AddTagClose("input_link");
                }
            }
        }

        /// <summary>
        /// Decides how a consumed signal is referenced from this function. A State or Diagnostic
        /// signal provided by a Function is addressed through that function's id, with a debug name
        /// of the form signal provided by function, and a Diagnostic signal also gets an input type
        /// from its diagnostic family. Every out value starts empty or null, so callers get defined
        /// values when nothing matches.
        /// </summary>
        protected void ManageInlinkFxStateDiagnostic(ConsumedSignalObject conSig, out string debugName, out int? uid, out string outputType, out string inputType)
        {
            debugName = string.Empty;
            uid = null;
            outputType = string.Empty;
            inputType = string.Empty;
            var sgn = CurrentInstallation[conSig.SignalId] as Signal;

            if (sgn != null)
            {
                if (sgn.Direction == SignalDirections.State)
                {
                    // The output type is set even when the provider is not a Function, in which
                    // case uid stays null.
                    outputType = FileSerializationHelper.GetOutputTypeForFunctionState(sgn).ToString();
                    var providerFx = sgn.Provider as Function;
                    if (providerFx != null)
                    {
                        debugName = $"{sgn.GetDebugName()} provided by: {providerFx.GetDebugName()}";
                        uid = providerFx.UId;

                    }
                }
                else if (sgn.Direction == SignalDirections.Diagnostic)
                {
                    outputType = FileSerializationHelper.GetOutputTypeForFunctionState(sgn).ToString();

                    var providerFx = sgn.Provider as Function;
                    if (providerFx != null)
                    {
                        // Unlike the State text above, this one has no colon after provided by.
                        debugName = $"{sgn.GetDebugName()} provided by {providerFx.GetDebugName()}";
                        uid = providerFx.UId;

                        var diagnosticSgn = sgn as FunctionSignalDiagnostic;
                        if (diagnosticSgn != null)
                        {
                            inputType = FileSerializationHelper.GetOutputActionForDiagnosticSignal(diagnosticSgn.DiagnosticFamily).ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns 0 for a State or Diagnostic signal whose provider has either multigate part
        /// number, and null otherwise.
        /// </summary>
        private static int? GetOutputNumberForFunctionStateIfMultigate(ConsumedSignalObject conSig)
        {
            var sgn = CurrentInstallation[conSig.SignalId] as Signal;
            if (sgn.Direction == SignalDirections.State || sgn.Direction == SignalDirections.Diagnostic)
            {
                if (sgn.Provider.PartNumber.Equals(PartNumbersString.FN__Multigate001.ToString()) || sgn.Provider.PartNumber.Equals(PartNumbersString.FN__Multigate001v2.ToString()))
                {
                    return 0;
                }
            }
            return null;
        }

        #endregion

        #region Sequence used

        /// <summary>
        /// Adds one input_link per sequence that the helper's sequence buffer lists as using this
        /// function's id, pointing back at the sequence's output number.
        /// </summary>
        public void AddInputLinkSignalExternalSequence()
        {
            var sequenceUsed = FileSerializationHelper.SequenceUsedBuffer.GetSequenceThatUsesFx(Fx.RawFunction.UId);

            // internal sequences here

            foreach (var seqIntl in sequenceUsed)
            {
                if (seqIntl.StateRequest != -1)
                {
                    //If the state is -1 we don't have to add a Input Link pointing to the specific state because is the generic new use
                    AddTagOpen("input_link");
                    AddTagWithContent("unique_id", seqIntl.SequenceUID);
                    AddTagWithContent("part_number", seqIntl.SequenceFunctionPartNumber);
                    AddTagWithContent("output_number", seqIntl.SequenceOutNumber );

                    //if we are adding an input link to sequence, we need to add the 'trigger_energy_save' tag
                    var curr = CurrentInstallation[seqIntl.SequenceUID] as Function;
                    if (curr != null)
                    {
                        // trigger_energy_save is written only for the FN__Sequence001 part when
                        // its predefined wrapper is an FnSequence001; other sequence parts get no
                        // such tag.
                        if (curr.PartNumber.Equals(PartNumbersString.FN__Sequence001.ToString()))
                        {
                            var sequence = curr.GetAsPredefinedFunction() as FnSequence001;
                            if (sequence != null)
                            {
                                // Added for Energy save management
                                if (sequence.Functions.EnableRetriggerEnergySave.CurrentValue)
                                {
                                    AddTagWithContent("trigger_energy_save", "can_trigger");
                                }
                                else
                                {
                                    AddTagWithContent("trigger_energy_save", "cant_trigger");
                                }
                            }
                        }
                    }

                    AddTagWithContent("input_type", "input_value");
                    AddTagWithContent("output_event", "on_every_change");
                    AddTagClose("input_link");
                }
            }
        }

        #endregion
    }
}
