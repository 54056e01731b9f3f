/*
 * Builds the model of a predefined hour counting function: OnSetupFunction creates a Core.Function
 * with an hour counter state signal, three additional states and four items. The Property option
 * item takes index 0, ahead of the signal items at 1 to 3. Accessors find every item and state by
 * the keys used at setup. UpdateFunctionMeasureUnit keeps the status signal and the set and limit
 * states in one unit.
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
	public class FnHourCounting001 : FnBase
	{
		public enum FItems
		{
			Property,
			Inputs,
			Reset,
			Outputs
		}

		private Core.Function _function;

		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		public FnHourCounting001(IFunction fun = null) : base(fun) { }

		protected override void OnSetupFunction()
		{
			// Labels come from FnCounter001SignalStateLabelGenerator, the same generator
			// FnCounter001 uses.
			_function = new Core.Function("FN__HourCounting001", ElementFamilies.Function__HourCounting, new FnCounter001SignalStateLabelGenerator());

			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Analogue_HourCounter, 0));

			_function.AdditionalStates.Add("diagnostic_flags", new FunctionAdditionalState(_function, "diagnostic_flags", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.DiagnosticFlag.Localize()));
			// The set and limit states start in hours with int data; UpdateFunctionMeasureUnit
			// later replaces this unit, while diagnostic_flags keeps no unit.
			_function.AdditionalStates.Add("working_hour_set", new FunctionAdditionalState(_function, "working_hour_set", ParameterEditorTypes.TextBox, MeasureUnits.Hour, ParameterDataType.@int, ModelLabels.ResetValueHour.Localize()));
			_function.AdditionalStates.Add("working_time_limit", new FunctionAdditionalState(_function, "working_time_limit", ParameterEditorTypes.TextBox, MeasureUnits.Hour, ParameterDataType.@int, ModelLabels.WarningLimit.Localize()));
			_function.FunctionItems.Add(FItems.Property.ToString(), new FunctionItemTwinAnDigOutputOption(_function, 0, FItems.Property.ToString()));
			// The items its wizard links: the inputs whose on time is counted, the signals that reset
			// the count, and the alarm status outputs.
			_function.FunctionItems.Add(FItems.Inputs.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 1, FItems.Inputs.ToString(), ElementFamilies.FunctionItem__Signals_Digital_Input_Command, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			_function.FunctionItems.Add(FItems.Reset.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 2, FItems.Reset.ToString(), ElementFamilies.FunctionItem__Signals_Digital_Reset_Command, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			// Unlike the other signal items, Outputs has the Output direction and the digital
			// output modality.
			_function.FunctionItems.Add(FItems.Outputs.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 3, FItems.Outputs.ToString(), ElementFamilies.FunctionItem__Signals_Output_Command, SignalDirections.Output, 50, SignalModalities.Out_Real_Digital));
		}

		/// <summary>
		/// The unit the hour limit is counted in (minutes or hundredths of an hour) goes to the status
		/// signal and to the set and limit states.
		/// </summary>
		public void UpdateFunctionMeasureUnit(MeasureUnits newMeasureUnit)
		{
			// Reads the same list entry as SignalStatus; the as cast makes a non-Signal entry skip
			// the unit change instead of throwing.
			Signal signalStatus = _function.ProvidedSignals[SignalDirections.State][0] as Signal;
			if (signalStatus != null)
				signalStatus.MeasureUnit = newMeasureUnit;

			// These two assignments run even when the status signal was skipped, so the states
			// follow the new unit either way.
			WorkingHourSet.MeasureUnit = newMeasureUnit;
			WarningLimit.MeasureUnit = newMeasureUnit;
		}

		public IAdditionalState AddStateDiagnosticFalgs { get => _function.AdditionalStates["diagnostic_flags"]; }
		public IAdditionalState WorkingHourSet { get => _function.AdditionalStates["working_hour_set"]; }
		public IAdditionalState WarningLimit { get => _function.AdditionalStates["working_time_limit"]; }
		public FunctionItemSignal Inputs { get => _function.FunctionItems[FItems.Inputs.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal Reset { get => _function.FunctionItems[FItems.Reset.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal Outputs { get => _function.FunctionItems[FItems.Outputs.ToString()] as FunctionItemSignal; }
		public FunctionItemTwinAnDigOutputOption Property { get => _function.FunctionItems[FItems.Property.ToString()] as FunctionItemTwinAnDigOutputOption; }

		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }
	}
}
