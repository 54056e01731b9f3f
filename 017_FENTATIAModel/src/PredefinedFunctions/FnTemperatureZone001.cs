/*
 * Builds a predefined temperature-zone function and gives typed access to its parts. Setup creates
 * one Core.Function with a single state signal, 49 function items keyed by the FItems names, and
 * twelve named additional states that hold runtime values. The items form a heating block and a
 * cooling block that mirror each other item for item, plus shared inputs, two calendars, an
 * automation stop, preset thresholds and safe settings. Every typed property reads its item or
 * state back by the same key string used at setup. So either setup must have run or RawFunction
 * must have been assigned before any property is read.
 */
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Localization;
using FENTATIA.Common;
using IFunction = FENTATIA.Model.Interfaces.IFunction;

namespace FENTATIA.Model.PredefinedFunctions
{
	/// <summary>
	/// Wraps the Core.Function built in OnSetupFunction and exposes its items and additional states
	/// as typed properties. Every getter goes through _function, so reading one while it is null
	/// throws a NullReferenceException.
	/// </summary>
	public class FnTemperatureZone001 : FnBase
	{
		/// <summary>
		/// Item keys. Each member's name, via ToString(), is the key the item is stored under in
		/// FunctionItems, and its ordinal equals the index passed when the item is created
		/// (Heat_TemperatureSystem 0 through CoolOverrideOff 48). Inserting or reordering members
		/// moves ordinals away from the hard-coded indices in OnSetupFunction, and renaming a
		/// member changes the key used both at setup and in the accessors.
		/// </summary>
		public enum FItems
		{
			Heat_TemperatureSystem,
			Heat_AnalogueOutput,
			Cool_TemperatureSystem,
			Cool_AnalogueOutput,
			Shared_TemperatureInputs,
			Shared_TemdisInterface,
			Shared_AuxiliaryTemperatureSignal,
			Shared_AuxiliaryTemperatureSignalTemdis,
			Shared_ExternalTemperature,
			Shared_ExternalTemperatureTemdis,
			Calendar_Heat,
			Calendar_Cool,
			StopAutomation,
			/// <summary>
			/// Ordinals 13 and 14 match the indices these two items get, even though setup adds
			/// them after the additional states.
			/// </summary>
			Shared_PreSetThresholds,
			Shared_SafeSettings,
			/// <summary>
			/// The heat block spans ordinals 15 to 31, and the cool block from CoolT1Command
			/// repeats it at 32 to 48, each 17 higher.
			/// </summary>
			HeatT1Command,
			HeatT2Command,
			HeatT3Command,
			HeatOffCommand,
			HeatT1Feedback,
			HeatT2Feedback,
			HeatT3Feedback,
			HeatOffFeedback,
			HeatDirectSetpointT1,
			HeatDirectSetpointT2,
			HeatDirectSetpointT3,
			HeatFeedbackSignals,
			HeatValveOutputs,
			HeatFunctionEvtSet,
			HeatPidParameters,
			HeatOverrideOn,
			HeatOverrideOff,
			CoolT1Command,
			CoolT2Command,
			CoolT3Command,
			CoolOffCommand,
			CoolT1Feedback,
			CoolT2Feedback,
			CoolT3Feedback,
			CoolOffFeedback,
			CoolDirectSetpointT1,
			CoolDirectSetpointT2,
			CoolDirectSetpointT3,
			CoolFeedbackSignals,
			CoolValveOutputs,
			CoolFunctionEvtSet,
			CoolPidParameters,
			CoolOverrideOn,
			CoolOverrideOff
		}

		/// <summary>
		/// The function being built and wrapped. It is null until OnSetupFunction runs or
		/// RawFunction is assigned.
		/// </summary>
		private Core.Function _function;

		/// <summary>
		/// The setter uses an as cast. Assigning an IFunction that is not a Core.Function leaves
		/// _function null instead of throwing, and every later getter on this class then fails.
		/// </summary>
		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		/// <summary>
		/// The constructor adds no code of its own. What is done with fun, including whether
		/// OnSetupFunction runs, is decided by FnBase.
		/// </summary>
		public FnTemperatureZone001(IFunction fun = null) : base(fun) { }

