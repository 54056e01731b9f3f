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
	public class FnIntruderSiren001 : FnBase
	{
		public enum FItems
		{
			Outputs
		}

		private Core.Function _function;

		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		public FnIntruderSiren001(IFunction fun = null) : base(fun) { }

		protected override void OnSetupFunction()
		{
			_function = new Core.Function("FN__SIREN001", ElementFamilies.Function__Siren, new FnIntruderSiren001SignalStateLabelGenerator());

			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_Siren, 0));

			_function.AdditionalStates.Add("reset_timer", new FunctionAdditionalState(_function, "reset_timer", ParameterEditorTypes.Time, MeasureUnits.Seconds, ParameterDataType.unsignedInt, ModelLabels.ResetTimer.Localize()));
			_function.FunctionItems.Add(FItems.Outputs.ToString(), new FunctionItemSignalSiren(_function, 0, FItems.Outputs.ToString()) { Family = ElementFamilies.FunctionItem__Signals__Siren__Output, SignalsToFilter = { Direction = SignalDirections.Output, FunctionId = _function.UId } });
			Outputs.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);
		}

		public IAdditionalState AddStateResetTimer { get => _function.AdditionalStates["reset_timer"]; }

		public FunctionItemSignalSiren Outputs { get => _function.FunctionItems[FItems.Outputs.ToString()] as FunctionItemSignalSiren; }

		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }
	}
}
