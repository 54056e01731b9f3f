/*
 * Builds the model description of a temperature-system cooling function (family
 * Function__TemperatureSystemCooling) and exposes its parts through typed properties.
 * OnSetupFunction creates one Core.Function, stores it in _function and fills it in sequence: two
 * extra ids, one status input signal, info ranges, two additional states, ten function items keyed
 * by FItems names, three diagnostic output signals and five live commands. The private static
 * builders set each item's signal filter, per-modality options and default ranges. The public
 * properties read the same entries back from _function by key or by index, so they depend on the
 * keys and order used in setup and fail while _function is null.
 */
namespace FENTATIA.Model.PredefinedFunctions
{
    using System.Collections.Generic;
    using FENTATIA.Common;
    using Common;
    using Core;
    using Core.Functions;
    using Factories;
    using Interfaces;
    using LiveCommands;
    using Options;
    using Extensions;
    using Helpers;
    using IFunction = FENTATIA.Model.Interfaces.IFunction;

    /// <summary>
    /// Subclass of FnBase whose state is the single _function built in OnSetupFunction; every
    /// property below reads from it.
    /// </summary>
    public class FnTemperatureSystemCool001 : FnBase
    {
        #region fields

        private FENTATIA.Model.Core.Function _function;
        /// <summary>
        /// The numeric value of each member is the item index: (int)FItems.X is passed to the base
        /// item builders, and the literal indexes 0, 2, 3 and 4 passed by the private builders
        /// equal the ordinals of ActivatedDeactivated, CoolOutput, Temperature and
        /// CoolAnalogOutput, so inserting or reordering members shifts indexes away from those
        /// literals.
        /// </summary>
        public enum FItems
        {
            ActivatedDeactivated,
            Feedback,
            CoolOutput,
            Temperature,
            CoolAnalogOutput,
            Scheduler,
            StopAutomation,
            OverrideOn,
            OverrideOff,
            FunctionStateSetNumber,
        }

        #region Normal States
        #endregion Normal States

        #region Additional States
        #endregion Additional States

        #region Function Items

        #endregion Function Items

        #region IDs to calculate UId
        /// <summary>
        /// Key under which setup stores a fresh UId with SetAdditionalId; MultipulseFxUId reads it
        /// back with the same constant, so both sides stay in step.
        /// </summary>
        public const string IdsName_SecondaryUId = "MultipulseFxUId";

        /// <summary>
        /// Key for the second extra UId, read back by MathFxUId.
        /// </summary>
        public const string IdsName_MathUId = "MathFxUId";

        #endregion

        #region Signals

        #endregion

        #endregion

        #region ctor - dtor
        /// <summary>
        /// fun defaults to null and is handed unchanged to FnBase.
        /// </summary>
        public FnTemperatureSystemCool001(IFunction fun = null)
            : base(fun)
        {
        }
        #endregion

        #region ISetup methods
        /// <summary>
        /// Replaces _function with a freshly built Function on each call, so items and signals from
        /// an earlier call are not carried over; the extra UIds come from UIdHelper.GetNewId, so
        /// each setup gets new ones.
        /// </summary>
        protected override void OnSetupFunction()
        {
            _function = new FENTATIA.Model.Core.Function("FN__TempSysCool001", ElementFamilies.Function__TemperatureSystemCooling, new FnTemperatureSystemCool001SignalStateLabelGenerator(), false, null);
            _function.SetAdditionalId(IdsName_SecondaryUId, UIdHelper.GetNewId());
            _function.SetAdditionalId(IdsName_MathUId, UIdHelper.GetNewId());
            // SignalStatus returns ProvidedSignals[Input][0], so this status signal must stay the
            // first input signal added to the function.
            _function.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignalState(_function,
                SignalModalities.Status_Fx_Predefined_Digital_Temp_Sys_Cooling, 0, MeasureUnits.None));

            // The info event and info level values are both limited to the range -1 to 1.
            _function.StateOption.InfoEvent.MinValue = -1;
            _function.StateOption.InfoEvent.MaxValue = 1;
            _function.StateOption.InfoLevel.MinValue = -1;
            _function.StateOption.InfoLevel.MaxValue = 1;
            
