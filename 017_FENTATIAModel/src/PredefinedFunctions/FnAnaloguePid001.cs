/*
 * Builds the model of a predefined analogue PID function: OnSetupFunction creates a Core.Function
 * with one state signal, six function items and two additional states. Items are stored under
 * their FItems names and numbered 0 to 5 in enum order. Every accessor looks them up with the same
 * key, so renaming an enum member changes the key on both sides together. The Update methods copy
 * measurement units onto the status signal, the additional states and the default output limit.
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
	public class FnAnaloguePid001 : FnBase
	{
		public enum FItems
		{
			OutputSignals,
			PidOptions,
			AnalogueSignals,
			ResetSignals,
			DisableSignals,
			SetFunctionSignals
		}

		/// <summary>
		/// Holds the function built by OnSetupFunction or given through RawFunction; the setter
		/// uses an as cast, so assigning an IFunction that is not a Core.Function leaves this null.
		/// </summary>
		private Core.Function _function;

		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		public FnAnaloguePid001(IFunction fun = null) : base(fun) { }

		protected override void OnSetupFunction()
		{
			_function = new Core.Function("FN__AnaloguePid001", ElementFamilies.Function__AnaloguePid, new FnAnaloguePid001SignalStateLabelGenerator());

			// This state signal is the first entry of the State list, which SignalStatus reads at
			// index 0.
			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Analogue_Pid, 0));

			_function.FunctionItems.Add(FItems.OutputSignals.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 0, FItems.OutputSignals.ToString(), ElementFamilies.FunctionItem__Signals_Analogue_Output, SignalDirections.Output, 50, SignalModalities.Out_Real_Analogue));
			_function.FunctionItems.Add(FItems.PidOptions.ToString(), new FunctionPidOptions(_function, 1, FItems.PidOptions.ToString()));
			// Both additional states use the Number unit, the int data type and the SetpointValue
			// label; they differ only in key, which AnaloguePidValue and AnaloguePidInputValue
			// look up.
			_function.AdditionalStates.Add("pid", new FunctionAdditionalState(_function, "pid", ParameterEditorTypes.TextBox, MeasureUnits.Number, ParameterDataType.@int, ModelLabels.SetpointValue.Localize()));
			_function.AdditionalStates.Add("pid_input", new FunctionAdditionalState(_function, "pid_input", ParameterEditorTypes.TextBox, MeasureUnits.Number, ParameterDataType.@int, ModelLabels.SetpointValue.Localize()));
			// The items its wizard links: the measured analogue input, the reset, disable and function-setting signals.
			_function.FunctionItems.Add(FItems.AnalogueSignals.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 2, FItems.AnalogueSignals.ToString(), ElementFamilies.FunctionItem__Signals_Analogue_Input, SignalDirections.Input, 1, SignalModalities.In_Real_Analogue));
			_function.FunctionItems.Add(FItems.ResetSignals.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 3, FItems.ResetSignals.ToString(), ElementFamilies.FunctionItem__Signals_Digital_Reset_Command, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			_function.FunctionItems.Add(FItems.DisableSignals.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 4, FItems.DisableSignals.ToString(), ElementFamilies.FunctionItem__Signals_Digital_Input__Disable, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			_function.FunctionItems.Add(FItems.SetFunctionSignals.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 5, FItems.SetFunctionSignals.ToString(), ElementFamilies.FunctionItem__SetFunctionSignals, SignalDirections.Input, 50, SignalModalities.Status_Fx));
		}

		/// <summary>
		/// The as cast yields null when the entry under this key is not a FunctionItemSignal; the
		/// other item accessors behave the same way.
		/// </summary>
		public FunctionItemSignal OutputSignals { get => _function.FunctionItems[FItems.OutputSignals.ToString()] as FunctionItemSignal; }
		public FunctionPidOptions PidOptions { get => _function.FunctionItems[FItems.PidOptions.ToString()] as FunctionPidOptions; }
		public IAdditionalState AnaloguePidValue { get => _function.AdditionalStates["pid"]; }
		public IAdditionalState AnaloguePidInputValue { get => _function.AdditionalStates["pid_input"]; }

		public FunctionItemSignal AnalogueSignals { get => _function.FunctionItems[FItems.AnalogueSignals.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal ResetSignals { get => _function.FunctionItems[FItems.ResetSignals.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal DisableSignals { get => _function.FunctionItems[FItems.DisableSignals.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal SetFunctionSignals { get => _function.FunctionItems[FItems.SetFunctionSignals.ToString()] as FunctionItemSignal; }

		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }

		/// <summary>
		/// The status signal carries the measured input, so it takes the input's unit.
		/// </summary>
		public void UpdateInputValuePidMeasureUnit(MeasureUnits newMeasureUnit)
		{
			// When the status signal is not a concrete Signal, the pattern match fails and the
			// unit is left unchanged.
			if (SignalStatus is Signal signalStatus)
				signalStatus.MeasureUnit = newMeasureUnit;
		}

		public void UpdateAdditionalStateValuePidMeasureUnit(MeasureUnits newMeasureUnit) => AnaloguePidValue.MeasureUnit = newMeasureUnit;

		public void UpdateAdditionalStateInputValuePidMeasureUnit(MeasureUnits newMeasureUnit) => AnaloguePidInputValue.MeasureUnit = newMeasureUnit;

		/// <summary>
		/// The default output follows the unit and limits the output range (MinOut) was given.
		/// </summary>
		public void UpdateValuePidMeasureUnit()
		{
			// Reads the unit from MinOut, so MinOut's unit has to be set before this call for
			// DefaultOut to follow it.
			Helpers.MeasureUnitConversionHelper.ChangeOptionLimitMeasureUnit(PidOptions.DefaultOut, PidOptions.MinOut.MeasureUnit);
		}
	}
}
