/*
 * Builds the compatibility variant of the dimmable light. It creates a Core.Function with one
 * status signal, sixteen function items and three additional states, with each item registered
 * under its FItems name and a literal index equal to its enum value. It reuses FnLight004's label
 * generator and luxmeter set-up, but swaps in the compatibility motion item, a dimmer output
 * modality and six scenario inputs. The typed properties only read back from the item and state
 * dictionaries, so they need setup to have run first.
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
	public class FnLight014 : FnBase
	{
		/// <summary>
		/// Member order must match the literal indexes in setup, from Luxmeter at 0 to Scenario6 at
		/// 15. No casts are used here, so reordering the enum silently breaks that match.
		/// </summary>
		public enum FItems
		{
			Luxmeter,
			MotionDetection,
			EnergySave,
			Inputs,
			Outputs,
			Feedback,
			AutomationOverride,
			RealTimeSignal,
			FunctionStateSetNumber,
			SceneryInfo,
			Scenario1_20p,
			Scenario2_40p,
			Scenario3_60p,
			Scenario4_80p,
			Scenario5,
			Scenario6
		}

		/// <summary>
		/// Null until setup or the RawFunction setter assigns it; every property dereferences it.
		/// </summary>
		private Core.Function _function;

		/// <summary>
		/// The as-cast leaves _function null for an IFunction that is not a Core.Function.
		/// </summary>
		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		public FnLight014(IFunction fun = null) : base(fun) { }

		/// <summary>
		/// Builds a fresh _function each time. No item here refers to another, so the only
		/// constraint on order is keeping each literal index equal to its enum value.
		/// </summary>
		protected override void OnSetupFunction()
		{
			// Shares FnLight004's label generator but uses the compatibility dimmer family.
			_function = new Core.Function("FN__LGT014", ElementFamilies.Function__CompatibilityLightWithDimmer, new FnLight004SignalStateLabelGenerator());

			// The status signal added here is index 0 of the State list, which SignalStatus
			// returns.
			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_Lux_Compatibility_Dimmer, 0));

			// Same luxmeter filter as FnLight004: 0 to 50 input signals of this function, narrowed
			// to the lux modality.
			var fiLuxmeter = new FunctionItemSignalLuxmeter(_function, 0, FItems.Luxmeter.ToString()) { Family = ElementFamilies.FunctionItem__Signals_Analogue_Input_Luxmeter, SignalsToFilter = { Direction = SignalDirections.Input, FunctionId = _function.UId, MinNumOfSignals = 0, MaxNumOfSignals = 50 } };
			fiLuxmeter.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Analogue_Lux);
			_function.FunctionItems.Add(FItems.Luxmeter.ToString(), fiLuxmeter);
			// Uses the compatibility motion item class, still limited to real digital inputs.
			var fiMotionDetection = new FunctionItemSignalMotionDetectionCompatibility(_function, 1, FItems.MotionDetection.ToString()) { Family = ElementFamilies.FunctionItem__Signals_Digital_Input_Pir, SignalsToFilter = { Direction = SignalDirections.Input, FunctionId = _function.UId, MinNumOfSignals = 0, MaxNumOfSignals = 50 } };
			fiMotionDetection.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
			_function.FunctionItems.Add(FItems.MotionDetection.ToString(), fiMotionDetection);
			// A single 0 to 100 percent integer range.
			_function.FunctionItems.Add(FItems.EnergySave.ToString(), new FunctionItemSignalWithTwoIntRange(_function, 2, FItems.EnergySave.ToString(), FItems.EnergySave.ToString(), 0, 100, MeasureUnits.Percentage, 0));
			// The items its wizard links: on/off inputs, the dimmer outputs, feedback, the automation
			// override and real-time signals, the function inputs, and the scenes a signal recalls.
			_function.FunctionItems.Add(FItems.Inputs.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 3, FItems.Inputs.ToString(), ElementFamilies.FunctionItem__Signals_Digital_Input_Command, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			// Unlike FnLight004, the outputs filter on the dimmer output modality rather than the
			// plain digital one.
			_function.FunctionItems.Add(FItems.Outputs.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 4, FItems.Outputs.ToString(), ElementFamilies.FunctionItem__Signals_Output_Command, SignalDirections.Output, 50, SignalModalities.Out_Real_Dimmer));
			_function.FunctionItems.Add(FItems.Feedback.ToString(), FnBase.GetFunctionItemBase_Feedback(_function, 5, FItems.Feedback.ToString()));
			// Up to 50 real digital inputs for the automation override.
			_function.FunctionItems.Add(FItems.AutomationOverride.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 6, FItems.AutomationOverride.ToString(), ElementFamilies.FunctionItem__Signals__Automation_Override, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			// Accepts at most one signal, and takes the Status_Fx state modality rather than a
			// real input.
			_function.FunctionItems.Add(FItems.RealTimeSignal.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 7, FItems.RealTimeSignal.ToString(), ElementFamilies.FunctionItem__RealTime, SignalDirections.Input, 1, SignalModalities.Status_Fx));
			// The set-number item comes from the shared FnBase helper, as in the other functions.
			_function.FunctionItems.Add(FItems.FunctionStateSetNumber.ToString(), FnBase.GetFunctionItemBase_FunctionStateSetNumber(_function, 8, FItems.FunctionStateSetNumber.ToString()));
			// An info item built with a null last argument; its family marks it as override
			// information.
			_function.FunctionItems.Add(FItems.SceneryInfo.ToString(), new FunctionItemInfo(_function, 9, FItems.SceneryInfo.ToString(), null) { Family = ElementFamilies.FunctionItem__OverrideInformation });
			// Six scenario lists, each with its own family and up to 50 digital inputs. The
			// percentages appear only in the names, not in any argument.
			_function.FunctionItems.Add(FItems.Scenario1_20p.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 10, FItems.Scenario1_20p.ToString(), ElementFamilies.FunctionItem__Scenario1_20p, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			_function.FunctionItems.Add(FItems.Scenario2_40p.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 11, FItems.Scenario2_40p.ToString(), ElementFamilies.FunctionItem__Scenario2_40p, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			_function.FunctionItems.Add(FItems.Scenario3_60p.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 12, FItems.Scenario3_60p.ToString(), ElementFamilies.FunctionItem__Scenario3_60p, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			_function.FunctionItems.Add(FItems.Scenario4_80p.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 13, FItems.Scenario4_80p.ToString(), ElementFamilies.FunctionItem__Scenario4_80p, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			_function.FunctionItems.Add(FItems.Scenario5.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 14, FItems.Scenario5.ToString(), ElementFamilies.FunctionItem__Scenario5, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			_function.FunctionItems.Add(FItems.Scenario6.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 15, FItems.Scenario6.ToString(), ElementFamilies.FunctionItem__Scenario6, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			// Additional states under fixed keys that the properties read back. The label passed
			// in is separate from the key and does not affect lookup.
			_function.AdditionalStates.Add("lux_value", new FunctionAdditionalState(_function, "lux_value", ParameterEditorTypes.SliderInt, MeasureUnits.Lux, ParameterDataType.unsignedInt, ModelLabels.LuxValue.Localize()));
			_function.AdditionalStates.Add("scenery_used", new FunctionAdditionalState(_function, "scenery_used", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.MovementValue.Localize()));
			_function.AdditionalStates.Add("action_is_done", new FunctionAdditionalState(_function, "action_is_done", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.ActionOnEnergySave.Localize()));
		}

		/// <summary>
		/// Each property looks up the key made from the enum name and casts with as, so a type
		/// mismatch yields null.
		/// </summary>
		public FunctionItemSignalLuxmeter Luxmeter { get => _function.FunctionItems[FItems.Luxmeter.ToString()] as FunctionItemSignalLuxmeter; }
		public FunctionItemSignalMotionDetectionCompatibility MotionDetection { get => _function.FunctionItems[FItems.MotionDetection.ToString()] as FunctionItemSignalMotionDetectionCompatibility; }
		public FunctionItemSignalWithTwoIntRange EnergySave { get => _function.FunctionItems[FItems.EnergySave.ToString()] as FunctionItemSignalWithTwoIntRange; }
		public FunctionItemSignal Inputs { get => _function.FunctionItems[FItems.Inputs.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal Outputs { get => _function.FunctionItems[FItems.Outputs.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal Feedback { get => _function.FunctionItems[FItems.Feedback.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal AutomationOverride { get => _function.FunctionItems[FItems.AutomationOverride.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal RealTimeSignal { get => _function.FunctionItems[FItems.RealTimeSignal.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal FunctionStateSetNumber { get => _function.FunctionItems[FItems.FunctionStateSetNumber.ToString()] as FunctionItemSignal; }
		public FunctionItemInfo SceneryInfo { get => _function.FunctionItems[FItems.SceneryInfo.ToString()] as FunctionItemInfo; }
		public FunctionItemSignal Scenario1_20p { get => _function.FunctionItems[FItems.Scenario1_20p.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal Scenario2_40p { get => _function.FunctionItems[FItems.Scenario2_40p.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal Scenario3_60p { get => _function.FunctionItems[FItems.Scenario3_60p.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal Scenario4_80p { get => _function.FunctionItems[FItems.Scenario4_80p.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal Scenario5 { get => _function.FunctionItems[FItems.Scenario5.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal Scenario6 { get => _function.FunctionItems[FItems.Scenario6.ToString()] as FunctionItemSignal; }
		/// <summary>
		/// Reads back the states by the literal keys used in setup; renaming a key means changing
		/// both places.
		/// </summary>
		public IAdditionalState AddStateLuxmeter { get => _function.AdditionalStates["lux_value"]; }
		public IAdditionalState AddStateSceneryUsed { get => _function.AdditionalStates["scenery_used"]; }
		public IAdditionalState AddStateActionIsDone { get => _function.AdditionalStates["action_is_done"]; }

		/// <summary>
		/// Index 0 is the only State signal that setup adds.
		/// </summary>
		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }
	}
}