            // The string keys of both additional states are repeated in the
            // AddStateDiagnosticFalgs and AddStateAutogalroTianableTimer getters; a key changed
            // here must be changed there too.
            _function.AdditionalStates.Add("diagnostic_flags", new FunctionAdditionalState(_function,
                "diagnostic_flags", ParameterEditorTypes.TextBox, MeasureUnits.ENUM_V, ParameterDataType.unsignedShort,
                LocalizationExtensions.Localize(ModelLabels.DiagnosticFlag)));
            _function.AdditionalStates.Add("automation_enable_timer", new FunctionAdditionalState(_function,
               "automation_enable_timer", ParameterEditorTypes.Time, MeasureUnits.Seconds, ParameterDataType.unsignedInt,
               LocalizationExtensions.Localize(ModelLabels.AutogalroTianableTimer)));
            #region Function Items Setup
            // Each item is stored under FItems.X.ToString(), the same key its property looks up,
            // and the property casts with as, so an item of another type makes that property
            // return null.
            _function.FunctionItems.Add(FItems.ActivatedDeactivated.ToString(), GetFunctionItem_ActivatedDeactivated(_function));
            _function.FunctionItems.Add(FItems.Feedback.ToString(), GetFunctionItemBase_Feedback(_function,
                (int)FItems.Feedback, FItems.Feedback.ToString()));            
            _function.FunctionItems.Add(FItems.CoolOutput.ToString(), GetFunctionItem_CoolOutputs(_function));                        
            _function.FunctionItems.Add(FItems.Temperature.ToString(), GetFunctionItem_Temperature(_function));
            _function.FunctionItems.Add(FItems.CoolAnalogOutput.ToString(), GetFunctionItem_CoolAnalogOutput(_function));            
            _function.FunctionItems.Add(FItems.Scheduler.ToString(), GetFunctionItemBase_Scheduler(_function,
                (int)FItems.Scheduler, FItems.Scheduler.ToString(), true, true, "scheduler"));
            _function.FunctionItems.Add(FItems.FunctionStateSetNumber.ToString(), GetFunctionItemBase_FunctionStateSetNumber(_function,
                (int)FItems.FunctionStateSetNumber, FItems.FunctionStateSetNumber.ToString()));

            // The stop-automation item is built before it is added because both override items
            // take it as a parameter. It must exist before GetFunctionItemBase_OverrideHigh and
            // GetFunctionItemBase_OverrideLow run.
            var stopAutomation = GetFunctionItemBase_DisableAutomatism(_function, (int)FItems.StopAutomation, 
                FItems.StopAutomation.ToString(), parameterModbusOffset: 4, minResetValue: 0, 
                systemName: "automation_enable_delay");
            _function.FunctionItems.Add(FItems.StopAutomation.ToString(), stopAutomation);
            _function.FunctionItems.Add(FItems.OverrideOn.ToString(), GetFunctionItemBase_OverrideHigh(_function,
                (int)FItems.OverrideOn, FItems.OverrideOn.ToString(), stopAutomation));
            _function.FunctionItems.Add(FItems.OverrideOff.ToString(), GetFunctionItemBase_OverrideLow(_function,
                (int)FItems.OverrideOff, FItems.OverrideOff.ToString(), stopAutomation));

