/*
 * Defines a predefined twin analogue output function for the model by building a Function object
 * with its signals, editable items, diagnostics and commands. OnSetupFunction creates the Function
 * and stores four event ids. It then adds one status signal, four function items, five diagnostic
 * signals, three additional states and two live commands; each GetFunctionItem_ helper builds one
 * item. Every public accessor reads back from the _function field by the same keys setup used, so
 * the accessors only work after setup has run or RawFunction has been given a Function. The label
 * generator passed in at creation supplies the state labels.
 */
using System.Collections.Generic;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.Options;
using Function = FENTATIA.Model.Core.Function;
using IFunction = FENTATIA.Model.Interfaces.IFunction;

namespace FENTATIA.Model.PredefinedFunctions
{
    /// <summary>
    /// Function for Twin analogue and digital output
    /// </summary>
    public class FnTwinAnalogueOutput001 : FnBase
    {
        public enum FItems
        {
            Fault,
            Service,
            PumpOptions,
            OutputsAnalogue
        }

        /// <summary>
        /// Keys for the four event ids stored on the function; setup writes an id under each key
        /// and the matching properties below read it back by the same string, so changing a key
        /// here changes both sides.
        /// </summary>
        public const string IdsName_WarningEventUId = "warning_event";
        public const string IdsName_FaultEventUId = "fault_event";
        public const string IdsName_MaintenanceEventUId = "maintenance_event";
        public const string IdsName_WorkHourSetEventUId = "work_hour_set_event";

        /// <summary>
        /// Holds the Function built during setup or assigned through RawFunction; every accessor in
        /// this class dereferences it, so it must be set before any of them is used.
        /// </summary>
        private Function _function = null;

        public FnTwinAnalogueOutput001(IFunction fun = null)
            : base(fun)
        {
        }

        /// <summary>
        /// Returns the id stored under the warning key during setup by unwrapping the
        /// GetAdditionalId result with Value; the three properties below work the same way with
        /// their own keys.
        /// </summary>
        public int WarningEventUId { get { return _function.GetAdditionalId(IdsName_WarningEventUId).Value; } }
        public int FaultEventUId { get { return _function.GetAdditionalId(IdsName_FaultEventUId).Value; } }
        public int MaintenanceEventUId { get { return _function.GetAdditionalId(IdsName_MaintenanceEventUId).Value; } }
        public int WorkHourSetEventUId { get { return _function.GetAdditionalId(IdsName_WorkHourSetEventUId).Value; } }

        #region IPredefinedFunction
        public override IFunction RawFunction
        {
            get { return _function; }
            // The as cast keeps only a Function: assigning any other IFunction implementation sets
            // the field to null, and every accessor would then fail on it.
            protected set { _function = value as Function; }
        }

        protected override void OnSetupFunction()
        {
            // Creates a new Function each time setup runs and replaces whatever the field held
            // before; the name, the element family and the label generator that turns state values
            // into text are fixed here.
            _function = new Function("FN__TwinAnalogueOutput001", ElementFamilies.Function__TwinAnalogueOutput, new FnTwinAnalogueOutput001SignalStateLabelGenerator());

            // States (status signal information)
            // add here to set specific group values for states
            _function.SetAdditionalId(IdsName_WarningEventUId, UIdHelper.GetNewId());
            // Each event key receives an id from UIdHelper.GetNewId, and the WarningEventUId,
            // FaultEventUId, MaintenanceEventUId and WorkHourSetEventUId properties later return
            // these ids.
            _function.SetAdditionalId(IdsName_FaultEventUId, UIdHelper.GetNewId());
            _function.SetAdditionalId(IdsName_MaintenanceEventUId, UIdHelper.GetNewId());
            _function.SetAdditionalId(IdsName_WorkHourSetEventUId, UIdHelper.GetNewId());

            //signal status            
            _function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Analogue_TwinOutput, 0));
            // The status signal's event values are limited to -1 through 100, and with continuous
            // selection turned off they are chosen as discrete values rather than along a
            // continuous range.
            _function.StateOption.InfoEvent.MinValue = -1;
            _function.StateOption.InfoEvent.MaxValue = 100;
            _function.StateOption.InfoEvent.IsContinuousSelection = false;

            // function items in Fx General tab
            _function.FunctionItems.Add(FItems.Fault.ToString(), GetFunctionItem_Fault(_function));
            // Items are keyed by the FItems names, the same strings the block accessors use; the
            // numbers passed to the item constructors are 0 for Fault, 1 for Service, 2 for
            // PumpOptions and 3 for OutputsAnalogue.
            _function.FunctionItems.Add(FItems.Service.ToString(), GetFunctionItem_Service(_function));

            _function.FunctionItems.Add(FItems.PumpOptions.ToString(), GetFunctionItem_PumpOptions(_function));
            _function.FunctionItems.Add(FItems.OutputsAnalogue.ToString(), GetFunctionItem_OutputsAnalogue(_function));

