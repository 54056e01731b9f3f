/*
 * Builds the model of a predefined twin digital output function. OnSetupFunction creates the
 * underlying Function and gives it a state signal whose info event takes the discrete values -1, 0
 * and 1. It also adds four function items keyed by the FItems names, five diagnostic signals, four
 * additional states and a Toggle live command. The public properties read these parts back by the
 * same list indexes and string keys. They work only once _function has been populated, either by
 * OnSetupFunction or through the RawFunction setter. Two static builders configure the Fault and
 * Service digital inputs, one configures the pump option parameters, and one configures the
 * digital outputs the function may drive.
 */
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.LiveCommands;
using System.Collections.Generic;
using FENTATIA.Model.Extensions;
using Function = FENTATIA.Model.Core.Function;
using IFunction = FENTATIA.Model.Interfaces.IFunction;

namespace FENTATIA.Model.PredefinedFunctions
{
    public class FnTwinDigitalOutput001 : FnBase
    {
        #region private fields

        /// <summary>
        /// Concrete Function behind RawFunction. The setter assigns with 'as', so an IFunction that
        /// is not a Function leaves this field null.
        /// </summary>
        private Function _function;

        #endregion

        #region construction

        /// <summary>
        /// The optional fun argument, null by default, is handed straight to FnBase.
        /// </summary>
        public FnTwinDigitalOutput001(IFunction fun = null) : base(fun)
        {
        }

        #endregion

        #region overrides

        public override IFunction RawFunction
        {
            get { return _function; }
            // A value that is not a Function is stored as null rather than throwing, so later
            // property reads would then fail on a null _function.
            protected set { _function = value as Function; }
        }

        /// <summary>
        /// Each member's ToString() is used as the FunctionItems key, for example
        /// FItems.PumpOptions becomes "PumpOptions". Renaming a member therefore changes the key
        /// that both the setup code and the properties use.
        /// </summary>
        public enum FItems
        {
            Fault,
            Service,
            PumpOptions,
            OutputsDigital
        }

        protected override void OnSetupFunction()
        {
            // The function is created with its own state label generator, which turns state values
            // into display text.
            _function = new Function("FN__TwinDigitalOutput001", ElementFamilies.Function__TwinDigitalOutput,
                           new FnTwinDigitalOutput001SignalStateLabelGenerator());

            // This must stay the first entry added to the State list, because SignalStatus returns
            // index 0 of that list.
            _function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_TwinOutput));
            // Minimum -1, maximum 1 and no continuous selection restrict the state event to the
            // three discrete values -1, 0 and 1.
            _function.StateOption.InfoEvent.MinValue = -1;
            _function.StateOption.InfoEvent.MaxValue = 1;
            _function.StateOption.InfoEvent.IsContinuousSelection = false;

            // The items are added in the same order as the indexes passed to their constructors:
            // Fault 0, Service 1, PumpOptions 2, OutputsDigital 3.
            _function.FunctionItems.Add(FItems.Fault.ToString(), GetFunctionItem_Fault(_function));
            _function.FunctionItems.Add(FItems.Service.ToString(), GetFunctionItem_Service(_function));
            _function.FunctionItems.Add(FItems.PumpOptions.ToString(), GetFunctionItem_PumpOptions(_function));
            _function.FunctionItems.Add(FItems.OutputsDigital.ToString(), GetFunctionItem_OutputsDigital(_function));

