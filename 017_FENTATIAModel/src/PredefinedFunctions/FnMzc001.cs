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
	public class FnMzc001 : FnBase
	{
		public enum FItems
		{
			Options
		}

		private Core.Function _function;

		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		public FnMzc001(IFunction fun = null) : base(fun) { }

		protected override void OnSetupFunction()
		{
			_function = new Core.Function("FN__Mzc001", ElementFamilies.Function__Mzc, new FnTemperatureZone001SignalStateLabelGenerator());

			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Analogue_Mzc, 0));

			_function.FunctionItems.Add(FItems.Options.ToString(), new FunctionItemMzcSettings(_function, 0, FItems.Options.ToString()));
			_function.AdditionalStates.Add("cars_in_transit", new FunctionAdditionalState(_function, "cars_in_transit", ParameterEditorTypes.TextBox, MeasureUnits.Number, ParameterDataType.@int, ModelLabels.CarsInTransit.Localize()));
			_function.AdditionalStates.Add("over_parking_count", new FunctionAdditionalState(_function, "over_parking_count", ParameterEditorTypes.TextBox, MeasureUnits.Number, ParameterDataType.@int, ModelLabels.CarsInTransit.Localize()));
		}

		public FunctionItemMzcSettings Options { get => _function.FunctionItems[FItems.Options.ToString()] as FunctionItemMzcSettings; }
		public IAdditionalState CarsInTransit { get => _function.AdditionalStates["cars_in_transit"]; }
		public IAdditionalState OverParkingCount { get => _function.AdditionalStates["over_parking_count"]; }

		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }
	}
}
