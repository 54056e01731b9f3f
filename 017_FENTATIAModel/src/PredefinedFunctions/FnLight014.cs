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
	public class FnLight014 : FnBase
	{
		public enum FItems
		{
			Luxmeter,
			MotionDetection,
			EnergySave
		}

		private Core.Function _function;

		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		public FnLight014(IFunction fun = null) : base(fun) { }

		protected override void OnSetupFunction()
		{
			_function = new Core.Function("FN__LGT014", ElementFamilies.Function__CompatibilityLightWithDimmer, new FnLight004SignalStateLabelGenerator());

			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_Lux_Compatibility_Dimmer, 0));

			var fiLuxmeter = new FunctionItemSignalLuxmeter(_function, 0, FItems.Luxmeter.ToString()) { Family = ElementFamilies.FunctionItem__Signals_Analogue_Input_Luxmeter, SignalsToFilter = { Direction = SignalDirections.Input, FunctionId = _function.UId, MinNumOfSignals = 0, MaxNumOfSignals = 50 } };
			fiLuxmeter.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Analogue_Lux);
			_function.FunctionItems.Add(FItems.Luxmeter.ToString(), fiLuxmeter);
			var fiMotionDetection = new FunctionItemSignalMotionDetection(_function, 1, FItems.MotionDetection.ToString()) { Family = ElementFamilies.FunctionItem__Signals_Digital_Input_Pir, SignalsToFilter = { Direction = SignalDirections.Input, FunctionId = _function.UId, MinNumOfSignals = 0, MaxNumOfSignals = 50 } };
			fiMotionDetection.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
			_function.FunctionItems.Add(FItems.MotionDetection.ToString(), fiMotionDetection);
			_function.FunctionItems.Add(FItems.EnergySave.ToString(), new FunctionItemSignalWithTwoIntRange(_function, 2, FItems.EnergySave.ToString(), FItems.EnergySave.ToString(), 0, 100, MeasureUnits.Percentage, 0));
			_function.AdditionalStates.Add("lux_value", new FunctionAdditionalState(_function, "lux_value", ParameterEditorTypes.SliderInt, MeasureUnits.Lux, ParameterDataType.unsignedInt, ModelLabels.LuxValue.Localize()));
			_function.AdditionalStates.Add("scenery_used", new FunctionAdditionalState(_function, "scenery_used", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.MovementValue.Localize()));
			_function.AdditionalStates.Add("action_is_done", new FunctionAdditionalState(_function, "action_is_done", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.ActionOnEnergySave.Localize()));
		}

		public FunctionItemSignalLuxmeter Luxmeter { get => _function.FunctionItems[FItems.Luxmeter.ToString()] as FunctionItemSignalLuxmeter; }
		public FunctionItemSignalMotionDetection MotionDetection { get => _function.FunctionItems[FItems.MotionDetection.ToString()] as FunctionItemSignalMotionDetection; }
		public FunctionItemSignalWithTwoIntRange EnergySave { get => _function.FunctionItems[FItems.EnergySave.ToString()] as FunctionItemSignalWithTwoIntRange; }
		public IAdditionalState AddStateLuxmeter { get => _function.AdditionalStates["lux_value"]; }
		public IAdditionalState AddStateSceneryUsed { get => _function.AdditionalStates["scenery_used"]; }
		public IAdditionalState AddStateActionIsDone { get => _function.AdditionalStates["action_is_done"]; }

		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }
	}
}
