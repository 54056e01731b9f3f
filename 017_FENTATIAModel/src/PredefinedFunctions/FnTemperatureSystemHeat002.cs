/*
 * Defines a predefined heating temperature-system function and builds the model object that backs
 * it. OnSetupFunction creates one Function, gives it two freshly generated extra ids, one state
 * signal, two additional states, ten function items, three diagnostic signals and five live
 * commands. The static GetFunctionItem_* builders configure the items declared here: which signal
 * modalities each item accepts or rejects, per-modality options, and default ranges. Every typed
 * accessor then looks its item up by the FItems name used as the key during setup, so the
 * accessors only work after OnSetupFunction has run.
 */
using System.Collections.Generic;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using Function = FENTATIA.Model.Core.Function;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using LocalizationKeys = FENTATIA.Localization.Keys;

namespace FENTATIA.Model.PredefinedFunctions
{
    /// <summary>
    /// Wraps a single Function held in _function; the base constructor receives the optional
    /// IFunction, and the setup override fills _function when a new function is built.
    /// </summary>
    public class FnTemperatureSystemHeat002 : FnBase
    {
        /// <summary>
        /// Key under which the first extra id is stored in and read back from the function's
        /// additional ids.
        /// </summary>
        public const string IdsName_SecondaryUId = "MultipulseFxUId";

        /// <summary>
        /// Key for the second extra id; it must stay distinct from IdsName_SecondaryUId or the
        /// second SetAdditionalId in setup would store under the same key.
        /// </summary>
        public const string IdsName_MathUId = "MathFxUId";

        /// <summary>
        /// Backing model object shared by setup, the item accessors and the id properties; every
        /// accessor dereferences it, so it must be set first.
        /// </summary>
        private Function _function;

        /// <summary>
        /// Item keys come from these names via ToString, and the literal numbers passed to the base
        /// item builders in setup equal these ordinals (Feedback 1, Scheduler 5, StopAutomation 6,
        /// OverrideOn 7, OverrideOff 8, FunctionStateSetNumber 9), so reordering or inserting
        /// members desynchronises them.
        /// </summary>
        public enum FItems
        {
            ActivatedDeactivated,

            Feedback,

            HeatOutput,

            Temperature,

            HeatAnalogOutput,

            Scheduler,

            StopAutomation, //similar to DisableAutomatism but not 100%

            OverrideOn,

            OverrideOff,

            FunctionStateSetNumber
        }

        public override IFunction RawFunction
        {
            get { return _function; }
            // The "as" cast stores null when the assigned IFunction is not a Function, and every
            // later accessor would then throw.
            protected set { _function = value as Function; }
        }

        /// <summary>
        /// Returns the id stored under IdsName_SecondaryUId during setup by reading Value from
        /// GetAdditionalId.
        /// </summary>
        public int MultipulseFxUId => _function.GetAdditionalId(IdsName_SecondaryUId).Value;

        /// <summary>
        /// Same lookup as MultipulseFxUId, but for the id stored under IdsName_MathUId.
        /// </summary>
        public int MathFxUId => _function.GetAdditionalId(IdsName_MathUId).Value;

        public FnTemperatureSystemHeat002(IFunction fun = null) : base(fun)
        {

        }

        /// <summary>
        /// Order matters here: the state signal is added first because SignalStatus reads index 0,
        /// and StopAutomation is built before both override items because they receive it.
        /// </summary>
        protected override void OnSetupFunction()
        {
            // The type string comes from the FnTypes enum name, and the label generator passed
            // here is owned by this function instance.
            _function = new Function(
                FnTypes.FN__TempSysHeat002.ToString(),
                ElementFamilies.Function__TemperatureSystemHeating,
                new FnTemperatureSystemHeat002SignalStateLabelGenerator());

            // Each setup call draws a new id from UIdHelper, so two built functions get different
            // extra ids.
            _function.SetAdditionalId(IdsName_SecondaryUId, UIdHelper.GetNewId());

            _function.SetAdditionalId(IdsName_MathUId, UIdHelper.GetNewId());

            // provided signals
            _function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_Temp_Sys_Heating));

