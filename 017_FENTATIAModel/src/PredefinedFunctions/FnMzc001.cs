/*
 * Builds a counting function. Setup creates a Core.Function with one analogue status signal, a
 * settings item, signal lists for entry and exit counts, overwrite, increment and decrement
 * inputs, a calendar, and two signed integer additional states. Items are registered under their
 * FItems names with literal indexes equal to the enum values, and the properties read them back by
 * the same names and keys.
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
	public class FnMzc001 : FnBase
	{
		/// <summary>
		/// Order must match the literal indexes 0 to 7 in setup; reordering members breaks that
		/// match.
		/// </summary>
		public enum FItems
		{
			Options,
			DpoEntry,
			DpoExit,
			OverwriteInputs,
			OverwriteAnalogueInputs,
			InputsIncrement,
			InputsDecrement,
			Scheduler
		}

		private Core.Function _function;

		/// <summary>
		/// The as-cast leaves _function null for an IFunction that is not a Core.Function, and the
		/// properties then throw.
		/// </summary>
		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		public FnMzc001(IFunction fun = null) : base(fun) { }

		/// <summary>
		/// No item refers to another, so only the index alignment constrains the order of
		/// registration.
		/// </summary>
		protected override void OnSetupFunction()
		{
			// Takes its state labels from the temperature zone's label generator.
			_function = new Core.Function("FN__Mzc001", ElementFamilies.Function__Mzc, new FnTemperatureZone001SignalStateLabelGenerator());

			// An analogue status signal, stored at index 0 of the State list that SignalStatus
			// reads.
			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Analogue_Mzc, 0));

			// The settings item is the only one here registered without a Family.
			_function.FunctionItems.Add(FItems.Options.ToString(), new FunctionItemMzcSettings(_function, 0, FItems.Options.ToString()));
			// The items its wizard links: the entry and exit counting functions (DPO), the inputs that
			// overwrite the count (digital and analogue), the increment and decrement inputs, and the
			// calendar.
			_function.FunctionItems.Add(FItems.DpoEntry.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 1, FItems.DpoEntry.ToString(), ElementFamilies.FunctionItem__Signals_Digital_DpoEntry_Command, SignalDirections.Input, 50, SignalModalities.Status_Fx_Predefined_Digital_Dpo));
			// Exit accepts the same kind of signal as entry: up to 50 signals whose modality is
			// the predefined DPO function status, not a real input.
			_function.FunctionItems.Add(FItems.DpoExit.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 2, FItems.DpoExit.ToString(), ElementFamilies.FunctionItem__Signals_Digital_DpoExit_Command, SignalDirections.Input, 50, SignalModalities.Status_Fx_Predefined_Digital_Dpo));
			_function.FunctionItems.Add(FItems.OverwriteInputs.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 3, FItems.OverwriteInputs.ToString(), ElementFamilies.FunctionItem__OverwriteInputs, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			// Accepts at most one analogue input.
			_function.FunctionItems.Add(FItems.OverwriteAnalogueInputs.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 4, FItems.OverwriteAnalogueInputs.ToString(), ElementFamilies.FunctionItem__Signals_OverwriteAnalogueInputs, SignalDirections.Input, 1, SignalModalities.In_Real_Analogue));
			_function.FunctionItems.Add(FItems.InputsIncrement.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 5, FItems.InputsIncrement.ToString(), ElementFamilies.FunctionItem__Signals_Digital_InputIncrement_Command, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			_function.FunctionItems.Add(FItems.InputsDecrement.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 6, FItems.InputsDecrement.ToString(), ElementFamilies.FunctionItem__Signals_Digital_InputDecrement_Command, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			// Calls the scheduler helper without the extra boolean that FnLight004 passes.
			_function.FunctionItems.Add(FItems.Scheduler.ToString(), FnBase.GetFunctionItemBase_Scheduler(_function, 7, FItems.Scheduler.ToString()));
			// Both counts are stored as signed int, unlike the unsigned states of the light
			// functions.
			_function.AdditionalStates.Add("cars_in_transit", new FunctionAdditionalState(_function, "cars_in_transit", ParameterEditorTypes.TextBox, MeasureUnits.Number, ParameterDataType.@int, ModelLabels.CarsInTransit.Localize()));
			_function.AdditionalStates.Add("over_parking_count", new FunctionAdditionalState(_function, "over_parking_count", ParameterEditorTypes.TextBox, MeasureUnits.Number, ParameterDataType.@int, ModelLabels.CarsInTransit.Localize()));
		}

		public FunctionItemSignal DpoEntry { get => _function.FunctionItems[FItems.DpoEntry.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal DpoExit { get => _function.FunctionItems[FItems.DpoExit.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal OverwriteInputs { get => _function.FunctionItems[FItems.OverwriteInputs.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal OverwriteAnalogueInputs { get => _function.FunctionItems[FItems.OverwriteAnalogueInputs.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal InputsIncrement { get => _function.FunctionItems[FItems.InputsIncrement.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal InputsDecrement { get => _function.FunctionItems[FItems.InputsDecrement.ToString()] as FunctionItemSignal; }
		public FunctionItemValuedCalendarV2 Scheduler { get => _function.FunctionItems[FItems.Scheduler.ToString()] as FunctionItemValuedCalendarV2; }
		/// <summary>
		/// Declared last here, although the settings item has index 0.
		/// </summary>
		public FunctionItemMzcSettings Options { get => _function.FunctionItems[FItems.Options.ToString()] as FunctionItemMzcSettings; }
		/// <summary>
		/// Reads back the states by the literal keys used in setup.
		/// </summary>
		public IAdditionalState CarsInTransit { get => _function.AdditionalStates["cars_in_transit"]; }
		public IAdditionalState OverParkingCount { get => _function.AdditionalStates["over_parking_count"]; }

		/// <summary>
		/// Index 0 is the only State signal that setup adds.
		/// </summary>
		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }
	}
}
