/*
 * Builds the model of a roller blind function in the Function__RollerblindNoTilt family. It has
 * one state signal, seventeen function items and a set of additional states. Compared with
 * FnRollerblind001, it drops the tilt state and the two tilt command items. In their positions it
 * takes SignalOnUp and SignalOnDown, which accept function status signals, and it adds a rain
 * sensor item. Accessors read everything back by the keys used in OnSetupFunction, so they depend
 * on setup having run and on the Add order kept below.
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
	public class FnRollerblind002 : FnBase
	{
		/// <summary>
		/// The integer passed for each item at setup equals the member's position here. RainSignal
		/// sits at 14, which moves OverrideOn and OverrideOff to 15 and 16. ToString() of each
		/// member is the collection key, so renaming a member changes where its item is stored and
		/// found.
		/// </summary>
		public enum FItems
		{
			ControlledOutput,
			LuxSignal,
			Scheduler,
			StopAutomation,
			WindSpeed,
			LuxOptions,
			UpSignal,
			DownSignal,
			SignalOnUp,
			SignalOnDown,
			Feedbacks,
			SignalsControl,
			FunctionStateSetNumber,
			Emergency,
			RainSignal,
			OverrideOn,
			OverrideOff
		}

		/// <summary>
		/// Read by every accessor and by SignalStatus, so it must be assigned by OnSetupFunction or
		/// through RawFunction before any of them runs.
		/// </summary>
		private Core.Function _function;

		/// <summary>
		/// The as cast leaves _function null when the assigned IFunction is not a Core.Function.
		/// </summary>
		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		public FnRollerblind002(IFunction fun = null) : base(fun) { }

		protected override void OnSetupFunction()
		{
			// Fixed function name FN__Rollerblind002, with its own label generator type for state
			// labels.
			_function = new Core.Function("FN__Rollerblind002", ElementFamilies.Function__RollerblindNoTilt, new FnRollerblind002SignalStateLabelGenerator());

			// The single state signal, read back by SignalStatus at index 0. It uses the
			// Rollerblind_NoTilt modality.
			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_Rollerblind_NoTilt, 0));

			// The nested initializer configures the existing SignalsToFilter in place. It allows 0
			// to 50 output signals, owned by this function's UId.
			var fiControlledOutput = new FunctionItemSignalRollerblindControlledOutput(_function, 0, FItems.ControlledOutput.ToString()) { Family = ElementFamilies.FunctionItem__Signals__RollerBlind__Output, SignalsToFilter = { MinNumOfSignals = 0, MaxNumOfSignals = 50, Direction = SignalDirections.Output, FunctionId = _function.UId } };
			// The motor root modality is added through the local, before the item becomes
			// reachable through ControlledOutput.
			fiControlledOutput.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital_Motor);
			_function.FunctionItems.Add(FItems.ControlledOutput.ToString(), fiControlledOutput);
			// The lux input passes 1 where the command and status inputs below pass 50.
			_function.FunctionItems.Add(FItems.LuxSignal.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 1, FItems.LuxSignal.ToString(), ElementFamilies.FunctionItem__Rollerblind__Signals_Lux, SignalDirections.Input, 1, SignalModalities.In_Real_Analogue_Lux));
			_function.FunctionItems.Add(FItems.Scheduler.ToString(), FnBase.GetFunctionItemBase_Scheduler(_function, 2, FItems.Scheduler.ToString(), false));
			// Must precede the override items at the end, which fetch this item by key and hand it
			// to their factories.
			_function.FunctionItems.Add(FItems.StopAutomation.ToString(), FnBase.GetFunctionItemBase_DisableAutomatism(_function, 3, FItems.StopAutomation.ToString(), 16, 0, 0, "automation_enable_delay"));
			// State keys are string literals that the AddState accessors repeat, so a key change
			// has to be mirrored there.
			_function.AdditionalStates.Add("diagnostic_flags", new FunctionAdditionalState(_function, "diagnostic_flags", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.DiagnosticFlag.Localize()));
			_function.AdditionalStates.Add("automation_enable_timer", new FunctionAdditionalState(_function, "automation_enable_timer", ParameterEditorTypes.Time, MeasureUnits.Seconds, ParameterDataType.unsignedInt, ModelLabels.AutogalroTianableTimer.Localize()));
			_function.AdditionalStates.Add("lux_value", new FunctionAdditionalState(_function, "lux_value", ParameterEditorTypes.SliderInt, MeasureUnits.Lux, ParameterDataType.unsignedInt, ModelLabels.LuxValue.Localize()));
			_function.AdditionalStates.Add("lux_interval_system_name", new FunctionAdditionalState(_function, "lux_interval_system_name", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.LuxIntervalSystemName.Localize()));
			_function.AdditionalStates.Add("wind_value", new FunctionAdditionalState(_function, "wind_value", ParameterEditorTypes.SliderDouble, MeasureUnits.m3_ms, ParameterDataType.unsignedShort, ModelLabels.WindValue.Localize()));
			_function.AdditionalStates.Add("wind_interval_system_name", new FunctionAdditionalState(_function, "wind_interval_system_name", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.WindIntervalSystemName.Localize()));
			_function.AdditionalStates.Add("movement", new FunctionAdditionalState(_function, "movement", ParameterEditorTypes.SliderInt, MeasureUnits.Number, ParameterDataType.unsignedShort, ModelLabels.MovementPosition.Localize()));
			// No tilt state is added after movement_value, and no tilt accessor exists, unlike
			// FnRollerblind001.
			_function.AdditionalStates.Add("movement_value", new FunctionAdditionalState(_function, "movement_value", ParameterEditorTypes.SliderInt, MeasureUnits.Percentage, ParameterDataType.unsignedShort, ModelLabels.MovementValue.Localize()));
			_function.AdditionalStates.Add("on_up", new FunctionAdditionalState(_function, "on_up", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.OnUp.Localize()));
			_function.AdditionalStates.Add("on_down", new FunctionAdditionalState(_function, "on_down", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.OnDown.Localize()));
			// Only direction and owner are set on this filter. The wind root modality follows on
			// the next line.
			_function.FunctionItems.Add(FItems.WindSpeed.ToString(), new FunctionItemSignalRollerblindWindSpeed(_function, 4, FItems.WindSpeed.ToString()) { Family = ElementFamilies.FunctionItem__Signals__RollerBlind__WindSpeed, SignalsToFilter = { Direction = SignalDirections.Input, FunctionId = _function.UId } });
			// Goes through the WindSpeed accessor, which finds the item only because it was added
			// just above.
			WindSpeed.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Analogue_Wind);
			// LuxOptions carries a family but no signal filter.
			_function.FunctionItems.Add(FItems.LuxOptions.ToString(), new FunctionItemRollerblindLuxmeterOptions(_function, 5, FItems.LuxOptions.ToString()) { Family = ElementFamilies.FunctionItem__Signals__RollerBlind__LuxThreshols });
			// The items its wizard links: the up/down (open/close, tilt) commands, feedback, the control signals,
			// function inputs, emergency and rain signals, and the forced positions that hang on the stop automation.
			_function.FunctionItems.Add(FItems.UpSignal.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 6, FItems.UpSignal.ToString(), ElementFamilies.FunctionItem__Signals__RollerBlind__UpSignal, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			_function.FunctionItems.Add(FItems.DownSignal.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 7, FItems.DownSignal.ToString(), ElementFamilies.FunctionItem__Signals__RollerBlind__DownSignal, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			// SignalOnUp and SignalOnDown accept Status_Fx signals, meaning other functions'
			// states, rather than real digital inputs. They use positions 8 and 9, which
			// FnRollerblind001 gives to its tilt commands.
			_function.FunctionItems.Add(FItems.SignalOnUp.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 8, FItems.SignalOnUp.ToString(), ElementFamilies.FunctionItem__Rollerblind__Signals_OnUp, SignalDirections.Input, 50, SignalModalities.Status_Fx));
			_function.FunctionItems.Add(FItems.SignalOnDown.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 9, FItems.SignalOnDown.ToString(), ElementFamilies.FunctionItem__Rollerblind__Signals_OnDown, SignalDirections.Input, 50, SignalModalities.Status_Fx));
			_function.FunctionItems.Add(FItems.Feedbacks.ToString(), FnBase.GetFunctionItemBase_Feedback(_function, 10, FItems.Feedbacks.ToString()));
			_function.FunctionItems.Add(FItems.SignalsControl.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 11, FItems.SignalsControl.ToString(), ElementFamilies.FunctionItem__Signals__RollerBlind__SignalsControl, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			// Built by the same factory that FnRollerblind001 uses for
			// FunctionSetPercentageTiltEventLink, but stored under the FunctionStateSetNumber key.
			_function.FunctionItems.Add(FItems.FunctionStateSetNumber.ToString(), FnBase.GetFunctionItemBase_FunctionStateSetNumber(_function, 12, FItems.FunctionStateSetNumber.ToString()));
			_function.FunctionItems.Add(FItems.Emergency.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 13, FItems.Emergency.ToString(), ElementFamilies.FunctionItem__Signals__RollerBlind__EmergencySignal, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			// The rain item is constructed by type, not through a factory. Its filter takes 0 to
			// 50 input signals owned by this function.
			var fiRain = new FunctionItemSignalRainSensor(_function, 14, FItems.RainSignal.ToString()) { Family = ElementFamilies.FunctionItem__Signals__RollerBlind__Rain, SignalsToFilter = { Direction = SignalDirections.Input, FunctionId = _function.UId, MinNumOfSignals = 0, MaxNumOfSignals = 50 } };
			// The digital root modality is added through the local before the Add, so the item is
			// complete when it is stored.
			fiRain.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
			_function.FunctionItems.Add(FItems.RainSignal.ToString(), fiRain);
			// Both overrides receive the StopAutomation item looked up by key, which is why it was
			// added earlier.
			_function.FunctionItems.Add(FItems.OverrideOn.ToString(), FnBase.GetFunctionItemBase_OverrideHigh(_function, 15, FItems.OverrideOn.ToString(), _function.FunctionItems[FItems.StopAutomation.ToString()]));
			_function.FunctionItems.Add(FItems.OverrideOff.ToString(), FnBase.GetFunctionItemBase_OverrideLow(_function, 16, FItems.OverrideOff.ToString(), _function.FunctionItems[FItems.StopAutomation.ToString()]));
		}

		/// <summary>
		/// Accessors look up by FItems name and cast with as, returning null when the stored type
		/// differs.
		/// </summary>
		public FunctionItemSignalRollerblindControlledOutput ControlledOutput { get => _function.FunctionItems[FItems.ControlledOutput.ToString()] as FunctionItemSignalRollerblindControlledOutput; }
		public FunctionItemSignal LuxSignal { get => _function.FunctionItems[FItems.LuxSignal.ToString()] as FunctionItemSignal; }
		public FunctionItemValuedCalendarV2 Scheduler { get => _function.FunctionItems[FItems.Scheduler.ToString()] as FunctionItemValuedCalendarV2; }
		public FunctionItemSignalWithTwoIntRange StopAutomation { get => _function.FunctionItems[FItems.StopAutomation.ToString()] as FunctionItemSignalWithTwoIntRange; }
		public IAdditionalState AddStateDiagnosticFalgs { get => _function.AdditionalStates["diagnostic_flags"]; }
		public IAdditionalState AddStateAutogalroTianableTimer { get => _function.AdditionalStates["automation_enable_timer"]; }
		public IAdditionalState AddStateLuxmeter { get => _function.AdditionalStates["lux_value"]; }
		public IAdditionalState AddStateLuxIntervalSystemName { get => _function.AdditionalStates["lux_interval_system_name"]; }
		public IAdditionalState AddStateWindmeter { get => _function.AdditionalStates["wind_value"]; }
		public IAdditionalState AddStateWindIntervalSystemName { get => _function.AdditionalStates["wind_interval_system_name"]; }
		public IAdditionalState AddStateMovement { get => _function.AdditionalStates["movement"]; }
		public IAdditionalState AddStateMovementValue { get => _function.AdditionalStates["movement_value"]; }
		public IAdditionalState AddOnUp { get => _function.AdditionalStates["on_up"]; }
		public IAdditionalState AddOnDown { get => _function.AdditionalStates["on_down"]; }

		public FunctionItemSignalRollerblindWindSpeed WindSpeed { get => _function.FunctionItems[FItems.WindSpeed.ToString()] as FunctionItemSignalRollerblindWindSpeed; }

		public FunctionItemRollerblindLuxmeterOptions LuxOptions { get => _function.FunctionItems[FItems.LuxOptions.ToString()] as FunctionItemRollerblindLuxmeterOptions; }

		public FunctionItemSignal UpSignal { get => _function.FunctionItems[FItems.UpSignal.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal DownSignal { get => _function.FunctionItems[FItems.DownSignal.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal SignalOnUp { get => _function.FunctionItems[FItems.SignalOnUp.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal SignalOnDown { get => _function.FunctionItems[FItems.SignalOnDown.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal Feedbacks { get => _function.FunctionItems[FItems.Feedbacks.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal SignalsControl { get => _function.FunctionItems[FItems.SignalsControl.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal FunctionStateSetNumber { get => _function.FunctionItems[FItems.FunctionStateSetNumber.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal Emergency { get => _function.FunctionItems[FItems.Emergency.ToString()] as FunctionItemSignal; }
		/// <summary>
		/// The only accessor typed as FunctionItemSignalRainSensor, matching the type constructed
		/// for the rain item.
		/// </summary>
		public FunctionItemSignalRainSensor RainSignal { get => _function.FunctionItems[FItems.RainSignal.ToString()] as FunctionItemSignalRainSensor; }
		public FunctionItemSignal OverrideOn { get => _function.FunctionItems[FItems.OverrideOn.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal OverrideOff { get => _function.FunctionItems[FItems.OverrideOff.ToString()] as FunctionItemSignal; }

		/// <summary>
		/// Returns the first state signal, the one added in OnSetupFunction.
		/// </summary>
		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }
	}
}