            // diagnostic signals
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(_function, DiagnosticFamily.Error_State, SignalModalities.Diagnostic_Fx_Predefined_Analogue_ErrorState, SchedulerPriority.MEDIUM_PRIORITY, 1, 1, "error_state"));
            // Five diagnostic signals are added, each with one of the numbers 1 through 5 passed
            // twice and a system name; three of those names, error_state, work_hour_counter and
            // warning_limit, are also the keys of the additional states added next.
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(_function, DiagnosticFamily.Warning_Limit_Reached, SignalModalities.Diagnostic_Fx_Predefined_Digital_WarningLimit, SchedulerPriority.MEDIUM_PRIORITY, 2, 2, "warning_limit"));
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(_function, DiagnosticFamily.Work_Hour_Counter, SignalModalities.Diagnostic_Fx_Predefined_Analogue_WorkHourCounter, SchedulerPriority.MEDIUM_PRIORITY, 3, 3, "work_hour_counter"));
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(_function, DiagnosticFamily.Working_Time_Limit, SignalModalities.Diagnostic_Fx_Predefined_Analogue_WorkingTimeLimit, SchedulerPriority.MEDIUM_PRIORITY, 4, 4, "workingtime_limit_changed"));
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(_function, DiagnosticFamily.Work_Hour_Set, SignalModalities.Diagnostic_Fx_Predefined_Digital_WorkHourSet, SchedulerPriority.MEDIUM_PRIORITY, 5, 5, "work_hour_set"));

            //Additional states
            _function.AdditionalStates.Add("error_state", new FunctionAdditionalState(_function, "error_state", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.@int, ModelLabels.ErrorState.Localize()));
            // Additional states are stored by string key, and AddStateErrorState,
            // AddStateWorkHourCounter and AddStateWarningLimit read them back with the same
            // literal strings, so a key renamed here must be renamed there too; all three are
            // integer values shown in a text box without a unit.
            _function.AdditionalStates.Add("work_hour_counter", new FunctionAdditionalState(_function, "work_hour_counter", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.@int, ModelLabels.WorkHourCounter.Localize()));
            _function.AdditionalStates.Add("warning_limit", new FunctionAdditionalState(_function, "warning_limit", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.@int, ModelLabels.WarningLimit.Localize()));

            //live commands
            _function.AvailableLiveCommands.Add(Commands.Toggle, LiveCommandFactory.GetLiveCommand(_function, Commands.Toggle, ParameterEditorTypes.PushButton, true));
            // The work hour command comes from the twin-specific factory method, is edited with a
            // double slider and is marked as not default, while the toggle command is edited with
            // a push button.
            LiveCommand lc = LiveCommandFactory.GetLiveCommandTwin(_function, Commands.SetWorkHour, ParameterEditorTypes.SliderDouble, isDefault: false);
            _function.AvailableLiveCommands.Add(Commands.SetWorkHour, lc);
        }


        // Add-State Accessors
        public IAdditionalState AddStateErrorState { get { return _function.AdditionalStates["error_state"]; } }
        public IAdditionalState AddStateWorkHourCounter { get { return _function.AdditionalStates["work_hour_counter"]; } }
        public IAdditionalState AddStateWarningLimit { get { return _function.AdditionalStates["warning_limit"]; } }
        #endregion

        #region IFunction
        /// <summary>
        /// The status signal is the first entry of the state signals, which is the one added in
        /// setup, so inserting another state signal ahead of it would change what this returns.
        /// </summary>
        public override ISignal SignalStatus { get { return _function.ProvidedSignals[SignalDirections.State][0]; } }

        #endregion

        #region BOLCK ITEMS ACCESORS
        /// <summary>
        /// Each block accessor looks up its item by FItems name and casts with as, so an item of a
        /// different type stored under that key yields null instead of an exception.
        /// </summary>
        public FunctionItemSignal Fault { get { return _function.FunctionItems[FItems.Fault.ToString()] as FunctionItemSignal; } }

        public FunctionItemSignal Service { get { return _function.FunctionItems[FItems.Service.ToString()] as FunctionItemSignal; } }

        /// <summary>
        /// PumpOptions is the only item of the twin option type; the other three are signal items.
        /// </summary>
        public FunctionItemTwinAnDigOutputOption PumpOptions { get { return _function.FunctionItems[FItems.PumpOptions.ToString()] as FunctionItemTwinAnDigOutputOption; } }

        public FunctionItemSignal OutputsAnalogue { get { return _function.FunctionItems[FItems.OutputsAnalogue.ToString()] as FunctionItemSignal; } }
        #endregion

        #region AUXILIAR GENERATION FUNCTIONS
        /// <summary>
        /// Builds the Service item, which accepts between 0 and 10 input signals. They are chosen
        /// from the listed button, switch and scheduler-level modalities or, in advanced mode, from
        /// the digital root modalities, and work-mode and invert options are attached per modality.
        /// </summary>
        private static FunctionItem GetFunctionItem_Service(Function f)
        {
            FunctionItemSignal block = new FunctionItemSignal(f, 1, FItems.Service.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Digital_Input__Service,
                SignalsToFilter =  {
                    MinNumOfSignals = 0,
                    MaxNumOfSignals = 10
                }
            };

            #region modality to filter
            // Signal criteria name the exact modalities offered, and the exclusion list below
            // names modalities kept out of the selection: the dimmer and temdis interfaces,
            // TempDat and the carpark counter.
            block.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton);
            block.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Button);
            block.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch);
            block.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level);

            //core signals
            block.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            block.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            block.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            block.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            //advanced mode generic
            block.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Digital);
            block.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            block.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);

            //advanced mode specific
            block.SignalsToFilter.Direction = SignalDirections.Input;
            #endregion

            #region options mode

            // Options are attached per exact modality here and per root modality below; push
            // buttons and buttons both get the type-2 work mode and the invert option, while
            // switches and scheduler levels get no modality-specific list.
            block.OptionsByMode.Add(SignalModalities.In_Real_Digital_PushButton, new List<Option>());
            block.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(FactoryOption.GetOption(OptionFamilies.Signal_PushButtonType2WorkMode));
            block.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            block.OptionsByMode.Add(SignalModalities.In_Real_Digital_Button, new List<Option>());
            block.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(FactoryOption.GetOption(OptionFamilies.Signal_PushButtonType2WorkMode));
            block.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            #endregion

            #region options root mode
            //advanced mode generic
            block.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            // Root-mode options give digital inputs, predefined status signals and predefined
            // digital diagnostics the type-1 work mode and the invert option.
            block.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_DigitalInputAndFunctionType1WorkMode));
            block.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            block.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined, new List<Option>());
            block.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(FactoryOption.GetOption(OptionFamilies.Signal_DigitalInputAndFunctionType1WorkMode));
            block.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            block.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            block.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_DigitalInputAndFunctionType1WorkMode));
            block.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            #endregion

            return block;
        }

        /// <summary>
        /// Builds the Fault item with the same criteria, root modalities, direction and 0 to 10
        /// signal range as Service, except that TempDat is not excluded; instead of work-mode
        /// options, each modality gets a filter delay option and the invert option.
        /// </summary>
        private static FunctionItem GetFunctionItem_Fault(Function f)
        {
            FunctionItemSignal block = new FunctionItemSignal(f, 0, FItems.Fault.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Digital_Input__Fault,
                SignalsToFilter =  {
                    MinNumOfSignals = 0,
                    MaxNumOfSignals = 10
                }
            };

            #region modality to filter
            block.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton);
            block.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Button);
            block.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch);
            block.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level);

            //core signals
            block.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            block.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            block.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            //advanced mode generic
            block.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Digital);
            block.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            block.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);

            //advanced mode specific
            block.SignalsToFilter.Direction = SignalDirections.Input;
            #endregion

            #region options mode

            block.OptionsByMode.Add(SignalModalities.In_Real_Digital_PushButton, new List<Option>());
            // Filter delay and invert options go to the same modalities and roots that carry
            // options in Service, so only the option families differ between the two items here.
            block.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(FactoryOption.GetOption(OptionFamilies.Signal_Filter_Delay_0_100));
            block.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            block.OptionsByMode.Add(SignalModalities.In_Real_Digital_Button, new List<Option>());
            block.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(FactoryOption.GetOption(OptionFamilies.Signal_Filter_Delay_0_100));
            block.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            #endregion

            #region options root mode
            //advanced mode generic
            block.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            block.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Filter_Delay_0_100));
            block.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            block.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined, new List<Option>());
            block.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(FactoryOption.GetOption(OptionFamilies.Signal_Filter_Delay_0_100));
            block.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            block.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            block.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Filter_Delay_0_100));
            block.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            #endregion

            return block;
        }


        /// <summary>
        /// Generates function item option for Twin analogue/digital output
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        private FunctionItemTwinAnDigOutputOption GetFunctionItem_PumpOptions(Function f)
        {
            // Builds the twin option item that holds the pump settings: a work hour limit, an
            // error state percentage, three work hour setting flags and an external range, each
            // with the defaults and bounds set here.
            FunctionItemTwinAnDigOutputOption block = new FunctionItemTwinAnDigOutputOption(f, 2, FItems.PumpOptions.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Digital_Options,
                WorkHourLimit =
                {
                    CurrentValue = 100,
                    MinValue = 0,
                    MaxValue = 50000000,
                    MeasureUnit = MeasureUnits.Minutes,
                    DisplayName = ModelLabels.WorkHoursLimitMin.Localize(),
                    Name = ModelLabels.WorkHoursLimitMin.Localize(),
                    ParameterSystemName = "work_hour_limit",
                    ParameterDataFormat = ParameterDataType.unsignedInt
                }
            };
            // The work hour limit defaults to 100 minutes within 0 to 50,000,000 and is stored as
            // an unsigned int; its UId is reset only after the initializer has filled in the
            // parameter.
            block.WorkHourLimit.ResetUId();
            block.WorkHourLimit.EditorType = ParameterEditorTypes.SliderInt;
            block.WorkHourLimit.ParGroupCategory = ParameterGroupCategory.Settings;

            // The error state defaults to 100 percent within 0 to 1000, so these bounds accept
            // values above 100 percent.
            block.ErrorState.CurrentValue = 100;
            block.ErrorState.MinValue = 0;
            block.ErrorState.MaxValue = 1000;
            block.ErrorState.MeasureUnit = MeasureUnits.Percentage;
            block.ErrorState.DisplayName = ModelLabels.FailState.Localize();

            // Of the three work hour setting flags, only the minute setting starts selected.
            block.WorkHourSettingMinute.CurrentValue = true;
            block.WorkHourSettingMinute.DisplayName = ModelLabels.WorkHourSettingMinute.Localize();

            block.WorkHourSettingHour60.CurrentValue = false;
            block.WorkHourSettingHour60.DisplayName = ModelLabels.WorkHourSettingHour60.Localize();

            block.WorkHourSettingHour100.CurrentValue = false;
            block.WorkHourSettingHour100.DisplayName = ModelLabels.WorkHourSettingHour100.Localize();

            // The external range starts at 0 to 100 percent, and each end may be set anywhere from
            // -10000 to 10000.
            block.ExternalMinRange.CurrentValue = 0;
            block.ExternalMinRange.MinValue = -10000;
            block.ExternalMinRange.MaxValue = 10000;
            block.ExternalMinRange.MeasureUnit = MeasureUnits.Percentage;
            block.ExternalMinRange.DisplayName = ModelLabels.ExternalMinRange.Localize();

            block.ExternalMaxRange.CurrentValue = 100;
            block.ExternalMaxRange.MinValue = -10000;
            block.ExternalMaxRange.MaxValue = 10000;
            block.ExternalMaxRange.MeasureUnit = MeasureUnits.Percentage;
            block.ExternalMaxRange.DisplayName = ModelLabels.ExternalMaxRange.Localize();

            block.MeasureUnitType = MeasureUnits.Percentage;

            return block;
        }

        private static FunctionItem GetFunctionItem_OutputsAnalogue(Function f)
        {
            // Builds the output item: at most one output signal, tied to this function's UId, with
            // used outputs excluded and only a single work mode result allowed.
            FunctionItemSignal block = new FunctionItemSignal(f, 3, FItems.OutputsAnalogue.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Output_Command,
                SignalsToFilter =  {
                    MinNumOfSignals = 0,
                    MaxNumOfSignals = 1,
                    Direction = SignalDirections.Output,
                    FunctionId = f.UId,
                    AllowMultipleWorkModeResult = false,
                    ExcludeUsedOutputs = true,
            }
            };

            #region modality to filter
            //Coresignals work mode 1 level 1(these must be called in the correct order)
            block.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Analogue);
            block.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital_Motor);
            block.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital_Motor_Rotation);

            //core signals
            block.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Dimmer);
            // Dimmer variants are offered as exact criteria, while analogue temperature sync
            // outputs are kept out of the selection.
            block.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Dimmer_0_10);
            block.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Dimmer_Wireless);
            block.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_DimmerDali);
            block.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Analogue_Temp_Sync);
            #endregion

            #region options root mode
            // Every root modality and exact modality gets an empty option list, so each selectable
            // output has an entry but offers no extra options.
            block.OptionsByRootMode.Add(SignalModalities.Out_Real_Analogue, new List<Option>());
            block.OptionsByRootMode.Add(SignalModalities.Out_Real_Digital_Motor, new List<Option>());
            block.OptionsByRootMode.Add(SignalModalities.Out_Real_Digital_Motor_Rotation, new List<Option>());
            #endregion

            #region options mode
            block.OptionsByMode.Add(SignalModalities.Out_Real_Dimmer, new List<Option>());
            block.OptionsByMode.Add(SignalModalities.Out_Real_Dimmer_0_10, new List<Option>());
            block.OptionsByMode.Add(SignalModalities.Out_Real_DimmerDali, new List<Option>());
            block.OptionsByMode.Add(SignalModalities.Out_Real_Dimmer_Wireless, new List<Option>());
            #endregion

            return block;
        }
        #endregion
    }
}
