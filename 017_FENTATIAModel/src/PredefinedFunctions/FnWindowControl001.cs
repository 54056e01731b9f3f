/*
 * Defines the window control function. OnSetupFunction creates a Core.Function with one state
 * signal, fourteen function items keyed by the FItems names and eleven additional states keyed by
 * string literals, and the properties below read them back by the same keys. Some steps depend on
 * earlier ones. WindSpeed's modality is added through its own property after the item is stored.
 * The two override items receive the StopAutomation item fetched from the collection, so that item
 * must already be present. The positions passed with the items run 0 to 13 in FItems order and are
 * written by hand.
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
	public class FnWindowControl001 : FnBase
	{
		/// <summary>
		/// Member names double as dictionary keys through ToString(). The order here matches the
		/// positions 0 to 13 given in OnSetupFunction, but nothing in the code enforces that.
		/// </summary>
		public enum FItems
		{
			ControlledOutput,
			Temperature,
			Scheduler,
			StopAutomation,
			WindSpeed,
			OpenSignal,
			CloseSignal,
			Feedbacks,
			SignalsControl,
			RainSignal,
			FunctionSetPercentageEventLink,
			Emergency,
			OverrideOn,
			OverrideOff
		}

		private Core.Function _function;

		/// <summary>
		/// The setter's as cast leaves _function null for an IFunction that is not a Core.Function.
		/// After that, every accessor throws NullReferenceException.
		/// </summary>
		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		public FnWindowControl001(IFunction fun = null) : base(fun) { }

		protected override void OnSetupFunction()
		{
			_function = new Core.Function("FN__WindowControl001", ElementFamilies.Function__WindowControl, new FnWindowControl001SignalStateLabelGenerator());

			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_Window, 0));

			// SignalsToFilter = { ... } is a nested object initializer. It sets members on the
			// SignalsToFilter instance the item already holds instead of replacing it, so the
			// item's constructor must have created one. This item accepts 0 to 50 output signals
			// tied to this function's UId. The motor output modality is added by the next line,
			// before the item is stored.
			var fiControlledOutput = new FunctionItemSignalRollerblindControlledOutput(_function, 0, FItems.ControlledOutput.ToString()) { Family = ElementFamilies.FunctionItem__Signals__RollerBlind__Output, SignalsToFilter = { MinNumOfSignals = 0, MaxNumOfSignals = 50, Direction = SignalDirections.Output, FunctionId = _function.UId } };
			fiControlledOutput.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital_Motor);
			_function.FunctionItems.Add(FItems.ControlledOutput.ToString(), fiControlledOutput);
			// The temperature item accepts at most one input signal, which the next line restricts
			// to the analogue temperature modality.
			var fiTemperature = new FunctionItemSignalTemperature(_function, 1, FItems.Temperature.ToString()) { Family = ElementFamilies.FunctionItem__Window__Signals_Temperature, SignalsToFilter = { MinNumOfSignals = 0, MaxNumOfSignals = 1, Direction = SignalDirections.Input, FunctionId = _function.UId } };
			fiTemperature.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Analogue_Temp);
			// Thresholds in degrees, actions as a position (-1 for none), delay in seconds, as the slave map bounds them.
			fiTemperature.HighTemperatureThreshold.MinValue = fiTemperature.LowTemperatureThreshold.MinValue = -50;
			fiTemperature.HighTemperatureThreshold.MaxValue = fiTemperature.LowTemperatureThreshold.MaxValue = 150;
			fiTemperature.HighTemperatureAction.MinValue = fiTemperature.LowTemperatureAction.MinValue = -1;
			fiTemperature.HighTemperatureAction.MaxValue = fiTemperature.LowTemperatureAction.MaxValue = 100;
			// The chained assignment gives both the high and the low action -1, the lowest value
			// of the range set just above. A new function therefore starts with both actions at
			// that value.
			fiTemperature.HighTemperatureAction.CurrentValue = fiTemperature.LowTemperatureAction.CurrentValue = -1;
			// The delay ranges from 0 to 600 and its unit is set to Seconds. For example, a stored
			// 90 is a minute and a half.
			fiTemperature.Delay.MinValue = 0;
			fiTemperature.Delay.MaxValue = 600;
			fiTemperature.Delay.MeasureUnit = MeasureUnits.Seconds;
			_function.FunctionItems.Add(FItems.Temperature.ToString(), fiTemperature);
			// The Scheduler accessor casts this item to FunctionItemValuedCalendarV2. If the
			// factory returns another type, that accessor yields null.
			_function.FunctionItems.Add(FItems.Scheduler.ToString(), FnBase.GetFunctionItemBase_Scheduler(_function, 2, FItems.Scheduler.ToString(), false));
			// StopAutomation must be added before OverrideOn and OverrideOff, because both fetch
			// it from FunctionItems by key when they are built. Its accessor casts it to
			// FunctionItemSignalWithTwoIntRange.
			_function.FunctionItems.Add(FItems.StopAutomation.ToString(), FnBase.GetFunctionItemBase_DisableAutomatism(_function, 3, FItems.StopAutomation.ToString(), 16, 0, 0, "automation_enable_delay"));
			// Each additional state is written with the same literal twice, as dictionary key and
			// as constructor name, and its AddState property repeats it a third time. All three
			// must change together.
			_function.AdditionalStates.Add("diagnostic_flags", new FunctionAdditionalState(_function, "diagnostic_flags", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.DiagnosticFlag.Localize()));
			_function.AdditionalStates.Add("automation_enable_timer", new FunctionAdditionalState(_function, "automation_enable_timer", ParameterEditorTypes.Time, MeasureUnits.Seconds, ParameterDataType.unsignedInt, ModelLabels.AutogalroTianableTimer.Localize()));
			// wind_value and wind_sensor are separate states that share the WindValue label, unit
			// and editor. Only their keys tell them apart.
			_function.AdditionalStates.Add("wind_value", new FunctionAdditionalState(_function, "wind_value", ParameterEditorTypes.SliderDouble, MeasureUnits.m3_ms, ParameterDataType.unsignedShort, ModelLabels.WindValue.Localize()));
			_function.AdditionalStates.Add("wind_interval_system_name", new FunctionAdditionalState(_function, "wind_interval_system_name", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.WindIntervalSystemName.Localize()));
			_function.AdditionalStates.Add("movement", new FunctionAdditionalState(_function, "movement", ParameterEditorTypes.SliderInt, MeasureUnits.Number, ParameterDataType.unsignedShort, ModelLabels.MovementPosition.Localize()));
			_function.AdditionalStates.Add("movement_value", new FunctionAdditionalState(_function, "movement_value", ParameterEditorTypes.SliderInt, MeasureUnits.Percentage, ParameterDataType.unsignedShort, ModelLabels.MovementValue.Localize()));
			// @int is the int keyword escaped as an identifier. temp_value is the only additional
			// state here with a signed data type; the others use unsigned short or unsigned int.
			_function.AdditionalStates.Add("temp_value", new FunctionAdditionalState(_function, "temp_value", ParameterEditorTypes.SliderDouble, MeasureUnits.CelsiusDegrees, ParameterDataType.@int, ModelLabels.Temperature.Localize()));
			_function.AdditionalStates.Add("temp_interval_system_name", new FunctionAdditionalState(_function, "temp_interval_system_name", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.TemperatureIntervalSystemName.Localize()));
			_function.AdditionalStates.Add("wind_sensor", new FunctionAdditionalState(_function, "wind_sensor", ParameterEditorTypes.SliderDouble, MeasureUnits.m3_ms, ParameterDataType.unsignedShort, ModelLabels.WindValue.Localize()));
			_function.AdditionalStates.Add("on_up", new FunctionAdditionalState(_function, "on_up", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.OnUp.Localize()));
			_function.AdditionalStates.Add("on_down", new FunctionAdditionalState(_function, "on_down", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.OnDown.Localize()));
			// The wind item sets only Direction and FunctionId on its filter. The signal counts
			// keep whatever values its constructor gives.
			_function.FunctionItems.Add(FItems.WindSpeed.ToString(), new FunctionItemSignalRollerblindWindSpeed(_function, 4, FItems.WindSpeed.ToString()) { Family = ElementFamilies.FunctionItem__Signals__RollerBlind__WindSpeed, SignalsToFilter = { Direction = SignalDirections.Input, FunctionId = _function.UId } });
			// This reads the item back through the WindSpeed property, so it only works after the
			// Add on the previous line. Moved before that Add, the lookup by key would not find
			// the item.
			WindSpeed.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Analogue_Wind);
			// The items its wizard links: the up/down (open/close, tilt) commands, feedback, the control signals,
			// function inputs, emergency and rain signals, and the forced positions that hang on the stop automation.
			_function.FunctionItems.Add(FItems.OpenSignal.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 5, FItems.OpenSignal.ToString(), ElementFamilies.FunctionItem__Signals__RollerBlind__OpenSignal, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			_function.FunctionItems.Add(FItems.CloseSignal.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 6, FItems.CloseSignal.ToString(), ElementFamilies.FunctionItem__Signals__RollerBlind__CloseSignal, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			// Feedbacks comes from GetFunctionItemBase_Feedback, and its accessor reads it as a
			// FunctionItemSignal. A factory result of another type would read back as null.
			_function.FunctionItems.Add(FItems.Feedbacks.ToString(), FnBase.GetFunctionItemBase_Feedback(_function, 7, FItems.Feedbacks.ToString()));
			_function.FunctionItems.Add(FItems.SignalsControl.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 8, FItems.SignalsControl.ToString(), ElementFamilies.FunctionItem__Signals__RollerBlind__SignalsControl, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			// The rain item accepts 0 to 50 input signals. The next line restricts them to the
			// real digital modality before the item is stored.
			var fiRain = new FunctionItemSignalRainSensor(_function, 9, FItems.RainSignal.ToString()) { Family = ElementFamilies.FunctionItem__Signals__RollerBlind__Rain, SignalsToFilter = { Direction = SignalDirections.Input, FunctionId = _function.UId, MinNumOfSignals = 0, MaxNumOfSignals = 50 } };
			fiRain.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
			_function.FunctionItems.Add(FItems.RainSignal.ToString(), fiRain);
			_function.FunctionItems.Add(FItems.FunctionSetPercentageEventLink.ToString(), FnBase.GetFunctionItemBase_FunctionStateSetNumber(_function, 10, FItems.FunctionSetPercentageEventLink.ToString()));
			_function.FunctionItems.Add(FItems.Emergency.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 11, FItems.Emergency.ToString(), ElementFamilies.FunctionItem__Signals__RollerBlind__EmergencySignal, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			// OverrideOn and OverrideOff both receive the same StopAutomation item instance,
			// looked up by key at this point, so both overrides refer to that one item.
			_function.FunctionItems.Add(FItems.OverrideOn.ToString(), FnBase.GetFunctionItemBase_OverrideHigh(_function, 12, FItems.OverrideOn.ToString(), _function.FunctionItems[FItems.StopAutomation.ToString()]));
			_function.FunctionItems.Add(FItems.OverrideOff.ToString(), FnBase.GetFunctionItemBase_OverrideLow(_function, 13, FItems.OverrideOff.ToString(), _function.FunctionItems[FItems.StopAutomation.ToString()]));
		}

		public FunctionItemSignalRollerblindControlledOutput ControlledOutput { get => _function.FunctionItems[FItems.ControlledOutput.ToString()] as FunctionItemSignalRollerblindControlledOutput; }
		public FunctionItemSignalTemperature Temperature { get => _function.FunctionItems[FItems.Temperature.ToString()] as FunctionItemSignalTemperature; }
		public FunctionItemValuedCalendarV2 Scheduler { get => _function.FunctionItems[FItems.Scheduler.ToString()] as FunctionItemValuedCalendarV2; }
		public FunctionItemSignalWithTwoIntRange StopAutomation { get => _function.FunctionItems[FItems.StopAutomation.ToString()] as FunctionItemSignalWithTwoIntRange; }
		/// <summary>
		/// The additional-state properties index AdditionalStates by the literal keys used in
		/// OnSetupFunction. Unlike the item accessors, they do no cast.
		/// </summary>
		public IAdditionalState AddStateDiagnosticFalgs { get => _function.AdditionalStates["diagnostic_flags"]; }
		public IAdditionalState AddStateAutogalroTianableTimer { get => _function.AdditionalStates["automation_enable_timer"]; }
		public IAdditionalState AddStateWindmeter { get => _function.AdditionalStates["wind_value"]; }
		public IAdditionalState AddStateWindIntervalSystemName { get => _function.AdditionalStates["wind_interval_system_name"]; }
		public IAdditionalState AddStateMovement { get => _function.AdditionalStates["movement"]; }
		public IAdditionalState AddStateMovementValue { get => _function.AdditionalStates["movement_value"]; }
		public IAdditionalState AddStateTemperature { get => _function.AdditionalStates["temp_value"]; }
		public IAdditionalState AddStateTemperatureIntervalSystemName { get => _function.AdditionalStates["temp_interval_system_name"]; }
		public IAdditionalState AddStateWindSensor { get => _function.AdditionalStates["wind_sensor"]; }
		public IAdditionalState AddOnUp { get => _function.AdditionalStates["on_up"]; }
		public IAdditionalState AddOnDown { get => _function.AdditionalStates["on_down"]; }

		public FunctionItemSignalRollerblindWindSpeed WindSpeed { get => _function.FunctionItems[FItems.WindSpeed.ToString()] as FunctionItemSignalRollerblindWindSpeed; }

		public FunctionItemSignal OpenSignal { get => _function.FunctionItems[FItems.OpenSignal.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal CloseSignal { get => _function.FunctionItems[FItems.CloseSignal.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal Feedbacks { get => _function.FunctionItems[FItems.Feedbacks.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal SignalsControl { get => _function.FunctionItems[FItems.SignalsControl.ToString()] as FunctionItemSignal; }
		public FunctionItemSignalRainSensor RainSignal { get => _function.FunctionItems[FItems.RainSignal.ToString()] as FunctionItemSignalRainSensor; }
		public FunctionItemSignal FunctionSetPercentageEventLink { get => _function.FunctionItems[FItems.FunctionSetPercentageEventLink.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal Emergency { get => _function.FunctionItems[FItems.Emergency.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal OverrideOn { get => _function.FunctionItems[FItems.OverrideOn.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal OverrideOff { get => _function.FunctionItems[FItems.OverrideOff.ToString()] as FunctionItemSignal; }

		/// <summary>
		/// Returns the single state signal added at the top of OnSetupFunction.
		/// </summary>
		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }
	}
}
