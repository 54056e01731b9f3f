/*
 * Defines the compatibility window control function. OnSetupFunction builds one state signal, ten
 * function items keyed by the FItems names and two additional states, temp_value and wind_value,
 * in a fixed order. The properties read them back by the same keys. The WindSpeed modality is
 * added through the WindSpeed property, so that line must follow the Add of the item. Compared
 * with the window control function, there are no scheduler, override or emergency items. There are
 * separate up and down output items instead of a single controlled output.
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
	public class FnWindowControl010 : FnBase
	{
		/// <summary>
		/// Each member's ToString() is the item key. The positions 0 to 9 passed in OnSetupFunction
		/// follow this order by hand.
		/// </summary>
		public enum FItems
		{
			TemperatureSignal,
			WindSpeed,
			TemperatureOptions,
			OpenSignal,
			CloseSignal,
			ControlledOutputUp,
			ControlledOutputDown,
			ControlledOutputOptions,
			RainSensor,
			RealTimeSignal
		}

		private Core.Function _function;

		/// <summary>
		/// The as cast in the setter leaves _function null for any IFunction that is not a
		/// Core.Function. Every accessor then throws NullReferenceException.
		/// </summary>
		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		public FnWindowControl010(IFunction fun = null) : base(fun) { }

		protected override void OnSetupFunction()
		{
			_function = new Core.Function("FN__WindowControl010", ElementFamilies.Function__CompatibilityWindowControl, new FnWindowControl010SignalStateLabelGenerator());

			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_Compatibility_WindowControl, 0));

			// TemperatureSignal passes 1 as its count argument, as RealTimeSignal does. The other
			// signal items pass 50.
			_function.FunctionItems.Add(FItems.TemperatureSignal.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 0, FItems.TemperatureSignal.ToString(), ElementFamilies.FunctionItem__Window__Signals_Temperature, SignalDirections.Input, 1, SignalModalities.In_Real_Analogue_Temp));
			// The additional states use literal keys that AddStateTemperature and
			// AddStateWindmeter repeat, so a key change has to be made in both places. temp_value
			// uses the signed int type and wind_value an unsigned short.
			_function.AdditionalStates.Add("temp_value", new FunctionAdditionalState(_function, "temp_value", ParameterEditorTypes.SliderDouble, MeasureUnits.CelsiusDegrees, ParameterDataType.@int, ModelLabels.Temperature.Localize()));
			_function.AdditionalStates.Add("wind_value", new FunctionAdditionalState(_function, "wind_value", ParameterEditorTypes.SliderDouble, MeasureUnits.m3_ms, ParameterDataType.unsignedShort, ModelLabels.WindValue.Localize()));
			// The nested initializer sets Family on the item, and sets Direction and FunctionId on
			// the existing SignalsToFilter. The item's constructor must therefore have created
			// that filter.
			_function.FunctionItems.Add(FItems.WindSpeed.ToString(), new FunctionItemSignalCompatibilityRollerblindWindSpeed(_function, 1, FItems.WindSpeed.ToString()) { Family = ElementFamilies.FunctionItem__Signals__RollerBlind__WindSpeed, SignalsToFilter = { Direction = SignalDirections.Input, FunctionId = _function.UId } });
			WindSpeed.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Analogue_Wind);
			// TemperatureOptions is an options item with no signal filter set here. Its accessor
			// casts it to FunctionItemWindowControlCompatibilityTempOptions, so an item of another
			// type under that key reads as null.
			_function.FunctionItems.Add(FItems.TemperatureOptions.ToString(), new FunctionItemWindowControlCompatibilityTempOptions(_function, 2, FItems.TemperatureOptions.ToString()) { Family = ElementFamilies.FunctionItem__Signals__RollerBlind__TemperatureThreshols });
			// The items its wizard links: the up/down (open/close) commands, the up and down motor outputs and their
			// timing, the rain sensor and the real-time signal.
			_function.FunctionItems.Add(FItems.OpenSignal.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 3, FItems.OpenSignal.ToString(), ElementFamilies.FunctionItem__Signals__RollerBlind__OpenSignal, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			_function.FunctionItems.Add(FItems.CloseSignal.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 4, FItems.CloseSignal.ToString(), ElementFamilies.FunctionItem__Signals__RollerBlind__CloseSignal, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			// The up and down outputs are two separate output items with the real digital output
			// modality. ControlledOutputOptions follows them at position 7.
			_function.FunctionItems.Add(FItems.ControlledOutputUp.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 5, FItems.ControlledOutputUp.ToString(), ElementFamilies.FunctionItem__Signals__RollerBlind__OutputUpSignal, SignalDirections.Output, 50, SignalModalities.Out_Real_Digital));
			_function.FunctionItems.Add(FItems.ControlledOutputDown.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 6, FItems.ControlledOutputDown.ToString(), ElementFamilies.FunctionItem__Signals__RollerBlind__OutputDownSignal, SignalDirections.Output, 50, SignalModalities.Out_Real_Digital));
			_function.FunctionItems.Add(FItems.ControlledOutputOptions.ToString(), new FunctionItemRollerblindControlledOutOptions(_function, 7, FItems.ControlledOutputOptions.ToString()) { Family = ElementFamilies.FunctionItem__Signals__RollerBlind__ControlledOutputOptions });
			_function.FunctionItems.Add(FItems.RainSensor.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 8, FItems.RainSensor.ToString(), ElementFamilies.FunctionItem__Signals__RollerBlind__RainSensor, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			// RealTimeSignal takes a Status_Fx signal as input, unlike the digital inputs above
			// it.
			_function.FunctionItems.Add(FItems.RealTimeSignal.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 9, FItems.RealTimeSignal.ToString(), ElementFamilies.FunctionItem__RealTime, SignalDirections.Input, 1, SignalModalities.Status_Fx));
		}

		public FunctionItemSignal TemperatureSignal { get => _function.FunctionItems[FItems.TemperatureSignal.ToString()] as FunctionItemSignal; }
		public IAdditionalState AddStateTemperature { get => _function.AdditionalStates["temp_value"]; }
		public IAdditionalState AddStateWindmeter { get => _function.AdditionalStates["wind_value"]; }

		public FunctionItemSignalCompatibilityRollerblindWindSpeed WindSpeed { get => _function.FunctionItems[FItems.WindSpeed.ToString()] as FunctionItemSignalCompatibilityRollerblindWindSpeed; }
		public FunctionItemWindowControlCompatibilityTempOptions TemperatureOptions { get => _function.FunctionItems[FItems.TemperatureOptions.ToString()] as FunctionItemWindowControlCompatibilityTempOptions; }

		public FunctionItemSignal OpenSignal { get => _function.FunctionItems[FItems.OpenSignal.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal CloseSignal { get => _function.FunctionItems[FItems.CloseSignal.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal ControlledOutputUp { get => _function.FunctionItems[FItems.ControlledOutputUp.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal ControlledOutputDown { get => _function.FunctionItems[FItems.ControlledOutputDown.ToString()] as FunctionItemSignal; }
		public FunctionItemRollerblindControlledOutOptions ControlledOutputOptions { get => _function.FunctionItems[FItems.ControlledOutputOptions.ToString()] as FunctionItemRollerblindControlledOutOptions; }
		public FunctionItemSignal RainSensor { get => _function.FunctionItems[FItems.RainSensor.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal RealTimeSignal { get => _function.FunctionItems[FItems.RealTimeSignal.ToString()] as FunctionItemSignal; }

		/// <summary>
		/// Returns the state signal added at the start of OnSetupFunction.
		/// </summary>
		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }
	}
}
