/*
 * Builds the model of a predefined counter function: OnSetupFunction creates a Core.Function with
 * one analogue counter state signal, ten function items and three additional states. Items are
 * keyed by their FItems names and numbered 0 to 9 in enum order, and the accessors look them up
 * with the same keys. FeedbackStatus and Feedbacks are built as feedback items, not signal items.
 * The FeedbackStatus property returns the additional state of that name, not the item.
 * UpdateMeasureUnitForFxSignals changes only the status signal's unit.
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
	public class FnCounter001 : FnBase
	{
		public enum FItems
		{
			Outputs,
			FeedbackStatus,
			OptionsCounter,
			InputsIncrement,
			InputsDecrement,
			CounterSignals,
			Reset,
			Feedbacks,
			DigitalValues,
			FunctionStateSetNumber
		}

		/// <summary>
		/// Set by OnSetupFunction or through the RawFunction setter, whose as cast leaves this null
		/// when it is given an IFunction that is not a Core.Function.
		/// </summary>
		private Core.Function _function;

		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		public FnCounter001(IFunction fun = null) : base(fun) { }

		protected override void OnSetupFunction()
		{
			_function = new Core.Function("FN__Counter001", ElementFamilies.Function__Counter, new FnCounter001SignalStateLabelGenerator());

			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Analogue_Counter, 0));

			// Despite its key, Outputs is built with the Input direction and the counter command
			// family; it differs from CounterSignals at index 5 only in its digital modality.
			_function.FunctionItems.Add(FItems.Outputs.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 0, FItems.Outputs.ToString(), ElementFamilies.FunctionItem__Signals_Counter_Command, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			// Made by GetFunctionItemBase_Feedback, like Feedbacks at index 7; no property of this
			// class returns this item.
			_function.FunctionItems.Add(FItems.FeedbackStatus.ToString(), FnBase.GetFunctionItemBase_Feedback(_function, 1, FItems.FeedbackStatus.ToString()));
			_function.FunctionItems.Add(FItems.OptionsCounter.ToString(), new FunctionItemCounterOption(_function, 2, FItems.OptionsCounter.ToString()));
			// All three additional states have no unit and the unsignedShort type;
			// UpdateMeasureUnitForFxSignals leaves them unchanged.
			_function.AdditionalStates.Add("feedback_status", new FunctionAdditionalState(_function, "feedback_status", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.FeedbackStatus.Localize()));
			_function.AdditionalStates.Add("reset_event", new FunctionAdditionalState(_function, "reset_event", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.ResetValue.Localize()));
			_function.AdditionalStates.Add("rollover_event", new FunctionAdditionalState(_function, "rollover_event", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.RolloverEvent.Localize()));
			// The items its wizard links: the increment, decrement and counter inputs, the reset signals, the feedback
			// outputs, the digital values and the function inputs.
			_function.FunctionItems.Add(FItems.InputsIncrement.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 3, FItems.InputsIncrement.ToString(), ElementFamilies.FunctionItem__Signals_Digital_InputIncrement_Command, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			_function.FunctionItems.Add(FItems.InputsDecrement.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 4, FItems.InputsDecrement.ToString(), ElementFamilies.FunctionItem__Signals_Digital_InputDecrement_Command, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			_function.FunctionItems.Add(FItems.CounterSignals.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 5, FItems.CounterSignals.ToString(), ElementFamilies.FunctionItem__Signals_Counter_Command, SignalDirections.Input, 50, SignalModalities.In_Real_Analogue));
			_function.FunctionItems.Add(FItems.Reset.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 6, FItems.Reset.ToString(), ElementFamilies.FunctionItem__Signals_Digital_Reset_Command, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			_function.FunctionItems.Add(FItems.Feedbacks.ToString(), FnBase.GetFunctionItemBase_Feedback(_function, 7, FItems.Feedbacks.ToString()));
			_function.FunctionItems.Add(FItems.DigitalValues.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 8, FItems.DigitalValues.ToString(), ElementFamilies.FunctionItem__Signals_Digital_Counters, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			// The last item, index 9, comes from its own factory method rather than from
			// GetFunctionItemBase_Signals.
			_function.FunctionItems.Add(FItems.FunctionStateSetNumber.ToString(), FnBase.GetFunctionItemBase_FunctionStateSetNumber(_function, 9, FItems.FunctionStateSetNumber.ToString()));
		}

		public FunctionItemSignal Outputs { get => _function.FunctionItems[FItems.Outputs.ToString()] as FunctionItemSignal; }
		public IAdditionalState FeedbackStatus { get => _function.AdditionalStates["feedback_status"]; }
		public FunctionItemCounterOption OptionsCounter { get => _function.FunctionItems[FItems.OptionsCounter.ToString()] as FunctionItemCounterOption; }
		public IAdditionalState AddResetEvent { get => _function.AdditionalStates["reset_event"]; }
		public IAdditionalState AddRolloverEvent { get => _function.AdditionalStates["rollover_event"]; }

		public FunctionItemSignal InputsIncrement { get => _function.FunctionItems[FItems.InputsIncrement.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal InputsDecrement { get => _function.FunctionItems[FItems.InputsDecrement.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal CounterSignals { get => _function.FunctionItems[FItems.CounterSignals.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal Reset { get => _function.FunctionItems[FItems.Reset.ToString()] as FunctionItemSignal; }
		/// <summary>
		/// Feedbacks is created by GetFunctionItemBase_Feedback, so this cast gives null unless
		/// that method returns a FunctionItemSignal.
		/// </summary>
		public FunctionItemSignal Feedbacks { get => _function.FunctionItems[FItems.Feedbacks.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal DigitalValues { get => _function.FunctionItems[FItems.DigitalValues.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal FunctionStateSetNumber { get => _function.FunctionItems[FItems.FunctionStateSetNumber.ToString()] as FunctionItemSignal; }

		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }

		/// <summary>
		/// The status signal counts in the unit of the linked output.
		/// </summary>
		public void UpdateMeasureUnitForFxSignals(MeasureUnits newMeasureUnit)
		{
			// Only a concrete Signal has its unit changed; for any other status signal the call
			// does nothing.
			if (SignalStatus is Signal signalStatus)
				signalStatus.MeasureUnit = newMeasureUnit;
		}
	}
}
