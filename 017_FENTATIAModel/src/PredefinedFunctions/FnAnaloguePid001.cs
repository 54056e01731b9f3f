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
	public class FnAnaloguePid001 : FnBase
	{
		public enum FItems
		{
			OutputSignals,
			PidOptions
		}

		private Core.Function _function;

		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		public FnAnaloguePid001(IFunction fun = null) : base(fun) { }

		protected override void OnSetupFunction()
		{
			_function = new Core.Function("FN__AnaloguePid001", ElementFamilies.Function__AnaloguePid, new FnAnaloguePid001SignalStateLabelGenerator());

			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Analogue_Pid, 0));

			_function.FunctionItems.Add(FItems.OutputSignals.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 0, FItems.OutputSignals.ToString(), ElementFamilies.FunctionItem__Signals_Analogue_Output, SignalDirections.Output, 50, SignalModalities.Out_Real_Analogue));
			_function.FunctionItems.Add(FItems.PidOptions.ToString(), new FunctionPidOptions(_function, 1, FItems.PidOptions.ToString()));
			_function.AdditionalStates.Add("pid", new FunctionAdditionalState(_function, "pid", ParameterEditorTypes.TextBox, MeasureUnits.Number, ParameterDataType.@int, ModelLabels.SetpointValue.Localize()));
			_function.AdditionalStates.Add("pid_input", new FunctionAdditionalState(_function, "pid_input", ParameterEditorTypes.TextBox, MeasureUnits.Number, ParameterDataType.@int, ModelLabels.SetpointValue.Localize()));
		}

		public FunctionItemSignal OutputSignals { get => _function.FunctionItems[FItems.OutputSignals.ToString()] as FunctionItemSignal; }
		public FunctionPidOptions PidOptions { get => _function.FunctionItems[FItems.PidOptions.ToString()] as FunctionPidOptions; }
		public IAdditionalState AnaloguePidValue { get => _function.AdditionalStates["pid"]; }
		public IAdditionalState AnaloguePidInputValue { get => _function.AdditionalStates["pid_input"]; }

		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }
	}
}
