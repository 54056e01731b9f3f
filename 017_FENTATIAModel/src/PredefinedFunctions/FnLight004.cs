/*
 * Builds the model of a dimmable light function. OnSetupFunction creates a Core.Function with one
 * status signal. It then registers every function item under its FItems name, with an index equal
 * to that member's enum value, and adds five additional states under fixed string keys. The typed
 * properties only read back from those two dictionaries, so they depend on setup having run and on
 * the names matching in both places. Some items are linked during setup: the dimmer options take
 * the outputs item as master, and both overrides receive the stop-automation item, so those items
 * must be created first.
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
	/// <summary>
	/// Wraps a Core.Function held in _function. All typed access goes through string keys made with
	/// ToString on FItems members, so renaming an enum member also renames the stored key and
	/// breaks anything that looks items up by the old name.
	/// </summary>
	public class FnLight004 : FnBase
	{
		/// <summary>
		/// A member's position is the index its item gets. The first thirteen are registered with
		/// literal indexes 0 to 12, and the rest through (int) casts. Inserting a member before
		/// StopAutomation would shift the cast indexes while the literal ones stay put, so the two
		/// would no longer agree with the enum.
		/// </summary>
		public enum FItems
		{
			Outputs,
			GlassSwitchInterface,
			Luxmeter,
			MotionDetection,
			CorridorLight,
			RecoverySignal,
			EnergySaveTimeoutWithEvents,
			Inputs_S2_InfoScenery,
			Inputs_S3_InfoScenery,
			Inputs_S4_InfoScenery,
			Inputs_S5_InfoScenery,
			Scheduler,
			/// <summary>
			/// StopAutomation has value 12, the last literal index used in setup.
			/// Inputs_S1_OnOffUpDown follows with 13, and the list ends with OverrideOff at 36.
			/// </summary>
			StopAutomation,
			// The items the dimmer's wizard links: the push-button inputs of S1 to S5, 100% and off
			// with their scene values, the dimmer options, feedback, scene selection, relay power
			// supply, the two sequences, the set-percentage input and the forced on/off.
			Inputs_S1_OnOffUpDown,
			Inputs_S1_OnUpDown,
			Inputs_S1_OnUp,
			Inputs_S1_OffDown,
			Inputs_S1_InfoScenery,
			Inputs_S2_OnUpDown,
			Inputs_S2_OnUp,
			Inputs_S2_OnDown,
			Inputs_S3_OnUpDown,
			Inputs_S4_OnUpDown,
			Inputs_S5_OnUpDown,
			Inputs_100P,
			Inputs_100_InfoScenery,
			Inputs_Off,
			Inputs_Off_InfoScenery,
			DimmerOptions,
			Feedback,
			SceneryInfo,
			RelePowerSupply,
			SequenceA,
			SequenceB,
			/// <summary>
			/// Exposed through the FunctionSetPercentageEventLink property, not under its own name.
			/// </summary>
			FunctionStateSetNumber,
			OverrideOn,
			OverrideOff
		}

		/// <summary>
		/// Null until OnSetupFunction builds it or the RawFunction setter assigns it. Every
		/// property below dereferences it, so they all need one of those to have run first.
		/// </summary>
		private Core.Function _function;

		/// <summary>
		/// The setter casts with as. An IFunction that is not a Core.Function therefore leaves
		/// _function null, and the properties then throw NullReferenceException.
		/// </summary>
		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		/// <summary>
		/// The optional fun goes straight to FnBase; this class adds no construction logic of its
		/// own.
		/// </summary>
		public FnLight004(IFunction fun = null) : base(fun) { }

		/// <summary>
		/// Builds a fresh _function each time it runs. Order matters only where an item refers to
		/// one made earlier: the outputs item before the dimmer options, and the stop-automation
		/// item before the overrides.
		/// </summary>
		protected override void OnSetupFunction()
		{
			// The same label generator is also used by FnLight014.
			_function = new Core.Function("FN__LGT004", ElementFamilies.Function__LightWithDimmer, new FnLight004SignalStateLabelGenerator());

			// The single State signal added here sits at index 0 of the State list, which is what
			// SignalStatus returns.
			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_Lux_Dimmer, 0));

			// The outputs list and the glass-switch interface list each accept up to 50 signals,
			// of output and input direction respectively.
			_function.FunctionItems.Add(FItems.Outputs.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 0, FItems.Outputs.ToString(), ElementFamilies.FunctionItem__Signals_Output_Command, SignalDirections.Output, 50, SignalModalities.Out_Real_Digital));
			_function.FunctionItems.Add(FItems.GlassSwitchInterface.ToString(), FnBase.GetFunctionItemBase_Signals(_function, 1, FItems.GlassSwitchInterface.ToString(), ElementFamilies.FunctionItem__Signals_GlassSwitchInterface_Command, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			// The nested SignalsToFilter initializer sets members on the filter object the
			// constructor created rather than replacing it. It allows 0 to 50 input signals tied
			// to this function's UId, and the next line narrows them to the analogue lux modality.
			var fiLuxmeter = new FunctionItemSignalLuxmeter(_function, 2, FItems.Luxmeter.ToString()) { Family = ElementFamilies.FunctionItem__Signals_Analogue_Input_Luxmeter, SignalsToFilter = { Direction = SignalDirections.Input, FunctionId = _function.UId, MinNumOfSignals = 0, MaxNumOfSignals = 50 } };
			fiLuxmeter.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Analogue_Lux);
			_function.FunctionItems.Add(FItems.Luxmeter.ToString(), fiLuxmeter);
			// Same filter pattern for the PIR item: 0 to 50 input signals of this function,
			// narrowed below to real digital inputs.
			var fiMotionDetection = new FunctionItemSignalMotionDetection(_function, 3, FItems.MotionDetection.ToString()) { Family = ElementFamilies.FunctionItem__Signals_Digital_Input_Pir, SignalsToFilter = { Direction = SignalDirections.Input, FunctionId = _function.UId, MinNumOfSignals = 0, MaxNumOfSignals = 50 } };
			fiMotionDetection.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
			_function.FunctionItems.Add(FItems.MotionDetection.ToString(), fiMotionDetection);
			// Three 0 to 100 percent ranges, each labelled with the item's own name.
			_function.FunctionItems.Add(FItems.CorridorLight.ToString(), new FunctionItemSignalWithFourDoubleRange(_function, 4, FItems.CorridorLight.ToString(), FItems.CorridorLight.ToString(), 0, 100, MeasureUnits.Percentage, FItems.CorridorLight.ToString(), 0, 100, MeasureUnits.Percentage, FItems.CorridorLight.ToString(), 0, 100, MeasureUnits.Percentage));
			// A single 0 to 100 percent integer range.
			_function.FunctionItems.Add(FItems.RecoverySignal.ToString(), new FunctionItemSignalWithTwoIntRange(_function, 5, FItems.RecoverySignal.ToString(), FItems.RecoverySignal.ToString(), 0, 100, MeasureUnits.Percentage, 0));
			// Family is set by the object initializer after the constructor has run.
			_function.FunctionItems.Add(FItems.EnergySaveTimeoutWithEvents.ToString(), new FunctionItemValuedTimeSpanForDimmer(_function, 6, FItems.EnergySaveTimeoutWithEvents.ToString()) { Family = ElementFamilies.FunctionItem__EnergySaveTimer });
			// Scene values for S2 to S5 are registered here, before their inputs; those for S1,
			// 100% and off are added in the later loop.
			_function.FunctionItems.Add(FItems.Inputs_S2_InfoScenery.ToString(), new FunctionItemValuedDimmerScenery(_function, 7, FItems.Inputs_S2_InfoScenery.ToString()) { Family = ElementFamilies.FunctionItem__Dimmer__SceneryInfo });
			_function.FunctionItems.Add(FItems.Inputs_S3_InfoScenery.ToString(), new FunctionItemValuedDimmerScenery(_function, 8, FItems.Inputs_S3_InfoScenery.ToString()) { Family = ElementFamilies.FunctionItem__Dimmer__SceneryInfo });
			_function.FunctionItems.Add(FItems.Inputs_S4_InfoScenery.ToString(), new FunctionItemValuedDimmerScenery(_function, 9, FItems.Inputs_S4_InfoScenery.ToString()) { Family = ElementFamilies.FunctionItem__Dimmer__SceneryInfo });
			_function.FunctionItems.Add(FItems.Inputs_S5_InfoScenery.ToString(), new FunctionItemValuedDimmerScenery(_function, 10, FItems.Inputs_S5_InfoScenery.ToString()) { Family = ElementFamilies.FunctionItem__Dimmer__SceneryInfo });
			_function.FunctionItems.Add(FItems.Scheduler.ToString(), FnBase.GetFunctionItemBase_Scheduler(_function, 11, FItems.Scheduler.ToString(), false));
			// Kept in a local because both override items take it as an argument further down. Its
			// numeric arguments and the "automation_enable_delay" name are passed through as
			// given.
			var fiStopAutomation = FnBase.GetFunctionItemBase_DisableAutomatism(_function, 12, FItems.StopAutomation.ToString(), 16, 0, 0, "automation_enable_delay");
			_function.FunctionItems.Add(FItems.StopAutomation.ToString(), fiStopAutomation);
			// Twelve push-button items, each a list of up to 50 real digital inputs indexed by its
			// enum value. For example, Inputs_S1_OnOffUpDown gets 13 and Inputs_Off gets 26.
			foreach (var input in new[] { FItems.Inputs_S1_OnOffUpDown, FItems.Inputs_S1_OnUpDown, FItems.Inputs_S1_OnUp, FItems.Inputs_S1_OffDown, FItems.Inputs_S2_OnUpDown, FItems.Inputs_S2_OnUp, FItems.Inputs_S2_OnDown, FItems.Inputs_S3_OnUpDown, FItems.Inputs_S4_OnUpDown, FItems.Inputs_S5_OnUpDown, FItems.Inputs_100P, FItems.Inputs_Off })
				_function.FunctionItems.Add(input.ToString(), FnBase.GetFunctionItemBase_Signals(_function, (int)input, input.ToString(), ElementFamilies.FunctionItem__Signals__Dimmer__In, SignalDirections.Input, 50, SignalModalities.In_Real_Digital));
			// Scene values for S1, 100% and off, at indexes 17, 25 and 27.
			foreach (var scenery in new[] { FItems.Inputs_S1_InfoScenery, FItems.Inputs_100_InfoScenery, FItems.Inputs_Off_InfoScenery })
				_function.FunctionItems.Add(scenery.ToString(), new FunctionItemValuedDimmerScenery(_function, (int)scenery, scenery.ToString()) { Family = ElementFamilies.FunctionItem__Dimmer__SceneryInfo });
			// Reads the outputs item back by key. It must already be in the dictionary, so this
			// line cannot move above the outputs registration.
			var fiOutputs = _function.FunctionItems[FItems.Outputs.ToString()];
			// MasterItem ties the dimmer options to the outputs item fetched just above.
			var fiDimmerOptions = new FunctionItemDimmerConstantLightOptions(_function, (int)FItems.DimmerOptions, FItems.DimmerOptions.ToString()) { Family = ElementFamilies.FunctionItem__Signals__Dimmer_Options, MasterItem = fiOutputs };
			_function.FunctionItems.Add(FItems.DimmerOptions.ToString(), fiDimmerOptions);
			_function.FunctionItems.Add(FItems.Feedback.ToString(), FnBase.GetFunctionItemBase_Feedback(_function, (int)FItems.Feedback, FItems.Feedback.ToString()));
			// An info item built with a null last argument; its family marks it as override
			// information.
			_function.FunctionItems.Add(FItems.SceneryInfo.ToString(), new FunctionItemInfo(_function, (int)FItems.SceneryInfo, FItems.SceneryInfo.ToString(), null) { Family = ElementFamilies.FunctionItem__OverrideInformation });
			// The relay power supply is the only list here that allows 64 signals; every other
			// signal list stops at 50.
			_function.FunctionItems.Add(FItems.RelePowerSupply.ToString(), FnBase.GetFunctionItemBase_Signals(_function, (int)FItems.RelePowerSupply, FItems.RelePowerSupply.ToString(), ElementFamilies.FunctionItem__Signals_RelePowerSupply, SignalDirections.Output, 64, SignalModalities.Out_Real_Digital));
			foreach (var sequence in new[] { FItems.SequenceA, FItems.SequenceB })
			{
				// Each sequence gets its own item, with a filter of 0 to 10 signals.
				var fiSequence = new FunctionItemSignalSequenceDimmer(_function, (int)sequence, sequence.ToString()) { Family = ElementFamilies.FunctionItem__Signals_Sequence_Dimmer, SignalsToFilter = { MaxNumOfSignals = 10, MinNumOfSignals = 0 } };
				// Direction is cleared after the initializer. The sequence filters therefore name
				// no direction, unlike every other filter in this method, which names Input or
				// Output.
				fiSequence.SignalsToFilter.Direction = null;
				_function.FunctionItems.Add(sequence.ToString(), fiSequence);
			}
			_function.FunctionItems.Add(FItems.FunctionStateSetNumber.ToString(), FnBase.GetFunctionItemBase_FunctionStateSetNumber(_function, (int)FItems.FunctionStateSetNumber, FItems.FunctionStateSetNumber.ToString()));
			// Both override items receive the stop-automation item kept from earlier, so it has to
			// exist before these two lines.
			_function.FunctionItems.Add(FItems.OverrideOn.ToString(), FnBase.GetFunctionItemBase_OverrideHigh(_function, (int)FItems.OverrideOn, FItems.OverrideOn.ToString(), fiStopAutomation));
			_function.FunctionItems.Add(FItems.OverrideOff.ToString(), FnBase.GetFunctionItemBase_OverrideLow(_function, (int)FItems.OverrideOff, FItems.OverrideOff.ToString(), fiStopAutomation));
			// Each additional state is stored under the same string it is constructed with. The
			// properties at the end of the class read these literals, so a rename has to change
			// both places.
			_function.AdditionalStates.Add("energy_save_timer", new FunctionAdditionalState(_function, "energy_save_timer", ParameterEditorTypes.Time, MeasureUnits.Seconds, ParameterDataType.unsignedInt, ModelLabels.EnergySaveTimer.Localize()));
			_function.AdditionalStates.Add("lux_value", new FunctionAdditionalState(_function, "lux_value", ParameterEditorTypes.SliderInt, MeasureUnits.Lux, ParameterDataType.unsignedInt, ModelLabels.LuxValue.Localize()));
			_function.AdditionalStates.Add("diagnostic_flags", new FunctionAdditionalState(_function, "diagnostic_flags", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.DiagnosticFlag.Localize()));
			_function.AdditionalStates.Add("automation_enable_timer", new FunctionAdditionalState(_function, "automation_enable_timer", ParameterEditorTypes.Time, MeasureUnits.Seconds, ParameterDataType.unsignedInt, ModelLabels.AutogalroTianableTimer.Localize()));
			_function.AdditionalStates.Add("lux_interval_system_name", new FunctionAdditionalState(_function, "lux_interval_system_name", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.LuxIntervalSystemName.Localize()));
		}

		/// <summary>
		/// Each item property looks up the key made from the enum name and casts with as, so a type
		/// mismatch yields null instead of an exception.
		/// </summary>
		public FunctionItemSignal Outputs { get => _function.FunctionItems[FItems.Outputs.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal GlassSwitchInterface { get => _function.FunctionItems[FItems.GlassSwitchInterface.ToString()] as FunctionItemSignal; }
		public FunctionItemSignalLuxmeter Luxmeter { get => _function.FunctionItems[FItems.Luxmeter.ToString()] as FunctionItemSignalLuxmeter; }
		public FunctionItemSignalMotionDetection MotionDetection { get => _function.FunctionItems[FItems.MotionDetection.ToString()] as FunctionItemSignalMotionDetection; }
		public FunctionItemSignalWithFourDoubleRange CorridorLight { get => _function.FunctionItems[FItems.CorridorLight.ToString()] as FunctionItemSignalWithFourDoubleRange; }
		public FunctionItemSignalWithTwoIntRange RecoverySignal { get => _function.FunctionItems[FItems.RecoverySignal.ToString()] as FunctionItemSignalWithTwoIntRange; }
		public FunctionItemValuedTimeSpanForDimmer EnergySaveTimeoutWithEvents { get => _function.FunctionItems[FItems.EnergySaveTimeoutWithEvents.ToString()] as FunctionItemValuedTimeSpanForDimmer; }
		public FunctionItemValuedDimmerScenery InputsS2InfoScenery { get => _function.FunctionItems[FItems.Inputs_S2_InfoScenery.ToString()] as FunctionItemValuedDimmerScenery; }
		public FunctionItemValuedDimmerScenery InputsS3InfoScenery { get => _function.FunctionItems[FItems.Inputs_S3_InfoScenery.ToString()] as FunctionItemValuedDimmerScenery; }
		public FunctionItemValuedDimmerScenery InputsS4InfoScenery { get => _function.FunctionItems[FItems.Inputs_S4_InfoScenery.ToString()] as FunctionItemValuedDimmerScenery; }
		public FunctionItemValuedDimmerScenery InputsS5InfoScenery { get => _function.FunctionItems[FItems.Inputs_S5_InfoScenery.ToString()] as FunctionItemValuedDimmerScenery; }
		public FunctionItemValuedCalendarV2 Scheduler { get => _function.FunctionItems[FItems.Scheduler.ToString()] as FunctionItemValuedCalendarV2; }
		public FunctionItemSignalWithTwoIntRange StopAutomation { get => _function.FunctionItems[FItems.StopAutomation.ToString()] as FunctionItemSignalWithTwoIntRange; }
		public FunctionItemSignal InputsS1OnOffUpDown { get => _function.FunctionItems[FItems.Inputs_S1_OnOffUpDown.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal InputsS1OnUpDown { get => _function.FunctionItems[FItems.Inputs_S1_OnUpDown.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal InputsS1OnUp { get => _function.FunctionItems[FItems.Inputs_S1_OnUp.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal InputsS1OffDown { get => _function.FunctionItems[FItems.Inputs_S1_OffDown.ToString()] as FunctionItemSignal; }
		public FunctionItemValuedDimmerScenery InputsS1InfoScenery { get => _function.FunctionItems[FItems.Inputs_S1_InfoScenery.ToString()] as FunctionItemValuedDimmerScenery; }
		public FunctionItemSignal InputsS2OnUpDown { get => _function.FunctionItems[FItems.Inputs_S2_OnUpDown.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal InputsS2OnUp { get => _function.FunctionItems[FItems.Inputs_S2_OnUp.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal InputsS2OnDown { get => _function.FunctionItems[FItems.Inputs_S2_OnDown.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal InputsS3OnUpDown { get => _function.FunctionItems[FItems.Inputs_S3_OnUpDown.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal InputsS4OnUpDown { get => _function.FunctionItems[FItems.Inputs_S4_OnUpDown.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal InputsS5OnUpDown { get => _function.FunctionItems[FItems.Inputs_S5_OnUpDown.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal Inputs100P { get => _function.FunctionItems[FItems.Inputs_100P.ToString()] as FunctionItemSignal; }
		public FunctionItemValuedDimmerScenery Inputs100InfoScenery { get => _function.FunctionItems[FItems.Inputs_100_InfoScenery.ToString()] as FunctionItemValuedDimmerScenery; }
		public FunctionItemSignal InputsOff { get => _function.FunctionItems[FItems.Inputs_Off.ToString()] as FunctionItemSignal; }
		public FunctionItemValuedDimmerScenery InputsOffInfoScenery { get => _function.FunctionItems[FItems.Inputs_Off_InfoScenery.ToString()] as FunctionItemValuedDimmerScenery; }
		public FunctionItemDimmerConstantLightOptions DimmerOptions { get => _function.FunctionItems[FItems.DimmerOptions.ToString()] as FunctionItemDimmerConstantLightOptions; }
		public FunctionItemSignal Feedback { get => _function.FunctionItems[FItems.Feedback.ToString()] as FunctionItemSignal; }
		public FunctionItemInfo SceneryInfo { get => _function.FunctionItems[FItems.SceneryInfo.ToString()] as FunctionItemInfo; }
		public FunctionItemSignal RelePowerSupply { get => _function.FunctionItems[FItems.RelePowerSupply.ToString()] as FunctionItemSignal; }
		public FunctionItemSignalSequenceDimmer SequenceA { get => _function.FunctionItems[FItems.SequenceA.ToString()] as FunctionItemSignalSequenceDimmer; }
		public FunctionItemSignalSequenceDimmer SequenceB { get => _function.FunctionItems[FItems.SequenceB.ToString()] as FunctionItemSignalSequenceDimmer; }
		/// <summary>
		/// Despite its name, this reads the FunctionStateSetNumber item.
		/// </summary>
		public FunctionItemSignal FunctionSetPercentageEventLink { get => _function.FunctionItems[FItems.FunctionStateSetNumber.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal OverrideOn { get => _function.FunctionItems[FItems.OverrideOn.ToString()] as FunctionItemSignal; }
		public FunctionItemSignal OverrideOff { get => _function.FunctionItems[FItems.OverrideOff.ToString()] as FunctionItemSignal; }
		/// <summary>
		/// Additional states come back uncast, as the stored IAdditionalState, under the literal
		/// keys used in setup.
		/// </summary>
		public IAdditionalState AddStateEnergySaveTimer { get => _function.AdditionalStates["energy_save_timer"]; }
		public IAdditionalState AddStateLuxmeter { get => _function.AdditionalStates["lux_value"]; }
		/// <summary>
		/// Reads the "diagnostic_flags" state.
		/// </summary>
		public IAdditionalState AddStateDiagnosticFalgs { get => _function.AdditionalStates["diagnostic_flags"]; }
		public IAdditionalState AddStateAutogalroTianableTimer { get => _function.AdditionalStates["automation_enable_timer"]; }
		public IAdditionalState AddStateLuxIntervalSystemName { get => _function.AdditionalStates["lux_interval_system_name"]; }

		/// <summary>
		/// Index 0 is the only State signal that setup adds.
		/// </summary>
		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }
	}
}
