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
	public class FnHourCounting001 : FnBase
	{
		public enum FItems
		{
			Property
		}

		private Core.Function _function;

		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		public FnHourCounting001(IFunction fun = null) : base(fun) { }

		protected override void OnSetupFunction()
		{
			_function = new Core.Function("FN__HourCounting001", ElementFamilies.Function__HourCounting, new FnCounter001SignalStateLabelGenerator());

			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Analogue_HourCounter, 0));

			_function.AdditionalStates.Add("diagnostic_flags", new FunctionAdditionalState(_function, "diagnostic_flags", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.DiagnosticFlag.Localize()));
			_function.AdditionalStates.Add("working_hour_set", new FunctionAdditionalState(_function, "working_hour_set", ParameterEditorTypes.TextBox, MeasureUnits.Hour, ParameterDataType.@int, ModelLabels.ResetValueHour.Localize()));
			_function.AdditionalStates.Add("working_time_limit", new FunctionAdditionalState(_function, "working_time_limit", ParameterEditorTypes.TextBox, MeasureUnits.Hour, ParameterDataType.@int, ModelLabels.WarningLimit.Localize()));
			_function.FunctionItems.Add(FItems.Property.ToString(), new FunctionItemTwinAnDigOutputOption(_function, 0, FItems.Property.ToString()));
		}

		public IAdditionalState AddStateDiagnosticFalgs { get => _function.AdditionalStates["diagnostic_flags"]; }
		public IAdditionalState WorkingHourSet { get => _function.AdditionalStates["working_hour_set"]; }
		public IAdditionalState WarningLimit { get => _function.AdditionalStates["working_time_limit"]; }
		public FunctionItemTwinAnDigOutputOption Property { get => _function.FunctionItems[FItems.Property.ToString()] as FunctionItemTwinAnDigOutputOption; }

		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }
	}
}
