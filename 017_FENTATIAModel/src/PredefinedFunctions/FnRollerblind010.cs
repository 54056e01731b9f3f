/*
 * Builds the model of a compatibility roller blind function with one state signal, nine function
 * items and two additional states. Instead of a single motor output item, it drives separate up
 * and down digital outputs, and their settings live in one options item. It has no scheduler,
 * automation stop or overrides, so the only read-back during setup is the WindSpeed accessor call.
 * Accessors find items by the FItems member name and states by literal key.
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
	public class FnRollerblind010 : FnBase
	{
		/// <summary>
		/// The integer passed for each item at setup equals the member's position here, from
		/// LuxSignal 0 to RealTimeSignal 8. ToString() of each member is the item's key.
		/// </summary>
		public enum FItems
		{
			LuxSignal,
			WindSpeed,
			LuxOptions,
			UpSignal,
			DownSignal,
			ControlledOutputUp,
			ControlledOutputDown,
			ControlledOutputOptions,
			RealTimeSignal
		}

		/// <summary>
		/// Must be set by OnSetupFunction or through RawFunction before any accessor is read. The
		/// RawFunction setter's as cast stores null for a non-Core.Function.
		/// </summary>
		private Core.Function _function;

		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		public FnRollerblind010(IFunction fun = null) : base(fun) { }

		protected override void OnSetupFunction()
		{
			// Reuses the FnRollerblind002SignalStateLabelGenerator type, under the name
			// FN__Rollerblind010 in the Function__CompatibilityRollerblind family.
			_function = new Core.Function("FN__Rollerblind010", ElementFamilies.Function__CompatibilityRollerblind, new FnRollerblind002SignalStateLabelGenerator());

			// The single state signal, which SignalStatus reads at index 0.
			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_Compatibility_Rollerblind, 0));

			// The lux input comes first at position 0 and passes 1 where the command inputs pass
			// 50.
			_function.FunctionItems.Add(FItems.LuxSignal.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 0, FItems.LuxSignal.ToString(), ElementFamilies.FunctionItem__Rollerblind__Signals_Lux, SignalDirections.Input, 1, SignalModalities.In_Real_Analogue_Lux));
			// Only lux_value and wind_value are added. Their accessors repeat these literal keys,
			// so a change has to be mirrored in both places.
			_function.AdditionalStates.Add("lux_value", new FunctionAdditionalState(_function, "lux_value", ParameterEditorTypes.SliderInt, MeasureUnits.Lux, ParameterDataType.unsignedInt, ModelLabels.LuxValue.Localize()));
			_function.AdditionalStates.Add("wind_value", new FunctionAdditionalState(_function, "wind_value", ParameterEditorTypes.SliderDouble, MeasureUnits.m3_ms, ParameterDataType.unsignedShort, ModelLabels.WindValue.Localize()));
			// Uses the compatibility wind item type, which the WindSpeed accessor casts to. A
			// different type stored here would make that accessor return null.
			_function.FunctionItems.Add(FItems.WindSpeed.ToString(), new FunctionItemSignalCompatibilityRollerblindWindSpeed(_function, 1, FItems.WindSpeed.ToString()) { Family = ElementFamilies.FunctionItem__Signals__RollerBlind__WindSpeed, SignalsToFilter = { Direction = SignalDirections.Input, FunctionId = _function.UId } });
			// Works only after the Add above, because WindSpeed reads the item back from the
			// collection.
			WindSpeed.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Analogue_Wind);
			_function.FunctionItems.Add(FItems.LuxOptions.ToString(), new FunctionItemRollerblindCompatibilityLuxOptions(_function, 2, FItems.LuxOptions.ToString()) { Family = ElementFamilies.FunctionItem__Signals__RollerBlind__LuxThreshols });
			// The items its wizard links: the up/down (open/close) commands, the up and down motor outputs and their
			// timing, and the real-time signal.
			_function.FunctionItems.Add(FItems.UpSignal.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 3, FItems.UpSignal.ToString(), ElementFamilies.FunctionItem__Signals__RollerBlind__UpSignal, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			_function.FunctionItems.Add(FItems.DownSignal.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 4, FItems.DownSignal.ToString(), ElementFamilies.FunctionItem__Signals__RollerBlind__DownSignal, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			// The up and down outputs are plain Out_Real_Digital items, each accepting up to 50
			// output signals, in place of the motor output item used by FnRollerblind001 and
			// FnRollerblind002.
			_function.FunctionItems.Add(FItems.ControlledOutputUp.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 5, FItems.ControlledOutputUp.ToString(), ElementFamilies.FunctionItem__Signals__RollerBlind__OutputUpSignal, SignalDirections.Output, 50, SignalModalities.Out_Real_Digital));
			_function.FunctionItems.Add(FItems.ControlledOutputDown.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 6, FItems.ControlledOutputDown.ToString(), ElementFamilies.FunctionItem__Signals__RollerBlind__OutputDownSignal, SignalDirections.Output, 50, SignalModalities.Out_Real_Digital));
			// The options item for the two outputs is constructed by type and gets only a family.
			_function.FunctionItems.Add(FItems.ControlledOutputOptions.ToString(), new FunctionItemRollerblindControlledOutOptions(_function, 7, FItems.ControlledOutputOptions.ToString()) { Family = ElementFamilies.FunctionItem__Signals__RollerBlind__ControlledOutputOptions });
			// The real-time item accepts a Status_Fx input and passes 1, like the lux input.
			_function.FunctionItems.Add(FItems.RealTimeSignal.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 8, FItems.RealTimeSignal.ToString(), ElementFamilies.FunctionItem__RealTime, SignalDirections.Input, 1, SignalModalities.Status_Fx));
		}

		public FunctionItemSignal LuxSignal { get => _function.FunctionItems[FItems.LuxSignal.ToString()] as FunctionItemSignal; }
		public IAdditionalState AddStateLuxmeter { get => _function.AdditionalStates["lux_value"]; }
		public IAdditionalState AddStateWindmeter { get => _function.AdditionalStates["wind_value"]; }

		public FunctionItemSignalCompatibilityRollerblindWindSpeed WindSpeed { get => _function.FunctionItems[FItems.WindSpeed.ToString()] as FunctionItemSignalCompatibilityRollerblindWindSpeed; }
		public FunctionItemRollerblindCompatibilityLuxOptions LuxOptions { get => _function.FunctionItems[FItems.LuxOptions.ToString()] as FunctionItemRollerblindCompatibilityLuxOptions; }

		public FunctionItemSignal UpSignal { get => _function.FunctionItems[FItems.UpSignal.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal DownSignal { get => _function.FunctionItems[FItems.DownSignal.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal ControlledOutputUp { get => _function.FunctionItems[FItems.ControlledOutputUp.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal ControlledOutputDown { get => _function.FunctionItems[FItems.ControlledOutputDown.ToString()] as FunctionItemSignal; }
		public FunctionItemRollerblindControlledOutOptions ControlledOutputOptions { get => _function.FunctionItems[FItems.ControlledOutputOptions.ToString()] as FunctionItemRollerblindControlledOutOptions; }
		public FunctionItemSignal RealTimeSignal { get => _function.FunctionItems[FItems.RealTimeSignal.ToString()] as FunctionItemSignal; }

		/// <summary>
		/// Returns the first state signal, which is the only one added during setup.
		/// </summary>
		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }
	}
}
