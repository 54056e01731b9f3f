/*
 * Turns a counter function model into the configuration record that is serialized for it. The base
 * constructor runs first. This constructor then passes each input and output signal group to the
 * base-class helpers and finally calls Manage_Me, so constructing the object is enough to append a
 * finished FCFunction to Configuration. Manage_Me fills in the identity, the visible diagnostic
 * outputs and the counter range properties. It then hands the record to three link builders, one
 * each for count inputs, reset inputs and digital-value inputs. The builders differ in which
 * consumed signals they accept and in how they pick edge or pulse events and values.
 */
using System;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Common;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Extensions;
using System.Globalization;
using FENTATIA.Model.Options;
using FENTATIA.Model.Core;
using ConsumedSignal = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    /// <summary>
    /// Serializer for FnCounter001; CurrentFunction, Configuration and CurrentInstallation come
    /// from the generic predefined-function base class.
    /// </summary>
    internal class FCCounter001 : FCPredefinedBaseFunction<FnCounter001>
    {
        #region Properties

        /// <summary>
        /// Buffer handed in by the caller at construction; it is assigned before Manage_Me runs, so
        /// it is already set when the record is built.
        /// </summary>
        FCSequenceUsed SequenceUsedBuffer { get; set; }

        #endregion Properties

        #region Constructors

        public FCCounter001(FnCounter001 fnCounter, FCConfiguration config, AutomaticGeneratedFunctionBuffer autoBuffer, FCSequenceUsed _sequenceUsedBuffer)
            : base(fnCounter, config, autoBuffer)
        {
            // Stored first so the field is populated before any of the overridable Manage calls
            // below execute.
            SequenceUsedBuffer = _sequenceUsedBuffer;

            // All five input groups are registered with the same false flag and LOW_PRIORITY; only
            // the grouping differs, so adding a new input group means adding a matching call here
            // and a matching link call in Manage_Me.
            Manage_InputSignals(this.CurrentFunction.InputsDecrement, false, SchedulerPriority.LOW_PRIORITY);
            Manage_InputSignals(this.CurrentFunction.InputsIncrement, false, SchedulerPriority.LOW_PRIORITY);
            Manage_InputSignals(this.CurrentFunction.CounterSignals, false, SchedulerPriority.LOW_PRIORITY);
            Manage_InputSignals(this.CurrentFunction.Reset, false, SchedulerPriority.LOW_PRIORITY);
            Manage_InputSignals(this.CurrentFunction.DigitalValues, false, SchedulerPriority.LOW_PRIORITY);
            // Feedbacks are the only outputs tagged on_feedback; plain Outputs pass null for every
            // tag argument.
            Manage_OutputsSignals(this.CurrentFunction.Feedbacks, null, null, FunctionConfigurationTagsContent.on_feedback, SchedulerPriority.LOW_PRIORITY);
            Manage_OutputsSignals(this.CurrentFunction.Outputs, null, null, null, SchedulerPriority.LOW_PRIORITY);




            // Must stay last: the record built here reads the fully configured CurrentFunction and
            // is added to Configuration immediately.
            this.Manage_Me();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Calendar activity options produce no serialized content for this function; the override
        /// only exists to satisfy the base class.
        /// </summary>
        protected override void OnManageCalendarActivity(OptionCalendarActivityV2 optionActivity, FCCalendarActivity serializedActivity)
        {
        }

        protected override void Manage_Me()
        {
            FCFunction fCFunction;
            FCPropertyFunction FCPropertiesFunction;

            // The record is keyed by the raw function's UId, so each counter function yields one
            // FCFunction with that id.
            fCFunction = new FCFunction(this.CurrentFunction.RawFunction.UId);
            // The location UId is formatted with the invariant culture so the serialized id text
            // does not vary with the machine's regional settings.
            fCFunction.LocationId = CurrentFunction.RawFunction.CurrentLocation.UId.ToString(CultureInfo.InvariantCulture);
            FCPropertiesFunction = new FCPropertyFunction();

            fCFunction.DisplayName = CurrentFunction.RawFunction.Name;
            // Indexing [0] requires the function to provide at least one Main-direction signal;
            // the relationship is taken from that first signal only.
            fCFunction.Relationship = FileSerializationHelper.GetRelationship(CurrentFunction.RawFunction.ProvidedSignals[SignalDirections.Main][0]);
            fCFunction.SystemName = string.Empty;
            fCFunction.LocationId = CurrentFunction.RawFunction.CurrentLocation.UId.ToString(CultureInfo.InvariantCulture);
            fCFunction.DebugName = CurrentFunction.RawFunction.GetDebugName();
            fCFunction.ObjectFamily = FunctionConfigurationTagsContent.counter_function;

            // The fixed part-number text is written to both PartNumber and PartNumberDisplay.
            fCFunction.PartNumber = fCFunction.PartNumberDisplay = "FN__Counter001";

            #region Additional Outputs

            // Flattens the provided signals of every direction key into one sequence and keeps
            // only those whose Direction is Diagnostic.
            foreach (ISignal feedSignal in CurrentFunction.RawFunction.ProvidedSignals.Keys
                    .SelectMany(key => CurrentFunction.RawFunction.ProvidedSignals[key])
                    .Where(k => k.Direction == SignalDirections.Diagnostic))
            {
                // Signals hidden from the user are not serialized as additional outputs.
                if (feedSignal.Visibility != Visibilities.HiddenToTheUser)
                {
                    FCAdditionalOutput fcAdditionalOutput = new FCAdditionalOutput();
                    fcAdditionalOutput.UniqueId = feedSignal.UId.ToString();
                    fcAdditionalOutput.DebugName = feedSignal.Name.XmlEncode();
                    // The `as Signal` cast yields null for an ISignal that is not a Signal, and
                    // that null is what GetOutputTypeForFunctionState receives.
                    fcAdditionalOutput.OutputType = GetOutputTypeForFunctionState(feedSignal as Signal).ToString();

                    // Only the feedback-status, rollover-event and reset-event work modes are
                    // added to the record. A diagnostic signal in any other mode has its link
                    // object built but never added. The three cases are handled identically.
                    switch (feedSignal.CurrentWorkMode)
                    {
                        case SignalModalities.Status_Fx_Predefined_Digital_Feedback_Status:
                            fcAdditionalOutput.Relationship = FileSerializationHelper.GetRelationship(feedSignal);
                            fcAdditionalOutput.SystemName = string.Empty;
                            fCFunction.Add(fcAdditionalOutput);
                            break;

                        case SignalModalities.Status_Fx_Predefined_Digital_Rollover_Event:
                            fcAdditionalOutput.Relationship = FileSerializationHelper.GetRelationship(feedSignal);
                            fcAdditionalOutput.SystemName = string.Empty;
                            fCFunction.Add(fcAdditionalOutput);
                            break;

                        case SignalModalities.Status_Fx_Predefined_Digital_Reset_Event:
                            fcAdditionalOutput.Relationship = FileSerializationHelper.GetRelationship(feedSignal);
                            fcAdditionalOutput.SystemName = string.Empty;
                            fCFunction.Add(fcAdditionalOutput);
                            break;
                    }
                }
            }

            #endregion Additional Outputs

            // Counter settings are copied from the current values of OptionsCounter, and the
            // dimmer module is explicitly set to null.
            FCPropertiesFunction.DimmerConnectedModule = null;
            FCPropertiesFunction.MinRange = CurrentFunction.OptionsCounter.MinValue.CurrentValue;
            FCPropertiesFunction.MaxRange = CurrentFunction.OptionsCounter.MaxValue.CurrentValue;
            FCPropertiesFunction.DefaultValue = CurrentFunction.OptionsCounter.DefaultValue.CurrentValue;
            FCPropertiesFunction.FeedbackThreshold = CurrentFunction.OptionsCounter.FeedbackThreshold.CurrentValue;
            FCPropertiesFunction.RolloverEnable = CurrentFunction.OptionsCounter.IsRolloverEnabled.CurrentValue;
            FCPropertiesFunction.OnlyPositiveDifferences = CurrentFunction.OptionsCounter.OnlyPositiveDifferences.CurrentValue;

            // Properties are attached before the links so the record is complete apart from its
            // inputs.
            fCFunction.FCProperties = FCPropertiesFunction;

            #region Link

            // Link order is increment, decrement, counter, reset, digital values, then the
            // calendar step. This determines the order in which input links are added to
            // fCFunction.
            Manage_InputLink(fCFunction, this.CurrentFunction.InputsIncrement, FunctionConfigurationTagsContent.increment);
            Manage_InputLink(fCFunction, this.CurrentFunction.InputsDecrement, FunctionConfigurationTagsContent.decrement);
            Manage_InputLink(fCFunction, this.CurrentFunction.CounterSignals, FunctionConfigurationTagsContent.counter);
            Manage_InputLinkReset(fCFunction, this.CurrentFunction.Reset, FunctionConfigurationTagsContent.reset);
            Manage_InputLinkDigitalValues(fCFunction, this.CurrentFunction.DigitalValues, FunctionConfigurationTagsContent.digital);
            // Adds the external-calendar step link for the function's state-set number, passing
            // the raw function's part number and false as the last argument.
            ManageInputLinkForExternalCalendarForPredefinedStep(fCFunction, this.CurrentFunction.FunctionStateSetNumber, null, this.CurrentFunction.RawFunction.PartNumber, false);

            #endregion Link

            // The record is added to Configuration only after every property and link has been
            // filled in.
            this.Configuration.Add(fCFunction);
        }

        /// <summary>
        /// For each consumed signal, builds up to two links from the same source: one on the rising
        /// edge and one on the falling edge, each carrying its own value. Example: RiseValue 5 and
        /// FallValue -1 add a single on_rising link with Value 5. If neither value is set, nothing
        /// is added for that signal.
        /// </summary>
        void Manage_InputLinkDigitalValues(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            Signal rawFx;
            foreach (ConsumedSignal.ConsumedSignalObject conSig in functionItemSignal.ConsumedSignals())
            {
                // Unknown signal ids resolve to null and are skipped by the check below.
                rawFx = this.CurrentInstallation[conSig.SignalId] as Signal;

                double? riseValue = null;
                double? fallValue = null;

                // Signals that have related signals are skipped entirely here; unlike
                // Manage_InputLink, no work-mode exception applies.
                if (rawFx != null && rawFx.RelatedSignals.Count <= 0)
                {
                    FCInputLink inLinkRise = new FCInputLink(rawFx.UId);
                    FCInputLink inLinkFall = new FCInputLink(rawFx.UId);

                    inLinkRise.DebugName = rawFx.GetDebugName();
                    inLinkFall.DebugName = rawFx.GetDebugName();
                    inLinkRise.UId = rawFx.UId;
                    inLinkFall.UId = rawFx.UId;

                    ManageInlinkFxStateDiagnostic(inLinkRise, conSig);
                    ManageInlinkFxStateDiagnostic(inLinkFall, conSig);

                    inLinkRise.PartNumber = rawFx.Provider.PartNumber;
                    inLinkRise.PartNumberDisplay = rawFx.Provider.PartNumberDisplay;
                    inLinkRise.InputType = functionConfigurationTagsContent;

                    inLinkFall.PartNumber = rawFx.Provider.PartNumber;
                    inLinkFall.PartNumberDisplay = rawFx.Provider.PartNumberDisplay;
                    inLinkFall.InputType = functionConfigurationTagsContent;

                    #region Parameters specific to intermediate functions

                    // The loop does not stop at the first match, so if several matching options
                    // exist the last one's rise and fall values win.
                    foreach (Option opt in conSig.ConfiguredOptions)
                    {
                        if (opt is OptionCounterFxDigitalValConsumedMode && opt.OptionFamily == OptionFamilies.Signal_CounterWorkMode)
                        {
                            OptionCounterFxDigitalValConsumedMode op = opt as OptionCounterFxDigitalValConsumedMode;

                            riseValue  = op.RiseValue;
                            fallValue = op.FallValue;
                        }
                    }

                    #endregion Parameters specific to intermediate functions

                    // A missing value or the value -1 means that edge is not used; any other
                    // value, including 0, produces a link.
                    if (riseValue.HasValue && riseValue.Value != -1)
                    {
                        inLinkRise.Value = riseValue.Value;
                        inLinkRise.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                        this.GetInhibitionProperty(rawFx, inLinkRise, rawFx.Provider.PartNumber);
                        // Each link is added with the provider's active state and whether the
                        // source is a simple Dupline signal.
                        fun.Add(inLinkRise, rawFx.Provider.IsActive, IsSimpleDuplineSignal(rawFx));
                    }

                    if (fallValue.HasValue && fallValue.Value != -1)
                    {
                        inLinkFall.Value = fallValue.Value;
                        inLinkFall.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                        this.GetInhibitionProperty(rawFx, inLinkFall, rawFx.Provider.PartNumber);
                        fun.Add(inLinkFall, rawFx.Provider.IsActive, IsSimpleDuplineSignal(rawFx));
                    }
                }
            }
        }

        /// <summary>
        /// Builds one link per accepted consumed signal, or two for a push button with both short
        /// and very-long pulses. The event and Value come from the signal's counter consumed-mode
        /// option.
        /// </summary>
        void Manage_InputLink(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent, bool isStepTurnOnOffLight = false)
        {
            Signal rawFx;
            foreach (ConsumedSignal.ConsumedSignalObject conSig in functionItemSignal.ConsumedSignals())
            {
                rawFx = this.CurrentInstallation[conSig.SignalId] as Signal;

                if (rawFx != null)
                {
                    // Signals with related signals are normally skipped; room and system analogue
                    // temperature signals are accepted anyway.
                    if (rawFx.RelatedSignals.Count <= 0 || rawFx.CurrentWorkMode == SignalModalities.In_Real_Analogue_Temp_Room || rawFx.CurrentWorkMode == SignalModalities.In_Real_Analogue_Temp_System)
                    {
                        FCInputLink inLink = new FCInputLink(rawFx.UId);

                        inLink.DebugName = rawFx.GetDebugName();
                        inLink.UId = rawFx.UId;

                        ManageInlinkFxStateDiagnostic(inLink, conSig);

                        inLink.PartNumber = rawFx.Provider.PartNumber;
                        inLink.PartNumberDisplay = rawFx.Provider.PartNumberDisplay;
                        // The inverted flag comes from the step's configured options for this
                        // consumed signal.
                        inLink.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);
                        inLink.InputType = functionConfigurationTagsContent;

                        // If the signal has no counter consumed-mode option, doWorkMode is null.
                        // The link is then still added, but with no OutputEvent or Value set.
                        OptionSignalCounterFxConsumedMode doWorkMode = this.SetOptionSignalCounterFxConsumedMode(inLink, conSig);

                        if (doWorkMode != null)
                        {
                            // Non-push-button signals always take RisingValue as the link value,
                            // whichever edge is chosen. The first enabled of rising, falling and
                            // every-change decides the event.
                            if (!doWorkMode.IsPushButtonSignal)
                            {
                                inLink.Value = doWorkMode.RisingValue;

                                if (doWorkMode.IsRisingEnabled)
                                {
                                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                }
                                else if (doWorkMode.IsFallingEnabled)
                                {
                                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                                }
                                else if (doWorkMode.IsEveryChangeEnabled)
                                {
                                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                                }
                            }
                            else
                            {
                                // Rising takes precedence over pulse modes. Example: rising and
                                // short both enabled give one on_rising link with RisingValue.
                                if (doWorkMode.IsRisingEnabled)
                                {
                                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                    inLink.Value = doWorkMode.RisingValue;
                                }
                                else if (doWorkMode.IsShortEnabled && doWorkMode.IsVeryLongEnabled)
                                {
                                    // Short and very-long together produce two links. The main
                                    // link carries ShortValue, and a second link carries
                                    // VeryLongValue on on_very_long_pulse.
                                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                    inLink.Value = doWorkMode.ShortValue;
                                    FCInputLink inLink2 = new FCInputLink(rawFx.UId);
                                    inLink2.DebugName = rawFx.GetDebugName();
                                    inLink2.UId = rawFx.UId;
                                    inLink2.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);
                                    inLink2.PartNumber = rawFx.Provider.PartNumber;
                                    inLink2.PartNumberDisplay = rawFx.Provider.PartNumberDisplay;
                                    inLink2.InputType = functionConfigurationTagsContent;
                                    inLink2.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                                    inLink2.Value = doWorkMode.VeryLongValue;
                                    // The second link is added immediately, so it precedes the
                                    // main link in fun. It does not receive
                                    // ManageInlinkFxStateDiagnostic, an OutputNumber or the
                                    // inhibition property here.
                                    fun.Add(inLink2, rawFx.Provider.IsActive, IsSimpleDuplineSignal(rawFx));
                                }
                                else if (doWorkMode.IsShortEnabled)
                                {
                                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                    inLink.Value = doWorkMode.ShortValue;
                                }
                                else if (doWorkMode.IsVeryLongEnabled)
                                {
                                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                                    inLink.Value = doWorkMode.VeryLongValue;
                                }
                            }
                        }

                        // OutputNumber and inhibition are applied to the main link after the event
                        // selection, whatever branch was taken.
                        inLink.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(conSig);
                        this.GetInhibitionProperty(rawFx, inLink, rawFx.Provider.PartNumber);
                        fun.Add(inLink, rawFx.Provider.IsActive, IsSimpleDuplineSignal(rawFx));
                    }
                }
            }
        }

        /// <summary>
        /// Reset links follow the same event-selection rules as Manage_InputLink, but no Value is
        /// ever assigned. Only signals without related signals are accepted.
        /// </summary>
        void Manage_InputLinkReset(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent, bool isStepTurnOnOffLight = false)
        {
            Signal rawFx;
            foreach (ConsumedSignal.ConsumedSignalObject conSig in functionItemSignal.ConsumedSignals())
            {
                rawFx = this.CurrentInstallation[conSig.SignalId] as Signal;

                if (rawFx != null && rawFx.RelatedSignals.Count <= 0)
                {
                    FCInputLink inLink = new FCInputLink(rawFx.UId);

                    inLink.DebugName = rawFx.GetDebugName();
                    inLink.UId = rawFx.UId;

                    ManageInlinkFxStateDiagnostic(inLink, conSig);

                    inLink.PartNumber = rawFx.Provider.PartNumber;
                    inLink.PartNumberDisplay = rawFx.Provider.PartNumberDisplay;
                    inLink.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);
                    inLink.InputType = functionConfigurationTagsContent;

                    OptionSignalCounterFxConsumedMode doWorkMode = this.SetOptionSignalCounterFxConsumedMode(inLink, conSig);

                    if (doWorkMode != null)
                    {
                        // For non-push-button reset signals, the first enabled of rising, falling
                        // and every-change sets the event.
                        if (!doWorkMode.IsPushButtonSignal)
                        {

                            if (doWorkMode.IsRisingEnabled)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            }
                            else if (doWorkMode.IsFallingEnabled)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                            }
                            else if (doWorkMode.IsEveryChangeEnabled)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                            }
                        }
                        else
                        {
                            if (doWorkMode.IsRisingEnabled)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            }
                            else if (doWorkMode.IsShortEnabled && doWorkMode.IsVeryLongEnabled)
                            {
                                // Short plus very-long again yields a second on_very_long_pulse
                                // link, added before the main on_short_pulse link.
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                FCInputLink inLink2 = new FCInputLink(rawFx.UId);
                                inLink2.DebugName = rawFx.GetDebugName();
                                inLink2.UId = rawFx.UId;
                                inLink2.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);
                                inLink2.PartNumber = rawFx.Provider.PartNumber;
                                inLink2.PartNumberDisplay = rawFx.Provider.PartNumberDisplay;
                                inLink2.InputType = functionConfigurationTagsContent;
                                inLink2.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                                fun.Add(inLink2, rawFx.Provider.IsActive, IsSimpleDuplineSignal(rawFx));
                            }
                            else if (doWorkMode.IsShortEnabled)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                            }
                            else if (doWorkMode.IsVeryLongEnabled)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                            }
                        }
                    }

                    // Set after the event is chosen; as with count inputs, the duplicate very-long
                    // link does not get this value.
                    inLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
                    this.GetInhibitionProperty(rawFx, inLink, rawFx.Provider.PartNumber);
                    fun.Add(inLink, rawFx.Provider.IsActive, IsSimpleDuplineSignal(rawFx));
                }
            }
        }

        /// <summary>
        /// Reads only conSig and does not touch inLink. It returns the single option of the counter
        /// consumed-mode family, or null if there is none or it is of another type. SingleOrDefault
        /// throws InvalidOperationException if the signal carries two options of that family.
        /// </summary>
        protected OptionSignalCounterFxConsumedMode SetOptionSignalCounterFxConsumedMode(FCInputLink inLink, ConsumedSignal.ConsumedSignalObject conSig)
        {
            return conSig.ConfiguredOptions.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_CounterFxConsumedMode) as OptionSignalCounterFxConsumedMode;
        }

        #endregion Methods
    }
}