            // InfoEvent and InfoLevel are both limited to the three-value span -1 to 1.
            _function.StateOption.InfoEvent.MinValue = -1;
            _function.StateOption.InfoEvent.MaxValue = 1;

            _function.StateOption.InfoLevel.MinValue = -1;
            _function.StateOption.InfoLevel.MaxValue = 1;

            // The dictionary key and the name passed to FunctionAdditionalState are the same
            // string, and the two accessors near the end of the class read these exact keys back;
            // changing one without the others breaks the lookup.
            _function.AdditionalStates.Add("diagnostic_flags", new FunctionAdditionalState(_function, "diagnostic_flags", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.DiagnosticFlag.Localize()));
            _function.AdditionalStates.Add("automation_enable_timer", new FunctionAdditionalState(_function, "automation_enable_timer", ParameterEditorTypes.Time, MeasureUnits.DelayOffTime, ParameterDataType.unsignedInt, ModelLabels.AutogalroTianableTimer.Localize()));

            // Each item is stored under its FItems name so the typed accessors can find it; adding
            // the same key twice would make the dictionary throw.
            _function.FunctionItems.Add(FItems.ActivatedDeactivated.ToString(), GetFunctionItem_ActivatedDeactivated(_function));

            // The 1 matches FItems.Feedback's ordinal.
            _function.FunctionItems.Add(FItems.Feedback.ToString(), GetFunctionItemBase_Feedback(_function, 1, FItems.Feedback.ToString()));

            _function.FunctionItems.Add(FItems.HeatOutput.ToString(), GetFunctionItem_HeatOutputs(_function));

            _function.FunctionItems.Add(FItems.Temperature.ToString(), GetFunctionItem_Temperature(_function));

            _function.FunctionItems.Add(FItems.HeatAnalogOutput.ToString(), GetFunctionItem_HeatAnalogOutput(_function));

            // Inserted before Scheduler although it is last in the enum; only the key and the
            // number 9, its ordinal, tie it to FItems.
            _function.FunctionItems.Add(FItems.FunctionStateSetNumber.ToString(), GetFunctionItemBase_FunctionStateSetNumber(_function, 9, FItems.FunctionStateSetNumber.ToString()));

            _function.FunctionItems.Add(FItems.Scheduler.ToString(), GetFunctionItemBase_Scheduler(_function, 5, FItems.Scheduler.ToString()));

            // Kept in a local because the two override items below take it as an argument.
            var sa = GetFunctionItemBase_DisableAutomatism(_function, 6, FItems.StopAutomation.ToString());
            _function.FunctionItems.Add(FItems.StopAutomation.ToString(), sa);

            // OverrideOn gets 7 and OverrideOff gets 8, matching their ordinals, and both are
            // linked to the StopAutomation item built just above.
            _function.FunctionItems.Add(FItems.OverrideOn.ToString(), GetFunctionItemBase_OverrideHigh(_function, 7, FItems.OverrideOn.ToString(), sa));
            _function.FunctionItems.Add(FItems.OverrideOff.ToString(), GetFunctionItemBase_OverrideLow(_function, 8, FItems.OverrideOff.ToString(), sa));

            // The three diagnostic signals use the same priority and differ in family, modality,
            // the number passed (1, 2, 3) and the name string; "automation_disabled" is the first.
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(
                        FactorySignal.GetFunctionDiagnosticSignal(
                                                      _function,
                                                      DiagnosticFamily.Automation_Disable,
                                                      SignalModalities.Diagnostic_Fx_Predefined_Digital_AutomationDisable,
                                                      SchedulerPriority.MEDIUM_PRIORITY,
                                                      1,
                                                      1,
                                                      "automation_disabled",
                                                      false));

