/*
 * Builds the FCFunction configuration record for the Mzc001 function and appends it to the shared
 * Configuration. The constructor passes the overwrite, analogue overwrite, decrement and increment
 * inputs to the base Manage_InputSignals, registers the calendar only when it has activities, and
 * then calls Manage_Me. Manage_Me writes identity fields, one additional output for each visible
 * diagnostic signal of the two supported work modes, and the bay and transit limits. It then adds
 * input links in a fixed order: sequence, entry, exit, digital overwrite, analogue overwrite,
 * increment, decrement and calendar. OnManageCalendarActivity converts raise, fall and steady
 * option values into begin and end values and disable flags for each serialized activity.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Management.Common;
using FENTATIA.Model.Options;
using ConsumedSignal = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
	/// <summary>
	/// The generic argument is the model function reached through CurrentFunction. Options,
	/// Scheduler and the input groups are all read from it.
	/// </summary>
	internal class FCMzc001 : FCPredefinedBaseFunction<FENTATIA.Model.PredefinedFunctions.FnMzc001>
	{
		/// <summary>
		/// Set in the constructor and read only by Manage_Me when sequence links are added.
		/// </summary>
		private FCSequenceUsed SequenceUsedBuffer
		{
			get;
			set;
		}

		public FCMzc001(FENTATIA.Model.PredefinedFunctions.FnMzc001 fnMzc, FCConfiguration config, AutomaticGeneratedFunctionBuffer autoBuffer, FCSequenceUsed _sequenceUsedBuffer) : base(fnMzc, config, autoBuffer)
		{
			this.SequenceUsedBuffer = _sequenceUsedBuffer;
			this.Manage_InputSignals(this.CurrentFunction.OverwriteInputs, false, SchedulerPriority.LOW_PRIORITY);
			this.Manage_InputSignals(this.CurrentFunction.OverwriteAnalogueInputs, false, SchedulerPriority.LOW_PRIORITY);
			this.Manage_InputSignals(this.CurrentFunction.InputsDecrement, false, SchedulerPriority.LOW_PRIORITY);
			this.Manage_InputSignals(this.CurrentFunction.InputsIncrement, false, SchedulerPriority.LOW_PRIORITY);
			// The same activity-count check guards the calendar link in Manage_Me, so the calendar
			// is registered and linked together or not at all.
			if (this.CurrentFunction.Scheduler.Activities.Count > 0)
			{
				this.Manage_CalendarLowPriority(this.CurrentFunction.Scheduler, null, this.CurrentFunction.RawFunction.PartNumber, false);
			}
			this.Manage_Me();
		}

		/// <summary>
		/// Copies the option values onto the serialized activity. The casts to int truncate toward
		/// zero: a raise value of 7.9 becomes BeginValue 7, and a fall value of -2.5 becomes
		/// EndValue -2.
		/// </summary>
		protected override void OnManageCalendarActivity(Options.OptionCalendarActivityV2 optionActivity, FCCalendarActivity serializedActivity)
		{
			serializedActivity.BeginValue = new int?((int)optionActivity.Raise.CurrentValue);
			serializedActivity.EndValue = new int?((int)optionActivity.Fall.CurrentValue);
			// A steady value of zero enables the through phase. A positive value disables
			// begin and through and enables end. A negative value leaves all three unset.
			if (optionActivity.Steady.CurrentValue == 0.0)
			{
				serializedActivity.ThroughDisable = new int?(0);
			}
			if (optionActivity.Steady.CurrentValue > 0.0)
			{
				serializedActivity.BeginDisable = new int?(1);
				serializedActivity.ThroughDisable = new int?(1);
				serializedActivity.EndDisable = new int?(0);
			}
		}

		protected override void Manage_Me()
		{
			FCFunction fcfunction = new FCFunction(this.CurrentFunction.RawFunction.UId);
			fcfunction.LocationId = this.CurrentFunction.RawFunction.CurrentLocation.UId.ToString(CultureInfo.InvariantCulture);
			FCPropertyFunction fcpropertyFunction = new FCPropertyFunction();
			fcfunction.DisplayName = this.CurrentFunction.RawFunction.Name;
			// Needs at least one Output signal, because the relationship comes from the first one.
			fcfunction.Relationship = FileSerializationHelper.GetRelationship(this.CurrentFunction.RawFunction.ProvidedSignals[SignalDirections.Output][0]);
			fcfunction.SystemName = string.Empty;
			fcfunction.DebugName = this.CurrentFunction.RawFunction.GetDebugName();
			fcfunction.ObjectFamily = new FunctionConfigurationTagsContent?(FunctionConfigurationTagsContent.mzc_function);
			fcfunction.PartNumber = (fcfunction.PartNumberDisplay = "FN__Mzc001");
			// Flattens the signal lists of every direction key into one sequence and keeps only
			// signals whose own Direction is Diagnostic.
			using (IEnumerator<ISignal> enumerator = (from k in this.CurrentFunction.RawFunction.ProvidedSignals.Keys.SelectMany((SignalDirections key) => this.CurrentFunction.RawFunction.ProvidedSignals[key])
			where k.Direction == SignalDirections.Diagnostic
			select k).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					FENTATIA.Model.Interfaces.ISignal diagSig = enumerator.Current;
					// Diagnostics hidden from the user produce no additional output.
					if (diagSig.Visibility != Visibilities.HiddenToTheUser)
					{
						FCAdditionalOutput fcadditionalOutput = new FCAdditionalOutput();
						fcadditionalOutput.UniqueId = diagSig.UId.ToString();
						fcadditionalOutput.DebugName = diagSig.Name.XmlEncode();
						FCAdditionalOutput fcadditionalOutput2 = fcadditionalOutput;
						// If no output type is returned, ToString on the empty nullable gives an
						// empty string rather than throwing.
						FunctionConfigurationTagsContent? outputTypeForFunctionState = this.GetOutputTypeForFunctionState(diagSig as FENTATIA.Model.Core.Signal);
						fcadditionalOutput2.OutputType = outputTypeForFunctionState.ToString();
						// Only these two work modes add an output. A visible diagnostic with any
						// other work mode is built and then dropped without being added.
						switch (diagSig.CurrentWorkMode)
						{
						case SignalModalities.Diagnostic_Fx_Predefined_Analogue_Cars_in_transit:
							fcadditionalOutput.Relationship = "car_in_transit";
							fcadditionalOutput.SystemName = string.Empty;
							fcfunction.Add(fcadditionalOutput);
							break;
						case SignalModalities.Diagnostic_Fx_Predefined_Analogue_Over_total_available:
							fcadditionalOutput.Relationship = "over_total_available";
							fcadditionalOutput.SystemName = string.Empty;
							fcfunction.Add(fcadditionalOutput);
							break;
						}
					}
				}
			}
			// Property sections that this function does not use are cleared explicitly.
			fcpropertyFunction.RampStartTime = null;
			fcpropertyFunction.RampStopTime = null;
			fcpropertyFunction.CurvePoints = null;
			fcpropertyFunction.OffsetList = null;
			fcpropertyFunction.EepromTables = null;
			fcpropertyFunction.MotorModuleSection = null;
			fcpropertyFunction.SlaveZones = null;
			fcpropertyFunction.Filter = null;
			fcpropertyFunction.ThresholdEnableList = null;
			fcpropertyFunction.AnaloguePidProperties = null;
			// The three limits are copied directly from the function's options as integers.
			fcpropertyFunction.TotalAvailableBays = new int?(this.CurrentFunction.Options.TotalZoneBays.CurrentValue);
			fcpropertyFunction.MaxCarsInTransit = new int?(this.CurrentFunction.Options.MaxCarsInTransit.CurrentValue);
			fcpropertyFunction.MaxOverTotalAvailable = new int?(this.CurrentFunction.Options.MaxOverTotalAvailable.CurrentValue);
			fcfunction.FCProperties = fcpropertyFunction;
			fcpropertyFunction.DimmerConnectedModule = null;
			// The order of these calls sets the order in which links appear in the record.
			this.ManageInLinkForSequence(fcfunction, this.SequenceUsedBuffer, null, null, null);
			this.Manage_InputLinkDpo(fcfunction, this.CurrentFunction.DpoEntry, FunctionConfigurationTagsContent.entry);
			this.Manage_InputLinkDpo(fcfunction, this.CurrentFunction.DpoExit, FunctionConfigurationTagsContent.exit);
			this.Manage_InputLinkOverwriteInputs(fcfunction, this.CurrentFunction.OverwriteInputs, FunctionConfigurationTagsContent.overwrite_digital);
			this.Manage_InputLinkOverwriteAnalogueInputs(fcfunction, this.CurrentFunction.OverwriteAnalogueInputs, FunctionConfigurationTagsContent.overwrite_analogue);
			this.Manage_InputLinkIncrementDecrement(fcfunction, this.CurrentFunction.InputsIncrement, FunctionConfigurationTagsContent.increment_digital, false);
			this.Manage_InputLinkIncrementDecrement(fcfunction, this.CurrentFunction.InputsDecrement, FunctionConfigurationTagsContent.decrement_digital, false);
			if (this.CurrentFunction.Scheduler.Activities.Count > 0)
			{
				this.Manage_InputLinkForCalendar(fcfunction, this.CurrentFunction.Scheduler, FunctionConfigurationTagsContent.calendar);
			}
			this.Configuration.Add(fcfunction);
		}

		/// <summary>
		/// Adds one link for each eligible consumed signal, or two links when both short and very
		/// long pulses are enabled. The event and value come from the signal's counter
		/// consumed-mode option.
		/// </summary>
		private void Manage_InputLinkIncrementDecrement(FCFunction fun, FENTATIA.Model.Core.Functions.FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent, bool isStepTurnOnOffLight = false)
		{
			foreach (ConsumedSignal.ConsumedSignalObject conSig in functionItemSignal.ConsumedSignals())
			{
				FENTATIA.Model.Core.Signal signal = this.CurrentInstallation[conSig.SignalId] as FENTATIA.Model.Core.Signal;
				// A signal qualifies if it has no related signals. Room and system temperature
				// signals qualify even when they do have related signals.
				if (signal != null && (signal.RelatedSignals.Count <= 0 || signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_Temp_Room || signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_Temp_System))
				{
					FCInputLink fcinputLink = new FCInputLink(signal.UId);
					fcinputLink.DebugName = signal.GetDebugName();
					fcinputLink.UId = signal.UId;
					this.ManageInlinkFxStateDiagnostic(fcinputLink, conSig);
					fcinputLink.PartNumber = signal.Provider.PartNumber;
					fcinputLink.PartNumberDisplay = signal.Provider.PartNumberDisplay;
					fcinputLink.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);
					fcinputLink.InputType = new FunctionConfigurationTagsContent?(functionConfigurationTagsContent);
					// A null result means the signal has no counter option, so the link keeps no
					// event or value.
					OptionSignalCounterFxConsumedMode optionSignalCounterFxConsumedMode = this.SetOptionSignalCounterFxConsumedMode(fcinputLink, conSig);
					if (optionSignalCounterFxConsumedMode != null)
					{
						// For a signal that is not a push button, Value is always RisingValue. The
						// event is chosen in this order: rising, then falling, then every change.
						// If none of these is enabled, the event stays unset.
						if (!optionSignalCounterFxConsumedMode.IsPushButtonSignal)
						{
							fcinputLink.Value = new double?(optionSignalCounterFxConsumedMode.RisingValue);
							if (optionSignalCounterFxConsumedMode.IsRisingEnabled)
							{
								fcinputLink.OutputEvent = new FunctionConfigurationTagsContent?(FunctionConfigurationTagsContent.on_rising);
							}
							else if (optionSignalCounterFxConsumedMode.IsFallingEnabled)
							{
								fcinputLink.OutputEvent = new FunctionConfigurationTagsContent?(FunctionConfigurationTagsContent.on_falling);
							}
							else if (optionSignalCounterFxConsumedMode.IsEveryChangeEnabled)
							{
								fcinputLink.OutputEvent = new FunctionConfigurationTagsContent?(FunctionConfigurationTagsContent.on_every_change);
							}
						}
						else if (optionSignalCounterFxConsumedMode.IsRisingEnabled)
						{
							fcinputLink.OutputEvent = new FunctionConfigurationTagsContent?(FunctionConfigurationTagsContent.on_rising);
							fcinputLink.Value = new double?(optionSignalCounterFxConsumedMode.RisingValue);
						}
						else if (optionSignalCounterFxConsumedMode.IsShortEnabled && optionSignalCounterFxConsumedMode.IsVeryLongEnabled)
						{
							fcinputLink.OutputEvent = new FunctionConfigurationTagsContent?(FunctionConfigurationTagsContent.on_short_pulse);
							fcinputLink.Value = new double?(optionSignalCounterFxConsumedMode.ShortValue);
							FCInputLink fcinputLink2 = new FCInputLink(signal.UId);
							fcinputLink2.DebugName = signal.GetDebugName();
							fcinputLink2.UId = signal.UId;
							fcinputLink2.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);
							fcinputLink2.PartNumber = signal.Provider.PartNumber;
							fcinputLink2.PartNumberDisplay = signal.Provider.PartNumberDisplay;
							fcinputLink2.InputType = new FunctionConfigurationTagsContent?(functionConfigurationTagsContent);
							fcinputLink2.OutputEvent = new FunctionConfigurationTagsContent?(FunctionConfigurationTagsContent.on_very_long_pulse);
							fcinputLink2.Value = new double?(optionSignalCounterFxConsumedMode.VeryLongValue);
							// The very long pulse link is added to the record before the main
							// link.
							fun.Add(fcinputLink2, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
						}
						else if (optionSignalCounterFxConsumedMode.IsShortEnabled)
						{
							fcinputLink.OutputEvent = new FunctionConfigurationTagsContent?(FunctionConfigurationTagsContent.on_short_pulse);
							fcinputLink.Value = new double?(optionSignalCounterFxConsumedMode.ShortValue);
						}
						else if (optionSignalCounterFxConsumedMode.IsVeryLongEnabled)
						{
							fcinputLink.OutputEvent = new FunctionConfigurationTagsContent?(FunctionConfigurationTagsContent.on_very_long_pulse);
							fcinputLink.Value = new double?(optionSignalCounterFxConsumedMode.VeryLongValue);
						}
					}
					// The output number and inhibition are applied to the main link after its
					// event is chosen, for every option case.
					fcinputLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
					this.GetInhibitionProperty(signal, fcinputLink, signal.Provider.PartNumber);
					fun.Add(fcinputLink, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
				}
			}
		}

		/// <summary>
		/// Looks up the counter consumed-mode option among the signal's configured options and
		/// returns it, or null. SingleOrDefault throws if two options of that family are present.
		/// </summary>
		private OptionSignalCounterFxConsumedMode SetOptionSignalCounterFxConsumedMode(FCInputLink inLink, ConsumedSignal.ConsumedSignalObject conSig)
		{
			return conSig.ConfiguredOptions.SingleOrDefault((FENTATIA.Model.Options.Option o) => o.OptionFamily == OptionFamilies.Signal_CounterFxConsumedMode) as OptionSignalCounterFxConsumedMode;
		}

		private void Manage_InputLinkOverwriteInputs(FCFunction fun, FENTATIA.Model.Core.Functions.FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent)
		{
			foreach (ConsumedSignal.ConsumedSignalObject conSig in functionItemSignal.ConsumedSignals())
			{
				// The overwrite value defaults to 0. It is replaced only by an int-valued
				// OverWriteValue option, so an option holding 5 yields a link Value of 5.0.
				int num = 0;
				// When several options share this family, only the first one is used.
				FENTATIA.Model.Options.Option option = conSig.ConfiguredOptions.FirstOrDefault((FENTATIA.Model.Options.Option p) => p.OptionFamily == OptionFamilies.OverWriteValue);
				if (option != null && option is OptionSingleValued<int>)
				{
					OptionSingleValued<int> optionSingleValued = option as OptionSingleValued<int>;
					if (optionSingleValued != null)
					{
						num = optionSingleValued.CurrentValue;
					}
				}
				FENTATIA.Model.Core.Signal signal = this.CurrentInstallation[conSig.SignalId] as FENTATIA.Model.Core.Signal;
				// Signals that have any related signals get no overwrite link.
				if (signal != null && signal.RelatedSignals.Count <= 0)
				{
					FCInputLink fcinputLink = new FCInputLink(signal.UId);
					FCInputLink fcinputLink2 = new FCInputLink(signal.UId);
					fcinputLink.DebugName = signal.GetDebugName();
					fcinputLink.UId = signal.UId;
					this.ManageInlinkFxStateDiagnostic(fcinputLink, conSig);
					fcinputLink.DelayOn = this.GetDelayOnOff(conSig);
					fcinputLink.Value = new double?((double)num);
					fcinputLink.PartNumber = signal.Provider.PartNumber;
					fcinputLink.PartNumberDisplay = signal.Provider.PartNumberDisplay;
					fcinputLink.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);
					// The push-mode result decides whether a second link, filled below, is added
					// after the first.
					bool flag = this.SetOptionSignalPushConsumedModeModalityStandard(fcinputLink, conSig, fcinputLink2, false);
					// For state or diagnostic signals provided by a function, the link UId becomes
					// the provider function's UId instead of the signal's.
					if (signal.Direction == SignalDirections.State || signal.Direction == SignalDirections.Diagnostic)
					{
						FENTATIA.Model.Core.Function function = signal.Provider as FENTATIA.Model.Core.Function;
						if (function != null)
						{
							fcinputLink.DebugName = signal.GetDebugName();
							fcinputLink.UId = function.UId;
						}
					}
					fcinputLink.Value = new double?((double)num);
					fcinputLink.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
					fcinputLink.InputType = new FunctionConfigurationTagsContent?(functionConfigurationTagsContent);
					this.GetInhibitionProperty(signal, fcinputLink, signal.Provider.PartNumber);
					fun.Add(fcinputLink, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
					// The second link repeats the value, delay, inversion, output number, input
					// type and UId substitution of the first.
					if (flag)
					{
						this.ManageInlinkFxStateDiagnostic(fcinputLink2, conSig);
						if (signal.Direction == SignalDirections.State || signal.Direction == SignalDirections.Diagnostic)
						{
							FENTATIA.Model.Core.Function function2 = signal.Provider as FENTATIA.Model.Core.Function;
							if (function2 != null)
							{
								fcinputLink2.DebugName = signal.GetDebugName();
								fcinputLink2.UId = function2.UId;
							}
						}
						fcinputLink2.Value = new double?((double)num);
						fcinputLink2.DelayOn = this.GetDelayOnOff(conSig);
						fcinputLink2.Inverted = this.ManageOptionInvertedForCurrentStep(conSig);
						fcinputLink2.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(conSig);
						fcinputLink2.InputType = new FunctionConfigurationTagsContent?(functionConfigurationTagsContent);
						this.GetInhibitionProperty(signal, fcinputLink2, signal.Provider.PartNumber);
						fun.Add(fcinputLink2, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
					}
				}
			}
		}

		/// <summary>
		/// Adds one link for each resolved consumed signal, always on every change, tagged with the
		/// input type given by the caller (entry or exit).
		/// </summary>
		private void Manage_InputLinkDpo(FCFunction fun, FENTATIA.Model.Core.Functions.FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent inputType)
		{
			foreach (ConsumedSignal.ConsumedSignalObject conSig in functionItemSignal.ConsumedSignals())
			{
				FENTATIA.Model.Core.Signal signal = this.CurrentInstallation[conSig.SignalId] as FENTATIA.Model.Core.Signal;
				if (signal != null)
				{
					FCInputLink fcinputLink = new FCInputLink(signal.UId);
					fcinputLink.DebugName = signal.GetDebugName();
					fcinputLink.UId = signal.UId;
					this.ManageInlinkFxStateDiagnostic(fcinputLink, conSig);
					fcinputLink.PartNumber = signal.Provider.PartNumber;
					fcinputLink.PartNumberDisplay = signal.Provider.PartNumberDisplay;
					fcinputLink.OutputEvent = new FunctionConfigurationTagsContent?(FunctionConfigurationTagsContent.on_every_change);
					fcinputLink.InputType = new FunctionConfigurationTagsContent?(inputType);
					this.GetInhibitionProperty(signal, fcinputLink, signal.Provider.PartNumber);
					fun.Add(fcinputLink, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
				}
			}
		}

		/// <summary>
		/// Adds one link for each resolved analogue overwrite signal, tagged with the input type
		/// given by the caller.
		/// </summary>
		private void Manage_InputLinkOverwriteAnalogueInputs(FCFunction fun, FENTATIA.Model.Core.Functions.FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent)
		{
			foreach (ConsumedSignal.ConsumedSignalObject conSig in functionItemSignal.ConsumedSignals())
			{
				FENTATIA.Model.Core.Signal signal = this.CurrentInstallation[conSig.SignalId] as FENTATIA.Model.Core.Signal;
				if (signal != null)
				{
					FCInputLink fcinputLink = new FCInputLink(signal.UId);
					fcinputLink.DebugName = signal.GetDebugName();
					fcinputLink.UId = signal.UId;
					this.ManageInlinkFxStateDiagnostic(fcinputLink, conSig);
					fcinputLink.PartNumber = signal.Provider.PartNumber;
					fcinputLink.PartNumberDisplay = signal.Provider.PartNumberDisplay;
					if (signal.CurrentWorkMode != SignalModalities.In_Real_Analogue_Lux)
					{
						fcinputLink.OutputEvent = new FunctionConfigurationTagsContent?(this.GetOutputEventForCurrentSignal(conSig, false));
					}
					// The event written out is on_every_change for every linked signal, whatever
					// the preceding step assigned.
					fcinputLink.OutputEvent = new FunctionConfigurationTagsContent?(FunctionConfigurationTagsContent.on_every_change);
					fcinputLink.InputType = new FunctionConfigurationTagsContent?(functionConfigurationTagsContent);
					this.GetInhibitionProperty(signal, fcinputLink, signal.Provider.PartNumber);
					fun.Add(fcinputLink, signal.Provider.IsActive, this.IsSimpleDuplineSignal(signal));
				}
			}
		}
	}
}
