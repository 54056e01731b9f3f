/*
 * Builds the model of a predefined siren function: OnSetupFunction creates a Core.Function with a
 * digital siren state signal, a reset timer additional state and four items. The output item is a
 * siren-specific type configured directly. The alarm, trigger and reset items come from the shared
 * signal factory. Accessors look up items by their FItems names.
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
	public class FnIntruderSiren001 : FnBase
	{
		public enum FItems
		{
			Outputs,
			AlarmOnlySignals,
			TriggerSignals,
			ResetSignals
		}

		private Core.Function _function;

		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		public FnIntruderSiren001(IFunction fun = null) : base(fun) { }

		protected override void OnSetupFunction()
		{
			_function = new Core.Function("FN__SIREN001", ElementFamilies.Function__Siren, new FnIntruderSiren001SignalStateLabelGenerator());

			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_Siren, 0));

			// The reset timer is edited as a time and held as an unsignedInt in seconds.
			_function.AdditionalStates.Add("reset_timer", new FunctionAdditionalState(_function, "reset_timer", ParameterEditorTypes.Time, MeasureUnits.Seconds, ParameterDataType.unsignedInt, ModelLabels.ResetTimer.Localize()));
			// The nested initializer sets Direction and FunctionId on the existing SignalsToFilter
			// object rather than replacing it, tying the filter to this function's UId.
			_function.FunctionItems.Add(FItems.Outputs.ToString(), new FunctionItemSignalSiren(_function, 0, FItems.Outputs.ToString()) { Family = ElementFamilies.FunctionItem__Signals__Siren__Output, SignalsToFilter = { Direction = SignalDirections.Output, FunctionId = _function.UId } });
			// Reads Outputs back from FunctionItems, so it must follow the Add above; it adds the
			// digital output root modality to the same filter.
			Outputs.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);
			// The items its wizard links: the alarm functions it sounds for, the signals that trigger
			// it and those that reset it.
			_function.FunctionItems.Add(FItems.AlarmOnlySignals.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 1, FItems.AlarmOnlySignals.ToString(), ElementFamilies.FunctionItem__Signals_Digital_Input_Command_Alarms, SignalDirections.Input, 50, SignalModalities.Status_Fx));
			// Trigger and reset items take real digital inputs, while AlarmOnlySignals above takes
			// the Status_Fx modality.
			_function.FunctionItems.Add(FItems.TriggerSignals.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 2, FItems.TriggerSignals.ToString(), ElementFamilies.FunctionItem__Signals_Digital_Input_Command, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			_function.FunctionItems.Add(FItems.ResetSignals.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 3, FItems.ResetSignals.ToString(), ElementFamilies.FunctionItem__Signals__AlarmReset, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
		}

		public IAdditionalState AddStateResetTimer { get => _function.AdditionalStates["reset_timer"]; }

		public FunctionItemSignal AlarmOnlySignals { get => _function.FunctionItems[FItems.AlarmOnlySignals.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal TriggerSignals { get => _function.FunctionItems[FItems.TriggerSignals.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal ResetSignals { get => _function.FunctionItems[FItems.ResetSignals.ToString()] as FunctionItemSignal; }
		public FunctionItemSignalSiren Outputs { get => _function.FunctionItems[FItems.Outputs.ToString()] as FunctionItemSignalSiren; }

		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }
	}
}
