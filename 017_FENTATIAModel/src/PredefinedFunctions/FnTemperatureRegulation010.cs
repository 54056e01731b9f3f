/*
 * Builds the temperature regulation function model: one status signal, thirteen items keyed by
 * FItems names, and six additional states for temperatures, the active temperature set and heating
 * and cooling status. Items are added in index order 0 to 12, matching the enum, with the six
 * states added between index 5 and index 6. Each property looks its part up again by the same key.
 * Keys and indices therefore have to stay in step with the enum whenever items are added or moved.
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
	public class FnTemperatureRegulation010 : FnBase
	{
		/// <summary>
		/// The names serve as keys, and their order gives the indices 0 to 12 written out in
		/// OnSetupFunction.
		/// </summary>
		public enum FItems
		{
			TemperatureSignals,
			HeatingOutputs,
			CoolingOutputs,
			OutdoorTemperatureSensor,
			HeatingOptions,
			CoolingOptions,
			TemperatureOptions,
			HeatingInfo,
			HeatingOffSignals,
			HeatingNightSetbackSignals,
			CoolingInfo,
			CoolingOffSignals,
			CoolingNightSetbackSignals
		}

		private Core.Function _function;

		/// <summary>
		/// Only a Core.Function is kept; any other IFunction leaves _function null.
		/// </summary>
		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		public FnTemperatureRegulation010(IFunction fun = null) : base(fun) { }

		protected override void OnSetupFunction()
		{
			_function = new Core.Function("FN__TemperatureRegulation010", ElementFamilies.Function__TemperatureRegulation, new FnTemperatureRegulation010SignalStateLabelGenerator());

			// State list index 0 is the signal SignalStatus returns.
			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_TemperatureRegulation, 0));

			// Accepts up to 2 analogue temperature inputs, while the outdoor sensor below accepts
			// at most 1.
			_function.FunctionItems.Add(FItems.TemperatureSignals.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 0, FItems.TemperatureSignals.ToString(), ElementFamilies.FunctionItem__Signals_Analogue_TemperatureSignals, SignalDirections.Input, 2, SignalModalities.In_Real_Analogue_Temp));
			// Heating and cooling each drive up to 50 digital outputs.
			_function.FunctionItems.Add(FItems.HeatingOutputs.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 1, FItems.HeatingOutputs.ToString(), ElementFamilies.FunctionItem__Signals_HeatingOutputs, SignalDirections.Output, 50, SignalModalities.Out_Real_Digital));
			_function.FunctionItems.Add(FItems.CoolingOutputs.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 2, FItems.CoolingOutputs.ToString(), ElementFamilies.FunctionItem__Signals_CoolingOutputs, SignalDirections.Output, 50, SignalModalities.Out_Real_Digital));
			_function.FunctionItems.Add(FItems.OutdoorTemperatureSensor.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 3, FItems.OutdoorTemperatureSensor.ToString(), ElementFamilies.FunctionItem__OutdoorTemperatureSensor, SignalDirections.Input, 1, SignalModalities.In_Real_Analogue_Temp));
			// The heating and cooling options use their own item types instead of the signal
			// builder and are read back as those types.
			_function.FunctionItems.Add(FItems.HeatingOptions.ToString(), new FunctionItemTemperatureRegulationHeatingOption(_function, 4, FItems.HeatingOptions.ToString()));
			_function.FunctionItems.Add(FItems.CoolingOptions.ToString(), new FunctionItemTemperatureRegulationCoolingOption(_function, 5, FItems.CoolingOptions.ToString()));
			// Room, floor and external temperatures use a double slider in Celsius with an int
			// data type, and their keys are the ones the AddState properties read.
			_function.AdditionalStates.Add("room_temp", new FunctionAdditionalState(_function, "room_temp", ParameterEditorTypes.SliderDouble, MeasureUnits.CelsiusDegrees, ParameterDataType.@int, ModelLabels.RoomTemperature.Localize()));
			_function.AdditionalStates.Add("floor_temp", new FunctionAdditionalState(_function, "floor_temp", ParameterEditorTypes.SliderDouble, MeasureUnits.CelsiusDegrees, ParameterDataType.@int, ModelLabels.FloorTemperature.Localize()));
			_function.AdditionalStates.Add("external_temp", new FunctionAdditionalState(_function, "external_temp", ParameterEditorTypes.SliderDouble, MeasureUnits.CelsiusDegrees, ParameterDataType.@int, ModelLabels.ExternalRange.Localize()));
			// The next three are text box values of type unsignedShort with no unit.
			_function.AdditionalStates.Add("active_temperature_set", new FunctionAdditionalState(_function, "active_temperature_set", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.ActiveTemperatureSet.Localize()));
			_function.AdditionalStates.Add("heating_status", new FunctionAdditionalState(_function, "heating_status", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.HeatingSetpointValue.Localize()));
			_function.AdditionalStates.Add("cooling_status", new FunctionAdditionalState(_function, "cooling_status", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.CoolingSetpointValue.Localize()));
			// Family is set after construction, and index 6 keeps this item in step with the enum
			// even though it is added after the states.
			_function.FunctionItems.Add(FItems.TemperatureOptions.ToString(), new FunctionItemTemperatureRegulationSensorOption(_function, 6, FItems.TemperatureOptions.ToString()) { Family = ElementFamilies.FunctionItem__TemperatureOptions });
			// The items its wizard links on the heating and cooling tabs: the signals that switch each off and those
			// that set it back for the night.
			_function.FunctionItems.Add(FItems.HeatingInfo.ToString(), new FunctionItemInfo(_function, 7, FItems.HeatingInfo.ToString(), null) { Family = ElementFamilies.FunctionItem__HeatingInfo });
			// The heating off and night setback lists each take up to 50 digital inputs, as do the
			// cooling pair below.
			_function.FunctionItems.Add(FItems.HeatingOffSignals.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 8, FItems.HeatingOffSignals.ToString(), ElementFamilies.FunctionItem__HeatingOffSignals, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			_function.FunctionItems.Add(FItems.HeatingNightSetbackSignals.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 9, FItems.HeatingNightSetbackSignals.ToString(), ElementFamilies.FunctionItem__HeatingNightSetbackSignals, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			// Like HeatingInfo, this info item takes null as its last constructor argument and
			// gets its family set afterwards.
			_function.FunctionItems.Add(FItems.CoolingInfo.ToString(), new FunctionItemInfo(_function, 10, FItems.CoolingInfo.ToString(), null) { Family = ElementFamilies.FunctionItem__CoolingInfo });
			_function.FunctionItems.Add(FItems.CoolingOffSignals.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 11, FItems.CoolingOffSignals.ToString(), ElementFamilies.FunctionItem__CoolingOffSignals, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			_function.FunctionItems.Add(FItems.CoolingNightSetbackSignals.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 12, FItems.CoolingNightSetbackSignals.ToString(), ElementFamilies.FunctionItem__CoolingNightSetbackSignals, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
		}

		/// <summary>
		/// Every getter indexes FunctionItems by the enum name on each read, and a stored item of
		/// another type reads as null.
		/// </summary>
		public FunctionItemSignal TemperatureSignals { get => _function.FunctionItems[FItems.TemperatureSignals.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal HeatingOutputs { get => _function.FunctionItems[FItems.HeatingOutputs.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal CoolingOutputs { get => _function.FunctionItems[FItems.CoolingOutputs.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal OutdoorTemperatureSensor { get => _function.FunctionItems[FItems.OutdoorTemperatureSensor.ToString()] as FunctionItemSignal; }
		public FunctionItemTemperatureRegulationHeatingOption HeatingOptions { get => _function.FunctionItems[FItems.HeatingOptions.ToString()] as FunctionItemTemperatureRegulationHeatingOption; }
		public FunctionItemTemperatureRegulationCoolingOption CoolingOptions { get => _function.FunctionItems[FItems.CoolingOptions.ToString()] as FunctionItemTemperatureRegulationCoolingOption; }
		/// <summary>
		/// Keyed by the same strings added in OnSetupFunction, so a key spelled differently in
		/// either place would not match.
		/// </summary>
		public IAdditionalState AddStateRoomTemperature { get => _function.AdditionalStates["room_temp"]; }
		public IAdditionalState AddStateFloorTemperature { get => _function.AdditionalStates["floor_temp"]; }
		public IAdditionalState AddStateExternalTemperature { get => _function.AdditionalStates["external_temp"]; }
		public IAdditionalState AddStateActiveTemperatureSet { get => _function.AdditionalStates["active_temperature_set"]; }
		public IAdditionalState AddStateHeatingStatus { get => _function.AdditionalStates["heating_status"]; }
		public IAdditionalState AddStateCoolingStatus { get => _function.AdditionalStates["cooling_status"]; }

		/// <summary>
		/// Read back as the sensor option class the item was built with.
		/// </summary>
		public FunctionItemTemperatureRegulationSensorOption TemperatureOptions { get => _function.FunctionItems[FItems.TemperatureOptions.ToString()] as FunctionItemTemperatureRegulationSensorOption; }

		/// <summary>
		/// Info items read back as FunctionItemInfo, and the signal lists as FunctionItemSignal.
		/// </summary>
		public FunctionItemInfo HeatingInfo { get => _function.FunctionItems[FItems.HeatingInfo.ToString()] as FunctionItemInfo; }
		public FunctionItemSignal HeatingOffSignals { get => _function.FunctionItems[FItems.HeatingOffSignals.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal HeatingNightSetbackSignals { get => _function.FunctionItems[FItems.HeatingNightSetbackSignals.ToString()] as FunctionItemSignal; }
		public FunctionItemInfo CoolingInfo { get => _function.FunctionItems[FItems.CoolingInfo.ToString()] as FunctionItemInfo; }
		public FunctionItemSignal CoolingOffSignals { get => _function.FunctionItems[FItems.CoolingOffSignals.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal CoolingNightSetbackSignals { get => _function.FunctionItems[FItems.CoolingNightSetbackSignals.ToString()] as FunctionItemSignal; }

		/// <summary>
		/// Returns the status signal added in OnSetupFunction, the first in the State list.
		/// </summary>
		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }
	}
}