		/// <summary>
		/// Builds the function from scratch, replacing any earlier _function. Items are added in
		/// index order, and StopAutomation (index 12) must already be in FunctionItems before the
		/// four override items, because each of them is created with a lookup of it by key.
		/// </summary>
		protected override void OnSetupFunction()
		{
			// The string id, the family and this class's own label generator fix what kind of
			// function is built.
			_function = new Core.Function("FN__TempZone001", ElementFamilies.Function__TemperatureZone, new FnTemperatureZone001SignalStateLabelGenerator());

			// Exactly one state signal is added, with index 0. SignalStatus reads position 0 of
			// this list, so adding another state signal ahead of this one would change what
			// SignalStatus returns.
			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Temp_Zone, 0));

			// The helper takes the owning function, the item index, the key, a family, the
			// direction, a number and the modality required of linked signals. The two
			// temperature-system items are inputs created with 1, while the two analogue outputs
			// right after use 50.
			_function.FunctionItems.Add(FItems.Heat_TemperatureSystem.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 0, FItems.Heat_TemperatureSystem.ToString(), ElementFamilies.FunctionItem__Signals__TemperatureSystemHeat, SignalDirections.Input, 1, SignalModalities.Status_Fx_Predefined_Digital_Temp_Sys_Heating));
			// The heat and cool analogue outputs share the Out_Real_Analogue modality and differ
			// only by family, key and index (1 and 3).
			_function.FunctionItems.Add(FItems.Heat_AnalogueOutput.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 1, FItems.Heat_AnalogueOutput.ToString(), ElementFamilies.FunctionItem__Signals_Analogue_Output_Heat, SignalDirections.Output, 50, SignalModalities.Out_Real_Analogue));
			_function.FunctionItems.Add(FItems.Cool_TemperatureSystem.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 2, FItems.Cool_TemperatureSystem.ToString(), ElementFamilies.FunctionItem__Signals__TemperatureSystemCool, SignalDirections.Input, 1, SignalModalities.Status_Fx_Predefined_Digital_Temp_Sys_Cooling));
			_function.FunctionItems.Add(FItems.Cool_AnalogueOutput.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 3, FItems.Cool_AnalogueOutput.ToString(), ElementFamilies.FunctionItem__Signals_Analogue_Output_Cool, SignalDirections.Output, 50, SignalModalities.Out_Real_Analogue));
			// The room temperature inputs carry the offset added to the measured temperature (RangeOne).
			var fiTemperatureInputs = new FunctionItemSignalWithFourDoubleRange(_function, 4, FItems.Shared_TemperatureInputs.ToString(), ModelLabels.OffsetValueDegrees.Localize(), -10d, 10d, FnBase.CurInstallation.Document.TemperatureMeasureUnit)
			{
				Family = ElementFamilies.FunctionItem__Signals__TeperatureInputs,
				SignalsToFilter = { MinNumOfSignals = 0, MaxNumOfSignals = 50, Direction = SignalDirections.Input, FunctionId = _function.UId }
			};
			// Restricts linkable signals to those whose root modality is the analogue temperature
			// input. The offset range of -10 to 10, in the installation's own temperature unit, is
			// a separate setting given in the constructor above, and the filter allows 0 to 50
			// signals.
			fiTemperatureInputs.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Analogue_Temp);
			_function.FunctionItems.Add(FItems.Shared_TemperatureInputs.ToString(), fiTemperatureInputs);
			// The three Temdis items (indices 5, 7 and 9) all use the digital Temdis interface
			// modality. The shared interface is created with 50, while the auxiliary and external
			// ones use 1.
			_function.FunctionItems.Add(FItems.Shared_TemdisInterface.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 5, FItems.Shared_TemdisInterface.ToString(), ElementFamilies.FunctionItem__Signals__TemdisInterface, SignalDirections.Input, 50, SignalModalities.In_Real_Digital_Temdis_Interface));
			// Built by hand instead of through the helper so that the item is a
			// FunctionItemSignalTemperatureSystem. Its filter allows zero or one linked input
			// signal, so linking an auxiliary temperature is optional.
			var fiAuxiliaryTemperature = new FunctionItemSignalTemperatureSystem(_function, 6, FItems.Shared_AuxiliaryTemperatureSignal.ToString()) { Family = ElementFamilies.FunctionItem__Shared_AuxiliaryTemperatureSignals, SignalsToFilter = { Direction = SignalDirections.Input, FunctionId = _function.UId, MinNumOfSignals = 0, MaxNumOfSignals = 1 } };
			fiAuxiliaryTemperature.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Analogue_Temp);
			_function.FunctionItems.Add(FItems.Shared_AuxiliaryTemperatureSignal.ToString(), fiAuxiliaryTemperature);
			_function.FunctionItems.Add(FItems.Shared_AuxiliaryTemperatureSignalTemdis.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 7, FItems.Shared_AuxiliaryTemperatureSignalTemdis.ToString(), ElementFamilies.FunctionItem__Signals__Shared_AuxiliaryTemperatureSignals_Temdis, SignalDirections.Input, 1, SignalModalities.In_Real_Digital_Temdis_Interface));
			// The external temperature is a direct analogue temperature input with the same
			// modality as the room inputs. Its Temdis counterpart follows at index 9.
			_function.FunctionItems.Add(FItems.Shared_ExternalTemperature.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 8, FItems.Shared_ExternalTemperature.ToString(), ElementFamilies.FunctionItem__Signals__Shared_ExternalTemperature, SignalDirections.Input, 1, SignalModalities.In_Real_Analogue_Temp));
			_function.FunctionItems.Add(FItems.Shared_ExternalTemperatureTemdis.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 9, FItems.Shared_ExternalTemperatureTemdis.ToString(), ElementFamilies.FunctionItem__Signals__Shared_ExternalTemperature_Temdis, SignalDirections.Input, 1, SignalModalities.In_Real_Digital_Temdis_Interface));
			// Heating and cooling each get their own scheduler. Both are created with false as the
			// last argument.
			_function.FunctionItems.Add(FItems.Calendar_Heat.ToString(), FnBase.GetFunctionItemBase_Scheduler(_function, 10, FItems.Calendar_Heat.ToString(), false));
			_function.FunctionItems.Add(FItems.Calendar_Cool.ToString(), FnBase.GetFunctionItemBase_Scheduler(_function, 11, FItems.Calendar_Cool.ToString(), false));
			// The three numbers and the "automation_enable_delay" name are passed through as
			// given. The heat and cool override items at the end of this method are each created
			// with a reference to this item.
			_function.FunctionItems.Add(FItems.StopAutomation.ToString(), FnBase.GetFunctionItemBase_DisableAutomatism(_function, 12, FItems.StopAutomation.ToString(), 16, 0, 0, "automation_enable_delay"));
			// Each additional state is keyed by its name string, and the same literal is passed as
			// the state's own name. The accessor properties look states up by that literal, so a
			// rename must change the key, the name and the accessor together.
			_function.AdditionalStates.Add("diagnostic_flags", new FunctionAdditionalState(_function, "diagnostic_flags", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.DiagnosticFlag.Localize()));
			// The only state with an unsignedInt data type and a time editor, measured in seconds.
			// The flag and mode states around it use unsignedShort with a text box.
			_function.AdditionalStates.Add("automation_enable_timer", new FunctionAdditionalState(_function, "automation_enable_timer", ParameterEditorTypes.Time, MeasureUnits.Seconds, ParameterDataType.unsignedInt, ModelLabels.AutogalroTianableTimer.Localize()));
			_function.AdditionalStates.Add("heat_threshold_active", new FunctionAdditionalState(_function, "heat_threshold_active", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.HeatingThresholdDegrees.Localize()));
			_function.AdditionalStates.Add("cool_threshold_active", new FunctionAdditionalState(_function, "cool_threshold_active", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.CoolingThresholdDegrees.Localize()));
			_function.AdditionalStates.Add("working_mode", new FunctionAdditionalState(_function, "working_mode", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.ResetMode.Localize()));
			// The room, system and external temperatures and both setpoints share one pattern: a
			// double slider editor, a Celsius unit and an int data type.
			_function.AdditionalStates.Add("room_temp", new FunctionAdditionalState(_function, "room_temp", ParameterEditorTypes.SliderDouble, MeasureUnits.CelsiusDegrees, ParameterDataType.@int, ModelLabels.RoomTemperature.Localize()));
			_function.AdditionalStates.Add("system_temp", new FunctionAdditionalState(_function, "system_temp", ParameterEditorTypes.SliderDouble, MeasureUnits.CelsiusDegrees, ParameterDataType.@int, ModelLabels.SystemTemperatureFunctionAlwaysActive.Localize()));
			_function.AdditionalStates.Add("external_temp", new FunctionAdditionalState(_function, "external_temp", ParameterEditorTypes.SliderDouble, MeasureUnits.CelsiusDegrees, ParameterDataType.@int, ModelLabels.ExternalRange.Localize()));
			// The heating and cooling output levels are percentages on an integer slider, stored
			// as unsignedShort.
			_function.AdditionalStates.Add("heat_out_value", new FunctionAdditionalState(_function, "heat_out_value", ParameterEditorTypes.SliderInt, MeasureUnits.Percentage, ParameterDataType.unsignedShort, ModelLabels.HeatOutValue.Localize()));
			_function.AdditionalStates.Add("cool_out_value", new FunctionAdditionalState(_function, "cool_out_value", ParameterEditorTypes.SliderInt, MeasureUnits.Percentage, ParameterDataType.unsignedShort, ModelLabels.CoolOutValue.Localize()));
			_function.AdditionalStates.Add("setpoint_heat", new FunctionAdditionalState(_function, "setpoint_heat", ParameterEditorTypes.SliderDouble, MeasureUnits.CelsiusDegrees, ParameterDataType.@int, ModelLabels.SetpointValueHeating.Localize()));
			_function.AdditionalStates.Add("setpoint_cool", new FunctionAdditionalState(_function, "setpoint_cool", ParameterEditorTypes.SliderDouble, MeasureUnits.CelsiusDegrees, ParameterDataType.@int, ModelLabels.SetpointValueCooling.Localize()));
			// Added after the additional states but still given index 13, the next item index
			// after StopAutomation.
			_function.FunctionItems.Add(FItems.Shared_PreSetThresholds.ToString(), new FunctionItemTemperaturePresetThresholds(_function, 13, FItems.Shared_PreSetThresholds.ToString()) { Family = ElementFamilies.FunctionItem__PresetThresholds });
			// Preset thresholds and safe settings are dedicated item types built directly, which
			// is what lets their accessors cast to those concrete types.
			_function.FunctionItems.Add(FItems.Shared_SafeSettings.ToString(), new FunctionItemTemperatureSafeFunction(_function, 14, FItems.Shared_SafeSettings.ToString()) { Family = ElementFamilies.FunctionItem__SafeFunction });
			// The items its wizard links for heating and for cooling: the T1..T3 and off commands and their feedbacks, the
			// direct setpoints, feedback and valve outputs, the function inputs, the PID regulation and the forced states.
			_function.FunctionItems.Add(FItems.HeatT1Command.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 15, FItems.HeatT1Command.ToString(), ElementFamilies.FunctionItem__Signals_Digital_Input_Command, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			// T2 and T3 follow T1 at consecutive indices with the same family, direction and
			// modality. Only the key and index differ.
			_function.FunctionItems.Add(FItems.HeatT2Command.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 16, FItems.HeatT2Command.ToString(), ElementFamilies.FunctionItem__Signals_Digital_Input_Command, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			_function.FunctionItems.Add(FItems.HeatT3Command.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 17, FItems.HeatT3Command.ToString(), ElementFamilies.FunctionItem__Signals_Digital_Input_Command, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			// The off command uses the same digital-input command family as T1 to T3.
			_function.FunctionItems.Add(FItems.HeatOffCommand.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 18, FItems.HeatOffCommand.ToString(), ElementFamilies.FunctionItem__Signals_Digital_Input_Command, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			// Unlike the commands, which share one family, the feedbacks are digital outputs and
			// each has its own family.
			_function.FunctionItems.Add(FItems.HeatT1Feedback.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 19, FItems.HeatT1Feedback.ToString(), ElementFamilies.FunctionItem__Signals__Heat_T1Feedback, SignalDirections.Output, 50, SignalModalities.Out_Real_Digital));
			_function.FunctionItems.Add(FItems.HeatT2Feedback.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 20, FItems.HeatT2Feedback.ToString(), ElementFamilies.FunctionItem__Signals__Heat_T2Feedback, SignalDirections.Output, 50, SignalModalities.Out_Real_Digital));
			_function.FunctionItems.Add(FItems.HeatT3Feedback.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 21, FItems.HeatT3Feedback.ToString(), ElementFamilies.FunctionItem__Signals__Heat_T3Feedback, SignalDirections.Output, 50, SignalModalities.Out_Real_Digital));
			_function.FunctionItems.Add(FItems.HeatOffFeedback.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 22, FItems.HeatOffFeedback.ToString(), ElementFamilies.FunctionItem__Signals__Heat_OffFeedback, SignalDirections.Output, 50, SignalModalities.Out_Real_Digital));
			// Direct setpoints are analogue inputs, with one family per tier.
			_function.FunctionItems.Add(FItems.HeatDirectSetpointT1.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 23, FItems.HeatDirectSetpointT1.ToString(), ElementFamilies.FunctionItem__Signals__HeatDirectSetpoint_T1, SignalDirections.Input, 50, SignalModalities.In_Real_Analogue));
			_function.FunctionItems.Add(FItems.HeatDirectSetpointT2.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 24, FItems.HeatDirectSetpointT2.ToString(), ElementFamilies.FunctionItem__Signals__HeatDirectSetpoint_T2, SignalDirections.Input, 50, SignalModalities.In_Real_Analogue));
			_function.FunctionItems.Add(FItems.HeatDirectSetpointT3.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 25, FItems.HeatDirectSetpointT3.ToString(), ElementFamilies.FunctionItem__Signals__HeatDirectSetpoint_T3, SignalDirections.Input, 50, SignalModalities.In_Real_Analogue));
			// Comes from a dedicated helper that takes no direction, number or modality. The
			// HeatFeedbackSignals property casts the result to FunctionItemSignal.
			_function.FunctionItems.Add(FItems.HeatFeedbackSignals.ToString(), FnBase.GetFunctionItemBase_Feedback(_function, 26, FItems.HeatFeedbackSignals.ToString()));
			// Heat and cool valve outputs share the valve family and are told apart only by key
			// and index (27 and 44).
			_function.FunctionItems.Add(FItems.HeatValveOutputs.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 27, FItems.HeatValveOutputs.ToString(), ElementFamilies.FunctionItem__Signals__Valve, SignalDirections.Output, 50, SignalModalities.Out_Real_Digital));
			// Created by its own helper with just the function, index and key.
			_function.FunctionItems.Add(FItems.HeatFunctionEvtSet.ToString(), FnBase.GetFunctionItemBase_FunctionStateSetNumber(_function, 28, FItems.HeatFunctionEvtSet.ToString()));
			// Heat and cool PID options are both FunctionItemTemperaturePID items in the same
			// family, told apart by key and index (29 and 46).
			_function.FunctionItems.Add(FItems.HeatPidParameters.ToString(), new FunctionItemTemperaturePID(_function, 29, FItems.HeatPidParameters.ToString()) { Family = ElementFamilies.FunctionItem__FunctionPidOptions });
			// The forced-on and forced-off items each receive the StopAutomation item, looked up
			// by key. That lookup depends on the item having been added at index 12 above.
			_function.FunctionItems.Add(FItems.HeatOverrideOn.ToString(), FnBase.GetFunctionItemBase_OverrideHigh(_function, 30, FItems.HeatOverrideOn.ToString(), _function.FunctionItems[FItems.StopAutomation.ToString()]));
			_function.FunctionItems.Add(FItems.HeatOverrideOff.ToString(), FnBase.GetFunctionItemBase_OverrideLow(_function, 31, FItems.HeatOverrideOff.ToString(), _function.FunctionItems[FItems.StopAutomation.ToString()]));
			// The cool block uses the same sequence, directions and modalities as the heat block,
			// with each index 17 higher. For example, HeatT1Command 15 becomes CoolT1Command 32,
			// and HeatOverrideOff 31 becomes CoolOverrideOff 48. The feedback and direct-setpoint
			// families switch to their Cool variants.
			_function.FunctionItems.Add(FItems.CoolT1Command.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 32, FItems.CoolT1Command.ToString(), ElementFamilies.FunctionItem__Signals_Digital_Input_Command, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			_function.FunctionItems.Add(FItems.CoolT2Command.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 33, FItems.CoolT2Command.ToString(), ElementFamilies.FunctionItem__Signals_Digital_Input_Command, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			_function.FunctionItems.Add(FItems.CoolT3Command.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 34, FItems.CoolT3Command.ToString(), ElementFamilies.FunctionItem__Signals_Digital_Input_Command, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			_function.FunctionItems.Add(FItems.CoolOffCommand.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 35, FItems.CoolOffCommand.ToString(), ElementFamilies.FunctionItem__Signals_Digital_Input_Command, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			// The cool feedbacks mirror the heat feedbacks at indices 36 to 39.
			_function.FunctionItems.Add(FItems.CoolT1Feedback.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 36, FItems.CoolT1Feedback.ToString(), ElementFamilies.FunctionItem__Signals__Cool_T1Feedback, SignalDirections.Output, 50, SignalModalities.Out_Real_Digital));
			_function.FunctionItems.Add(FItems.CoolT2Feedback.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 37, FItems.CoolT2Feedback.ToString(), ElementFamilies.FunctionItem__Signals__Cool_T2Feedback, SignalDirections.Output, 50, SignalModalities.Out_Real_Digital));
			_function.FunctionItems.Add(FItems.CoolT3Feedback.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 38, FItems.CoolT3Feedback.ToString(), ElementFamilies.FunctionItem__Signals__Cool_T3Feedback, SignalDirections.Output, 50, SignalModalities.Out_Real_Digital));
			_function.FunctionItems.Add(FItems.CoolOffFeedback.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 39, FItems.CoolOffFeedback.ToString(), ElementFamilies.FunctionItem__Signals__Cool_OffFeedback, SignalDirections.Output, 50, SignalModalities.Out_Real_Digital));
			// The cool direct setpoints mirror the heat ones at indices 40 to 42.
			_function.FunctionItems.Add(FItems.CoolDirectSetpointT1.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 40, FItems.CoolDirectSetpointT1.ToString(), ElementFamilies.FunctionItem__Signals__CoolDirectSetpoint_T1, SignalDirections.Input, 50, SignalModalities.In_Real_Analogue));
			_function.FunctionItems.Add(FItems.CoolDirectSetpointT2.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 41, FItems.CoolDirectSetpointT2.ToString(), ElementFamilies.FunctionItem__Signals__CoolDirectSetpoint_T2, SignalDirections.Input, 50, SignalModalities.In_Real_Analogue));
			_function.FunctionItems.Add(FItems.CoolDirectSetpointT3.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 42, FItems.CoolDirectSetpointT3.ToString(), ElementFamilies.FunctionItem__Signals__CoolDirectSetpoint_T3, SignalDirections.Input, 50, SignalModalities.In_Real_Analogue));
			_function.FunctionItems.Add(FItems.CoolFeedbackSignals.ToString(), FnBase.GetFunctionItemBase_Feedback(_function, 43, FItems.CoolFeedbackSignals.ToString()));
			_function.FunctionItems.Add(FItems.CoolValveOutputs.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 44, FItems.CoolValveOutputs.ToString(), ElementFamilies.FunctionItem__Signals__Valve, SignalDirections.Output, 50, SignalModalities.Out_Real_Digital));
			_function.FunctionItems.Add(FItems.CoolFunctionEvtSet.ToString(), FnBase.GetFunctionItemBase_FunctionStateSetNumber(_function, 45, FItems.CoolFunctionEvtSet.ToString()));
			_function.FunctionItems.Add(FItems.CoolPidParameters.ToString(), new FunctionItemTemperaturePID(_function, 46, FItems.CoolPidParameters.ToString()) { Family = ElementFamilies.FunctionItem__FunctionPidOptions });
			// The cool overrides are created with the same StopAutomation item as the heat
			// overrides, so one automation-stop item serves both modes.
			_function.FunctionItems.Add(FItems.CoolOverrideOn.ToString(), FnBase.GetFunctionItemBase_OverrideHigh(_function, 47, FItems.CoolOverrideOn.ToString(), _function.FunctionItems[FItems.StopAutomation.ToString()]));
			_function.FunctionItems.Add(FItems.CoolOverrideOff.ToString(), FnBase.GetFunctionItemBase_OverrideLow(_function, 48, FItems.CoolOverrideOff.ToString(), _function.FunctionItems[FItems.StopAutomation.ToString()]));
		}

		/// <summary>
		/// Each typed accessor looks up its item by the FItems key and casts with as. If the stored
		/// item is of a different type, the property yields null instead of throwing.
		/// </summary>
		public FunctionItemSignal HeatTemperatureSystem { get => _function.FunctionItems[FItems.Heat_TemperatureSystem.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal HeatAnalogueOutput { get => _function.FunctionItems[FItems.Heat_AnalogueOutput.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal CoolTemperatureSystem { get => _function.FunctionItems[FItems.Cool_TemperatureSystem.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal CoolAnalogueOutput { get => _function.FunctionItems[FItems.Cool_AnalogueOutput.ToString()] as FunctionItemSignal; }
		/// <summary>
		/// Returns the item built by hand in setup, so the cast matches the
		/// FunctionItemSignalWithFourDoubleRange created there.
		/// </summary>
		public FunctionItemSignalWithFourDoubleRange SharedTemperatureInputs { get => _function.FunctionItems[FItems.Shared_TemperatureInputs.ToString()] as FunctionItemSignalWithFourDoubleRange; }
		public FunctionItemSignal SharedTemdisInterface { get => _function.FunctionItems[FItems.Shared_TemdisInterface.ToString()] as FunctionItemSignal; }
		/// <summary>
		/// Returns the item built by hand in setup as a FunctionItemSignalTemperatureSystem.
		/// </summary>
		public FunctionItemSignalTemperatureSystem SharedAuxiliaryTemperatureSignal { get => _function.FunctionItems[FItems.Shared_AuxiliaryTemperatureSignal.ToString()] as FunctionItemSignalTemperatureSystem; }
		public FunctionItemSignal SharedAuxiliaryTemperatureSignalTemdis { get => _function.FunctionItems[FItems.Shared_AuxiliaryTemperatureSignalTemdis.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal SharedExternalTemperature { get => _function.FunctionItems[FItems.Shared_ExternalTemperature.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal SharedExternalTemperatureTemdis { get => _function.FunctionItems[FItems.Shared_ExternalTemperatureTemdis.ToString()] as FunctionItemSignal; }
		/// <summary>
		/// The calendars come from GetFunctionItemBase_Scheduler. These properties are non-null
		/// only if that helper produced a FunctionItemValuedCalendarV2.
		/// </summary>
		public FunctionItemValuedCalendarV2 CalendarHeat { get => _function.FunctionItems[FItems.Calendar_Heat.ToString()] as FunctionItemValuedCalendarV2; }
		public FunctionItemValuedCalendarV2 CalendarCool { get => _function.FunctionItems[FItems.Calendar_Cool.ToString()] as FunctionItemValuedCalendarV2; }
		/// <summary>
		/// Non-null only if GetFunctionItemBase_DisableAutomatism produced a
		/// FunctionItemSignalWithTwoIntRange. This is the item the four overrides were given.
		/// </summary>
		public FunctionItemSignalWithTwoIntRange StopAutomation { get => _function.FunctionItems[FItems.StopAutomation.ToString()] as FunctionItemSignalWithTwoIntRange; }
		/// <summary>
		/// The additional-state accessors use the same literal keys as setup and return the stored
		/// IAdditionalState without a cast.
		/// </summary>
		public IAdditionalState AddStateDiagnosticFalgs { get => _function.AdditionalStates["diagnostic_flags"]; }
		public IAdditionalState AddStateGroupAutogalroTianableTimer { get => _function.AdditionalStates["automation_enable_timer"]; }
		public IAdditionalState AddStateHeatThresholdActive { get => _function.AdditionalStates["heat_threshold_active"]; }
		public IAdditionalState AddStateCoolThresholdActive { get => _function.AdditionalStates["cool_threshold_active"]; }
		public IAdditionalState AddStateWorkingMode { get => _function.AdditionalStates["working_mode"]; }
		/// <summary>
		/// The temperature and setpoint states read here are the ones declared with a Celsius unit
		/// and int data type.
		/// </summary>
		public IAdditionalState AddStateRoomTemperature { get => _function.AdditionalStates["room_temp"]; }
		public IAdditionalState AddStateSystemTemperature { get => _function.AdditionalStates["system_temp"]; }
		public IAdditionalState AddStateExternalTemperature { get => _function.AdditionalStates["external_temp"]; }
		public IAdditionalState AddStateHeatOutValue { get => _function.AdditionalStates["heat_out_value"]; }
		public IAdditionalState AddStateCoolOutValue { get => _function.AdditionalStates["cool_out_value"]; }
		public IAdditionalState AddStateSetpointValueHeating { get => _function.AdditionalStates["setpoint_heat"]; }
		public IAdditionalState AddStateSetpointValueCooling { get => _function.AdditionalStates["setpoint_cool"]; }

		/// <summary>
		/// Cast to the concrete types created directly in setup.
		/// </summary>
		public FunctionItemTemperaturePresetThresholds SharedPreSetThresholds { get => _function.FunctionItems[FItems.Shared_PreSetThresholds.ToString()] as FunctionItemTemperaturePresetThresholds; }
		public FunctionItemTemperatureSafeFunction SharedSafeSettings { get => _function.FunctionItems[FItems.Shared_SafeSettings.ToString()] as FunctionItemTemperatureSafeFunction; }

		/// <summary>
		/// Command accessors for indices 15 to 18. Each is the helper-built item cast to
		/// FunctionItemSignal.
		/// </summary>
		public FunctionItemSignal HeatT1Command { get => _function.FunctionItems[FItems.HeatT1Command.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal HeatT2Command { get => _function.FunctionItems[FItems.HeatT2Command.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal HeatT3Command { get => _function.FunctionItems[FItems.HeatT3Command.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal HeatOffCommand { get => _function.FunctionItems[FItems.HeatOffCommand.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal HeatT1Feedback { get => _function.FunctionItems[FItems.HeatT1Feedback.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal HeatT2Feedback { get => _function.FunctionItems[FItems.HeatT2Feedback.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal HeatT3Feedback { get => _function.FunctionItems[FItems.HeatT3Feedback.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal HeatOffFeedback { get => _function.FunctionItems[FItems.HeatOffFeedback.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal HeatDirectSetpointT1 { get => _function.FunctionItems[FItems.HeatDirectSetpointT1.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal HeatDirectSetpointT2 { get => _function.FunctionItems[FItems.HeatDirectSetpointT2.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal HeatDirectSetpointT3 { get => _function.FunctionItems[FItems.HeatDirectSetpointT3.ToString()] as FunctionItemSignal; }
		/// <summary>
		/// Casts the item from the feedback helper to FunctionItemSignal.
		/// </summary>
		public FunctionItemSignal HeatFeedbackSignals { get => _function.FunctionItems[FItems.HeatFeedbackSignals.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal HeatValveOutputs { get => _function.FunctionItems[FItems.HeatValveOutputs.ToString()] as FunctionItemSignal; }
		/// <summary>
		/// Casts the item from the state-set-number helper to FunctionItemSignal.
		/// </summary>
		public FunctionItemSignal HeatFunctionEvtSet { get => _function.FunctionItems[FItems.HeatFunctionEvtSet.ToString()] as FunctionItemSignal; }
		/// <summary>
		/// Matches the FunctionItemTemperaturePID built directly in setup.
		/// </summary>
		public FunctionItemTemperaturePID HeatPidParameters { get => _function.FunctionItems[FItems.HeatPidParameters.ToString()] as FunctionItemTemperaturePID; }
		/// <summary>
		/// Casts the items from the override helpers to FunctionItemSignal.
		/// </summary>
		public FunctionItemSignal HeatOverrideOn { get => _function.FunctionItems[FItems.HeatOverrideOn.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal HeatOverrideOff { get => _function.FunctionItems[FItems.HeatOverrideOff.ToString()] as FunctionItemSignal; }
		/// <summary>
		/// The cool accessors mirror the heat ones through the same casts, reading indices 32 to
		/// 48.
		/// </summary>
		public FunctionItemSignal CoolT1Command { get => _function.FunctionItems[FItems.CoolT1Command.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal CoolT2Command { get => _function.FunctionItems[FItems.CoolT2Command.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal CoolT3Command { get => _function.FunctionItems[FItems.CoolT3Command.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal CoolOffCommand { get => _function.FunctionItems[FItems.CoolOffCommand.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal CoolT1Feedback { get => _function.FunctionItems[FItems.CoolT1Feedback.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal CoolT2Feedback { get => _function.FunctionItems[FItems.CoolT2Feedback.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal CoolT3Feedback { get => _function.FunctionItems[FItems.CoolT3Feedback.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal CoolOffFeedback { get => _function.FunctionItems[FItems.CoolOffFeedback.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal CoolDirectSetpointT1 { get => _function.FunctionItems[FItems.CoolDirectSetpointT1.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal CoolDirectSetpointT2 { get => _function.FunctionItems[FItems.CoolDirectSetpointT2.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal CoolDirectSetpointT3 { get => _function.FunctionItems[FItems.CoolDirectSetpointT3.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal CoolFeedbackSignals { get => _function.FunctionItems[FItems.CoolFeedbackSignals.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal CoolValveOutputs { get => _function.FunctionItems[FItems.CoolValveOutputs.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal CoolFunctionEvtSet { get => _function.FunctionItems[FItems.CoolFunctionEvtSet.ToString()] as FunctionItemSignal; }
		public FunctionItemTemperaturePID CoolPidParameters { get => _function.FunctionItems[FItems.CoolPidParameters.ToString()] as FunctionItemTemperaturePID; }
		public FunctionItemSignal CoolOverrideOn { get => _function.FunctionItems[FItems.CoolOverrideOn.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal CoolOverrideOff { get => _function.FunctionItems[FItems.CoolOverrideOff.ToString()] as FunctionItemSignal; }

		/// <summary>
		/// The single State signal added first in setup. This relies on setup having added it.
		/// </summary>
		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }
	}
}
