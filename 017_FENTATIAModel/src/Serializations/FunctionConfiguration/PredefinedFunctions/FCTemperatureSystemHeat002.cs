/*
 * Turns one heating temperature-system function into configuration records: a main on/off control
 * record, plus extra records that depend on how the function is wired. The constructor registers
 * the function's input and output signals and its calendar, then calls Manage_Me, which builds the
 * main record and adds it to Configuration last. Before that, Manage_Me may call
 * ManageMultiOptionFunction and ManageExternalComparatorForTemperatureSystemHeat; each adds its
 * own function record under the id from MultipulseFxUId or MathFxUId.
 * Manage_AnalogueForTemperatureInput then attaches temperature intervals to the main record. All
 * methods read CurrentFunction and write into the shared Configuration.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FENTATIA.IO;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Common;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using ConsumedSignal = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
	internal class FCTemperatureSystemHeat002 : FCPredefinedBaseFunction<FnTemperatureSystemHeat002>
	{
		/// <summary>
		/// Set once by the constructor and read only in Manage_Me, where it is passed to
		/// ManageInLinkForSequence.
		/// </summary>
		private FCSequenceUsed SequenceUsedBuffer
		{
			get;
			set;
		}

		/// <summary>
		/// The buffer must be stored before Manage_Me runs at the end, because Manage_Me reads it.
		/// Every input and the Feedback output are registered at low priority, before the main
		/// record is built.
		/// </summary>
		public FCTemperatureSystemHeat002(FnTemperatureSystemHeat002 fnTemperatureZone, FCConfiguration config, AutomaticGeneratedFunctionBuffer autoBuffer, FCSequenceUsed _sequenceUsedBuffer)
			: base(fnTemperatureZone, config, autoBuffer)
		{
			SequenceUsedBuffer = _sequenceUsedBuffer;
			Manage_InputSignals(CurrentFunction.ActivatedDeactivated, false, SchedulerPriority.LOW_PRIORITY);
			Manage_InputSignals(CurrentFunction.Temperature, false, SchedulerPriority.LOW_PRIORITY);
			Manage_InputSignals(CurrentFunction.StopAutomation, false, SchedulerPriority.LOW_PRIORITY);
			Manage_InputSignals(CurrentFunction.OverrideOn, false, SchedulerPriority.LOW_PRIORITY);
			Manage_InputSignals(CurrentFunction.OverrideOff, false, SchedulerPriority.LOW_PRIORITY);
			Manage_OutputsSignals(CurrentFunction.Feedback, null, null, null, SchedulerPriority.LOW_PRIORITY);
			// The calendar is registered only when the scheduler has activities. Manage_Me checks
			// the same condition before linking the calendar input.
			if (CurrentFunction.Scheduler.Activities.Count > 0)
			{
				Manage_CalendarLowPriority(CurrentFunction.Scheduler, null, CurrentFunction.RawFunction.PartNumber, false);
			}
			Manage_Me();
		}

		/// <summary>
		/// Maps the activity's numeric options onto 0/1 flags: zero gives 0 and a positive value
		/// gives 1. A negative value matches neither test and leaves the field unchanged. For
		/// example, Raise 2.5, Fall 0 and Steady 0 give BeginValue 1, EndValue 0 and ThroughDisable
		/// 0. BeginDisable and EndDisable are left as they were in that case.
		/// </summary>
		protected override void OnManageCalendarActivity(OptionCalendarActivityV2 optionActivity, FCCalendarActivity serializedActivity)
		{
			if (optionActivity.Raise.CurrentValue == 0.0)
			{
				serializedActivity.BeginValue = 0;
			}
			if (optionActivity.Raise.CurrentValue > 0.0)
			{
				serializedActivity.BeginValue = 1;
			}
			if (optionActivity.Fall.CurrentValue == 0.0)
			{
				serializedActivity.EndValue = 0;
			}
			if (optionActivity.Fall.CurrentValue > 0.0)
			{
				serializedActivity.EndValue = 1;
			}
			if (optionActivity.Steady.CurrentValue == 0.0)
			{
				serializedActivity.ThroughDisable = 0;
			}
			// A positive Steady value disables the activity at its start and through its run, but
			// not at its end.
			if (optionActivity.Steady.CurrentValue > 0.0)
			{
				serializedActivity.BeginDisable = 1;
				serializedActivity.ThroughDisable = 1;
				serializedActivity.EndDisable = 0;
			}
		}

		protected override void Manage_Me()
		{
			FCFunction fCFunction = new FCFunction(CurrentFunction.RawFunction.UId);
			fCFunction.LocationId = CurrentFunction.RawFunction.CurrentLocation.UId.ToString(CultureInfo.InvariantCulture);
			FCPropertyFunction fCPropertyFunction = new FCPropertyFunction();
			fCFunction.DisplayName = CurrentFunction.RawFunction.Name;
			// Reads index 0 of the built-in signal list, so the function must provide at least one
			// built-in signal.
			fCFunction.Relationship = FileSerializationHelper.GetRelationship(CurrentFunction.RawFunction.ProvidedSignals[SignalDirections.BuiltIn][0]);
			fCFunction.SystemName = string.Empty;
			fCFunction.DebugName = CurrentFunction.RawFunction.GetDebugName();
			fCFunction.ObjectFamily = FunctionConfigurationTagsContent.control_on_off_function;
			fCFunction.PartNumber = (fCFunction.PartNumberDisplay = "FN__TempSysHeat002");
			// Flattens the provided-signal lists of every direction key and keeps only the
			// diagnostic signals.
			foreach (ISignal item in from key in CurrentFunction.RawFunction.ProvidedSignals.Keys
				select CurrentFunction.RawFunction.ProvidedSignals[key]
				into v
				from k in v
				where k.Direction == SignalDirections.Diagnostic
				select k)
			{
				if (item.Visibility == Visibilities.HiddenToTheUser)
				{
					continue;
				}
				FCAdditionalOutput fCAdditionalOutput = new FCAdditionalOutput();
				fCAdditionalOutput.UniqueId = item.UId.ToString();
				fCAdditionalOutput.DebugName = item.Name.XmlEncode();
				FCAdditionalOutput fCAdditionalOutput2 = fCAdditionalOutput;
				// The `as` cast passes null when the item is not a Signal. The result is stored as
				// the nullable value's string form.
				FunctionConfigurationTagsContent? outputTypeForFunctionState = GetOutputTypeForFunctionState(item as Signal);
				fCAdditionalOutput2.OutputType = outputTypeForFunctionState.ToString();
				// Only these three work modes are added to the record. Diagnostic signals in any
				// other mode are built but dropped.
				switch (item.CurrentWorkMode)
				{
				case SignalModalities.Diagnostic_Fx_Predefined_Digital_AutomationDisable:
					fCAdditionalOutput.Relationship = FileSerializationHelper.GetRelationship(item);
					fCAdditionalOutput.SystemName = string.Empty;
					fCFunction.Add(fCAdditionalOutput);
					break;
				case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideHighActive:
					fCAdditionalOutput.Relationship = FileSerializationHelper.GetRelationship(item);
					fCAdditionalOutput.SystemName = string.Empty;
					fCFunction.Add(fCAdditionalOutput);
					break;
				case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideLowActive:
					fCAdditionalOutput.Relationship = FileSerializationHelper.GetRelationship(item);
					fCAdditionalOutput.SystemName = string.Empty;
					fCFunction.Add(fCAdditionalOutput);
					break;
				}
			}
			// ForceActive is set only when the temperature item is marked always active; otherwise
			// it keeps its default.
			if (CurrentFunction.Temperature.SysFunAlwaysActive.CurrentValue)
			{
				fCPropertyFunction.ForceActive = true;
			}
			ManageInputLinkForExternalCalendarForPredefinedStep(fCFunction, CurrentFunction.FunctionStateSetNumber, CurrentFunction.Scheduler, CurrentFunction.RawFunction.PartNumber, false);
			// An autoreset delay is written only when the stop-automation input is wired and
			// RangeOne is nonzero. The value is multiplied by 60, so RangeOne 5 gives 300.
			if (CurrentFunction.StopAutomation.ConsumedSignalsCount() > 0 && CurrentFunction.StopAutomation.RangeOne.CurrentValue != 0)
			{
				fCFunction.AutoresetDelays = new FCAutoresetDelayFunction
				{
					AutomationInputs = CurrentFunction.StopAutomation.RangeOne.CurrentValue * 60
				};
			}
			IList<IFunction> functionThatConsumeSignal = FunctionSignalUseHelper.GetFunctionThatConsumeSignal(CurrentFunction.SignalStatus);
			if (functionThatConsumeSignal.Count > 0)
			{
				bool flag = false;
				// For each TempZone001 consumer, only the first consumed signal of its
				// Heat_TemperatureSystem item is examined, because both branches break. The flag
				// is set when that signal is this function's SignalStatus.
				foreach (IFunction item in functionThatConsumeSignal)
				{
					if (item.PartNumber == "FN__TempZone001")
					{
						IDictionary<string, FunctionItem> functionItems = item.FunctionItems;
						FnTemperatureZone001.FItems key = FnTemperatureZone001.FItems.Heat_TemperatureSystem;
						foreach (ConsumedSignal.ConsumedSignalObject item2 in (functionItems[key.ToString()] as FunctionItemSignal).ConsumedSignals())
						{
							if (item2.SignalId != CurrentFunction.SignalStatus.UId)
							{
								break;
							}
							flag = true;
							break;
						}
					}
				}
				// If the flag is set, the multi-output record is built and a related-functions
				// entry is added. That entry lists the UIds of every TempZone001 consumer, not
				// only those that matched.
				if (flag)
				{
					ManageMultiOptionFunction();
					FCRelatedFunctionsId fCRelatedFunctionsId = new FCRelatedFunctionsId();
					string relatedInternalFunctionId = string.Empty;
					foreach (IFunction item3 in functionThatConsumeSignal)
					{
						if (item3.PartNumber == "FN__TempZone001")
						{
							// The first id is appended without a separator and later ones after a
							// comma. Consumers with UIds 12 and 15 give "12,15".
							if (string.IsNullOrEmpty(relatedInternalFunctionId))
							{
								relatedInternalFunctionId += item3.UId.ToString();
								continue;
							}
							string text = relatedInternalFunctionId;
							relatedInternalFunctionId = text + "," + item3.UId.ToString();
						}
					}
					fCRelatedFunctionsId.RelatedInternalFunctionId = relatedInternalFunctionId;
					fCFunction.Add(fCRelatedFunctionsId);
				}
			}
			// These property groups are cleared so that they are not written for this function
			// family.
			fCPropertyFunction.DimmerConnectedModule = null;
			fCPropertyFunction.OscillatorType = null;
			fCPropertyFunction.OscillatorParams = null;
			fCFunction.FCWindIntervals = null;
			fCFunction.FCProperties = fCPropertyFunction;
			ManageInLinkForSequence(fCFunction, SequenceUsedBuffer, null, null, null);
			Manage_InputLink(fCFunction, CurrentFunction.ActivatedDeactivated);
			Manage_EnableAutomatismInputLink(fCFunction, CurrentFunction.StopAutomation, FunctionConfigurationTagsContent.disable_automation);
			Manage_OverridesInputLink(fCFunction, CurrentFunction.OverrideOn, FunctionConfigurationTagsContent.override_high);
			Manage_OverridesInputLink(fCFunction, CurrentFunction.OverrideOff, FunctionConfigurationTagsContent.override_low);
			// The comparator record and the temperature intervals are produced only when a
			// temperature sensor is wired.
			if (CurrentFunction.Temperature.ConsumedSignalsCount() > 0)
			{
				ManageExternalComparatorForTemperatureSystemHeat(fCFunction);
				Manage_AnalogueForTemperatureInput(fCFunction);
			}
			if (CurrentFunction.Scheduler.Activities.Count > 0)
			{
				Manage_InputLinkForCalendar(fCFunction, CurrentFunction.Scheduler, FunctionConfigurationTagsContent.calendar);
			}
			// The main record is added after any auxiliary records that Manage_Me created.
			Configuration.Add(fCFunction);
		}

		/// <summary>
		/// Adds four intervals to fun: a default-activity interval, a low interval, a high interval
		/// and a final interval that is also named DefaultActivity. Each interval's ArrayIndex and
		/// IntervalId are read from fun.FCTempIntervals.Count just before it is added.
		/// </summary>
		private void Manage_AnalogueForTemperatureInput(FCFunction fun)
		{
			FCTempInterval fCTempInterval = new FCTempInterval();
			fCTempInterval.IsDefaultActivity = true;
			fCTempInterval.ArrayIndex = fun.FCTempIntervals.Count;
			fCTempInterval.IntervalId = fun.FCTempIntervals.Count;
			FCTempInterval fCTempInterval2 = fCTempInterval;
			IntervalSystemNames intervalSystemNames = IntervalSystemNames.DefaultActivity;
			fCTempInterval2.SystemName = intervalSystemNames.ToString();
			fun.Add(fCTempInterval);
			// The low interval fires with LowTemperatureAction when the reading is lower than
			// LowTemperatureThreshold. It uses the item's hysteresis and forced events.
			FCTempInterval fCTempInterval3 = new FCTempInterval();
			fCTempInterval3.BeginValue = CurrentFunction.Temperature.LowTemperatureAction.CurrentValue;
			fCTempInterval3.EndValue = -1;
			FCTempInterval fCTempInterval4 = fCTempInterval3;
			fCTempInterval3.ComparatorType = FunctionConfigurationTagsContent.lower_than;
			fCTempInterval4.Threshold = CurrentFunction.Temperature.LowTemperatureThreshold.CurrentValue;
			// A delay is applied equally as on-delay and off-delay, and only when it is positive.
			// A zero delay leaves both unset.
			if (CurrentFunction.Temperature.Delay.CurrentValue > 0)
			{
				FCTempInterval fCTempInterval5 = fCTempInterval3;
				int? num = fCTempInterval3.OffDelay = CurrentFunction.Temperature.Delay.CurrentValue;
				fCTempInterval5.OnDelay = num;
			}
			fCTempInterval3.HysteresisValue = CurrentFunction.Temperature.Hysteresis.CurrentValue;
			fCTempInterval3.ForceEvents = true;
			FCTempInterval fCTempInterval7 = fCTempInterval3;
			intervalSystemNames = IntervalSystemNames.Temp_TemperatureSystem_Heat_TempLow;
			fCTempInterval7.SystemName = intervalSystemNames.ToString();
			FCTempInterval fCTempInterval8 = fCTempInterval3;
			int? intervalId = fCTempInterval3.IntervalId = fun.FCTempIntervals.Count;
			fCTempInterval8.ArrayIndex = intervalId;
			fun.Add(fCTempInterval3);
			// The high interval mirrors the low one: it uses higher_than against
			// HighTemperatureThreshold with HighTemperatureAction as its begin value.
			FCTempInterval fCTempInterval10 = new FCTempInterval();
			fCTempInterval10.BeginValue = CurrentFunction.Temperature.HighTemperatureAction.CurrentValue;
			fCTempInterval10.EndValue = -1;
			FCTempInterval fCTempInterval11 = fCTempInterval10;
			fCTempInterval10.ComparatorType = FunctionConfigurationTagsContent.higher_than;
			fCTempInterval11.Threshold = CurrentFunction.Temperature.HighTemperatureThreshold.CurrentValue;
			if (CurrentFunction.Temperature.Delay.CurrentValue > 0)
			{
				FCTempInterval fCTempInterval12 = fCTempInterval10;
				int? num = fCTempInterval10.OffDelay = CurrentFunction.Temperature.Delay.CurrentValue;
				fCTempInterval12.OnDelay = num;
			}
			fCTempInterval10.HysteresisValue = CurrentFunction.Temperature.Hysteresis.CurrentValue;
			fCTempInterval10.ForceEvents = true;
			FCTempInterval fCTempInterval14 = fCTempInterval10;
			intervalSystemNames = IntervalSystemNames.Temp_TemperatureSystem_Heat_TempHigh;
			fCTempInterval14.SystemName = intervalSystemNames.ToString();
			FCTempInterval fCTempInterval15 = fCTempInterval10;
			intervalId = (fCTempInterval10.IntervalId = fun.FCTempIntervals.Count);
			fCTempInterval15.ArrayIndex = intervalId;
			fun.Add(fCTempInterval10);
			// The last interval compares higher than the low threshold with a hysteresis
			// percentage of 0. It sets no begin value, no hysteresis value and no forced events.
			FCTempInterval fCTempInterval17 = new FCTempInterval();
			fCTempInterval17.Threshold = CurrentFunction.Temperature.LowTemperatureThreshold.CurrentValue;
			fCTempInterval17.ComparatorType = FunctionConfigurationTagsContent.higher_than;
			fCTempInterval17.HysteresisPercentage = 0;
			if (CurrentFunction.Temperature.Delay.CurrentValue > 0)
			{
				FCTempInterval fCTempInterval18 = fCTempInterval17;
				int? num = fCTempInterval17.OffDelay = CurrentFunction.Temperature.Delay.CurrentValue;
				fCTempInterval18.OnDelay = num;
			}
			FCTempInterval fCTempInterval20 = fCTempInterval17;
			intervalId = (fCTempInterval17.IntervalId = fun.FCTempIntervals.Count);
			fCTempInterval20.ArrayIndex = intervalId;
			FCTempInterval fCTempInterval22 = fCTempInterval17;
			intervalSystemNames = IntervalSystemNames.DefaultActivity;
			fCTempInterval22.SystemName = intervalSystemNames.ToString();
			fun.Add(fCTempInterval17);
		}

		/// <summary>
		/// Builds the multi-output function under MultipulseFxUId. It drives the heat outputs of
		/// the active temperature zones that consume this function's SignalStatus, plus this
		/// function's own digital and analogue heat outputs. DelayOn and DelayOff come from the
		/// HeatOutput ranges.
		/// </summary>
		private void ManageMultiOptionFunction()
		{
			int multipulseFxUId = CurrentFunction.MultipulseFxUId;
			FCFunction fCFunction = new FCFunction(multipulseFxUId);
			FCFunction fCFunction2 = fCFunction;
			int uId = CurrentFunction.RawFunction.CurrentLocation.UId;
			fCFunction2.LocationId = uId.ToString(CultureInfo.InvariantCulture);
			FCPropertyFunction fCPropertyFunction = new FCPropertyFunction();
			// HeatOutput is registered here against the multi-output id. It is registered again
			// after the record is added to Configuration.
			Manage_OutputsSignals(CurrentFunction.HeatOutput, 0, multipulseFxUId, FunctionConfigurationTagsContent.on_digital_output, SchedulerPriority.LOW_PRIORITY);
			fCPropertyFunction.DelayOn = CurrentFunction.HeatOutput.RangeOne.CurrentValue;
			fCPropertyFunction.DelayOff = CurrentFunction.HeatOutput.RangeTwo.CurrentValue;
			fCFunction.FCWindIntervals = null;
			fCFunction.FCLuxIntervals = null;
			fCFunction.DisplayName = CurrentFunction.RawFunction.Name;
			fCFunction.DebugName = CurrentFunction.RawFunction.GetDebugName() + " New Id: " + multipulseFxUId.ToString(CultureInfo.InvariantCulture);
			fCFunction.ObjectFamily = FunctionConfigurationTagsContent.multi_output_function;
			fCFunction.PartNumber = (fCFunction.PartNumberDisplay = "FN_MultiOuput");
			fCPropertyFunction.OscillatorType = null;
			fCPropertyFunction.ThresholdList = null;
			fCPropertyFunction.OscillatorParams = null;
			fCPropertyFunction.DimmerConnectedModule = null;
			IList<IFunction> functionThatConsumeSignal = FunctionSignalUseHelper.GetFunctionThatConsumeSignal(CurrentFunction.SignalStatus);
			// num numbers the active consumers from 1. Each active consumer gets a channel output
			// at the current num. num advances only for consumers that have a Heat_AnalogueOutput
			// item.
			int num = 1;
			foreach (IFunction item in functionThatConsumeSignal)
			{
				if (!item.IsActive)
				{
					continue;
				}
				FCDimmerChannelOutputFunction fCDimmerChannelOutputFunction = new FCDimmerChannelOutputFunction();
				fCDimmerChannelOutputFunction.ArrayIndex = num;
				fCFunction.FCOutputFunctions.Add(fCDimmerChannelOutputFunction);
				IDictionary<string, FunctionItem> functionItems = item.FunctionItems;
				FnTemperatureZone001.FItems key = FnTemperatureZone001.FItems.Heat_AnalogueOutput;
				if (!functionItems.ContainsKey(key.ToString()))
				{
					continue;
				}
				IDictionary<string, FunctionItem> functionItems2 = item.FunctionItems;
				key = FnTemperatureZone001.FItems.Heat_AnalogueOutput;
				// When the item carries two ranges, a static analogue output "index,RangeOne" is
				// added. The second numbered consumer with RangeOne 40 gives "2,40".
				if (functionItems2[key.ToString()] is FunctionItemSignalWithTwoIntRange functionItemSignalWithTwoIntRange)
				{
					FCAnalogStaticOutput item2 = new FCAnalogStaticOutput
					{
						Value = (num.ToString(CultureInfo.InvariantCulture) + "," + functionItemSignalWithTwoIntRange.RangeOne.CurrentValue.ToString(CultureInfo.InvariantCulture))
					};
					fCPropertyFunction.add(item2);
				}
				num++;
			}
			fCFunction.FCProperties = fCPropertyFunction;
			// These are independent 1-based counters: num2 for zone input links, num3 for zone
			// valve outputs and num4 for this function's analogue outputs.
			int num2 = 1;
			int num3 = 1;
			int num4 = 1;
			// Each active TempZone001 consumer becomes a digital input that reads the zone's heat
			// status on every change. The links are numbered in encounter order.
			foreach (IFunction item3 in functionThatConsumeSignal)
			{
				if (item3.IsActive)
				{
					Function function = item3 as Function;
					if (function != null && function.PartNumber == "FN__TempZone001")
					{
						FCInputLink fCInputLink = new FCInputLink(item3.UId);
						fCInputLink.DebugName = item3.GetDebugName();
						fCInputLink.UId = item3.UId;
						fCInputLink.Index = num2;
						fCInputLink.PartNumber = item3.PartNumber;
						fCInputLink.PartNumberDisplay = item3.PartNumberDisplay;
						fCInputLink.OutputType = FunctionConfigurationTagsContent.on_heat_status;
						fCInputLink.InputType = FunctionConfigurationTagsContent.digital_input;
						fCInputLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
						fCFunction.Add(fCInputLink, item3.IsActive, false);
						num2++;
					}
				}
			}
			// Every valve output of a zone shares that zone's index num3. num3 advances once per
			// active zone, even when the zone has no valves.
			foreach (IFunction item4 in functionThatConsumeSignal)
			{
				if (item4.PartNumber != "FN__TempZone001" || !item4.IsActive)
				{
					continue;
				}
				FnTemperatureZone001 fnTemperatureZone = new FnTemperatureZone001(item4);
				foreach (ConsumedSignal.ConsumedSignalObject item5 in fnTemperatureZone.HeatValveOutputs.ConsumedSignals())
				{
					bool isInverted = false;
					// The inversion flag defaults to false. If several Signal_Inverted options are
					// present, the last one wins.
					foreach (Option configuredOption in item5.ConfiguredOptions)
					{
						if (configuredOption.OptionFamily == OptionFamilies.Signal_Inverted && configuredOption is OptionExclusiveSelectionValued<bool>)
						{
							isInverted = (configuredOption as OptionExclusiveSelectionValued<bool>).SelectedValue;
						}
					}
					FCOutput o = new FCOutput(item5, isInverted, num3, FunctionConfigurationTagsContent.on_digital_output, null, null, multipulseFxUId);
					Configuration.Add(o);
				}
				num3++;
			}
			Configuration.Add(fCFunction);
			Manage_OutputsSignals(CurrentFunction.HeatOutput, 0, multipulseFxUId, FunctionConfigurationTagsContent.on_digital_output, SchedulerPriority.LOW_PRIORITY);
			Manage_OutputsSignals(CurrentFunction.HeatAnalogOutput, 0, multipulseFxUId, FunctionConfigurationTagsContent.on_analogue_output, SchedulerPriority.LOW_PRIORITY);
			// Only analogue outputs whose signal exists in the installation and whose provider is
			// active are emitted. num4 advances only for those outputs, so the indices stay
			// consecutive.
			foreach (ConsumedSignal.ConsumedSignalObject item6 in CurrentFunction.HeatAnalogOutput.ConsumedSignals())
			{
				Signal signal = CurrentInstallation[item6.SignalId] as Signal;
				if (!(signal != null) || !signal.Provider.IsActive)
				{
					continue;
				}
				bool isInverted2 = false;
				foreach (Option configuredOption2 in item6.ConfiguredOptions)
				{
					if (configuredOption2.OptionFamily == OptionFamilies.Signal_Inverted && configuredOption2 is OptionExclusiveSelectionValued<bool>)
					{
						isInverted2 = (configuredOption2 as OptionExclusiveSelectionValued<bool>).SelectedValue;
					}
				}
				FCOutput o2 = new FCOutput(item6, isInverted2, num4, FunctionConfigurationTagsContent.on_analogue_output, null, null, multipulseFxUId);
				Configuration.Add(o2);
				num4++;
			}
		}

		/// <summary>
		/// Creates a math function under MathFxUId that reads every wired temperature signal. It
		/// uses a fixed range of -50 to 150 and an offset taken from the antifreeze option. It then
		/// links the main record fun to that id as an analog comparator, reading its average as a
		/// temperature input.
		/// </summary>
		private void ManageExternalComparatorForTemperatureSystemHeat(FCFunction fun)
		{
			int mathFxUId = CurrentFunction.MathFxUId;
			FCFunction fCFunction = new FCFunction(mathFxUId);
			FCFunction fCFunction2 = fCFunction;
			int uId = CurrentFunction.RawFunction.CurrentLocation.UId;
			fCFunction2.LocationId = uId.ToString(CultureInfo.InvariantCulture);
			FCPropertyFunction fCPropertyFunction = new FCPropertyFunction();
			fCFunction.FCWindIntervals = null;
			fCFunction.FCLuxIntervals = null;
			fCFunction.DisplayName = CurrentFunction.RawFunction.Name;
			fCFunction.DebugName = CurrentFunction.RawFunction.GetDebugName() + " New id: " + mathFxUId.ToString(CultureInfo.InvariantCulture);
			fCFunction.ObjectFamily = FunctionConfigurationTagsContent.math_function;
			fCFunction.PartNumber = (fCFunction.PartNumberDisplay = "FN_Math");
			fCPropertyFunction.OscillatorType = null;
			fCPropertyFunction.ThresholdList = null;
			fCPropertyFunction.OscillatorParams = null;
			fCPropertyFunction.DimmerConnectedModule = null;
			fCPropertyFunction.FCAnalogStaticOutputs = null;
			fCPropertyFunction.MinRange = -50.0;
			fCPropertyFunction.MaxRange = 150.0;
			// The invalid-state value is written as an invariant-culture string.
			fCPropertyFunction.InvalidStateValue = Convert.ToString(32767, CultureInfo.InvariantCulture);
			fCPropertyFunction.OffsetValue = CurrentFunction.Temperature.Antifreeze.CurrentValue;
			fCFunction.FCProperties = fCPropertyFunction;
			foreach (ConsumedSignal.ConsumedSignalObject item in CurrentFunction.Temperature.ConsumedSignals())
			{
				// Consumed ids that do not resolve to a Signal in the installation are skipped
				// without a link.
				Signal signal = CurrentInstallation[item.SignalId] as Signal;
				if (signal != null)
				{
					FCInputLink fCInputLink = new FCInputLink(signal.UId);
					fCInputLink.DebugName = signal.GetDebugName();
					fCInputLink.UId = signal.UId;
					fCInputLink.PartNumber = signal.Provider.PartNumber;
					fCInputLink.PartNumberDisplay = signal.Provider.PartNumberDisplay;
					fCFunction.Add(fCInputLink, signal.Provider.IsActive, IsSimpleDuplineSignal(signal));
				}
			}
			// The math record is added to Configuration before the main record, which Manage_Me
			// adds later.
			Configuration.Add(fCFunction);
			FCInputLink item2 = new FCInputLink(mathFxUId);
			item2.DebugName = "Comparator___" + mathFxUId.ToString(CultureInfo.InvariantCulture);
			item2.UId = mathFxUId;
			item2.PartNumber = (item2.PartNumberDisplay = "FN__AnalogComparator001");
			item2.OutputType = FunctionConfigurationTagsContent.on_average;
			item2.InputType = FunctionConfigurationTagsContent.temperature;
			// The comparator link is marked active or inactive after the raw function, not after
			// any sensor provider.
			fun.Add(item2, CurrentFunction.RawFunction.IsActive, false);
		}

		/// <summary>
		/// Adds one input link to fun for each consumed signal of the item, skipping signals that
		/// are missing or have related signals. flag stays false here, so every output event is
		/// computed without that mode. A second link with the same UId is prepared for each signal
		/// but added only when the push-mode helper returns true.
		/// </summary>
		private void Manage_InputLink(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent? functionConfigurationTagsContent = null, bool isStepTurnOnOffLight = false)
		{
			bool flag = false;
			foreach (ConsumedSignal.ConsumedSignalObject item in functionItemSignal.ConsumedSignals())
			{
				Signal signal = CurrentInstallation[item.SignalId] as Signal;
				if (signal == null || signal.RelatedSignals.Count > 0)
				{
					continue;
				}
				FCInputLink fCInputLink = new FCInputLink(signal.UId);
				FCInputLink fCInputLink2 = new FCInputLink(signal.UId);
				fCInputLink.DebugName = signal.GetDebugName();
				fCInputLink.UId = signal.UId;
				ManageInlinkFxStateDiagnostic(fCInputLink, item);
				fCInputLink.PartNumber = signal.Provider.PartNumber;
				fCInputLink.PartNumberDisplay = signal.Provider.PartNumberDisplay;
				fCInputLink.Inverted = ManageOptionInvertedForCurrentStep(item);
				// Lux analogue inputs get no output event; every other work mode gets one.
				if (signal.CurrentWorkMode != SignalModalities.In_Real_Analogue_Lux)
				{
					fCInputLink.OutputEvent = GetOutputEventForCurrentSignal(item, flag);
				}
				fCInputLink.InputType = functionConfigurationTagsContent;
				// The helper can configure the spare link and reports whether the signal needs a
				// separate off link.
				bool num = SetOptionSignalPushConsumedModeModalityStandard(fCInputLink, item, fCInputLink2, false);
				fCInputLink.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(item);
				GetInhibitionProperty(signal, fCInputLink, signal.Provider.PartNumber);
				fun.Add(fCInputLink, signal.Provider.IsActive, IsSimpleDuplineSignal(signal));
				// In push mode the pair splits the signal into a turn_on link and a turn_off link.
				// Both carry the same inversion, input type, output number and inhibition
				// settings.
				if (num)
				{
					ManageInlinkFxStateDiagnostic(fCInputLink2, item);
					fCInputLink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
					fCInputLink2.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
					fCInputLink2.InputType = functionConfigurationTagsContent;
					fCInputLink2.Inverted = ManageOptionInvertedForCurrentStep(item);
					fCInputLink2.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(item);
					GetInhibitionProperty(signal, fCInputLink2, signal.Provider.PartNumber);
					fun.Add(fCInputLink2, signal.Provider.IsActive, IsSimpleDuplineSignal(signal));
				}
			}
		}
	}
}
