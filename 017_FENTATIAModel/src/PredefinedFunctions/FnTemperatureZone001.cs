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
	public class FnTemperatureZone001 : FnBase
	{
		public enum FItems
		{
			Heat_TemperatureSystem,
			Heat_AnalogueOutput,
			Cool_TemperatureSystem,
			Cool_AnalogueOutput,
			Shared_TemperatureInputs,
			Shared_TemdisInterface,
			Shared_AuxiliaryTemperatureSignal,
			Shared_AuxiliaryTemperatureSignalTemdis,
			Shared_ExternalTemperature,
			Shared_ExternalTemperatureTemdis,
			Calendar_Heat,
			Calendar_Cool,
			StopAutomation,
			Shared_PreSetThresholds,
			Shared_SafeSettings
		}

		private Core.Function _function;

		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		public FnTemperatureZone001(IFunction fun = null) : base(fun) { }

		protected override void OnSetupFunction()
		{
			_function = new Core.Function("FN__TempZone001", ElementFamilies.Function__TemperatureZone, new FnTemperatureZone001SignalStateLabelGenerator());

			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Temp_Zone, 0));

			_function.FunctionItems.Add(FItems.Heat_TemperatureSystem.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 0, FItems.Heat_TemperatureSystem.ToString(), ElementFamilies.FunctionItem__Signals__TemperatureSystemHeat, SignalDirections.Input, 1, SignalModalities.Status_Fx_Predefined_Digital_Temp_Sys_Heating));
			_function.FunctionItems.Add(FItems.Heat_AnalogueOutput.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 1, FItems.Heat_AnalogueOutput.ToString(), ElementFamilies.FunctionItem__Signals_Analogue_Output_Heat, SignalDirections.Output, 50, SignalModalities.Out_Real_Analogue));
			_function.FunctionItems.Add(FItems.Cool_TemperatureSystem.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 2, FItems.Cool_TemperatureSystem.ToString(), ElementFamilies.FunctionItem__Signals__TemperatureSystemCool, SignalDirections.Input, 1, SignalModalities.Status_Fx_Predefined_Digital_Temp_Sys_Cooling));
			_function.FunctionItems.Add(FItems.Cool_AnalogueOutput.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 3, FItems.Cool_AnalogueOutput.ToString(), ElementFamilies.FunctionItem__Signals_Analogue_Output_Cool, SignalDirections.Output, 50, SignalModalities.Out_Real_Analogue));
			_function.FunctionItems.Add(FItems.Shared_TemperatureInputs.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 4, FItems.Shared_TemperatureInputs.ToString(), ElementFamilies.FunctionItem__Signals__TeperatureInputs, SignalDirections.Input, 50, SignalModalities.In_Real_Analogue_Temp));
			_function.FunctionItems.Add(FItems.Shared_TemdisInterface.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 5, FItems.Shared_TemdisInterface.ToString(), ElementFamilies.FunctionItem__Signals__TemdisInterface, SignalDirections.Input, 50, SignalModalities.In_Real_Digital_Temdis_Interface));
			_function.FunctionItems.Add(FItems.Shared_AuxiliaryTemperatureSignal.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 6, FItems.Shared_AuxiliaryTemperatureSignal.ToString(), ElementFamilies.FunctionItem__Shared_AuxiliaryTemperatureSignals, SignalDirections.Input, 1, SignalModalities.In_Real_Analogue_Temp));
			_function.FunctionItems.Add(FItems.Shared_AuxiliaryTemperatureSignalTemdis.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 7, FItems.Shared_AuxiliaryTemperatureSignalTemdis.ToString(), ElementFamilies.FunctionItem__Signals__Shared_AuxiliaryTemperatureSignals_Temdis, SignalDirections.Input, 1, SignalModalities.In_Real_Digital_Temdis_Interface));
			_function.FunctionItems.Add(FItems.Shared_ExternalTemperature.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 8, FItems.Shared_ExternalTemperature.ToString(), ElementFamilies.FunctionItem__Signals__Shared_ExternalTemperature, SignalDirections.Input, 1, SignalModalities.In_Real_Analogue_Temp));
			_function.FunctionItems.Add(FItems.Shared_ExternalTemperatureTemdis.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 9, FItems.Shared_ExternalTemperatureTemdis.ToString(), ElementFamilies.FunctionItem__Signals__Shared_ExternalTemperature_Temdis, SignalDirections.Input, 1, SignalModalities.In_Real_Digital_Temdis_Interface));
			_function.FunctionItems.Add(FItems.Calendar_Heat.ToString(), FnBase.GetFunctionItemBase_Scheduler(_function, 10, FItems.Calendar_Heat.ToString(), false));
			_function.FunctionItems.Add(FItems.Calendar_Cool.ToString(), FnBase.GetFunctionItemBase_Scheduler(_function, 11, FItems.Calendar_Cool.ToString(), false));
			_function.FunctionItems.Add(FItems.StopAutomation.ToString(), FnBase.GetFunctionItemBase_DisableAutomatism(_function, 12, FItems.StopAutomation.ToString(), 16, 0, 0, "automation_enable_delay"));
			_function.AdditionalStates.Add("diagnostic_flags", new FunctionAdditionalState(_function, "diagnostic_flags", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.DiagnosticFlag.Localize()));
			_function.AdditionalStates.Add("automation_enable_timer", new FunctionAdditionalState(_function, "automation_enable_timer", ParameterEditorTypes.Time, MeasureUnits.Seconds, ParameterDataType.unsignedInt, ModelLabels.AutogalroTianableTimer.Localize()));
			_function.AdditionalStates.Add("heat_threshold_active", new FunctionAdditionalState(_function, "heat_threshold_active", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.HeatingThresholdDegrees.Localize()));
			_function.AdditionalStates.Add("cool_threshold_active", new FunctionAdditionalState(_function, "cool_threshold_active", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.CoolingThresholdDegrees.Localize()));
			_function.AdditionalStates.Add("working_mode", new FunctionAdditionalState(_function, "working_mode", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.ResetMode.Localize()));
			_function.AdditionalStates.Add("room_temp", new FunctionAdditionalState(_function, "room_temp", ParameterEditorTypes.SliderDouble, MeasureUnits.CelsiusDegrees, ParameterDataType.@int, ModelLabels.RoomTemperature.Localize()));
			_function.AdditionalStates.Add("system_temp", new FunctionAdditionalState(_function, "system_temp", ParameterEditorTypes.SliderDouble, MeasureUnits.CelsiusDegrees, ParameterDataType.@int, ModelLabels.SystemTemperatureFunctionAlwaysActive.Localize()));
			_function.AdditionalStates.Add("external_temp", new FunctionAdditionalState(_function, "external_temp", ParameterEditorTypes.SliderDouble, MeasureUnits.CelsiusDegrees, ParameterDataType.@int, ModelLabels.ExternalRange.Localize()));
			_function.AdditionalStates.Add("heat_out_value", new FunctionAdditionalState(_function, "heat_out_value", ParameterEditorTypes.SliderInt, MeasureUnits.Percentage, ParameterDataType.unsignedShort, ModelLabels.HeatOutValue.Localize()));
			_function.AdditionalStates.Add("cool_out_value", new FunctionAdditionalState(_function, "cool_out_value", ParameterEditorTypes.SliderInt, MeasureUnits.Percentage, ParameterDataType.unsignedShort, ModelLabels.CoolOutValue.Localize()));
			_function.AdditionalStates.Add("setpoint_heat", new FunctionAdditionalState(_function, "setpoint_heat", ParameterEditorTypes.SliderDouble, MeasureUnits.CelsiusDegrees, ParameterDataType.@int, ModelLabels.SetpointValueHeating.Localize()));
			_function.AdditionalStates.Add("setpoint_cool", new FunctionAdditionalState(_function, "setpoint_cool", ParameterEditorTypes.SliderDouble, MeasureUnits.CelsiusDegrees, ParameterDataType.@int, ModelLabels.SetpointValueCooling.Localize()));
			_function.FunctionItems.Add(FItems.Shared_PreSetThresholds.ToString(), new FunctionItemTemperaturePresetThresholds(_function, 13, FItems.Shared_PreSetThresholds.ToString()) { Family = ElementFamilies.FunctionItem__PresetThresholds });
			_function.FunctionItems.Add(FItems.Shared_SafeSettings.ToString(), new FunctionItemTemperatureSafeFunction(_function, 14, FItems.Shared_SafeSettings.ToString()) { Family = ElementFamilies.FunctionItem__SafeFunction });
		}

		public FunctionItemSignal HeatTemperatureSystem { get => _function.FunctionItems[FItems.Heat_TemperatureSystem.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal HeatAnalogueOutput { get => _function.FunctionItems[FItems.Heat_AnalogueOutput.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal CoolTemperatureSystem { get => _function.FunctionItems[FItems.Cool_TemperatureSystem.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal CoolAnalogueOutput { get => _function.FunctionItems[FItems.Cool_AnalogueOutput.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal SharedTemperatureInputs { get => _function.FunctionItems[FItems.Shared_TemperatureInputs.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal SharedTemdisInterface { get => _function.FunctionItems[FItems.Shared_TemdisInterface.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal SharedAuxiliaryTemperatureSignal { get => _function.FunctionItems[FItems.Shared_AuxiliaryTemperatureSignal.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal SharedAuxiliaryTemperatureSignalTemdis { get => _function.FunctionItems[FItems.Shared_AuxiliaryTemperatureSignalTemdis.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal SharedExternalTemperature { get => _function.FunctionItems[FItems.Shared_ExternalTemperature.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal SharedExternalTemperatureTemdis { get => _function.FunctionItems[FItems.Shared_ExternalTemperatureTemdis.ToString()] as FunctionItemSignal; }
		public FunctionItemValuedCalendarV2 CalendarHeat { get => _function.FunctionItems[FItems.Calendar_Heat.ToString()] as FunctionItemValuedCalendarV2; }
		public FunctionItemValuedCalendarV2 CalendarCool { get => _function.FunctionItems[FItems.Calendar_Cool.ToString()] as FunctionItemValuedCalendarV2; }
		public FunctionItemSignalWithTwoIntRange StopAutomation { get => _function.FunctionItems[FItems.StopAutomation.ToString()] as FunctionItemSignalWithTwoIntRange; }
		public IAdditionalState AddStateDiagnosticFalgs { get => _function.AdditionalStates["diagnostic_flags"]; }
		public IAdditionalState AddStateGroupAutogalroTianableTimer { get => _function.AdditionalStates["automation_enable_timer"]; }
		public IAdditionalState AddStateHeatThresholdActive { get => _function.AdditionalStates["heat_threshold_active"]; }
		public IAdditionalState AddStateCoolThresholdActive { get => _function.AdditionalStates["cool_threshold_active"]; }
		public IAdditionalState AddStateWorkingMode { get => _function.AdditionalStates["working_mode"]; }
		public IAdditionalState AddStateRoomTemperature { get => _function.AdditionalStates["room_temp"]; }
		public IAdditionalState AddStateSystemTemperature { get => _function.AdditionalStates["system_temp"]; }
		public IAdditionalState AddStateExternalTemperature { get => _function.AdditionalStates["external_temp"]; }
		public IAdditionalState AddStateHeatOutValue { get => _function.AdditionalStates["heat_out_value"]; }
		public IAdditionalState AddStateCoolOutValue { get => _function.AdditionalStates["cool_out_value"]; }
		public IAdditionalState AddStateSetpointValueHeating { get => _function.AdditionalStates["setpoint_heat"]; }
		public IAdditionalState AddStateSetpointValueCooling { get => _function.AdditionalStates["setpoint_cool"]; }

		public FunctionItemTemperaturePresetThresholds SharedPreSetThresholds { get => _function.FunctionItems[FItems.Shared_PreSetThresholds.ToString()] as FunctionItemTemperaturePresetThresholds; }
		public FunctionItemTemperatureSafeFunction SharedSafeSettings { get => _function.FunctionItems[FItems.Shared_SafeSettings.ToString()] as FunctionItemTemperatureSafeFunction; }

		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }
	}
}
