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
		public enum FItems
		{
			TemperatureSignal,
			WindSpeed,
			TemperatureOptions
		}

		private Core.Function _function;

		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		public FnWindowControl010(IFunction fun = null) : base(fun) { }

		protected override void OnSetupFunction()
		{
			_function = new Core.Function("FN__WindowControl010", ElementFamilies.Function__CompatibilityWindowControl, new FnWindowControl010SignalStateLabelGenerator());

			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_Compatibility_WindowControl, 0));

			_function.FunctionItems.Add(FItems.TemperatureSignal.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 0, FItems.TemperatureSignal.ToString(), ElementFamilies.FunctionItem__Window__Signals_Temperature, SignalDirections.Input, 1, SignalModalities.In_Real_Analogue_Temp));
			_function.AdditionalStates.Add("temp_value", new FunctionAdditionalState(_function, "temp_value", ParameterEditorTypes.SliderDouble, MeasureUnits.CelsiusDegrees, ParameterDataType.@int, ModelLabels.Temperature.Localize()));
			_function.AdditionalStates.Add("wind_value", new FunctionAdditionalState(_function, "wind_value", ParameterEditorTypes.SliderDouble, MeasureUnits.m3_ms, ParameterDataType.unsignedShort, ModelLabels.WindValue.Localize()));
			_function.FunctionItems.Add(FItems.WindSpeed.ToString(), new FunctionItemSignalCompatibilityRollerblindWindSpeed(_function, 1, FItems.WindSpeed.ToString()) { Family = ElementFamilies.FunctionItem__Signals__RollerBlind__WindSpeed, SignalsToFilter = { Direction = SignalDirections.Input, FunctionId = _function.UId } });
			WindSpeed.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Analogue_Wind);
			_function.FunctionItems.Add(FItems.TemperatureOptions.ToString(), new FunctionItemWindowControlCompatibilityTempOptions(_function, 2, FItems.TemperatureOptions.ToString()) { Family = ElementFamilies.FunctionItem__Signals__RollerBlind__TemperatureThreshols });
		}

		public FunctionItemSignal TemperatureSignal { get => _function.FunctionItems[FItems.TemperatureSignal.ToString()] as FunctionItemSignal; }
		public IAdditionalState AddStateTemperature { get => _function.AdditionalStates["temp_value"]; }
		public IAdditionalState AddStateWindmeter { get => _function.AdditionalStates["wind_value"]; }

		public FunctionItemSignalCompatibilityRollerblindWindSpeed WindSpeed { get => _function.FunctionItems[FItems.WindSpeed.ToString()] as FunctionItemSignalCompatibilityRollerblindWindSpeed; }
		public FunctionItemWindowControlCompatibilityTempOptions TemperatureOptions { get => _function.FunctionItems[FItems.TemperatureOptions.ToString()] as FunctionItemWindowControlCompatibilityTempOptions; }

		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }
	}
}
