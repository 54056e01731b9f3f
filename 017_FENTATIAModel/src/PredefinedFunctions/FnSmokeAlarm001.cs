/*
 * Builds the smoke alarm function model: one digital status signal, three additional states and
 * six function items, each item keyed by its FItems name. OnSetupFunction creates the
 * Core.Function and fills it. Every public property then looks its part up again by the same key,
 * so a key changed in one place and not the other breaks that property. The two override items are
 * given the stop automation item as their master, so that item has to exist before they are built.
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
	public class FnSmokeAlarm001 : FnBase
	{
		/// <summary>
		/// Each name's ToString is the item's key in FunctionItems, and the declaration order
		/// matches the indices 0 to 5 passed in OnSetupFunction.
		/// </summary>
		public enum FItems
		{
			StopAutomation,
			AlarmSignal,
			Feedbacks_Feedback,
			Feedbacks_AlarmStatus,
			OverrideOn,
			OverrideOff
		}

		private Core.Function _function;

		/// <summary>
		/// The setter keeps the value only when it is a Core.Function; the as cast leaves _function
		/// null for any other IFunction.
		/// </summary>
		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		public FnSmokeAlarm001(IFunction fun = null) : base(fun) { }

		protected override void OnSetupFunction()
		{
			_function = new Core.Function("FN__SmokeAlarm001", ElementFamilies.Function__SmokeAlarm, new FnSmokeAlarm001SignalStateLabelGenerator());

			// This is index 0 of the State list, the signal SignalStatus returns.
			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_Alarm_Smoke, 0));

			// These three keys are the ones the AddState properties read back, and each label is
			// localized once, when the state is built.
			_function.AdditionalStates.Add("diagnostic_flags", new FunctionAdditionalState(_function, "diagnostic_flags", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.DiagnosticFlag.Localize()));
			_function.AdditionalStates.Add("automation_enable_timer", new FunctionAdditionalState(_function, "automation_enable_timer", ParameterEditorTypes.Time, MeasureUnits.Seconds, ParameterDataType.unsignedInt, ModelLabels.AutogalroTianableTimer.Localize()));
			_function.AdditionalStates.Add("smoke_water_alarm_state", new FunctionAdditionalState(_function, "smoke_water_alarm_state", ParameterEditorTypes.TextBox, MeasureUnits.Number, ParameterDataType.unsignedShort, ModelLabels.AlarmState.Localize()));
			// Kept in a local because both override items below need this same instance as their
			// master.
			var fiStopAutomation = FnBase.GetFunctionItemBase_DisableAutomatism(_function, 0, FItems.StopAutomation.ToString(), 16, 0, 0, "automation_enable_delay");
			_function.FunctionItems.Add(FItems.StopAutomation.ToString(), fiStopAutomation);
			// The items its wizard links, as the water alarm has them: the alarm inputs, the feedback and
			// alarm status outputs, and the forced alarm on and off that hang on the stop automation.
			_function.FunctionItems.Add(FItems.AlarmSignal.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 1, FItems.AlarmSignal.ToString(), ElementFamilies.FunctionItem__Signals_Arming, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			// The feedback and alarm status outputs each accept up to 10 digital outputs, against
			// the 50 inputs allowed for the alarm signal.
			_function.FunctionItems.Add(FItems.Feedbacks_Feedback.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 2, FItems.Feedbacks_Feedback.ToString(), ElementFamilies.FunctionItem__Signals__Feedbacks, SignalDirections.Output, 10, SignalModalities.Out_Real_Digital));
			_function.FunctionItems.Add(FItems.Feedbacks_AlarmStatus.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 3, FItems.Feedbacks_AlarmStatus.ToString(), ElementFamilies.FunctionItem__Signals__Feedbacks, SignalDirections.Output, 10, SignalModalities.Out_Real_Digital));
			// Both overrides receive fiStopAutomation, so they are tied to the stop automation
			// item rather than standing alone.
			_function.FunctionItems.Add(FItems.OverrideOn.ToString(), FnBase.GetFunctionItemBase_OverrideHigh(_function, 4, FItems.OverrideOn.ToString(), fiStopAutomation));
			_function.FunctionItems.Add(FItems.OverrideOff.ToString(), FnBase.GetFunctionItemBase_OverrideLow(_function, 5, FItems.OverrideOff.ToString(), fiStopAutomation));
		}

		/// <summary>
		/// Each getter indexes AdditionalStates on every read with the key used in OnSetupFunction,
		/// and nothing is cached.
		/// </summary>
		public IAdditionalState AddStateDiagnosticFalgs { get => _function.AdditionalStates["diagnostic_flags"]; }
		public IAdditionalState AddStateAutogalroTianableTimer { get => _function.AdditionalStates["automation_enable_timer"]; }
		public IAdditionalState AddStateSmokeAlarmState { get => _function.AdditionalStates["smoke_water_alarm_state"]; }
		/// <summary>
		/// The as cast yields null when the stored item is not a FunctionItemSignal.
		/// </summary>
		public FunctionItemSignal AlarmSignal { get => _function.FunctionItems[FItems.AlarmSignal.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal FeedbacksFeedback { get => _function.FunctionItems[FItems.Feedbacks_Feedback.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal FeedbacksAlarmStatus { get => _function.FunctionItems[FItems.Feedbacks_AlarmStatus.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal OverrideOn { get => _function.FunctionItems[FItems.OverrideOn.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal OverrideOff { get => _function.FunctionItems[FItems.OverrideOff.ToString()] as FunctionItemSignal; }
		/// <summary>
		/// This item is read back as FunctionItemSignalWithTwoIntRange, and a stored item of
		/// another type reads as null.
		/// </summary>
		public FunctionItemSignalWithTwoIntRange StopAutomation { get => _function.FunctionItems[FItems.StopAutomation.ToString()] as FunctionItemSignalWithTwoIntRange; }

		/// <summary>
		/// Returns the first State signal, the one OnSetupFunction adds.
		/// </summary>
		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }
	}
}
