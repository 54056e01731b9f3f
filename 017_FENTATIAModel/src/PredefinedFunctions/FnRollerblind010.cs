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
	public class FnRollerblind010 : FnBase
	{
		public enum FItems
		{
			LuxSignal,
			WindSpeed,
			LuxOptions
		}

		private Core.Function _function;

		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		public FnRollerblind010(IFunction fun = null) : base(fun) { }

		protected override void OnSetupFunction()
		{
			_function = new Core.Function("FN__Rollerblind010", ElementFamilies.Function__CompatibilityRollerblind, new FnRollerblind002SignalStateLabelGenerator());

			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_Compatibility_Rollerblind, 0));

			_function.FunctionItems.Add(FItems.LuxSignal.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 0, FItems.LuxSignal.ToString(), ElementFamilies.FunctionItem__Rollerblind__Signals_Lux, SignalDirections.Input, 1, SignalModalities.In_Real_Analogue_Lux));
			_function.AdditionalStates.Add("lux_value", new FunctionAdditionalState(_function, "lux_value", ParameterEditorTypes.SliderInt, MeasureUnits.Lux, ParameterDataType.unsignedInt, ModelLabels.LuxValue.Localize()));
			_function.AdditionalStates.Add("wind_value", new FunctionAdditionalState(_function, "wind_value", ParameterEditorTypes.SliderDouble, MeasureUnits.m3_ms, ParameterDataType.unsignedShort, ModelLabels.WindValue.Localize()));
			_function.FunctionItems.Add(FItems.WindSpeed.ToString(), new FunctionItemSignalCompatibilityRollerblindWindSpeed(_function, 1, FItems.WindSpeed.ToString()) { Family = ElementFamilies.FunctionItem__Signals__RollerBlind__WindSpeed, SignalsToFilter = { Direction = SignalDirections.Input, FunctionId = _function.UId } });
			WindSpeed.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Analogue_Wind);
			_function.FunctionItems.Add(FItems.LuxOptions.ToString(), new FunctionItemRollerblindCompatibilityLuxOptions(_function, 2, FItems.LuxOptions.ToString()) { Family = ElementFamilies.FunctionItem__Signals__RollerBlind__LuxThreshols });
		}

		public FunctionItemSignal LuxSignal { get => _function.FunctionItems[FItems.LuxSignal.ToString()] as FunctionItemSignal; }
		public IAdditionalState AddStateLuxmeter { get => _function.AdditionalStates["lux_value"]; }
		public IAdditionalState AddStateWindmeter { get => _function.AdditionalStates["wind_value"]; }

		public FunctionItemSignalCompatibilityRollerblindWindSpeed WindSpeed { get => _function.FunctionItems[FItems.WindSpeed.ToString()] as FunctionItemSignalCompatibilityRollerblindWindSpeed; }
		public FunctionItemRollerblindCompatibilityLuxOptions LuxOptions { get => _function.FunctionItems[FItems.LuxOptions.ToString()] as FunctionItemRollerblindCompatibilityLuxOptions; }

		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }
	}
}