            // Each diagnostic signal gets medium scheduler priority, its ordinal passed twice (1
            // through 5 in turn), a system name and false as the last argument.
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(this._function, DiagnosticFamily.Error_State, SignalModalities.Diagnostic_Fx_Predefined_Analogue_ErrorState, SchedulerPriority.MEDIUM_PRIORITY, 1, 1,
                                                                                "error_state", false));
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(this._function, DiagnosticFamily.Warning_Limit_Reached, SignalModalities.Diagnostic_Fx_Predefined_Digital_WarningLimitReached, SchedulerPriority.MEDIUM_PRIORITY, 2, 2,
                                                                                 "warning_limit", false));
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(this._function, DiagnosticFamily.Work_Hour_Counter, SignalModalities.Diagnostic_Fx_Predefined_Analogue_WorkHourCounter, SchedulerPriority.MEDIUM_PRIORITY, 3, 3,
                                                                                 "work_hour_counter", false));

            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(this._function, DiagnosticFamily.Working_Time_Limit, SignalModalities.Diagnostic_Fx_Predefined_Analogue_WorkingTimeLimit, SchedulerPriority.MEDIUM_PRIORITY, 4, 4,
                                                                                 "workingtime_limit_changed", false));
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(this._function, DiagnosticFamily.Work_Hour_Set, SignalModalities.Diagnostic_Fx_Predefined_Digital_WorkHourSet, SchedulerPriority.MEDIUM_PRIORITY, 5, 5,
                                                                                 "work_hour_set", false));
            // These keys must match the string lookups in the AddState* properties.
            // diagnostic_flags is stored as an unsigned short, while the other three states are
            // ints.
            _function.AdditionalStates.Add("diagnostic_flags",
                new FunctionAdditionalState(_function, "diagnostic_flags", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.DiagnosticFlag.Localize()));

            _function.AdditionalStates.Add("error_state",
                new FunctionAdditionalState(_function, "error_state", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.@int, ModelLabels.ErrorOutput.Localize()));
            _function.AdditionalStates.Add("warning_limit_reached",
                new FunctionAdditionalState(_function, "warning_limit_reached", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.@int, ModelLabels.WarningLimitReached.Localize()));
            _function.AdditionalStates.Add("working_time_limit",
               new FunctionAdditionalState(_function, "working_time_limit", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.@int, ModelLabels.WorkingTimeLimit.Localize()));

            // Registers the Toggle command, edited through a push button, under the
            // Commands.Toggle key.
            _function.AvailableLiveCommands.Add(Commands.Toggle, LiveCommandFactory.GetLiveCommand(_function, Commands.Toggle, ParameterEditorTypes.PushButton, true));
        }
        #endregion

        #region AdditionalState

        /// <summary>
        /// Each accessor indexes AdditionalStates with the literal key used in OnSetupFunction. The
        /// names are kept exactly as spelled.
        /// </summary>
        public IAdditionalState AddStateDiagnosticFalgs { get { return _function.AdditionalStates["diagnostic_flags"]; } }
        public IAdditionalState AddStateErrorOutput { get { return _function.AdditionalStates["error_state"]; } }
        public IAdditionalState AddStateWarningLimitReached { get { return _function.AdditionalStates["warning_limit_reached"]; } }
        public IAdditionalState AddStateWorkingTimeLimit { get { return _function.AdditionalStates["working_time_limit"]; } }

        #endregion

        #region properties

        /// <summary>
        /// Relies on the state signal having been added first in OnSetupFunction.
        /// </summary>
        public override ISignal SignalStatus { get { return _function.ProvidedSignals[SignalDirections.State][0]; } }

        public FunctionItemSignal Fault
        {
            // The 'as' cast yields null instead of throwing if the stored item is of another type.
            // This holds for all four item accessors.
            get { return _function.FunctionItems[FItems.Fault.ToString()] as FunctionItemSignal; }
        }

        public FunctionItemSignal Service
        {
            get { return _function.FunctionItems[FItems.Service.ToString()] as FunctionItemSignal; }
        }

        public FunctionItemTwinAnDigOutputOption PumpOptions
        {
            // PumpOptions is the only item built as a FunctionItemTwinAnDigOutputOption. The other
            // three are FunctionItemSignal instances.
            get { return _function.FunctionItems[FItems.PumpOptions.ToString()] as FunctionItemTwinAnDigOutputOption; }
        }

        public FunctionItemSignal OutputsDigital
        {
            get { return _function.FunctionItems[FItems.OutputsDigital.ToString()] as FunctionItemSignal; }
        }
        #endregion

        #region private methods
        /// <summary>
        /// Builds the Service input item. It accepts between 0 and 10 input signals, taken from
        /// push buttons, buttons, switches and the scheduler level status. Dimmer, temdis and
        /// carpark counter inputs are excluded.
        /// </summary>
        private static FunctionItem GetFunctionItem_Service(Function f)
        {
            FunctionItemSignal fi = new FunctionItemSignal(f, 1, FItems.Service.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Digital_Input__Service,
                SignalsToFilter = { MinNumOfSignals = 0, MaxNumOfSignals = 10 },
            };
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Button);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level);
            // The exclusion list removes these three interface or counter modalities, even where
            // they would otherwise fall under the In_Real_Digital root.
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            // Root modalities widen the filter to whole families beyond the individual criteria
            // listed above.
            fi.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Digital);
            fi.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            fi.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);
            fi.SignalsToFilter.Direction = SignalDirections.Input;

            // Per-mode options for push buttons and buttons are a type-2 push-button work mode
            // plus inversion.
            fi.OptionsByMode.Add(SignalModalities.In_Real_Digital_PushButton, new List<Option>());
            fi.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(FactoryOption.GetOption(OptionFamilies.Signal_PushButtonType2WorkMode));
            fi.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fi.OptionsByMode.Add(SignalModalities.In_Real_Digital_Button, new List<Option>());
            fi.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(FactoryOption.GetOption(OptionFamilies.Signal_PushButtonType2WorkMode));
            fi.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // Root-mode options use the type-1 work mode plus inversion for In_Real_Digital,
            // Status_Fx_Predefined and Diagnostic_Fx_Predefined_Digital. Note that
            // Status_Fx_Predefined is a different key from the Status_Fx_Predefined_Digital root
            // added to the filter.
            fi.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            fi.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_DigitalInputAndFunctionType1WorkMode));
            fi.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fi.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined, new List<Option>());
            fi.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(FactoryOption.GetOption(OptionFamilies.Signal_DigitalInputAndFunctionType1WorkMode));
            fi.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fi.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            fi.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_DigitalInputAndFunctionType1WorkMode));
            fi.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            return fi;
        }

        /// <summary>
        /// Builds the Fault input item with the same signal filter as Service: 0 to 10 inputs, the
        /// same criteria, exclusions and roots. Only the attached options differ, with every mode
        /// and root mode getting a 0–100 filter delay plus inversion instead of a work mode.
        /// </summary>
        private static FunctionItem GetFunctionItem_Fault(Function f)
        {
            FunctionItemSignal fi = new FunctionItemSignal(f, 0, FItems.Fault.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Digital_Input__Fault,
                SignalsToFilter = { MinNumOfSignals = 0, MaxNumOfSignals = 10 },
            };
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Button);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            fi.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Digital);
            fi.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            fi.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);
            fi.SignalsToFilter.Direction = SignalDirections.Input;

            // Each option list is created with Add before the indexer appends to it, because the
            // indexer reads an entry that must already exist.
            fi.OptionsByMode.Add(SignalModalities.In_Real_Digital_PushButton, new List<Option>());
            fi.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(FactoryOption.GetOption(OptionFamilies.Signal_Filter_Delay_0_100));
            fi.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fi.OptionsByMode.Add(SignalModalities.In_Real_Digital_Button, new List<Option>());
            fi.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(FactoryOption.GetOption(OptionFamilies.Signal_Filter_Delay_0_100));
            fi.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fi.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            fi.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Filter_Delay_0_100));
            fi.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fi.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined, new List<Option>());
            fi.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(FactoryOption.GetOption(OptionFamilies.Signal_Filter_Delay_0_100));
            fi.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fi.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            fi.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Filter_Delay_0_100));
            fi.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            return fi;
        }

        /// <summary>
        /// Configures the pump options item. The work hour limit defaults to 100 within 0 to
        /// 50,000,000 and uses the unheT unit. The error state is an on/off value from 0 to 1
        /// starting at 0. Of the three work hour setting flags, only the minute flag starts true.
        /// The work hour counter starts at 0 within the same range as the limit. The external
        /// min/max range parameters are disabled and read-only.
        /// </summary>
        private FunctionItemTwinAnDigOutputOption GetFunctionItem_PumpOptions(Function f)
        {
            FunctionItemTwinAnDigOutputOption fi = new FunctionItemTwinAnDigOutputOption(f, 2, FItems.PumpOptions.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Digital_Options,
                WorkHourLimit =
                    {
                        MeasureUnit = MeasureUnits.unheT,
                        DisplayName = ModelLabels.WorkHoursLimit.Localize(),
                        CurrentValue = 100, MinValue = 0, MaxValue = 50000000,
                        Name = ModelLabels.WorkHoursLimit.Localize(),
                        ParameterSystemName = "work_hour_limit",
                    }
            };
            // ResetUId runs after the object initializer has set the limit's name and system name.
            fi.WorkHourLimit.ResetUId();
            fi.WorkHourLimit.EditorType = ParameterEditorTypes.SliderInt;
            fi.WorkHourLimit.ParameterDataFormat = ParameterDataType.unsignedInt;
            fi.WorkHourLimit.ParGroupCategory = ParameterGroupCategory.Settings;
            // ErrorState is constrained to 0 or 1 and shown with an on/off label.
            fi.ErrorState.CurrentValue = 0;
            fi.ErrorState.MinValue = 0;
            fi.ErrorState.MaxValue = 1;
            fi.ErrorState.MeasureUnit = MeasureUnits.labelOnOff;
            fi.ErrorState.DisplayName = ModelLabels.FailState.Localize();

            // Minute starts as the selected setting, and Hour60 and Hour100 start unselected.
            fi.WorkHourSettingMinute.CurrentValue = true;
            fi.WorkHourSettingMinute.DisplayName = ModelLabels.WorkHourSettingMinute.Localize();
            fi.WorkHourSettingHour60.CurrentValue = false;
            fi.WorkHourSettingHour60.DisplayName = ModelLabels.WorkHourSettingHour60.Localize();
            fi.WorkHourSettingHour100.CurrentValue = false;
            fi.WorkHourSettingHour100.DisplayName = ModelLabels.WorkHourSettingHour100.Localize();

            // The counter mirrors the limit's unit, range, slider editor, unsigned int format and
            // Settings category, with its own system name "work_hour_counter".
            fi.WorkHourCounter.MeasureUnit = MeasureUnits.unheT;
            fi.WorkHourCounter.DisplayName = ModelLabels.WorkHourCounter.Localize();
            fi.WorkHourCounter.CurrentValue = 0; fi.WorkHourCounter.MinValue = 0; fi.WorkHourCounter.MaxValue = 50000000;
            fi.WorkHourCounter.Name = ModelLabels.WorkHourCounter.Localize();
            fi.WorkHourCounter.ParameterSystemName = "work_hour_counter";
            // As with the limit, ResetUId is called once the name and system name are in place.
            fi.WorkHourCounter.ResetUId();
            fi.WorkHourCounter.EditorType = ParameterEditorTypes.SliderInt;
            fi.WorkHourCounter.ParameterDataFormat = ParameterDataType.unsignedInt;
            fi.WorkHourCounter.ParGroupCategory = ParameterGroupCategory.Settings;

            // The external range parameters stay part of the item but cannot be enabled or edited.
            fi.ExternalMinRange.IsEnabled = false;
            fi.ExternalMinRange.IsEditable = false;
            fi.ExternalMaxRange.IsEnabled = false;
            fi.ExternalMaxRange.IsEditable = false;

            return fi;
        }

        /// <summary>
        /// Builds the digital output item. It accepts between 0 and 50 output signals from relays
        /// and plain, white or blue LEDs. Its filter carries the UId that f has at this moment and
        /// sets ExcludeUsedOutputs.
        /// </summary>
        private static FunctionItem GetFunctionItem_OutputsDigital(Function f)
        {
            FunctionItemSignal fi = new FunctionItemSignal(f, 3, FItems.OutputsDigital.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Output_Command,
                SignalsToFilter =
                {
                    MinNumOfSignals = 0,
                    MaxNumOfSignals = 50,
                    Direction = SignalDirections.Output,
                    FunctionId = f.UId,
                    ExcludeUsedOutputs = true
                },
            };
            // Relay and LED criteria are combined with the Out_Real_Digital root, and Status_Fx is
            // then removed from the root modalities.
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue);
            fi.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);
            fi.SignalsToFilter.RemoveRootModality(SignalModalities.Status_Fx);

            // Motors, motor rotation, dimmers (including the hidden dimmer), analogue temperature
            // sync and the carpark pre-down display are excluded from the selectable outputs.
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor_Rotation);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer_Hidden);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Analogue_Temp_Sync);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);

            // Only an inversion option is attached, keyed by the Out_Real_Digital root mode.
            fi.OptionsByRootMode.Add(SignalModalities.Out_Real_Digital, new List<Option>());
            fi.OptionsByRootMode[SignalModalities.Out_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            return fi;
        }
        #endregion
    }
}
