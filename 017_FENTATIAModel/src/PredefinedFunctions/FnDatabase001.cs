/*
 * Builds a predefined function that is hidden from the user, gathers the signals chosen for event
 * logging, history logging and analogue variables, and labels its state values. OnSetupFunction
 * must run before any other member, because the item and signal properties all read through
 * _function. It creates the Function, gives it one hidden state signal and discrete -1..1 state
 * ranges, and registers three function items keyed by FItems member names. The DataEvent,
 * DataHistory and AnalogueVariables properties look those items up again by the same keys.
 * UpdateDataForConsumedSignalsDictionaryBeforeSerialization rebuilds HistoryDbList and EventDbList
 * from the items' consumed signals, and Reset empties both dictionaries and the three items.
 */
using System.Collections.Generic;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Options;
using Function = FENTATIA.Model.Core.Function;
using IFunction = FENTATIA.Model.Interfaces.IFunction;

namespace FENTATIA.Model.PredefinedFunctions
{
    /// <summary>
    /// Turns a discrete state value into a localized label, one method for event states and one for
    /// level states. It is passed to the Function constructor in OnSetupFunction, and the -1..1
    /// ranges set there match the cases handled here.
    /// </summary>
    internal class FnDatabase001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        protected override string OnGetEventLabel(double state)
        {
            // The double is compared exactly, so only -1 and 0 get their own labels. Any other
            // value, such as 1, 0.5 or 2, falls through to On.
            if (state == -1)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }
            else if (state == 0)
            {
                return FunctionSignalStateOptions.Off.Localize();
            }
            else
            {
                return FunctionSignalStateOptions.On.Localize();
            }
        }

        protected override string OnGetEventTiltLabel(double state)
        {
            // Tilt gets an empty label for every state value.
            return "";
        }

        protected override string OnGetLevelLabel(double state)
        {
            // Level labels tell only one value apart: -1 and 0 both map to NoAction, and 1 maps to
            // AutomationDisabled.
            if (state == -1)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }
            else if (state == 0)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }
            else if (state == 1)
            {
                return FunctionSignalStateOptions.AutomationDisabled.Localize();
            }
            else
            {
                // Any level outside -1, 0 and 1, for example 2 or 0.5, gets the NoLabel text.
                return FunctionSignalStateOptions.NoLabel.Localize();
            }
        }
    }

    /// <summary>
    /// Fn用于标记历史数据的数据库函数，属于底层对象。
    /// </summary>
    public class FnDatabase001 : FnBase
    {
        /// <summary>
        /// The concrete Function created in OnSetupFunction. SignalStatus and the three item
        /// properties dereference it, so they throw NullReferenceException if it is read before
        /// setup.
        /// </summary>
        private Function _function;

        /// <summary>
        /// Both dictionaries start empty, not null, so anything bound to them finds a collection
        /// right after construction. The optional fun argument is handed to the base constructor
        /// unchanged.
        /// </summary>
        public FnDatabase001(IFunction fun = null) : base(fun)
        {
            HistoryDbList = new Dictionary<int, string>();
            EventDbList = new Dictionary<int, string>();
        }

        #region Properties

        /// <summary>
        /// Each member's ToString() is the key under which its function item is stored in
        /// FunctionItems. Renaming a member changes the key that setup writes and the properties
        /// read.
        /// </summary>
        public enum FItems
        {
            DataEvent,
            DataHistory,
            AnalogueVariables,
            Options,
        }

        /// <summary>
        /// This property is used for bindings when using EasySharpDialog
        /// </summary>
        public Dictionary<int, string> HistoryDbList { get; private set; }

        /// <summary>
        /// This property is used for bindings when using EasySharpDialog
        /// </summary>
        public Dictionary<int, string> EventDbList { get; private set; }

        #endregion Properties

        #region Functions
        /// <summary>
        /// Empties both display dictionaries, creating them if they are null, then resets each of
        /// the three items. The item properties read _function, so this needs OnSetupFunction to
        /// have run first.
        /// </summary>
        public void Reset()
        {
            if (HistoryDbList == null)
            {
                HistoryDbList = new Dictionary<int, string>();
            }
            else
            {
                HistoryDbList.Clear();
            }

            if (EventDbList == null)
            {
                EventDbList = new Dictionary<int, string>();
            }
            else
            {
                EventDbList.Clear();
            }

            // If a stored item is not of the expected type, the `as` casts in the item properties
            // return null, and these calls would throw.
            DataEvent.Reset();
            DataHistory.Reset();
            AnalogueVariables.Reset();
        }

        #endregion Functions

        /// <summary>
        /// The setter stores null when the assigned IFunction is not a Function, because it uses an
        /// `as` cast.
        /// </summary>
        public override IFunction RawFunction
        {
            get => _function;
            protected set => _function = value as Function;
        }

        protected override void OnSetupFunction()
        {
            // Creates the function with this name, family and label generator. The rest of this
            // method then adds signals, ranges and items to that instance.
            _function = new Function("FN__Database001",
                ElementFamilies.Function__Database,
                new FnDatabase001SignalStateLabelGenerator(), false);

            _function.Visibility = Visibilities.HiddenToTheUser;

            // Adds the single state signal that SignalStatus returns. It lands at index 0 only if
            // the State list is empty before this Add.
            _function.ProvidedSignals[SignalDirections.State]
                .Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_Database));

            // The index is hard-coded to 0, so it depends on the Add above being the first one
            // into the State list.
            _function.ProvidedSignals[SignalDirections.State][0].Visibility = Visibilities.HiddenToTheUser;

            // Event states are limited to the three whole values -1, 0 and 1, with no continuous
            // selection. These are the values the label generator names.
            _function.StateOption.InfoEvent.MinValue = -1;
            _function.StateOption.InfoEvent.MaxValue = 1;
            _function.StateOption.InfoEvent.IsContinuousSelection = false;

            // The level range is the same -1..1 discrete set. Here 0 and -1 share one label, and 1
            // is labelled AutomationDisabled.
            _function.StateOption.InfoLevel.MinValue = -1;
            _function.StateOption.InfoLevel.MaxValue = 1;
            _function.StateOption.InfoLevel.IsContinuousSelection = false;

            //部分不需要依赖modules的FunctionItem在初始化函数中定义
            _function.FunctionItems.Add(FItems.DataEvent.ToString(), GetFunctionItem_DataEvent(_function));
            // The keys must match the ones the DataEvent, DataHistory and AnalogueVariables
            // properties use, or those properties look up a different entry.
            _function.FunctionItems.Add(FItems.DataHistory.ToString(), GetFunctionItem_DataHistory(_function));
            _function.FunctionItems.Add(FItems.AnalogueVariables.ToString(), GetFunctionItem_AnalogueVariables(_function));
        }

        #region functions

        //16751 2020/06/24 改造为根据module显示
        public void UpdateDataForConsumedSignalsDictionaryBeforeSerialization()
        {
            //存在HistoryDbList 为空的情况
            if (HistoryDbList == null)
            {
                HistoryDbList = new Dictionary<int, string>();
            }
            else
            {
                // Both dictionaries are emptied before they are refilled, so every call rebuilds
                // them only from the signals consumed right now. Entries for signals that were
                // removed since the last call do not survive.
                HistoryDbList.Clear();
            }

            if (EventDbList == null)
            {
                EventDbList = new Dictionary<int, string>();
            }
            else
            {
                EventDbList.Clear();
            }

            // Each consumed signal ID is resolved through the Installation singleton. IDs that
            // resolve to nothing or to a non-Signal are skipped, and so are signals whose provider
            // is neither a Module nor a Function. A module signal is listed under its own UId and
            // name. A function signal is listed under its provider's UId and name, so two state
            // signals from the same function give a single entry for that function.
            foreach (Management.ConsumedSignalsLinker.ConsumedSignal.ConsumedSignalObject consumedSignalDB in DataEvent.ConsumedSignals())
            {
                Signal signal = Installation.Installation.GetInstance()[consumedSignalDB.SignalId] as Signal;
                if (signal != null)
                {
                    if (signal.Provider is Module)
                    {
                        // The ContainsKey check stops Dictionary.Add from throwing
                        // ArgumentException when the same signal is consumed twice.
                        if (!EventDbList.ContainsKey(signal.UId))
                        {
                            EventDbList.Add(signal.UId, signal.Name);
                        }
                    }
                    else if (signal.Provider is Function)
                    {
                        // The key is the provider's UId, so this check is what collapses several
                        // signals from one function into one entry.
                        if (!EventDbList.ContainsKey(signal.Provider.UId))
                        {
                            EventDbList.Add(signal.Provider.UId, signal.Provider.Name);
                        }
                    }
                }
            }

            // The history list is built by the same resolution and provider rule as the event
            // list, reading DataHistory's consumed signals instead.
            foreach (Management.ConsumedSignalsLinker.ConsumedSignal.ConsumedSignalObject consumedSignalDB in DataHistory.ConsumedSignals())
            {
                Signal signal = Installation.Installation.GetInstance()[consumedSignalDB.SignalId] as Signal;
                if (signal != null)
                {
                    if (signal.Provider is Module)
                    {
                        HistoryDbList.Add(signal.UId, signal.Name);
                    }
                    else if (signal.Provider is Function)
                    {
                        // As in the event loop, several signals from one function collapse into
                        // one entry keyed by the function's UId.
                        if (!HistoryDbList.ContainsKey(signal.Provider.UId))
                        {
                            HistoryDbList.Add(signal.Provider.UId, signal.Provider.Name);
                        }
                    }
                }
            }
        }

        #endregion functions

        #region Signals

        /// <summary>
        /// Returns the first State signal, which is the hidden one added during setup.
        /// </summary>
        public override ISignal SignalStatus => _function.ProvidedSignals[SignalDirections.State][0];

        #endregion Signals

        #region Function Items

        /// <summary>
        /// Each property looks its item up by the FItems name and casts it with `as`. A stored item
        /// of another type comes back as null instead of throwing at this point.
        /// </summary>
        public FunctionItemSignalWithTwoIntRange DataEvent => _function.FunctionItems[FItems.DataEvent.ToString()] as FunctionItemSignalWithTwoIntRange;

        public FunctionItemSignal DataHistory => _function.FunctionItems[FItems.DataHistory.ToString()] as FunctionItemSignal;

        public FunctionItemSignalAnalogVariables AnalogueVariables => _function.FunctionItems[FItems.AnalogueVariables.ToString()] as FunctionItemSignalAnalogVariables;

        /// <summary>
        /// Builds the event item at index 0. Its two-int range runs 0 to 59, it carries an hours
        /// unit and the AutoEscapeTimerMin2 label, and it accepts 0 to 1500 signals. The root
        /// modalities admit real digital inputs and outputs plus predefined digital, analogue and
        /// temperature-zone status signals. The long exclusion list names the specific modalities
        /// this filter leaves out.
        /// </summary>
        private static FunctionItem GetFunctionItem_DataEvent(Function f)
        {
            var dataEvent = new FunctionItemSignalWithTwoIntRange(f, 0, FItems.DataEvent.ToString(),
                ModelLabels.AutoEscapeTimerMin2.Localize(), 0, 59, MeasureUnits.szTimeHours, 0)
            {
                Family = ElementFamilies.FunctionItem__Signals__DisableAutomatis,
                SignalsToFilter = { MinNumOfSignals = 0, MaxNumOfSignals = 1500 }
            };
            dataEvent.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            dataEvent.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);
            dataEvent.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Digital);
            dataEvent.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Analogue);
            dataEvent.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Temp_Zone);

            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Diagnostic_Fx_Predefined_Digital_WarningLimit);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Delta_value);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_Feedback_Status);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer_Wireless);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor_Rotation);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer_Wireless);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Dupline_Motor_Down);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Dupline_Motor_Up);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer_Dupline_Dim);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer_Dupline_DimC1);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer_Dupline_DimC2);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Analogue_Temp_Sync);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_DimmerDali);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer_0_10);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Modbus);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Analogue_Modbus);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Modbus);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Max_Input);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Min_Input);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Avg_OffsetConverted);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Diff_ab_Input);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Diagnostic_Fx_Predefined_Analogue_LinearizedMinOutValue);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Diagnostic_Fx_Predefined_Analogue_LinearizedMaxOutValue);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_Override_Open);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_Override_Close);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Movement);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_Override_NoSafeState);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_Override_SafeState);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Tilt);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_AutomationDisable);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Pos_Window_CurrentPositions);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Pos_Rollerblind_CurrentPositions);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_Dpo);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_FastDisplay);
            dataEvent.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);
            // Each root mode gets its own empty option list, ready for later entries.
            // Diagnostic_Fx_Predefined_Digital gets a list here even though it is not added as a
            // root modality above.
            dataEvent.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined_Digital, new List<Option>());
            dataEvent.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined_Analogue, new List<Option>());
            dataEvent.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined_Temp_Zone, new List<Option>());
            dataEvent.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            dataEvent.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            dataEvent.OptionsByRootMode.Add(SignalModalities.Out_Real_Digital, new List<Option>());
            return dataEvent;
        }

        /// <summary>
        /// Builds the history item at index 1. It accepts 0 to 1500 signals and sets
        /// ShowOnlyOutputConsumedSignals. The root modalities cover real analogue inputs and
        /// outputs, predefined analogue diagnostics and every predefined status modality. The
        /// exclusions then drop real digital I/O, motor, dimmer, LED and Modbus outputs, and a set
        /// of derived analogue values.
        /// </summary>
        private static FunctionItem GetFunctionItem_DataHistory(Function f)
        {
            FunctionItemSignal dataHistory = new FunctionItemSignal(f, 1, FItems.DataHistory.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Output_Command,
                SignalsToFilter = { MinNumOfSignals = 0, MaxNumOfSignals = 1500, ShowOnlyOutputConsumedSignals = true }
            };
            dataHistory.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Analogue);
            dataHistory.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Analogue);
            dataHistory.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Analogue);
            dataHistory.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            // In_Real_Digital and Out_Real_Digital are excluded as a whole, although neither is
            // one of this item's root modalities.
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor_Rotation);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer_Wireless);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Rele);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Led);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Led_Blue);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Led_White);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Dupline_Motor_Down);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Dupline_Motor_Up);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Delta_value);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_Feedback_Status);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer_Dupline_Dim);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer_Dupline_DimC1);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer_Dupline_DimC2);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Analogue_Temp_Sync);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_DimmerDali);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer_0_10);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Modbus);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Analogue_Modbus);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_Modbus_WeatherStation_gps);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Max_Input);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Min_Input);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Avg_OffsetConverted);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Diff_ab_Input);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Diagnostic_Fx_Predefined_Analogue_LinearizedMinOutValue);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Diagnostic_Fx_Predefined_Analogue_LinearizedMaxOutValue);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Diagnostic_Fx_Predefined_Analogue_ErrorState);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Diagnostic_Fx_Predefined_Digital_WarningLimit);

            // ErrorState is passed to the exclusion list a second time here.
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Diagnostic_Fx_Predefined_Analogue_ErrorState);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Diagnostic_Fx_Predefined_Analogue_EntryExitCounter);

            //非历史数据
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Diagnostic_Fx_Predefined_Analogue_EntryCounter);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Diagnostic_Fx_Predefined_Analogue_ExitCounter);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_Mzc);

            // These car-park, output-group, work-hour and fast-display modalities are also kept
            // out of the history selection.
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Diagnostic_Fx_Predefined_Analogue_Cars_in_transit);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Diagnostic_Fx_Predefined_Analogue_Over_total_available);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Analogue_TwinDigitalOutputGroup);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Diagnostic_Fx_Predefined_Analogue_WorkHourCounter);
            dataHistory.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Digital_FastDisplay);
            return dataHistory;
        }

        /// <summary>
        /// Builds the analogue-variables item at index 2. It accepts 0 to 1500 signals and sets
        /// ShowOnlyOutputConsumedSignals. The filter's roots are real analogue and real digital
        /// inputs and outputs.
        /// </summary>
        private static FunctionItem GetFunctionItem_AnalogueVariables(Function f)
        {
            var analogueVariables = new FunctionItemSignalAnalogVariables(f, 2, FItems.AnalogueVariables.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_AnalogueVariables_Command,
                SignalsToFilter = { MinNumOfSignals = 0, MaxNumOfSignals = 1500, ShowOnlyOutputConsumedSignals = true }
            };
            analogueVariables.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Analogue);
            analogueVariables.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Analogue);
            analogueVariables.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);
            analogueVariables.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);

            // This item keeps its option lists in OptionsByMode, whereas the event item uses
            // OptionsByRootMode. Each of the four root modalities starts with an empty list.
            analogueVariables.OptionsByMode.Add(SignalModalities.Out_Real_Analogue, new List<Option>());
            analogueVariables.OptionsByMode.Add(SignalModalities.In_Real_Analogue, new List<Option>());
            analogueVariables.OptionsByMode.Add(SignalModalities.Out_Real_Digital, new List<Option>());
            analogueVariables.OptionsByMode.Add(SignalModalities.In_Real_Digital, new List<Option>());

            // The exclusions leave out dimmer, motor, Modbus, temperature-sync and car-park
            // modalities, along with the TempDat analogue input.
            analogueVariables.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_DimmerDali);
            analogueVariables.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer);
            analogueVariables.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer_0_10);
            analogueVariables.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer_Wireless);
            analogueVariables.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor);
            analogueVariables.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor_Rotation);
            analogueVariables.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            analogueVariables.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Dupline_Motor_Down);
            analogueVariables.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Dupline_Motor_Up);
            analogueVariables.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer_Dupline_Dim);
            analogueVariables.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer_Wireless);
            analogueVariables.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer_Dupline_DimC1);
            analogueVariables.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer_Dupline_DimC2);
            analogueVariables.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Analogue_Temp_Sync);
            analogueVariables.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Modbus);
            analogueVariables.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Analogue_Modbus);
            analogueVariables.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            analogueVariables.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);
            return analogueVariables;
        }
        #endregion Function Items
    }
}