            // Second diagnostic signal, number 2, named "ovr_high_active".
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetFunctionDiagnosticSignal(
                                              _function,
                                              DiagnosticFamily.Override_High_Active,
                                              SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideHighActive,
                                              SchedulerPriority.MEDIUM_PRIORITY,
                                              2,
                                              1,
                                              "ovr_high_active",
                                              false));

            // Third diagnostic signal, number 3, named "ovr_low_active".
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetFunctionDiagnosticSignal(
                                              _function,
                                              DiagnosticFamily.Override_Low_Active,
                                              SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideLowActive,
                                              SchedulerPriority.MEDIUM_PRIORITY,
                                              3,
                                              1,
                                              "ovr_low_active",
                                              false));

            // Toggle is the only one of the five live commands created with the last argument
            // true; TurnOn, TurnOff, Enable and Disable all pass false.
            var commandToggle = LiveCommandFactory.GetLiveCommand(_function, Commands.Toggle, ParameterEditorTypes.PushButton, true);

            _function.AvailableLiveCommands.Add(Commands.Toggle, commandToggle);

            // Each command is registered under its Commands value, so each command can appear only
            // once in AvailableLiveCommands.
            var commandOn = LiveCommandFactory.GetLiveCommand(_function, Commands.TurnOn, ParameterEditorTypes.PushButton, false);

            _function.AvailableLiveCommands.Add(Commands.TurnOn, commandOn);

            var commandOff = LiveCommandFactory.GetLiveCommand(_function, Commands.TurnOff, ParameterEditorTypes.PushButton, false);

            _function.AvailableLiveCommands.Add(Commands.TurnOff, commandOff);

            var commandEnable = LiveCommandFactory.GetLiveCommand(_function, Commands.Enable, ParameterEditorTypes.PushButton, false);

            _function.AvailableLiveCommands.Add(Commands.Enable, commandEnable);

            var commandDisable = LiveCommandFactory.GetLiveCommand(_function, Commands.Disable, ParameterEditorTypes.PushButton, false);

            _function.AvailableLiveCommands.Add(Commands.Disable, commandDisable);
        }

        /// <summary>
        /// Takes the first State signal, which in setup is the only one added, so adding another
        /// State signal before it would change what this returns.
        /// </summary>
        public override ISignal SignalStatus => _function.ProvidedSignals[SignalDirections.State][0];

        /// <summary>
        /// The typed accessors use "as", so a stored item of another type yields null, while a
        /// missing key makes the dictionary indexer throw.
        /// </summary>
        public FunctionItemSignalWithFourDoubleRange ActivatedDeactivated => _function.FunctionItems[FItems.ActivatedDeactivated.ToString()] as FunctionItemSignalWithFourDoubleRange;

        public FunctionItemSignalWithTwoIntRange HeatOutput => _function.FunctionItems[FItems.HeatOutput.ToString()] as FunctionItemSignalWithTwoIntRange;

        public FunctionItemSignal Feedback => _function.FunctionItems[FItems.Feedback.ToString()] as FunctionItemSignal;

        public FunctionItemSignalTemperature Temperature => _function.FunctionItems[FItems.Temperature.ToString()] as FunctionItemSignalTemperature;

        public FunctionItemSignalWithTwoIntRange HeatAnalogOutput => _function.FunctionItems[FItems.HeatAnalogOutput.ToString()] as FunctionItemSignalWithTwoIntRange;

        public FunctionItemValuedCalendarV2 Scheduler => _function.FunctionItems[FItems.Scheduler.ToString()] as FunctionItemValuedCalendarV2;

        public FunctionItemSignalWithTwoIntRange StopAutomation => _function.FunctionItems[FItems.StopAutomation.ToString()] as FunctionItemSignalWithTwoIntRange;

        public FunctionItemSignal OverrideOn => _function.FunctionItems[FItems.OverrideOn.ToString()] as FunctionItemSignal;

        public FunctionItemSignal OverrideOff => _function.FunctionItems[FItems.OverrideOff.ToString()] as FunctionItemSignal;

        /// <summary>
        /// Reads the "diagnostic_flags" additional state added in setup; the key must match
        /// exactly.
        /// </summary>
        public IAdditionalState AddStateDiagnosticFalgs => _function.AdditionalStates["diagnostic_flags"];

        /// <summary>
        /// Reads the "automation_enable_timer" state added in setup.
        /// </summary>
        public IAdditionalState AddStateAutogalroTianableTimer => _function.AdditionalStates["automation_enable_timer"];

        public FunctionItemSignal FunctionStateSetNumber => _function.FunctionItems[FItems.FunctionStateSetNumber.ToString()] as FunctionItemSignal;

        #region Function Item Constructors

        /// <summary>
        /// Builds the digital output item that the heating drives, with two delay ranges and a
        /// filter limited to relay and LED style outputs.
        /// </summary>
        private static FunctionItemSignalWithTwoIntRange GetFunctionItem_HeatOutputs(Function f)
        {
            // The two ranges are labelled DelayOn and DelayOff, each 0 to 600 in the DelayOffTime
            // unit with an initial 0 that is replaced below; at most 50 outputs can be chosen, and
            // outputs already used elsewhere are left out, with this function's UId passed as
            // FunctionId.
            var item = new FunctionItemSignalWithTwoIntRange(f, (byte)FItems.HeatOutput, FItems.HeatOutput.ToString(), ModelLabels.DelayOn.Localize(), 0, 600, MeasureUnits.DelayOffTime, 0, ModelLabels.DelayOff.Localize(), 0, 600, MeasureUnits.DelayOffTime, 0)
            {
                Family = ElementFamilies.FunctionItem__Signals_Output_Command,
                SignalsToFilter =
                    {
                        MinNumOfSignals = 0,
                        MaxNumOfSignals = 50,
                        FunctionId = f.UId,
                        ExcludeUsedOutputs = true
                    }
            };
            // Accepted modalities: relay and three LED kinds.
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue);
            // Adds the digital output root and takes Status_Fx out of the roots.
            item.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);
            item.SignalsToFilter.RemoveRootModality(SignalModalities.Status_Fx);
            // Motor, rotation, dimmer and car park display outputs are excluded.
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor_Rotation);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer_Hidden);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);

            // Any signal under the digital output root gets an inverted option.
            item.OptionsByRootMode.Add(SignalModalities.Out_Real_Digital, new List<Options.Option>());
            item.OptionsByRootMode[SignalModalities.Out_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // Both delays start at 30, which lies inside the 0 to 600 range set in the
            // constructor.
            item.RangeOne.CurrentValue = 30;
            item.RangeTwo.CurrentValue = 30;

            return item;
        }

        /// <summary>
        /// Builds the input item with the Antifreeze temperature range; its filter accepts buttons,
        /// switches, PIR inputs and status signals of other functions, with up to 50 signals.
        /// </summary>
        private static FunctionItem GetFunctionItem_ActivatedDeactivated(Function f)
        {
            // Range bounds -10 and 15 and the default 5 are passed through
            // ConvertToSelectedTemperatureMeasureUnit, and the measure unit is taken from the
            // current installation document, so limits and unit follow the document's temperature
            // setting.
            var item = new FunctionItemSignalWithFourDoubleRange(f, (byte)FItems.ActivatedDeactivated, FItems.ActivatedDeactivated.ToString(), ModelLabels.Antifreeze.Localize(), MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(-10), MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(15), FnBase.CurInstallation.Document.TemperatureMeasureUnit)
            {
                Family = ElementFamilies.FunctionItem__Signals_Digital_Input_Command,
                RangeOne =
                    {
                        CurrentValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(5)
                    },
                SignalsToFilter =
                {
                    MinNumOfSignals = 0,
                    MaxNumOfSignals = 50
                }
            };

            //filter definitions
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton);
            // Along with the push button criterion above, these cover hardware digital inputs; the
            // scheduler level status is added after them.
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Button);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Pir);
            // Only this criterion is added with the extra true argument.
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital, true);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level);

            // Dimmer and temperature interfaces, the TempDat analogue input and the car park
            // counter are excluded even if a root below would otherwise admit them.
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            // Root modalities widen the search to predefined digital statuses, real digital inputs
            // and predefined digital diagnostics, all read in the Input direction.
            item.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Digital);
            item.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            item.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);
            // Sets the filter direction to input signals.
            item.SignalsToFilter.Direction = SignalDirections.Input;

            //Options by modalities
            item.OptionsByMode.Add(SignalModalities.In_Real_Digital_PushButton, new List<Options.Option>());
            // Push buttons get EventToggle consumption plus an inverted option; buttons get the
            // same pair.
            item.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(FactoryOption.GetOptionPushSignalConsumedMode(Options.OptionSignalPushConsumedMode.Modes.EventToggle, true, false, true, false, false));
            item.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            item.OptionsByMode.Add(SignalModalities.In_Real_Digital_Button, new List<Options.Option>());
            item.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(FactoryOption.GetOptionPushSignalConsumedMode(Options.OptionSignalPushConsumedMode.Modes.EventToggle, true, false, true, false, false));
            item.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // Any other real digital input falls back to Level mode through the root list, while
            // the per-mode lists above apply to push buttons, buttons and PIR inputs.
            item.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Options.Option>());
            item.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOptionPushSignalConsumedMode(Options.OptionSignalPushConsumedMode.Modes.Level, true, false, true, false, false));
            item.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // PIR also uses EventToggle, but its third flag is false where push buttons and
            // buttons pass true.
            item.OptionsByMode.Add(SignalModalities.In_Real_Digital_Pir, new List<Options.Option>());
            item.OptionsByMode[SignalModalities.In_Real_Digital_Pir].Add(FactoryOption.GetOptionPushSignalConsumedMode(Options.OptionSignalPushConsumedMode.Modes.EventToggle, true, false, false, false, false));
            item.OptionsByMode[SignalModalities.In_Real_Digital_Pir].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // Status and diagnostic signals of other functions are read in Level mode with the
            // same flags as PIR, plus an inverted option.
            item.OptionsByRootMode.Add(SignalModalities.Status_Fx, new List<Options.Option>());
            item.OptionsByRootMode[SignalModalities.Status_Fx].Add(FactoryOption.GetOptionPushSignalConsumedMode(Options.OptionSignalPushConsumedMode.Modes.Level, true, false, false, false, false));
            item.OptionsByRootMode[SignalModalities.Status_Fx].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            item.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Options.Option>());
            item.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOptionPushSignalConsumedMode(Options.OptionSignalPushConsumedMode.Modes.Level, true, false, false, false, false));
            item.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            return item;
        }

        /// <summary>
        /// Builds the temperature sensor item with low and high thresholds, an action for each, a
        /// delay, a hysteresis and an always-active flag.
        /// </summary>
        private static FunctionItemSignalTemperature GetFunctionItem_Temperature(Function f)
        {
            var item = new FunctionItemSignalTemperature(f, (byte)FItems.Temperature, FItems.Temperature.ToString())
            {
                Family = ElementFamilies.FunctionItem__Window__Signals_Temperature
            };

            // The base helper sets up the analogue filter around real temperature inputs; the
            // lines below adjust it.
            SetSignalsToFilterForAnalog(item, SignalModalities.In_Real_Analogue_Temp);

            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);

            // Weather station Modbus inputs are accepted and given an empty option list, so they
            // appear with no options.
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Analogue_Modbus_WeatherStation);

            item.OptionsByMode.Add(SignalModalities.In_Real_Analogue_Modbus_WeatherStation, new List<Options.Option>());

            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            // Both thresholds use the document's temperature unit and the span -20 to 50 after
            // conversion; low starts at 10 and high at 15, so the low threshold starts below the
            // high one.
            item.LowTemperatureThreshold.MeasureUnit = FnBase.CurInstallation.Document.TemperatureMeasureUnit;
            item.LowTemperatureThreshold.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(-20);
            item.LowTemperatureThreshold.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(50);
            item.LowTemperatureThreshold.CurrentValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(10);
            item.LowTemperatureThreshold.DisplayName = LocalizationKeys.Wizards.Function.Temperature.CommonEntries.LowThreshold;

            // Each action is limited to -1 to 1 and starts at -1; the high action below is set the
            // same way.
            item.LowTemperatureAction.MinValue = -1;
            item.LowTemperatureAction.MaxValue = 1;
            item.LowTemperatureAction.CurrentValue = -1;
            item.LowTemperatureAction.DisplayName = ModelLabels.UnderTemperatureAction.Localize();

            item.HighTemperatureThreshold.MeasureUnit = FnBase.CurInstallation.Document.TemperatureMeasureUnit;
            item.HighTemperatureThreshold.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(-20);
            item.HighTemperatureThreshold.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(50);
            item.HighTemperatureThreshold.CurrentValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(15);
            item.HighTemperatureThreshold.DisplayName = LocalizationKeys.Wizards.Function.Temperature.CommonEntries.HighThreshold;

            item.HighTemperatureAction.MinValue = -1;
            item.HighTemperatureAction.MaxValue = 1;
            item.HighTemperatureAction.CurrentValue = -1;
            item.HighTemperatureAction.DisplayName = ModelLabels.OverTemperatureAction.Localize();

            // Delay runs 0 to 600 seconds with a default of 60.
            item.Delay.MinValue = 0;
            item.Delay.MaxValue = 600;
            item.Delay.CurrentValue = 60;
            item.Delay.DisplayName = LocalizationKeys.Wizards.Function.Temperature.CommonEntries.Delay;
            item.Delay.MeasureUnit = MeasureUnits.DelayOffTime; //seconds

            // Hysteresis uses the document's temperature unit, bounds 0 and 10 and a default of 1,
            // each passed through the same conversion helper.
            item.Hysteresis.DisplayName = ModelLabels.HysteresysForOverrideThreshold.Localize();
            item.Hysteresis.MeasureUnit = FnBase.CurInstallation.Document.TemperatureMeasureUnit;
            item.Hysteresis.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(0);
            item.Hysteresis.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(10);
            item.Hysteresis.CurrentValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(1);

            // The always-active flag starts off.
            item.SysFunAlwaysActive.CurrentValue = false;
            item.SysFunAlwaysActive.DisplayName = ModelLabels.SystemTemperatureFunctionAlwaysActive.Localize();

            return item;
        }

        /// <summary>
        /// Builds the single analogue output item whose range is a reference percentage.
        /// </summary>
        private static FunctionItemSignalWithTwoIntRange GetFunctionItem_HeatAnalogOutput(Function f)
        {
            // This overload takes one labelled range, 0 to 100 percent with default 100; at most
            // one unused output may be linked, with the same FunctionId and used-output rule as
            // the digital outputs.
            var item = new FunctionItemSignalWithTwoIntRange(f, (byte)FItems.HeatAnalogOutput, FItems.HeatAnalogOutput.ToString(), ModelLabels.ReferencePerc.Localize(), 0, 100, MeasureUnits.Percentage, 100)
            {
                Family = ElementFamilies.FunctionItem__Signals_Analogue_Output,
                SignalsToFilter =
                {
                    MinNumOfSignals = 0,
                    MaxNumOfSignals = 1,
                    FunctionId = f.UId,
                    ExcludeUsedOutputs = true
                }
            };
            // Percentage and voltage analogue outputs are accepted, and the two roots add
            // predefined digital status and diagnostic signals.
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Analogue_Percentage);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Analogue_Volt);
            item.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Digital);
            item.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);

            // These four entries give each accepted mode and root an empty option list, so no
            // options are offered for them.
            item.OptionsByMode.Add(SignalModalities.Out_Real_Analogue_Volt, new List<Options.Option>());
            item.OptionsByMode.Add(SignalModalities.Out_Real_Analogue_Percentage, new List<Options.Option>());

            item.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined_Digital, new List<Options.Option>());
            item.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Options.Option>());

            // RangeTwo exists even though this constructor takes only one range, and its value is
            // set to 0 here.
            item.RangeTwo.CurrentValue = 0;
            return item;
        }

        #endregion
    }
}
