/*
 * Builds the model of a car park heating function and exposes its parts through typed accessors.
 * OnSetupFunction creates a new Core.Function and fills it in a fixed order: one status output
 * signal, state option ranges, five additional states, eight function items keyed by FItems names,
 * five diagnostic signals at positions 1 to 5, and five live commands. Static builder methods set
 * up each function item's signal filter, exclusions and per-modality options. The accessors read
 * items back by enum name and signals by list index, so they rely on OnSetupFunction having run
 * and on the order in which it adds things.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.Options;
using FENTATIA.Model.Core.Functions;
using Function = FENTATIA.Model.Core.Function;
using IFunction = FENTATIA.Model.Interfaces.IFunction;

namespace FENTATIA.Model.PredefinedFunctions
{
    /// <summary> Heating Car park </summary>
    public class FnCarHeating001 : FnBase
    {
        /// <summary> Function items. </summary>
        public enum FItems
        {
            /// <summary>
            /// Each member's ToString() is the dictionary key of its function item, and the
            /// declaration order matches the position each builder passes: ManualInput 0, Feedback
            /// 1, Outputs 2, Temperature 3, Scheduler 4, StopAutomation 5, OverrideOn 6,
            /// OverrideOff 7. Renaming a member changes the key that every accessor looks up.
            /// </summary>
            ManualInput,
            Feedback,
            Outputs,
            Temperature,
            Scheduler,
            StopAutomation,
            OverrideOn,
            OverrideOff
        }

        #region Fileds

        /// <summary>
        /// Backing store for the function being built. It stays null until OnSetupFunction or the
        /// RawFunction setter assigns it, and every accessor below dereferences it without a check.
        /// </summary>
        private Core.Function _function;

        #endregion Fileds

        #region Construction

        /// <summary> Initializes a new instance of the <see cref="FnCarHeating001"/> class. </summary>
        /// <param name="fun"> The function. </param>
        public FnCarHeating001(IFunction fun = null)
            : base(fun)
        {
        }

        #endregion Construction

        #region Properties

        /// <summary>
        /// Handler for RawFunction.
        /// </summary>
        public override IFunction RawFunction
        {
            // Returns the same instance that the accessors read, so callers of RawFunction and of
            // the typed accessors see one shared object.
            get { return _function; }
            // The assignment uses 'as', so an IFunction that is not a Core.Function is stored as
            // null rather than raising an exception.
            protected set { _function = value as Core.Function; }
        }

        #endregion Properties

        /// <summary> setup function method. </summary>
        protected override void OnSetupFunction()
        {
            // Shared unit for the text box additional states (diagnostic flags and feedback),
            // which carry no measure unit.
            FENTATIA.Common.MeasureUnits noMeasureUnit = FENTATIA.Common.MeasureUnits.None;

            // Function 
            _function = new FENTATIA.Model.Core.Function("FN__CarHeating001", ElementFamilies.Function__CarHeating, new FnCarHeating001SignalStateLabelGenerator());

            // Function signals

            // Output signals: STATE
            _function.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_CarHeating));

            // InfoEvent and InfoLevel are both held to -1..1 with continuous selection off, which
            // leaves only the discrete values -1, 0 and 1 to pick from.
            _function.StateOption.InfoEvent.MinValue = -1;
            _function.StateOption.InfoEvent.MaxValue = 1;
            _function.StateOption.InfoEvent.IsContinuousSelection = false;

            _function.StateOption.InfoLevel.MinValue = -1;
            _function.StateOption.InfoLevel.MaxValue = 1;
            _function.StateOption.InfoLevel.IsContinuousSelection = false;

            // Additional state /////////////
            _function.AdditionalStates.Add("diagnostic_flags", new FunctionAdditionalState(_function,
                "diagnostic_flags", ParameterEditorTypes.TextBox, noMeasureUnit, ParameterDataType.unsignedShort, ModelLabels.DiagnosticFlag.Localize()));

            // The temperature state is fixed to Celsius with an int data format. TemperatureHigh
            // and TemperatureLow below instead take the document's selected temperature unit.
            _function.AdditionalStates.Add("temp_value", new FunctionAdditionalState(_function,
                "temp_value", ParameterEditorTypes.SliderDouble, FENTATIA.Common.MeasureUnits.CelsiusDegrees, ParameterDataType.@int, ModelLabels.Temperature.Localize()));

            _function.AdditionalStates.Add("feedback_value", new FunctionAdditionalState(_function,
                "feedback_value", ParameterEditorTypes.TextBox, noMeasureUnit, ParameterDataType.unsignedShort, ModelLabels.Feedback.Localize()));

            // This state uses the key "long_time" with seconds as its unit. The TimeLong option on
            // the Temperature item uses the same system name but counts in minutes.
            _function.AdditionalStates.Add("long_time", new FunctionAdditionalState(_function,
                "long_time", ParameterEditorTypes.SliderInt, FENTATIA.Common.MeasureUnits.Seconds, ParameterDataType.unsignedShort, ModelLabels.LongTimeMin.Localize()));

            // This timer state is unsigned int and measured in seconds, and it is edited with the
            // Time editor. It is read back through AddStateAutogalroTianableTimer using the same
            // key.
            _function.AdditionalStates.Add("automation_enable_timer", new FunctionAdditionalState(_function,
                "automation_enable_timer", ParameterEditorTypes.Time, FENTATIA.Common.MeasureUnits.Seconds, ParameterDataType.unsignedInt, ModelLabels.AutogalroTianableTimer.Localize()));

            // Function items
            // 0 
            this._function.FunctionItems.Add(FItems.ManualInput.ToString(), GetFunctionItem_ManualInput(this._function));

            // 1 
            this._function.FunctionItems.Add(FItems.Feedback.ToString(), GetFunctionItem_Feedback(this._function));

            // 2 
            this._function.FunctionItems.Add(FItems.Outputs.ToString(), GetFunctionItem_Outputs(this._function));

            // 3 
            this._function.FunctionItems.Add(FItems.Temperature.ToString(), GetFunctionItem_Temperature(this._function));

            // 4 
            this._function.FunctionItems.Add(FItems.Scheduler.ToString(), GetFunctionItem_Scheduler(this._function, 4, FItems.Scheduler.ToString(), true, false, "scheduler"));

            // 5
            var fi_stop_automation = GetFunctionItemBase_DisableAutomatism(this._function, 5, FItems.StopAutomation.ToString(), 12, 0, 0, "automation_enable_delay");
            // The StopAutomation item is kept in a local variable because the OverrideOn and
            // OverrideOff builders receive it as an argument. It has to be created before those
            // two items are built.
            this._function.FunctionItems.Add(FItems.StopAutomation.ToString(), fi_stop_automation);

            // 6
            this._function.FunctionItems.Add(FItems.OverrideOn.ToString(), GetFunctionItemBase_OverrideHigh(this._function, 6, FItems.OverrideOn.ToString(), fi_stop_automation));

            // 7
            this._function.FunctionItems.Add(FItems.OverrideOff.ToString(), GetFunctionItemBase_OverrideLow(this._function, 7, FItems.OverrideOff.ToString(), fi_stop_automation));

            // Diagnostic signals 
            // DIAGNOSTIC SIGNALS --------------------------------------
            // SIGNALS POSITION (int): 1(feedback), 2(automation_disabled), 3(ovr_high_active), 4(ovr_low_active), 5(temp_avg)

            // FEEDBACK DIAGNOSTIC SIGNAL
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(
                _function,
                FENTATIA.Model.Common.DiagnosticFamily.CarHeating_Feedback,
                FENTATIA.Model.Common.SignalModalities.Diagnostic_Fx_Predefined_Digital_CarHeating_Feedback,
                SchedulerPriority.MEDIUM_PRIORITY,
                1,
                1,
                "feedback"));

            // AUTOMATION DISABLE DIAGNOSTIC SIGNAL
            // Position 2
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(
                _function,
                FENTATIA.Model.Common.DiagnosticFamily.Automation_Disable,
                FENTATIA.Model.Common.SignalModalities.Diagnostic_Fx_Predefined_Digital_AutomationDisable,
                SchedulerPriority.MEDIUM_PRIORITY,
                2,
                1,
                "automation_disabled"));

            // OVERRIDE HIGH ACTIVE DIAGNOSTIC SIGNAL
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(
                _function,
                FENTATIA.Model.Common.DiagnosticFamily.Override_High_Active,
                FENTATIA.Model.Common.SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideHighActive,
                SchedulerPriority.MEDIUM_PRIORITY,
                3,
                1,
                "ovr_high_active"));

            // OVERRIDE LOW ACTIVE DIAGNOSTIC SIGNAL
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(
                _function,
                FENTATIA.Model.Common.DiagnosticFamily.Override_Low_Active,
                FENTATIA.Model.Common.SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideLowActive,
                SchedulerPriority.MEDIUM_PRIORITY,
                4,
                1,
                "ovr_low_active"));

            // TEMPERATURE DIAGNOSTIC SIGNAL
            // Position 5
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(
              _function,
              FENTATIA.Model.Common.DiagnosticFamily.Temp_Avg,
              FENTATIA.Model.Common.SignalModalities.Diagnostic_Fx_Predefined_Analogue_TempAvg,
              SchedulerPriority.MEDIUM_PRIORITY,
               5,
               1,
               "temp_avg"));

            // Livecommands //////////////////////////////////////////////////////////////////////////////////////////////////
            LiveCommand cmd_tog = LiveCommandFactory.GetLiveCommandCarHeating(_function, Commands.Toggle, ParameterEditorTypes.PushButton, true);
            // Only Toggle passes the extra trailing true to the factory; the other four commands
            // use that parameter's default. Every command is stored under its own Commands key.
            this._function.AvailableLiveCommands.Add(Commands.Toggle, cmd_tog);

            // TurnOn, TurnOff, Enable and Disable are all push buttons from the same car heating
            // factory. They differ only in the command they carry.
            LiveCommand cmd_ton = LiveCommandFactory.GetLiveCommandCarHeating(_function, Commands.TurnOn, ParameterEditorTypes.PushButton);
            this._function.AvailableLiveCommands.Add(Commands.TurnOn, cmd_ton);

            LiveCommand cmd_tof = LiveCommandFactory.GetLiveCommandCarHeating(_function, Commands.TurnOff, ParameterEditorTypes.PushButton);
            this._function.AvailableLiveCommands.Add(Commands.TurnOff, cmd_tof);

            LiveCommand cmd_en = LiveCommandFactory.GetLiveCommandCarHeating(_function, Commands.Enable, ParameterEditorTypes.PushButton);
            this._function.AvailableLiveCommands.Add(Commands.Enable, cmd_en);

            LiveCommand cmd_dis = LiveCommandFactory.GetLiveCommandCarHeating(_function, Commands.Disable, ParameterEditorTypes.PushButton);
            this._function.AvailableLiveCommands.Add(Commands.Disable, cmd_dis);
        }

        /// <summary>
        /// This builder is internal static so code outside this class can reuse it; here it is
        /// called with position 4. Of the four calendar flags, it sets only CarHeatingCalendar to
        /// true and clears StandardCalendar, OnlyForRoller and LevelCalendar. The parameter system
        /// name defaults to "scheduler".
        /// </summary>
        internal static FunctionItemValuedCalendarV2 GetFunctionItem_Scheduler(Function f, int pos, string name,
          bool isContinuousSelection = false, bool isSteadySelectionEnabled = true, string paramSystemName = "scheduler")
        {
            FunctionItemValuedCalendarV2 fi = new FunctionItemValuedCalendarV2(f, pos, name)
            {
                Family = ElementFamilies.FunctionItem__Calendar,
                ParameterSystemName = paramSystemName,
                StandardCalendar = { CurrentValue = false },
                OnlyForRoller = { CurrentValue = false },
                LevelCalendar = { CurrentValue = false },
                CarHeatingCalendar = { CurrentValue = true },
                Name = name
            };

            // ResetUId runs after the initializer has assigned ParameterSystemName and Name. The
            // same order, system name first and then ResetUId, is used for the temperature limits
            // below.
            fi.ResetUId();

            return fi;
        }

        #region Accessors

        /// <summary>
        /// Index 0 is the state signal, which is the only Output signal added in OnSetupFunction.
        /// </summary>
        public override ISignal SignalStatus
        {
            get { return _function.ProvidedSignals[SignalDirections.Output][0]; }
        }

        public ISignal DiagnosticTemperature
        {
            // Index 4 is the fifth diagnostic signal added in OnSetupFunction, temp_avg at
            // position 5, provided the list holds only those five. Reordering the diagnostic
            // additions changes which signal this returns.
            get { return _function.ProvidedSignals[SignalDirections.Diagnostic][4]; }
        }

        // 0
        public FunctionItemSignalWithTwoIntRange ManualInput
        {
            // Every item accessor looks up the FItems name and casts with 'as'. A stored item of
            // another type therefore comes back as null, not as an exception. ManualInput is built
            // as FunctionItemSignalWithTwoIntRange, which matches this cast.
            get { return this._function.FunctionItems[FItems.ManualInput.ToString()] as FunctionItemSignalWithTwoIntRange; }
        }

        // 1
        public FunctionItemSignal Feedback
        {
            // Feedback is built as a FunctionItemSignal at position 1.
            get { return this._function.FunctionItems[FItems.Feedback.ToString()] as FunctionItemSignal; }
        }

        // 2
        public FunctionItemSignal Outputs
        {
            // Outputs is built as a FunctionItemSignal at position 2.
            get { return this._function.FunctionItems[FItems.Outputs.ToString()] as FunctionItemSignal; }
        }

        // 3
        public FunctionItemSignalCarHeatingTemperature Temperature
        {
            get
            {
                // The cast type matches the object that GetFunctionItem_Temperature constructs, so
                // the limits, times and fail state set there are reachable through this property.
                return this._function.FunctionItems[FItems.Temperature.ToString()] as FunctionItemSignalCarHeatingTemperature;
            }
        }

        // 4
        public FunctionItemValuedCalendarV2 Scheduler
        {
            // Scheduler is built by GetFunctionItem_Scheduler as a FunctionItemValuedCalendarV2.
            get { return this._function.FunctionItems[FItems.Scheduler.ToString()] as FunctionItemValuedCalendarV2; }
        }

        // 5
        public FunctionItemSignalWithTwoIntRange StopAutomation
        {
            // StopAutomation comes from GetFunctionItemBase_DisableAutomatism. The 'as' cast
            // yields null if that builder returns a different type.
            get { return this._function.FunctionItems[FItems.StopAutomation.ToString()] as FunctionItemSignalWithTwoIntRange; }
        }

        // 6
        public FunctionItemSignal OverrideOn
        {
            // OverrideOn is the item at position 6, which was built with the StopAutomation item
            // passed in.
            get { return this._function.FunctionItems[FItems.OverrideOn.ToString()] as FunctionItemSignal; }
        }

        // 7
        public FunctionItemSignal OverrideOff
        {
            // OverrideOff is the item at position 7, which was also built with the StopAutomation
            // item passed in.
            get { return this._function.FunctionItems[FItems.OverrideOff.ToString()] as FunctionItemSignal; }
        }

        // Additional state
        public IAdditionalState AddStateTemperature
        {
            // Additional states are read by the same string keys used in OnSetupFunction, so a key
            // changed in one place must be changed in the other.
            get { return this._function.AdditionalStates["temp_value"]; }
        }

        /// <summary>
        /// Reads the "diagnostic_flags" state, an unsigned short shown in a text box.
        /// </summary>
        public IAdditionalState AddStateDiagnosticFalgs
        {
            get { return this._function.AdditionalStates["diagnostic_flags"]; }
        }

        /// <summary>
        /// Reads the "automation_enable_timer" state, measured in seconds.
        /// </summary>
        public IAdditionalState AddStateAutogalroTianableTimer
        {
            get { return this._function.AdditionalStates["automation_enable_timer"]; }
        }

        /// <summary>
        /// Reads the "feedback_value" state, an unsigned short with no unit.
        /// </summary>
        public IAdditionalState AddStateFeedback
        {
            get { return this._function.AdditionalStates["feedback_value"]; }
        }

        /// <summary>
        /// Reads the additional "long_time" state, which counts seconds, not the TimeLong option,
        /// which counts minutes.
        /// </summary>
        public IAdditionalState AddStateLongTime
        {
            get { return this._function.AdditionalStates["long_time"]; }
        }

        #endregion Accessors

        #region Get FunctionItems

        /// <summary>
        /// Builds item 0, which accepts between 0 and 10 input signals. Besides its position, name
        /// and localized label, the constructor receives the values 0 and 59, minutes as the unit,
        /// and 0.
        /// </summary>
        private static FunctionItem GetFunctionItem_ManualInput(Function f)
        {
            FunctionItemSignalWithTwoIntRange fi = new FunctionItemSignalWithTwoIntRange(f, 0, FItems.ManualInput.ToString(), ModelLabels.AutoEscapeTimerMin2.Localize(), 0, 59, FENTATIA.Common.MeasureUnits.Minutes, 0)
            {
                Family = ElementFamilies.FunctionItem__Signals__DisableAutomatis,
                SignalsToFilter = { MinNumOfSignals = 0, MaxNumOfSignals = 10 }
            };

            // Accepted sources are push buttons, switches, PIR inputs and scheduler level status.
            // Predefined function status and predefined digital diagnostic signals are also
            // accepted, and for those two only an exact modality match counts.
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Pir);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital, isExact: true);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Digital, isExact: true);

            // Dimmer and temdis interfaces, TempDat analogue inputs and car park counters are
            // excluded. In_Real_Digital is set as the root modality.
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            fi.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);

            // Each of four root modes gets two options: an EventToggle push-consumed-mode option
            // and a Signal_Inverted option. The keys are Status_Fx, In_Real_Digital_Pir,
            // Diagnostic_Fx_Predefined_Digital and In_Real_Digital.
            fi.OptionsByRootMode.Add(SignalModalities.Status_Fx, new List<Option>());
            fi.OptionsByRootMode[SignalModalities.Status_Fx].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, true, false, false, false, false));
            fi.OptionsByRootMode[SignalModalities.Status_Fx].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fi.OptionsByRootMode.Add(SignalModalities.In_Real_Digital_Pir, new List<Option>());
            fi.OptionsByRootMode[SignalModalities.In_Real_Digital_Pir].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, true, false, false, false, false));
            fi.OptionsByRootMode[SignalModalities.In_Real_Digital_Pir].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fi.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            fi.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, true, false, false, false, false));
            fi.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fi.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            // The root In_Real_Digital mode differs from the other three in one place: the third
            // boolean passed to the consumed-mode factory is true instead of false.
            fi.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, true, false, true, false, false));
            fi.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            return fi;
        }

        /// <summary>
        /// Builds item 3. It shares the Output_Command family with Outputs and Feedback, but it
        /// filters analogue temperature inputs through SetSignalsToFilterForAnalog and then
        /// excludes TempDat inputs.
        /// </summary>
        private static FunctionItem GetFunctionItem_Temperature(Function f)
        {
            FunctionItemSignalCarHeatingTemperature fi = new FunctionItemSignalCarHeatingTemperature(f, 3, FItems.Temperature.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Output_Command
            };

            SetSignalsToFilterForAnalog(fi, SignalModalities.In_Real_Analogue_Temp);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);


            // High temp -------------
            fi.TemperatureHigh.MeasureUnit = CurInstallation.Document.TemperatureMeasureUnit;
            fi.TemperatureHigh.DisplayName = ModelLabels.TemperatureHigh.Localize();
            // Literal values pass through ConvertToSelectedTemperatureMeasureUnit so they follow
            // the unit taken from the document just above. High defaults to -5 and low to -27,
            // both within -40..20 before conversion, so by default the low limit starts 22 units
            // below the high one.
            fi.TemperatureHigh.CurrentValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(-5);
            fi.TemperatureHigh.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(-40);
            fi.TemperatureHigh.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(20);
            fi.TemperatureHigh.Name = ModelLabels.TemperatureHigh.Localize();
            fi.TemperatureHigh.ParameterSystemName = "temp_limit_high";
            fi.TemperatureHigh.ResetUId();
            fi.TemperatureHigh.EditorType = ParameterEditorTypes.SliderDouble;
            fi.TemperatureHigh.ParameterDataFormat = ParameterDataType.@int;
            fi.TemperatureHigh.ParGroupCategory = ParameterGroupCategory.TemperatureSettings;

            // Low temp -------------
            fi.TemperatureLow.MeasureUnit = CurInstallation.Document.TemperatureMeasureUnit;
            fi.TemperatureLow.DisplayName = ModelLabels.TemperatureLow.Localize();
            // Low uses the same -40..20 bounds as high and its own system name "temp_limit_low".
            // ResetUId is called again after that name is set.
            fi.TemperatureLow.CurrentValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(-27);
            fi.TemperatureLow.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(-40);
            fi.TemperatureLow.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(20);
            fi.TemperatureLow.Name = ModelLabels.TemperatureLow.Localize();
            fi.TemperatureLow.ParameterSystemName = "temp_limit_low";
            fi.TemperatureLow.ResetUId();
            fi.TemperatureLow.EditorType = ParameterEditorTypes.SliderDouble;
            fi.TemperatureLow.ParameterDataFormat = ParameterDataType.@int;
            fi.TemperatureLow.ParGroupCategory = ParameterGroupCategory.TemperatureSettings;

            // time LONG -------------
            fi.TimeLong.DisplayName = ModelLabels.LongTimeMin.Localize();
            // TimeLong defaults to 210 minutes (3.5 hours) and can range from 1 to 600 minutes (10
            // hours).
            fi.TimeLong.CurrentValue = 210;
            fi.TimeLong.MinValue = 1;
            fi.TimeLong.MaxValue = 600;
            fi.TimeLong.MeasureUnit = FENTATIA.Common.MeasureUnits.Minutes;
            fi.TimeLong.Name = ModelLabels.LongTimeMin.Localize();
            fi.TimeLong.ParameterSystemName = "long_time";
            fi.TimeLong.EditorType = ParameterEditorTypes.Time;
            // The handler is static, so the subscription holds no reference to an FnCarHeating001
            // instance; the handler finds its function through the option's Owner.
            fi.TimeLong.PropertyChanged += TimeLong_PropertyChanged;

            // time SHORT -------------
            fi.TimeShort.DisplayName = ModelLabels.ShortTimeMin.Localize();
            // TimeShort defaults to 30 minutes and shares the 600-minute maximum. Unlike TimeLong,
            // its minimum is 0.
            fi.TimeShort.CurrentValue = 30;
            fi.TimeShort.MinValue = 0;
            fi.TimeShort.MaxValue = 600;
            fi.TimeShort.MeasureUnit = FENTATIA.Common.MeasureUnits.Minutes;
            fi.TimeShort.Name = ModelLabels.ShortTimeMin.Localize();
            fi.TimeShort.ParameterSystemName = "short_time";
            fi.TimeShort.EditorType = ParameterEditorTypes.Time;

            // Error Temperature to override state -------------
            fi.TemperatureFailState.DisplayName = ModelLabels.OutputStatusIfDuplineBusIsFaulty.Localize();
            // The fail-state default of 5 passes through the unit conversion, while its bounds are
            // the literals -50 and 50 as written.
            fi.TemperatureFailState.MeasureUnit = CurInstallation.Document.TemperatureMeasureUnit;
            fi.TemperatureFailState.CurrentValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(5);
            fi.TemperatureFailState.MinValue = -50;
            fi.TemperatureFailState.MaxValue = 50;

            return fi;
        }

        /// <summary>
        /// Handles changes to the TimeLong option. It acts only on the "CurrentValue" property and
        /// reads the new value along with the owning function's Scheduler item.
        /// </summary>
        private static void TimeLong_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CurrentValue")
            {
                // With 'as', a sender other than OptionRangeValued<int> gives null, and the null
                // check below then skips the rest without raising an exception.
                OptionRangeValued<int> option = sender as OptionRangeValued<int>;

                if (option != null)
                {
                    // The owner is cast to Function. If that cast fails, fi stays null and no
                    // lookup is made.
                    Function f = option.Owner as Function;

                    int value = option.CurrentValue;

                    IFunctionItem fi = null;
                    if (f != null)
                    {
                        // The Scheduler item is found by its FItems name, which is the same key
                        // OnSetupFunction used when adding it.
                        fi = f.FunctionItems[FnCarHeating001.FItems.Scheduler.ToString()]; 
                    }
                }
            }
        }

        /// <summary>
        /// Builds item 2, which excludes outputs already in use. It accepts relays, LEDs (plain,
        /// white and blue) and buzzers, with Out_Real_Digital as the root modality.
        /// </summary>
        private static FunctionItem GetFunctionItem_Outputs(Function f)
        {
            FunctionItemSignal fi = new FunctionItemSignal(f, 2, FItems.Outputs.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Output_Command,
                SignalsToFilter = { ExcludeUsedOutputs = true }
            };

            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Buzzer);
            fi.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);

            // Available options
            fi.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Rele, new List<Option>());
            // Options here go into OptionsByMode rather than OptionsByRootMode. Each of the six
            // modalities, the five specific ones plus the root, gets only Signal_Inverted.
            fi.OptionsByMode[SignalModalities.Out_Real_Digital_Rele].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fi.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Led, new List<Option>());
            fi.OptionsByMode[SignalModalities.Out_Real_Digital_Led].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fi.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Led_White, new List<Option>());
            fi.OptionsByMode[SignalModalities.Out_Real_Digital_Led_White].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fi.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Led_Blue, new List<Option>());
            fi.OptionsByMode[SignalModalities.Out_Real_Digital_Led_Blue].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fi.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Buzzer, new List<Option>());
            fi.OptionsByMode[SignalModalities.Out_Real_Digital_Buzzer].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fi.OptionsByMode.Add(SignalModalities.Out_Real_Digital, new List<Option>());
            fi.OptionsByMode[SignalModalities.Out_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // Car park counters and car park predown displays are excluded from the candidate
            // signals.
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);

            return fi;
        }

        /// <summary>
        /// Builds item 1 with the same family, filter flags, modalities, options and exclusions as
        /// Outputs; only the order of the criteria and its position differ.
        /// </summary>
        private static FunctionItem GetFunctionItem_Feedback(Function f)
        {
            FunctionItemSignal fi = new FunctionItemSignal(f, 1, FItems.Feedback.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Output_Command,
                SignalsToFilter = { ExcludeUsedOutputs = true }
            };

            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Buzzer);
            fi.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);

            // Available options
            fi.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Led, new List<Option>());
            // As in Outputs, each modality, including the root Out_Real_Digital, gets a single
            // Signal_Inverted option.
            fi.OptionsByMode[SignalModalities.Out_Real_Digital_Led].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fi.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Led_White, new List<Option>());
            fi.OptionsByMode[SignalModalities.Out_Real_Digital_Led_White].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fi.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Led_Blue, new List<Option>());
            fi.OptionsByMode[SignalModalities.Out_Real_Digital_Led_Blue].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fi.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Rele, new List<Option>());
            fi.OptionsByMode[SignalModalities.Out_Real_Digital_Rele].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fi.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Buzzer, new List<Option>());
            fi.OptionsByMode[SignalModalities.Out_Real_Digital_Buzzer].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fi.OptionsByMode.Add(SignalModalities.Out_Real_Digital, new List<Option>());
            fi.OptionsByMode[SignalModalities.Out_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // These are the same two exclusions applied to Outputs, so both items leave out car
            // park counters and predown displays.
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);

            return fi;
        }
        #endregion
    }
}