            // The three diagnostic signals differ in family, modality, system name and the first
            // of the two numeric arguments (1, 2 and 3); they are added after the input status
            // signal and do not change its index.
            _function.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetFunctionDiagnosticSignal(_function,
                DiagnosticFamily.Automation_Disable, SignalModalities.Diagnostic_Fx_Predefined_Digital_AutomationDisable,
                SchedulerPriority.MEDIUM_PRIORITY, 1, 1, "automation_disabled"));
            _function.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetFunctionDiagnosticSignal(_function,
                DiagnosticFamily.Override_High_Active, SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideHighActive,
                SchedulerPriority.MEDIUM_PRIORITY, 2, 1, "ovr_high_active"));
            _function.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetFunctionDiagnosticSignal(_function,
                DiagnosticFamily.Override_Low_Active, SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideLowActive,
                SchedulerPriority.MEDIUM_PRIORITY, 3, 1, "ovr_low_active"));

            #endregion Function Items Setup

            #region Live Commands Setup
            // Toggle is the only live command built with isDefault true; the other four pass
            // false.
            LiveCommand lCmdToggle = LiveCommandFactory.GetLiveCommand(_function, Commands.Toggle,
                ParameterEditorTypes.PushButton, isDefault: true);
            _function.AvailableLiveCommands.Add(Commands.Toggle, lCmdToggle);

            LiveCommand lCmdTurnOn = LiveCommandFactory.GetLiveCommand(_function, Commands.TurnOn,
                ParameterEditorTypes.PushButton, isDefault: false);
            _function.AvailableLiveCommands.Add(Commands.TurnOn, lCmdTurnOn);

            _function.AvailableLiveCommands.Add(Commands.TurnOff, LiveCommandFactory.GetLiveCommand(_function, Commands.TurnOff,
                ParameterEditorTypes.PushButton, isDefault: false));
            _function.AvailableLiveCommands.Add(Commands.Disable, LiveCommandFactory.GetLiveCommand(_function, Commands.Disable,
                ParameterEditorTypes.PushButton, isDefault: false));
            _function.AvailableLiveCommands.Add(Commands.Enable, LiveCommandFactory.GetLiveCommand(_function, Commands.Enable,
                ParameterEditorTypes.PushButton, isDefault: false));
            #endregion Live Commands Setup
        }

        #endregion ISetup methods        

        #region Public methods
        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Builds the digital command output item at index 2 with two second-based ranges, DelayOn
        /// and DelayOff, each limited to 0..600 and created with value 0. The filter accepts 0 to
        /// 50 signals, is tied to this function's UId and sets ExcludeUsedOutputs.
        /// </summary>
        private static FunctionItemSignalWithTwoIntRange GetFunctionItem_CoolOutputs(FENTATIA.Model.Core.Function f)
        {
            var fItem = new FunctionItemSignalWithTwoIntRange
            (
                f, 2, FItems.CoolOutput.ToString(),
                LocalizationExtensions.Localize(ModelLabels.DelayOn), 0, 600, MeasureUnits.Seconds, 0,
                LocalizationExtensions.Localize(ModelLabels.DelayOff), 0, 600, MeasureUnits.Seconds, 0
            )
            {
                Family = ElementFamilies.FunctionItem__Signals_Output_Command,
                SignalsToFilter = { MinNumOfSignals = 0, MaxNumOfSignals = 50, FunctionId = f.UId, ExcludeUsedOutputs = true }
            };
            // Relay and LED outputs (plain, white, blue) are the accepted signal criteria; the
            // root modality added below widens the choice to other digital outputs.
            fItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele);
            fItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led);
            fItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White);
            fItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue);

            fItem.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);

            // Removes Status_Fx from the root modalities, so function status signals are not
            // offered as outputs for this item.
            fItem.SignalsToFilter.RemoveRootModality(SignalModalities.Status_Fx);

            // Motor, dimmer and carpark display outputs are excluded even where they would fall
            // under the Out_Real_Digital root.
            fItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor);
            fItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor_Rotation);

            fItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer);
            fItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer_Hidden);

            fItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);

            // Every output under the digital root gets only the Signal_Inverted option.
            fItem.OptionsByRootMode.Add(SignalModalities.Out_Real_Digital, new List<Option>());
            fItem.OptionsByRootMode[SignalModalities.Out_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));

            // Both delays start at 30 seconds, inside the 0..600 range given to the constructor.
            fItem.RangeOne.CurrentValue = 30;
            fItem.RangeTwo.CurrentValue = 30;

            return fItem;
        }

        /// <summary>
        /// Builds the input item at index 0 that switches the function. Button-like inputs toggle
        /// on events, while plain digital inputs, function status signals and diagnostics follow a
        /// level; each also gets the Signal_Inverted option.
        /// </summary>
        private static FunctionItem GetFunctionItem_ActivatedDeactivated(FENTATIA.Model.Core.Function f)
        {
            var fItem = new FunctionItemSignal(f,
                0, FItems.ActivatedDeactivated.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Digital_Input_Command,
                SignalsToFilter = { MinNumOfSignals = 0, MaxNumOfSignals = 50 }
            };
            fItem.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton);
            fItem.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Button);
            fItem.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch);
            fItem.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Pir);
            // Predefined digital function status signals are accepted with isEditableSignal set,
            // unlike the other criteria.
            fItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital, isEditableSignal: true);
            fItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level);

            // Dimmer and Temdis interfaces, TempDat analogue inputs and carpark counters are kept
            // out even when they match a criterion or root.
            fItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            fItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            fItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            fItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            fItem.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Digital);
            fItem.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            fItem.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);

            fItem.SignalsToFilter.Direction = SignalDirections.Input;

            // Push buttons and buttons use EventToggle with the factory's default for
            // autoDisabledEnabled1GModes.
            fItem.OptionsByMode.Add(SignalModalities.In_Real_Digital_PushButton, new List<Option>());
            fItem.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle));
            fItem.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));

            fItem.OptionsByMode.Add(SignalModalities.In_Real_Digital_Button, new List<Option>());
            fItem.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle));
            fItem.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));

            // PIR inputs also use EventToggle, but with autoDisabledEnabled1GModes set to false.
            fItem.OptionsByMode.Add(SignalModalities.In_Real_Digital_Pir, new List<Option>());
            fItem.OptionsByMode[SignalModalities.In_Real_Digital_Pir].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle
                , autoDisabledEnabled1GModes: false));
            fItem.OptionsByMode[SignalModalities.In_Real_Digital_Pir].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));

            // Options keyed by root modality cover signals that match a root but have no per-mode
            // entry in OptionsByMode; digital inputs there use Level instead of EventToggle.
            fItem.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            fItem.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.Level));
            fItem.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));

            fItem.OptionsByRootMode.Add(SignalModalities.Status_Fx, new List<Option>());
            fItem.OptionsByRootMode[SignalModalities.Status_Fx].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.Level, autoDisabledEnabled1GModes: false));
            fItem.OptionsByRootMode[SignalModalities.Status_Fx].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));

            fItem.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            fItem.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.Level, autoDisabledEnabled1GModes: false));
            fItem.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));

            return fItem;
        }

        /// <summary>
        /// Builds the temperature input item at index 3 with low and high thresholds, their
        /// actions, a delay, a hysteresis and an always-active flag.
        /// </summary>
        private static FunctionItemSignalTemperature GetFunctionItem_Temperature(FENTATIA.Model.Core.Function f)
        {
            var fItem = new FunctionItemSignalTemperature(f,
                3, FItems.Temperature.ToString())
            {
                Family = ElementFamilies.FunctionItem__Window__Signals_Temperature
            };
            // The base helper sets the analogue filter for temperature inputs; weather-station
            // inputs are then added as a second criterion and TempDat inputs are excluded.
            SetSignalsToFilterForAnalog(fItem,
                SignalModalities.In_Real_Analogue_Temp);
            fItem.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Analogue_Modbus_WeatherStation);
            fItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            // The weather-station mode gets an empty option list, so it has an entry in
            // OptionsByMode but no options.
            fItem.OptionsByMode.Add(SignalModalities.In_Real_Analogue_Modbus_WeatherStation, new List<Option>());

            // Each threshold literal goes through ConvertToSelectedTemperatureMeasureUnit and
            // MeasureUnit is set to the document's temperature unit, so bounds and defaults are
            // held in that unit. The raw literals are -20 and 50 for the bounds, 10 for the low
            // default and 15 for the high default.
            fItem.LowTemperatureThreshold.MeasureUnit = CurInstallation.Document.TemperatureMeasureUnit;
            fItem.LowTemperatureThreshold.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(-20.0);
            fItem.LowTemperatureThreshold.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(50.0);
            fItem.LowTemperatureThreshold.CurrentValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(10.0);
            fItem.LowTemperatureThreshold.DisplayName = Localization.Keys.Wizards.Function.Temperature.CommonEntries.LowThreshold;
            // Each action is an integer in the range -1 to 1 and starts at -1; the high action
            // below uses the same range and default.
            fItem.LowTemperatureAction.MinValue = -1;
            fItem.LowTemperatureAction.MaxValue = 1;
            fItem.LowTemperatureAction.CurrentValue = -1;
            fItem.LowTemperatureAction.DisplayName = LocalizationExtensions.Localize(ModelLabels.UnderTemperatureAction);

            fItem.HighTemperatureThreshold.MeasureUnit = CurInstallation.Document.TemperatureMeasureUnit;
            fItem.HighTemperatureThreshold.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(-20.0);
            fItem.HighTemperatureThreshold.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(50.0);
            fItem.HighTemperatureThreshold.CurrentValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(15.0);
            fItem.HighTemperatureThreshold.DisplayName = Localization.Keys.Wizards.Function.Temperature.CommonEntries.HighThreshold;
            fItem.HighTemperatureAction.MinValue = -1;
            fItem.HighTemperatureAction.MaxValue = 1;
            fItem.HighTemperatureAction.CurrentValue = -1;
            fItem.HighTemperatureAction.DisplayName = LocalizationExtensions.Localize(ModelLabels.OverTemperatureAction);

            // The delay is in seconds, 0..600, and defaults to 60, the same upper bound as the
            // cool output delays.
            fItem.Delay.MinValue = 0;
            fItem.Delay.MaxValue = 600;
            fItem.Delay.CurrentValue = 60;
            fItem.Delay.DisplayName = Localization.Keys.Wizards.Function.Temperature.CommonEntries.Delay;
            fItem.Delay.MeasureUnit = MeasureUnits.Seconds;

            fItem.Hysteresis.DisplayName = LocalizationExtensions.Localize(ModelLabels.HysteresysForOverrideThreshold);
            fItem.Hysteresis.MeasureUnit = CurInstallation.Document.TemperatureMeasureUnit;
            // The hysteresis bounds 0 and 10 and the default 1 go through the same unit conversion
            // as the thresholds.
            fItem.Hysteresis.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(0.0);
            fItem.Hysteresis.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(10.0);
            fItem.Hysteresis.CurrentValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(1.0);

            // The always-active flag starts false.
            fItem.SysFunAlwaysActive.CurrentValue = false;
            fItem.SysFunAlwaysActive.DisplayName = LocalizationExtensions.Localize(ModelLabels.SystemTemperatureFunctionAlwaysActive);

            return fItem;
        }

        /// <summary>
        /// Builds the analogue output item at index 4 from one percentage range named
        /// ReferencePerc, 0..100, starting at 100. Only one output signal may be chosen, it is tied
        /// to this function's UId and already used outputs are excluded.
        /// </summary>
        private static FunctionItemSignalWithTwoIntRange GetFunctionItem_CoolAnalogOutput(FENTATIA.Model.Core.Function f)
        {
            var fItem = new FunctionItemSignalWithTwoIntRange(f,
                4,
                FItems.CoolAnalogOutput.ToString(),
                LocalizationExtensions.Localize(ModelLabels.ReferencePerc),
                0, 100, MeasureUnits.Percentage, 100)
            {
                Family = ElementFamilies.FunctionItem__Signals_Analogue_Output,
                SignalsToFilter = { MinNumOfSignals = 0, MaxNumOfSignals = 1, FunctionId = f.UId, ExcludeUsedOutputs = true }
            };
            // Percentage and volt outputs are the criteria; both get empty option lists below, as
            // do the two status and diagnostic roots.
            fItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Analogue_Percentage);
            fItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Analogue_Volt);

            fItem.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Digital);
            fItem.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);

            fItem.OptionsByMode.Add(SignalModalities.Out_Real_Analogue_Volt, new List<Option>());
            fItem.OptionsByMode.Add(SignalModalities.Out_Real_Analogue_Percentage, new List<Option>());

            fItem.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined_Digital, new List<Option>());
            fItem.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());

            // RangeTwo is set to 0 after construction, even though the constructor call here gives
            // only one range.
            fItem.RangeTwo.CurrentValue = 0;

            return fItem;
        }

        #endregion Private methods

        #region Properties
        /// <summary>
        /// Index 0 of the input list is the status signal added first in OnSetupFunction.
        /// </summary>
        public override ISignal SignalStatus
        {
            get { return _function.ProvidedSignals[SignalDirections.Input][0]; }
        }

        /// <summary>
        /// The item getters look up FItems.X.ToString() and cast with as, so they return null when
        /// the stored item has another type and throw when the key is missing.
        /// </summary>
        public FunctionItemSignal ActivatedDeactivated
        {
            get { return _function.FunctionItems[FItems.ActivatedDeactivated.ToString()] as FunctionItemSignal; }
        }

        public FunctionItemSignalWithTwoIntRange CoolOutput
        {
            get { return _function.FunctionItems[FItems.CoolOutput.ToString()] as FunctionItemSignalWithTwoIntRange; }
        }

        public FunctionItemSignal Feedback
        {
            get { return _function.FunctionItems[FItems.Feedback.ToString()] as FunctionItemSignal; }
        }

        public FunctionItemSignalTemperature Temperature
        {
            get { return _function.FunctionItems[FItems.Temperature.ToString()] as FunctionItemSignalTemperature; }
        }

        public FunctionItemSignalWithTwoIntRange CoolAnalogOutput
        {
            get { return _function.FunctionItems[FItems.CoolAnalogOutput.ToString()] as FunctionItemSignalWithTwoIntRange; }
        }

        /// <summary>
        /// The Scheduler item is built by GetFunctionItemBase_Scheduler; this getter expects it to
        /// be a FunctionItemValuedCalendarV2.
        /// </summary>
        public FunctionItemValuedCalendarV2 Scheduler
        {
            get { return _function.FunctionItems[FItems.Scheduler.ToString()] as FunctionItemValuedCalendarV2; }
        }

        /// <summary>
        /// The same instance is passed to both override builders during setup, so this getter
        /// returns the object those items were built with.
        /// </summary>
        public FunctionItemSignalWithTwoIntRange StopAutomation
        {
            get { return _function.FunctionItems[FItems.StopAutomation.ToString()] as FunctionItemSignalWithTwoIntRange; }
        }

        public FunctionItemSignal OverrideOn
        {
            get { return _function.FunctionItems[FItems.OverrideOn.ToString()] as FunctionItemSignal; }
        }

        public FunctionItemSignal OverrideOff
        {
            get { return _function.FunctionItems[FItems.OverrideOff.ToString()] as FunctionItemSignal; }
        }

        /// <summary>
        /// Reads the additional state by its literal key; an unknown key fails the lookup instead
        /// of returning null.
        /// </summary>
        public IAdditionalState AddStateDiagnosticFalgs
        {
            get { return _function.AdditionalStates["diagnostic_flags"]; }
        }

        public IAdditionalState AddStateAutogalroTianableTimer
        {
            get { return _function.AdditionalStates["automation_enable_timer"]; }
        }

        public FunctionItemSignal FunctionStateSetNumber
        {
            get { return _function.FunctionItems[FItems.FunctionStateSetNumber.ToString()] as FunctionItemSignal; }
        }

        /// <summary>
        /// The setter casts with as, so assigning an IFunction that is not a Core.Function leaves
        /// _function null, and every other property then throws.
        /// </summary>
        public override IFunction RawFunction { get { return _function; } protected set { _function = value as FENTATIA.Model.Core.Function; } }
        /// <summary>
        /// Both extra ids are read with .Value from entries that only OnSetupFunction creates, so
        /// they are meant to be read after setup.
        /// </summary>
        public int MultipulseFxUId { get { return _function.GetAdditionalId(IdsName_SecondaryUId).Value; } }
        public int MathFxUId { get { return _function.GetAdditionalId(IdsName_MathUId).Value; } }
        #endregion
    }
}
