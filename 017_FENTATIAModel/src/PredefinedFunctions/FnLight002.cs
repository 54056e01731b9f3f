/*
 * Builds the model of a predefined switching function as one Core.Function. It holds a state
 * signal, five additional states, twelve function items, three diagnostic signals and five live
 * commands. OnSetupFunction creates them in a fixed order, because later steps read what earlier
 * ones stored: the luxmeter item copies the event range set on StateOption, and the Toggle and
 * TurnOn commands fetch the energy-save item through its property. The private static
 * GetFunctionItem_ builders each set up a signal filter (accepted modalities, root modalities,
 * exclusions, signal counts) and option lists per modality. Public properties read the pieces back
 * by the same keys used to store them.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Common;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.Options;
using IFunction = FENTATIA.Model.Interfaces.IFunction;

namespace FENTATIA.Model.PredefinedFunctions
{
	/// <summary>
	/// Wraps a Core.Function for FnBase and exposes its items through typed accessors; every
	/// accessor depends on OnSetupFunction having filled _function.
	/// </summary>
	public class FnLight002 : FnBase
	{
		/// <summary>
		/// Each member's ToString() is its key in FunctionItems. The ordinals 0 to 11 equal the
		/// literal indexes the builders pass, but only CorridorLight takes its index from the enum
		/// itself, so reordering members moves CorridorLight's index while the others keep their
		/// literals.
		/// </summary>
		public enum FItems
		{
			Outputs,
			Feedbacks,
			Inputs,
			FunctionStateSetNumber,
			EnergySaveTimeout,
			Scheduler,
			MotionDetection,
			Luxmeter,
			StopAutomation,
			OverrideOn,
			OverrideOff,
			CorridorLight
		}

		/// <summary>
		/// Backing store for RawFunction; it stays null until OnSetupFunction or the RawFunction
		/// setter assigns it.
		/// </summary>
		private Core.Function _function;

		/// <summary>
		/// Key under which OnSetupFunction stores a newly generated secondary id and from which
		/// MultipulseFxUId reads it back.
		/// </summary>
		public const string IdsNameSecondaryUId = "MultipulseFxUId";

		/// <summary>
		/// The setter casts with as, so assigning an IFunction that is not a Core.Function leaves
		/// _function null.
		/// </summary>
		public override IFunction RawFunction { get => _function; protected set => _function = value as Core.Function; }

		public FnLight002(IFunction fun = null) : base(fun) { }

		/// <summary>
		/// Reads the id stored under IdsNameSecondaryUId during setup; before setup _function is
		/// null and the access throws.
		/// </summary>
		public int MultipulseFxUId { get => _function.GetAdditionalId(IdsNameSecondaryUId).Value; }

		/// <summary>
		/// Builds the whole function from scratch. A new Core.Function replaces any earlier one, so
		/// every state, item, signal and command added below belongs to this instance.
		/// </summary>
		protected override void OnSetupFunction()
		{
			// The constructor receives the type id, the light element family and a label generator
			// for signal states.
			this._function = new Core.Function("FN__LGT002", Common.ElementFamilies.Function__Light, new FnLight002SignalStateLabelGenerator());

			// The secondary id comes from UIdHelper at setup time, not from the caller.
			_function.SetAdditionalId(IdsNameSecondaryUId, UIdHelper.GetNewId());

			// Adds the only State signal. SignalStatus returns element 0 of this list, so it must
			// stay the first State signal.
			_function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(
				this._function,
				SignalModalities.Status_Fx_Predefined_Digital_Lux,
				0,
				MeasureUnits.NULL
				));

			// Event and level info both span -1 to +1. GetFunctionItem_Luxmeter copies InfoEvent's
			// bounds into its night and day event parameters, so these must be set before the
			// Luxmeter item is built below.
			this._function.StateOption.InfoEvent.MinValue = -1;
			this._function.StateOption.InfoEvent.MaxValue = +1;
			this._function.StateOption.InfoLevel.MinValue = -1;
			this._function.StateOption.InfoLevel.MaxValue = +1;

			//state
			_function.AdditionalStates.Add("energy_save_timer", new FunctionAdditionalState(_function, "energy_save_timer", ParameterEditorTypes.Time, MeasureUnits.TIME_S, ParameterDataType.unsignedInt, ModelLabels.EnergySaveTimer.Localize()));
			// These keys are the exact strings the AddState properties index with, so renaming a
			// key here needs the matching getter changed too.
			_function.AdditionalStates.Add("lux_value", new FunctionAdditionalState(_function, "lux_value", ParameterEditorTypes.SliderInt, MeasureUnits.ADC, ParameterDataType.unsignedInt, ModelLabels.LuxValue.Localize()));
			_function.AdditionalStates.Add("diagnostic_flags", new FunctionAdditionalState(_function, "diagnostic_flags", ParameterEditorTypes.TextBox, MeasureUnits.NULL, ParameterDataType.unsignedShort, ModelLabels.DiagnosticFlag.Localize()));
			_function.AdditionalStates.Add("automation_enable_timer", new FunctionAdditionalState(_function, "automation_enable_timer", ParameterEditorTypes.Time, MeasureUnits.TIME_S, ParameterDataType.unsignedInt, ModelLabels.AutogalroTianableTimer.Localize()));
			_function.AdditionalStates.Add("lux_interval_system_name", new FunctionAdditionalState(_function, "lux_interval_system_name", ParameterEditorTypes.TextBox, MeasureUnits.STRING, ParameterDataType.unsignedShort, ModelLabels.LuxIntervalSystemName.Localize()));

			//function items
			this._function.FunctionItems.Add(FItems.Outputs.ToString(), GetFunctionItem_Outputs(this._function));
			// Feedbacks and FunctionStateSetNumber come from FnBase helpers with indexes 1 and 3,
			// matching their FItems ordinals.
			this._function.FunctionItems.Add(FItems.Feedbacks.ToString(), FnBase.GetFunctionItemBase_Feedback(this._function, 1, FItems.Feedbacks.ToString()));
			this._function.FunctionItems.Add(FItems.Inputs.ToString(), GetFunctionItem_Inputs(this._function));
			this._function.FunctionItems.Add(FItems.FunctionStateSetNumber.ToString(), FnBase.GetFunctionItemBase_FunctionStateSetNumber(this._function, 3, FItems.FunctionStateSetNumber.ToString()));
			this._function.FunctionItems.Add(FItems.Luxmeter.ToString(), GetFunctionItem_Luxmeter(this._function));
			// CorridorLight receives the enum value and casts it for its index:
			// (int)FItems.CorridorLight is 11.
			this._function.FunctionItems.Add(FItems.CorridorLight.ToString(), GetFunctionItem_CorridorLight(this._function, FItems.CorridorLight));

			this._function.FunctionItems.Add(FItems.MotionDetection.ToString(), GetFunctionItem_MotionDetection(this._function));

			// Must be registered before the commands below, because cmd__toggle and cmd__on read
			// RangeOne through the EnergySaveTimeout property, which looks this item up in
			// FunctionItems.
			this._function.FunctionItems.Add(FItems.EnergySaveTimeout.ToString(), GetFunctionItem_EnergySaveTimeout(this._function));

			this._function.FunctionItems.Add(FItems.Scheduler.ToString(), FnBase.GetFunctionItemBase_Scheduler(this._function, 5, FItems.Scheduler.ToString(), false));

			// Kept in a local because both override items take it as an argument, so it must be
			// created before them.
			var tmpFnItemStopAuto = FnBase.GetFunctionItemBase_DisableAutomatism(this._function, 8, FItems.StopAutomation.ToString(), 16, 0, 0, "automation_enable_delay");
			this._function.FunctionItems.Add(FItems.StopAutomation.ToString(), tmpFnItemStopAuto);

			// OverrideOn and OverrideOff get indexes 9 and 10 and are both tied to the same
			// stop-automation item.
			this._function.FunctionItems.Add(FItems.OverrideOn.ToString(), FnBase.GetFunctionItemBase_OverrideHigh(this._function, 9, FItems.OverrideOn.ToString(), tmpFnItemStopAuto));

			this._function.FunctionItems.Add(FItems.OverrideOff.ToString(), FnBase.GetFunctionItemBase_OverrideLow(this._function, 10, FItems.OverrideOff.ToString(), tmpFnItemStopAuto));

			//function provided signals
			_function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(
				function: _function,
				diagnosticFamily: DiagnosticFamily.Automation_Disable,
				signalModality: SignalModalities.Diagnostic_Fx_Predefined_Digital_AutomationDisable,
				intNamePrefix: 1,
				referenceModalDiagnosticSignal: 1,
				diagnosticFeatureSystemName: "automation_disabled"
			));

			// intNamePrefix is 1, 2 and 3 across the three diagnostic signals, while all three
			// share referenceModalDiagnosticSignal 1 and differ in family, modality and system
			// name.
			_function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(
				function: _function,
				diagnosticFamily: DiagnosticFamily.Override_High_Active,
				signalModality: SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideHighActive,
				intNamePrefix: 2,
				referenceModalDiagnosticSignal: 1,
				diagnosticFeatureSystemName: "ovr_high_active"
			));

			// Third diagnostic signal, for the low override; its system name is ovr_low_active.
			_function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(
				function: _function,
				diagnosticFamily: DiagnosticFamily.Override_Low_Active,
				signalModality: SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideLowActive,
				intNamePrefix: 3,
				referenceModalDiagnosticSignal: 1,
				diagnosticFeatureSystemName: "ovr_low_active"
			));

			//commands
			var cmd__toggle = LiveCommandFactory.GetLiveCommand(this._function, Commands.Toggle, ParameterEditorTypes.PushButton, true);
			// Toggle and TurnOn both use the energy-save timeout range as their involved
			// parameter. TurnOff, Enable and Disable set none. Toggle also passes an extra true
			// flag to the factory.
			cmd__toggle.InvolvedParameter = this.EnergySaveTimeout.RangeOne;
			_function.AvailableLiveCommands.Add(Commands.Toggle, cmd__toggle);

			var cmd__on = LiveCommandFactory.GetLiveCommand(this._function, Commands.TurnOn, ParameterEditorTypes.PushButton);
			cmd__on.InvolvedParameter = this.EnergySaveTimeout.RangeOne;
			_function.AvailableLiveCommands.Add(Commands.TurnOn, cmd__on);

			_function.AvailableLiveCommands.Add(Commands.TurnOff, LiveCommandFactory.GetLiveCommand(this._function, Commands.TurnOff, ParameterEditorTypes.PushButton));

			_function.AvailableLiveCommands.Add(Commands.Enable, LiveCommandFactory.GetLiveCommand(this._function, Commands.Enable, ParameterEditorTypes.PushButton));

			_function.AvailableLiveCommands.Add(Commands.Disable, LiveCommandFactory.GetLiveCommand(this._function, Commands.Disable, ParameterEditorTypes.PushButton));
		}

		/// <summary>
		/// Returns element 0 of the State list, which is the signal added first in OnSetupFunction.
		/// </summary>
		public override ISignal SignalStatus { get => _function.ProvidedSignals[SignalDirections.State][0]; }

		/// <summary>
		/// Each AddState getter indexes AdditionalStates with the key used in OnSetupFunction.
		/// </summary>
		public IAdditionalState AddStateEnergySaveTimer { get => _function.AdditionalStates["energy_save_timer"]; }

		public IAdditionalState AddStateLuxmeter { get => _function.AdditionalStates["lux_value"]; }

		public IAdditionalState AddStateDiagnosticFalgs { get => _function.AdditionalStates["diagnostic_flags"]; }

		public IAdditionalState AddStateAutogalroTianableTimer { get => _function.AdditionalStates["automation_enable_timer"]; }

		public IAdditionalState AddStateLuxIntervalSystemName { get => _function.AdditionalStates["lux_interval_system_name"]; }

		/// <summary>
		/// The item getters use as casts, so an item stored under the key with a different type
		/// yields null instead of throwing.
		/// </summary>
		public FunctionItemSignal Inputs { get => _function.FunctionItems[FItems.Inputs.ToString()] as FunctionItemSignal; }

		public FunctionItemSignal FunctionStateSetNumber { get => _function.FunctionItems[FItems.FunctionStateSetNumber.ToString()] as FunctionItemSignal; }

		public FunctionItemSignal Outputs { get => _function.FunctionItems[FItems.Outputs.ToString()] as FunctionItemSignal; }

		public FunctionItemSignal Feedback { get => _function.FunctionItems[FItems.Feedbacks.ToString()] as FunctionItemSignal; }

		/// <summary>
		/// Luxmeter, MotionDetection, EnergySaveTimeout, Scheduler and StopAutomation return
		/// subtypes; each getter returns null if its builder starts storing another type.
		/// </summary>
		public FunctionItemSignalLuxmeter Luxmeter { get => _function.FunctionItems[FItems.Luxmeter.ToString()] as FunctionItemSignalLuxmeter; }

		public FunctionItemSignalMotionDetection MotionDetection { get => _function.FunctionItems[FItems.MotionDetection.ToString()] as FunctionItemSignalMotionDetection; }

		/// <summary>
		/// Also read inside OnSetupFunction to supply RangeOne to the Toggle and TurnOn commands.
		/// </summary>
		public FunctionItemSignalWithTwoIntRange EnergySaveTimeout { get => _function.FunctionItems[FItems.EnergySaveTimeout.ToString()] as FunctionItemSignalWithTwoIntRange; }

		public FunctionItemValuedCalendarV2 Scheduler { get => _function.FunctionItems[FItems.Scheduler.ToString()] as FunctionItemValuedCalendarV2; }

		/// <summary>
		/// The same instance is passed to both override builders during setup.
		/// </summary>
		public FunctionItemSignalWithTwoIntRange StopAutomation { get => _function.FunctionItems[FItems.StopAutomation.ToString()] as FunctionItemSignalWithTwoIntRange; }

		public FunctionItemSignal OverrideOn { get => _function.FunctionItems[FItems.OverrideOn.ToString()] as FunctionItemSignal; }

		public FunctionItemSignal OverrideOff { get => _function.FunctionItems[FItems.OverrideOff.ToString()] as FunctionItemSignal; }

		public FunctionItemSignal CorridorLight { get => _function.FunctionItems[FItems.CorridorLight.ToString()] as FunctionItemSignal; }

		/// <summary>
		/// Output item at index 0. It accepts 0 to 50 output signals, bound to this function's UId,
		/// with ExcludeUsedOutputs set. An inverted-signal option is attached under the digital
		/// output root modality.
		/// </summary>
		private static FunctionItem GetFunctionItem_Outputs(Core.Function f)
		{
			FunctionItemSignal tmpFnItem = new FunctionItemSignal(f, 0, FItems.Outputs.ToString())
			{
				Family = ElementFamilies.FunctionItem__Signals_Output_Command,
				SignalsToFilter =
				{
					MinNumOfSignals = 0,
					MaxNumOfSignals = 50,
					Direction = SignalDirections.Output,
					FunctionId = f.UId,
					ExcludeUsedOutputs = true
				}
			};

			// Accepted outputs are the relay modality and three LED modalities. Out_Real_Digital
			// is added as the root modality and Status_Fx is removed from the roots.
			tmpFnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele);
			tmpFnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led);
			tmpFnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White);
			tmpFnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue);
			tmpFnItem.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);
			tmpFnItem.SignalsToFilter.RemoveRootModality(SignalModalities.Status_Fx);
			// Motor, motor rotation, both dimmer modalities, the carpark display and the carpark
			// counter are excluded explicitly.
			tmpFnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor);
			tmpFnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor_Rotation);
			tmpFnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer);
			tmpFnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer_Hidden);
			tmpFnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);
			tmpFnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

			// The option list is created under its key first and then filled through the indexer.
			tmpFnItem.OptionsByRootMode.Add(SignalModalities.Out_Real_Digital, new List<Option>());

			tmpFnItem.OptionsByRootMode[SignalModalities.Out_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

			return tmpFnItem;
		}

		/// <summary>
		/// Input item at index 2 for 0 to 50 signals. Unlike Outputs it sets no FunctionId on the
		/// filter, and its direction is set after the criteria rather than in the initializer.
		/// </summary>
		private static FunctionItem GetFunctionItem_Inputs(Core.Function f)
		{
			FunctionItemSignal tmpFnItem = new FunctionItemSignal(f, 2, FItems.Inputs.ToString())
			{
				Family = ElementFamilies.FunctionItem__Signals_Digital_Input_Command,
				SignalsToFilter =
				{
					MinNumOfSignals = 0,
					MaxNumOfSignals = 50
				}
			};

			tmpFnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton);
			tmpFnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Button);
			tmpFnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch);
			// Predefined digital status signals are accepted only when virtual. Scheduler level
			// status signals pass includeOnlyVirtualSignals false.
			tmpFnItem.SignalsToFilter.AddSignalCriteria(
				modality: SignalModalities.Status_Fx_Predefined_Digital,
				includeOnlyVirtualSignals: true
				);
			tmpFnItem.SignalsToFilter.AddSignalCriteria(
				modality: SignalModalities.Status_Fx_Predefined_Scheduler_Level,
				includeOnlyVirtualSignals: false
				);
			tmpFnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
			tmpFnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
			tmpFnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
			tmpFnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
			tmpFnItem.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Digital);
			tmpFnItem.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
			tmpFnItem.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);

			tmpFnItem.SignalsToFilter.Direction = SignalDirections.Input;

			// Push buttons and buttons get EventToggle consumed mode. The In_Real_Digital,
			// Status_Fx_Predefined and Diagnostic_Fx_Predefined_Digital root keys get Level mode.
			// Every list also gets Signal_Inverted.
			tmpFnItem.OptionsByMode.Add(SignalModalities.In_Real_Digital_PushButton, new List<Option>());

			// The five flags differ between the two modes: EventToggle passes true, true, true,
			// false, false, while Level passes true, false, false, false, false.
			tmpFnItem.OptionsByMode[SignalModalities.In_Real_Digital_PushButton]
				.Add(FactoryOption.GetOptionPushSignalConsumedMode(
					OptionSignalPushConsumedMode.Modes.EventToggle,
					true,
					true,
					true,
					false,
					false
					));

			tmpFnItem.OptionsByMode[SignalModalities.In_Real_Digital_PushButton]
				.Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

			tmpFnItem.OptionsByMode.Add(SignalModalities.In_Real_Digital_Button, new List<Option>());

			tmpFnItem.OptionsByMode[SignalModalities.In_Real_Digital_Button]
				.Add(FactoryOption.GetOptionPushSignalConsumedMode(
					OptionSignalPushConsumedMode.Modes.EventToggle,
					true,
					true,
					true,
					false,
					false
					));

			tmpFnItem.OptionsByMode[SignalModalities.In_Real_Digital_Button]
				.Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

			tmpFnItem.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());

			tmpFnItem.OptionsByRootMode[SignalModalities.In_Real_Digital]
				.Add(FactoryOption.GetOptionPushSignalConsumedMode(
					OptionSignalPushConsumedMode.Modes.Level,
					true,
					false,
					false,
					false,
					false
					));

			tmpFnItem.OptionsByRootMode[SignalModalities.In_Real_Digital]
				.Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

			tmpFnItem.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined, new List<Option>());

			tmpFnItem.OptionsByRootMode[SignalModalities.Status_Fx_Predefined]
				.Add(FactoryOption.GetOptionPushSignalConsumedMode(
					OptionSignalPushConsumedMode.Modes.Level,
					true,
					false,
					false,
					false,
					false
					));

			tmpFnItem.OptionsByRootMode[SignalModalities.Status_Fx_Predefined]
				.Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

			tmpFnItem.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());

			tmpFnItem.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital]
				.Add(FactoryOption.GetOptionPushSignalConsumedMode(
					OptionSignalPushConsumedMode.Modes.Level,
					true,
					false,
					false,
					false,
					false
					));

			tmpFnItem.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital]
				.Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

			return tmpFnItem;
		}

		private static FunctionItem GetFunctionItem_MotionDetection(Core.Function f)
		{
			// Motion-detection item at index 6 for 0 to 50 signals with the PIR input family.
			FunctionItemSignalMotionDetection tmpFnItem = new FunctionItemSignalMotionDetection(f, 6, FItems.MotionDetection.ToString())
			{
				Family = ElementFamilies.FunctionItem__Signals_Digital_Input_Pir,
				SignalsToFilter =
				{
					MinNumOfSignals = 0,
					MaxNumOfSignals = 50
				}
			};

			// Both PIR criteria pass true as the second argument. Switches and push buttons use
			// the default. Predefined digital status signals count only when virtual.
			tmpFnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Pir, true);
			tmpFnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Pir_Dupline, true);
			tmpFnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch);
			tmpFnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton);
			tmpFnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital, includeOnlyVirtualSignals: true);
			tmpFnItem.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);
			tmpFnItem.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);

			// Every option list in this builder holds only Signal_Inverted. PIR is keyed as a root
			// mode, while movement, presence and Dupline PIR are keyed as exact modes.
			tmpFnItem.OptionsByRootMode.Add(SignalModalities.In_Real_Digital_Pir, new List<Option>());

			tmpFnItem.OptionsByRootMode[SignalModalities.In_Real_Digital_Pir]
				.Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

			tmpFnItem.OptionsByMode.Add(SignalModalities.In_Real_Digital_Pir_Movment, new List<Option>());

			tmpFnItem.OptionsByMode.Add(SignalModalities.In_Real_Digital_Pir_Presence, new List<Option>());

			tmpFnItem.OptionsByMode[SignalModalities.In_Real_Digital_Pir_Presence]
				.Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

			tmpFnItem.OptionsByMode[SignalModalities.In_Real_Digital_Pir_Movment]
				.Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

			tmpFnItem.OptionsByMode.Add(SignalModalities.In_Real_Digital_Pir_Dupline, new List<Option>());

			tmpFnItem.OptionsByMode[SignalModalities.In_Real_Digital_Pir_Dupline]
				.Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

			// The carpark counter is excluded here too, as in every other filter in this class.
			tmpFnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
			tmpFnItem.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());

			tmpFnItem.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

			tmpFnItem.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined_Digital, new List<Option>());

			tmpFnItem.OptionsByRootMode[SignalModalities.Status_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

			tmpFnItem.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());

			tmpFnItem.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));


			// Defaults to true and is edited as a radio button under allow_pir_switch_on, stored
			// as unsignedShort. ResetUId runs after the naming properties are set.
			tmpFnItem.AllowPirToSwitchOn.CurrentValue = true;
			tmpFnItem.AllowPirToSwitchOn.DisplayName = ModelLabels.AllowPirToSwitchOn.Localize();
			tmpFnItem.AllowPirToSwitchOn.MeasureUnit = MeasureUnits.STRING;
			tmpFnItem.AllowPirToSwitchOn.Name = ModelLabels.AllowPirToSwitchOn.Localize();
			tmpFnItem.AllowPirToSwitchOn.ParameterSystemName = "allow_pir_switch_on";
			tmpFnItem.AllowPirToSwitchOn.ParameterDataFormat = ParameterDataType.unsignedShort;
			tmpFnItem.AllowPirToSwitchOn.ParGroupCategory = ParameterGroupCategory.Pir;
			tmpFnItem.AllowPirToSwitchOn.ResetUId();
			tmpFnItem.AllowPirToSwitchOn.EditorType = ParameterEditorTypes.RadioButton;
			tmpFnItem.AllowPirToSwitchOn.ParGroupCategory = ParameterGroupCategory.Pir;

			return tmpFnItem;
		}

		private static FunctionItem GetFunctionItem_EnergySaveTimeout(Core.Function f)
		{
			// Energy-save item at index 4 with one range from 0 to 86399 seconds, one second short
			// of a day (24 × 3600 = 86400). IsInvolved is true, matching its use as the involved
			// parameter of Toggle and TurnOn.
			FunctionItemSignalWithTwoIntRange tmpFnItem = new FunctionItemSignalWithTwoIntRange(
				f,
				4,
				FItems.EnergySaveTimeout.ToString(),
				ModelLabels.EnergySaveTimeout.Localize(),
				0,
				86399,
				MeasureUnits.TIME_S,
				0
			)
			{
				IsInvolved = true,
				RangeOne =
				{
					Name = ModelLabels.EnergySaveTimeout.Localize() + " (s)",
					ParameterSystemName = "energy_save_delay",
					ParGroupCategory = ParameterGroupCategory.EnergySave,
					ParameterDataFormat = ParameterDataType.unsignedInt
				}
			};

			// ResetUId runs after the range's name and system name are set, then the editor type
			// is switched to Time.
			tmpFnItem.RangeOne.ResetUId();
			tmpFnItem.RangeOne.EditorType = ParameterEditorTypes.Time;

			return tmpFnItem;
		}

		private static FunctionItem GetFunctionItem_CorridorLight(Core.Function f, FItems fItem)
		{
			// Accepts input-direction status signals of the lux families, plus any Status_Fx or
			// predefined diagnostic signal only when virtual. Its three option lists stay empty.
			FunctionItemSignal tmpFnItem = new FunctionItemSignal(f, (int)fItem, fItem.ToString())
			{
				Family = ElementFamilies.FunctionItem__Signals_CorridorLight,
				SignalsToFilter =
				{
					Direction = SignalDirections.Input,
					FunctionId = f.UId,
					MaxNumOfSignals = 50,
					MinNumOfSignals = 0
				}
			};

			tmpFnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital_Lux);
			tmpFnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital_Lux_Dimmer);
			tmpFnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital_Lux_Constant);
			tmpFnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx, includeOnlyVirtualSignals: true);
			tmpFnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Digital, includeOnlyVirtualSignals: true);
			tmpFnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Analogue, includeOnlyVirtualSignals: true);
			tmpFnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

			tmpFnItem.OptionsByRootMode.Add(SignalModalities.Status_Fx, new List<Option>());
			tmpFnItem.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
			tmpFnItem.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Analogue, new List<Option>());

			return tmpFnItem;
		}

		private static FunctionItem GetFunctionItem_Luxmeter(Core.Function f)
		{
			// Luxmeter item at index 7 for 0 to 50 signals bound to this function's UId.
			FunctionItemSignalLuxmeter tmpFnItem = new FunctionItemSignalLuxmeter(f, 7, FItems.Luxmeter.ToString())
			{
				Family = ElementFamilies.FunctionItem__Signals_Analogue_Input_Luxmeter,
				SignalsToFilter =
				{
					Direction = SignalDirections.Input,
					FunctionId = f.UId,
					MaxNumOfSignals = 50,
					MinNumOfSignals = 0
				}
			};

			// Lux inputs are matched directly. Real analogue and predefined analogue status and
			// diagnostic signals are matched as roots. TempDat and the carpark counter are
			// excluded. Each of the four modes gets an empty option list.
			tmpFnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Analogue_Lux);
			tmpFnItem.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Analogue);
			tmpFnItem.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Analogue);
			tmpFnItem.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Analogue);
			tmpFnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
			tmpFnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

			tmpFnItem.OptionsByMode.Add(SignalModalities.In_Real_Analogue_Lux, new List<Option>());
			tmpFnItem.OptionsByMode.Add(SignalModalities.In_Real_Analogue, new List<Option>());
			tmpFnItem.OptionsByMode.Add(SignalModalities.Status_Fx_Predefined_Analogue, new List<Option>());
			tmpFnItem.OptionsByMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Analogue, new List<Option>());

			// Night threshold in ADC units spans 0 to UInt16.MaxValue (65535), default 100, which
			// fits the unsignedShort storage format.
			tmpFnItem.NightLevelThreshold.DisplayName = ModelLabels.NightLevelThresholdLux.Localize();
			tmpFnItem.NightLevelThreshold.MinValue = 0;
			tmpFnItem.NightLevelThreshold.MaxValue = UInt16.MaxValue;
			tmpFnItem.NightLevelThreshold.CurrentValue = 100;
			tmpFnItem.NightLevelThreshold.MeasureUnit = MeasureUnits.ADC;
			tmpFnItem.NightLevelThreshold.ParGroupCategory = ParameterGroupCategory.Luxmeter;
			tmpFnItem.NightLevelThreshold.ParameterDataFormat = ParameterDataType.unsignedShort;
			tmpFnItem.NightLevelThreshold.ParameterSystemName = "night_threshold";
			tmpFnItem.NightLevelThreshold.Name = ModelLabels.NightLevelThresholdLux.Localize();
			tmpFnItem.NightLevelThreshold.ResetUId();
			tmpFnItem.NightLevelThreshold.EditorType = ParameterEditorTypes.SliderInt;

			// Percentage from 5 to 50, default 10, edited with an integer slider.
			tmpFnItem.Hysteresys.DisplayName = ModelLabels.HysteresisValueForNightThresholdsSetInPer.Localize();
			tmpFnItem.Hysteresys.MinValue = 5;
			tmpFnItem.Hysteresys.MaxValue = 50;
			tmpFnItem.Hysteresys.CurrentValue = 10;
			tmpFnItem.Hysteresys.MeasureUnit = MeasureUnits.PERCENTUAL_0_100;
			tmpFnItem.Hysteresys.EditorType = ParameterEditorTypes.SliderInt;
			tmpFnItem.Hysteresys.ParGroupCategory = ParameterGroupCategory.Luxmeter;

			// DelayOn, labelled as a cloud filter, spans 0 to 600 seconds (ten minutes), default
			// 60, and is stored under cloud_filter as unsignedShort.
			tmpFnItem.DelayOn.DisplayName = ModelLabels.CloudFilterSec.Localize();
			tmpFnItem.DelayOn.MinValue = 0;
			tmpFnItem.DelayOn.MaxValue = 600;
			tmpFnItem.DelayOn.CurrentValue = 60;
			tmpFnItem.DelayOn.MeasureUnit = MeasureUnits.TIME_S;
			tmpFnItem.DelayOn.EditorType = ParameterEditorTypes.SliderInt;
			tmpFnItem.DelayOn.ParGroupCategory = ParameterGroupCategory.Luxmeter;
			tmpFnItem.DelayOn.Name = ModelLabels.CloudFilterSec.Localize();
			tmpFnItem.DelayOn.ParameterSystemName = "cloud_filter";
			tmpFnItem.DelayOn.ParameterDataFormat = ParameterDataType.unsignedShort;
			tmpFnItem.DelayOn.ResetUId();
			tmpFnItem.DelayOn.EditorType = ParameterEditorTypes.SliderInt;

			// Boolean range false to true, default true, stored under lux_disable_pir as
			// unsignedShort. Its display label comes from DisablePIRModulesDuringDayTime.
			tmpFnItem.IsPirEnabledDuringDay.DisplayName = ModelLabels.DisablePIRModulesDuringDayTime.Localize();
			tmpFnItem.IsPirEnabledDuringDay.CurrentValue = true;
			tmpFnItem.IsPirEnabledDuringDay.MinValue = false;
			tmpFnItem.IsPirEnabledDuringDay.MaxValue = true;
			tmpFnItem.IsPirEnabledDuringDay.Name = ModelLabels.DisablePIRModulesDuringDayTime.Localize();
			tmpFnItem.IsPirEnabledDuringDay.ParameterSystemName = "lux_disable_pir";
			tmpFnItem.IsPirEnabledDuringDay.ParameterDataFormat = ParameterDataType.unsignedShort;
			tmpFnItem.IsPirEnabledDuringDay.ResetUId();
			tmpFnItem.IsPirEnabledDuringDay.EditorType = ParameterEditorTypes.RadioButton;
			tmpFnItem.IsPirEnabledDuringDay.ParGroupCategory = ParameterGroupCategory.Luxmeter;

			// Bounds come from InfoEvent converted to int, so -1 to +1 as set in OnSetupFunction,
			// with default -1. The signed short format holds -1. Labels for each value come from
			// the function's StateLabel.GetEventLabel.
			tmpFnItem.EventOnNightBegin.DisplayName = ModelLabels.SwitchTheLightOnAtNightTime.Localize();
			tmpFnItem.EventOnNightBegin.MinValue = Convert.ToInt32(f.StateOption.InfoEvent.MinValue);
			tmpFnItem.EventOnNightBegin.MaxValue = Convert.ToInt32(f.StateOption.InfoEvent.MaxValue);
			tmpFnItem.EventOnNightBegin.CurrentValue = -1;
			tmpFnItem.EventOnNightBegin.MeasureUnit = MeasureUnits.STRING;
			tmpFnItem.EventOnNightBegin.Name = ModelLabels.SwitchTheLightOnAtNightTime.Localize();
			tmpFnItem.EventOnNightBegin.ParameterSystemName = "luxmeter_night_action";
			tmpFnItem.EventOnNightBegin.ParameterDataFormat = ParameterDataType.@short;
			tmpFnItem.EventOnNightBegin.ParGroupCategory = ParameterGroupCategory.Luxmeter;
			tmpFnItem.EventOnNightBegin.EditorType = ParameterEditorTypes.Select;
			tmpFnItem.EventOnNightBegin.ResetUId();
			tmpFnItem.EventOnNightBegin.EventStateLabelGetter = new GetLabelDelegate(f.StateLabel.GetEventLabel);

			// Same setup as the night-begin event, stored under luxmeter_day_action with the
			// day-time label.
			tmpFnItem.EventOnNightEnd.DisplayName = ModelLabels.SwitchTheLightOFFAtDayTime.Localize();
			tmpFnItem.EventOnNightEnd.MinValue = Convert.ToInt32(f.StateOption.InfoEvent.MinValue);
			tmpFnItem.EventOnNightEnd.MaxValue = Convert.ToInt32(f.StateOption.InfoEvent.MaxValue);
			tmpFnItem.EventOnNightEnd.CurrentValue = -1;
			tmpFnItem.EventOnNightEnd.MeasureUnit = MeasureUnits.STRING;
			tmpFnItem.EventOnNightEnd.Name = ModelLabels.SwitchTheLightOFFAtDayTime.Localize();
			tmpFnItem.EventOnNightEnd.ParameterSystemName = "luxmeter_day_action";
			tmpFnItem.EventOnNightEnd.ParameterDataFormat = ParameterDataType.@short;
			tmpFnItem.EventOnNightEnd.ParGroupCategory = ParameterGroupCategory.Luxmeter;
			tmpFnItem.EventOnNightEnd.EditorType = ParameterEditorTypes.Select;
			tmpFnItem.EventOnNightEnd.ResetUId();
			tmpFnItem.EventOnNightEnd.EventStateLabelGetter = new GetLabelDelegate(f.StateLabel.GetEventLabel);


			// Offset spans -10000 to 10000, default 0. The display name appends " (Lux)" to the
			// localized label.
			tmpFnItem.LuxmeterOffset.MinValue = -10000;
			tmpFnItem.LuxmeterOffset.MaxValue = 10000;
			tmpFnItem.LuxmeterOffset.CurrentValue = 0;
			tmpFnItem.LuxmeterOffset.DisplayName = ModelLabels.OffsetValue.Localize() + " (Lux)";
			tmpFnItem.LuxmeterOffset.ParGroupCategory = ParameterGroupCategory.Luxmeter;

			return tmpFnItem;
		}

	}
}
