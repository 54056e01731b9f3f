/*
 * Builds the model of a predefined water-alarm function on top of FnBase. OnSetupFunction creates
 * a Model.Core.Function and fills it with one state signal, info event and level ranges, three
 * additional states, six function items keyed by FItems names, three diagnostic signals and three
 * live commands. The public properties read those entries back by the same string keys, so they
 * rely on _function having been built by setup or assigned through RawFunction. The private static
 * builders decide which signals each item may bind to (criteria, root modalities, exclusions,
 * count limits) and which options each root modality offers.
 */
using System.Collections.Generic;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using IFunction = FENTATIA.Model.Interfaces.IFunction;

namespace FENTATIA.Model.PredefinedFunctions
{
    public class FnWaterAlarm001 : FnBase
    {
        #region Private fields
        
        /// <summary>
        /// Holds the function built in OnSetupFunction or assigned through RawFunction; every
        /// property below reads from it, so it must be set before any of them is used.
        /// </summary>
        Model.Core.Function _function;

        #endregion

        #region Create/Constructors/Init etc

        /// <summary>
        /// The optional existing function is passed to FnBase unchanged; it defaults to null.
        /// </summary>
        public FnWaterAlarm001(IFunction fun = null)
            : base(fun)
        {
        }

        /// <summary>
        /// The setter converts with "as", so assigning an IFunction that is not a
        /// Model.Core.Function stores null, and every getter that reads _function then throws a
        /// NullReferenceException.
        /// </summary>
        public override IFunction RawFunction { get { return _function; } protected set { _function = value as Model.Core.Function; } }

        /// <summary>
        /// Order matters here: _function is created first because every signal, state, item and
        /// command below is built against it, and the StopAutomation item is created before the two
        /// override items that receive it.
        /// </summary>
        protected override void OnSetupFunction()
        {
            // Configure function
            _function = new Model.Core.Function("FN__WaterAlarm001", ElementFamilies.Function__WaterAlarm, new FnWaterAlarm001SignalStateLabelGenerator());

            // Setup signals and their label generator
            _function.ProvidedSignals[SignalDirections.State].Add(Model.Factories.FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_Alarm_Water, 0));
           
            // Info event and info level are both limited to the range -1 to 1.
            _function.StateOption.InfoEvent.MinValue = -1;
            _function.StateOption.InfoEvent.MaxValue = 1;
            _function.StateOption.InfoLevel.MinValue = -1;
            _function.StateOption.InfoLevel.MaxValue = 1;

            // Setup additional states
            _function.AdditionalStates.Add("diagnostic_flags", new FunctionAdditionalState(_function, "diagnostic_flags", ParameterEditorTypes.TextBox, MeasureUnits.None, ParameterDataType.unsignedShort, ModelLabels.DiagnosticFlag.Localize()));
            // The key strings of these additional states are repeated in the getters further down,
            // so renaming a key requires renaming both places.
            _function.AdditionalStates.Add("automation_enable_timer", new FunctionAdditionalState(_function, "automation_enable_timer", ParameterEditorTypes.Time, MeasureUnits.Seconds, ParameterDataType.unsignedInt, ModelLabels.ResetTimer.Localize()));
            // Registered under "smoke_water_alarm_state" with an unsignedShort data type and a
            // plain number unit; AddStateWaterAlarmState reads this key.
            _function.AdditionalStates.Add("smoke_water_alarm_state", new FunctionAdditionalState(_function, "smoke_water_alarm_state", ParameterEditorTypes.TextBox, MeasureUnits.Number, ParameterDataType.unsignedShort, ModelLabels.AlarmState.Localize()));            

            //setup functions items
            _function.FunctionItems.Add(FItems.AlarmSignal.ToString(), GetFunctionItem_AlarmSignal(_function));
            // Both feedback items are built into locals first and then added under their FItems
            // names, the same key scheme the property getters use.
            FunctionItem fiFeedback = FnWaterAlarm001.GetFunctionItem_Feedbacks_Feedback(_function);
            FunctionItem fiAlarmStatus = FnWaterAlarm001.GetFunctionItem_Feedbacks_AlarmStatus(_function);
            _function.FunctionItems.Add(FItems.Feedbacks_Feedback.ToString(), fiFeedback);
            _function.FunctionItems.Add(FItems.Feedbacks_AlarmStatus.ToString(), fiAlarmStatus);
            // Built with id 3 and given the numeric value of FItems.OverrideOn (4) as an argument,
            // then kept in a local because both override items below need a reference to it.
            FunctionItemSignalWithTwoIntRange fiStopAutomation = FnBase.GetFunctionItemBase_DisableAutomatism(_function, 3, FItems.StopAutomation.ToString(), (int)FItems.OverrideOn, 0, 0, "automation_enable_delay");
            _function.FunctionItems.Add(FItems.StopAutomation.ToString(), fiStopAutomation);
            // OverrideOn (id 4) and OverrideOff (id 5) each receive fiStopAutomation, so the
            // StopAutomation item must already exist when they are created.
            _function.FunctionItems.Add(FItems.OverrideOn.ToString(), FnBase.GetFunctionItemBase_OverrideHigh(_function, (int)FItems.OverrideOn, FItems.OverrideOn.ToString(), fiStopAutomation));
            _function.FunctionItems.Add(FItems.OverrideOff.ToString(), FnBase.GetFunctionItemBase_OverrideLow(_function, (int)FItems.OverrideOff, FItems.OverrideOff.ToString(), fiStopAutomation));
            
            // Additional Signals
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(_function, DiagnosticFamily.Automation_Disable, SignalModalities.Status_Fx_Predefined_Digital_AutomationDisable_Alarm, SchedulerPriority.MEDIUM_PRIORITY, 2, 1, "automation_disabled", true));
            // The three diagnostic signals use the numbers 2, 3 and 4 with 1 as the following
            // argument; only the automation_disabled signal is created with the final flag set to
            // true.
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(_function, DiagnosticFamily.Override_High_Active, SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideHighActive_Alarm, SchedulerPriority.MEDIUM_PRIORITY, 3, 1, "ovr_high_active", false));
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetFunctionDiagnosticSignal(_function, DiagnosticFamily.Override_Low_Active, SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideLowActive_Alarm, SchedulerPriority.MEDIUM_PRIORITY, 4, 1, "ovr_low_active", false));

            //create the Live Commands for the function
            _function.AvailableLiveCommands.Add(Commands.Toggle, LiveCommandFactory.GetLiveCommandWater(_function, Commands.Toggle, ParameterEditorTypes.PushButton, true));
            // Toggle is created with the final flag true, while Enable and Disable both pass
            // false; all three use a push-button editor.
            _function.AvailableLiveCommands.Add(Commands.Enable, LiveCommandFactory.GetLiveCommandWater(_function, Commands.Enable, ParameterEditorTypes.PushButton, false));
            _function.AvailableLiveCommands.Add(Commands.Disable, LiveCommandFactory.GetLiveCommandWater(_function, Commands.Disable, ParameterEditorTypes.PushButton, false));
        }

        #endregion

        #region IModelFx members
        /// <summary>
        /// Returns the first state signal, which is the only one OnSetupFunction adds to that list.
        /// </summary>
        public override ISignal SignalStatus { get { return _function.ProvidedSignals[SignalDirections.State][0]; } }

        #endregion

        #region Additional Functionalities.
        /// <summary>
        /// Indicates the event which will trigger the alarm reporting
        ///no predefined states: CAN BE INPUT (pre/post filter/inv) OR ANY CONFIGURABLE STATES.
        /// </summary>
        public FunctionItemSignal AlarmSignal { get { return _function.FunctionItems[FItems.AlarmSignal.ToString()] as FunctionItemSignal; } }

        /// <summary>
        /// Feedback signal.
        ///no predefined states: CAN BE OUTPUT (pre/post filter/inv).
        /// </summary>
        public FunctionItemSignal FeedbacksFeedback { get { return _function.FunctionItems[FItems.Feedbacks_Feedback.ToString()] as FunctionItemSignal; } }

        /// <summary>
        /// Alarm status feedback signal.
        ///no predefined states: CAN BE OUTPUT (pre/post filter/inv).
        /// </summary>
        public FunctionItemSignal FeedbacksAlarmStatus { get { return _function.FunctionItems[FItems.Feedbacks_AlarmStatus.ToString()] as FunctionItemSignal; } }
                
        /// <summary>
        /// Stop Automation FunctionItem.
        /// </summary>
        public FunctionItemSignalWithTwoIntRange StopAutomation { get { return _function.FunctionItems[FItems.StopAutomation.ToString()] as FunctionItemSignalWithTwoIntRange; } }

        /// <summary>
        /// Manual ON FunctionItem. 
        /// Overrides the output to "ON".
        /// </summary>
        public FunctionItemSignal OverrideOn { get { return _function.FunctionItems[FItems.OverrideOn.ToString()] as FunctionItemSignal; } }

        /// <summary>
        /// Manual OFF FunctionItem. 
        /// Overrides the output to "OFF".
        /// </summary>
        public FunctionItemSignal OverrideOff { get { return _function.FunctionItems[FItems.OverrideOff.ToString()] as FunctionItemSignal; } }

        /// <summary>
        /// These three getters look up additional states by the same keys used in OnSetupFunction;
        /// a key that was never added makes the lookup fail.
        /// </summary>
        public IAdditionalState AddStateAutogalroTianableTimer { get { return _function.AdditionalStates["automation_enable_timer"]; } }
        public IAdditionalState AddStateDiagnosticFalgs { get { return _function.AdditionalStates["diagnostic_flags"]; } }
        public IAdditionalState AddStateWaterAlarmState { get { return _function.AdditionalStates["smoke_water_alarm_state"]; } }

        /// <summary>
        /// Each member serves twice: its name (via ToString) is the dictionary key of the item, and
        /// its numeric value is the item id, for example OverrideOn gives the key "OverrideOn" and
        /// id 4. Renaming a member changes the key and renumbering changes the id.
        /// </summary>
        public enum FItems
        {
            AlarmSignal = 0,
			Feedbacks_Feedback = 1,
			Feedbacks_AlarmStatus = 2,						
            StopAutomation = 3,
			OverrideOn = 4,
			OverrideOff = 5
        }

        #endregion

        #region Fx Items
        /// <summary>
        /// Builds the functionItem: AlarmSignal
        /// </summary>
        /// <param name="f"></param>
        /// <returns>It returns a FunctionItem configured as Signal</returns>
        private static FunctionItem GetFunctionItem_AlarmSignal(Model.Core.Function f)
        {
            // Creates the item with id 0 and name "AlarmSignal" and places it in the arming signal
            // family.
            FunctionItemSignal fi = new FunctionItemSignal(f, (int)FItems.AlarmSignal, FItems.AlarmSignal.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Arming
            };
            // Allows from zero up to 50 bound signals, so the item may also stay empty.
            fi.SignalsToFilter.MaxNumOfSignals = 50;
            fi.SignalsToFilter.MinNumOfSignals = 0;            
            // Three signal criteria are added; Status_Fx_Predefined_Digital is the only one passed
            // with true, the two real digital input modalities pass false.
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Alarm_Water, false);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch, false);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital, true);
            // Candidate signals are rooted in real digital inputs and predefined diagnostic
            // outputs of functions, with the four modalities below excluded.
            fi.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            fi.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);            
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);            
            // The filter looks at input-direction signals and is tied to this function through its
            // UId.
            fi.SignalsToFilter.Direction = SignalDirections.Input;
            fi.SignalsToFilter.FunctionId = f.UId;
                        
            //Setup options
            fi.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<FENTATIA.Model.Options.Option>());
            // Each of the three option lists (real digital, diagnostic and status modalities)
            // receives the same two options: signal inversion and filter delay.
            fi.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(Factories.FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));
            fi.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(Factories.FactoryOption.GetOption(OptionFamilies.Signal_Filter_Delay, null));
            fi.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<FENTATIA.Model.Options.Option>());
            fi.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(Factories.FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));
            fi.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(Factories.FactoryOption.GetOption(OptionFamilies.Signal_Filter_Delay, null));
            fi.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined_Digital, new List<FENTATIA.Model.Options.Option>());
            fi.OptionsByRootMode[SignalModalities.Status_Fx_Predefined_Digital].Add(Factories.FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));
            // Status_Fx_Predefined_Digital gets an option list here even though it was added as a
            // signal criterion rather than as a root modality.
            fi.OptionsByRootMode[SignalModalities.Status_Fx_Predefined_Digital].Add(Factories.FactoryOption.GetOption(OptionFamilies.Signal_Filter_Delay, null));
            return fi;
        }

        /// <summary>
        /// Builds the functionItem: Feedbacks_Feedback
        /// </summary>
        /// <param name="f"></param>
        /// <returns>It returns a FunctionItem configured as Signal</returns>
        private static FunctionItem GetFunctionItem_Feedbacks_Feedback(Model.Core.Function f)
        {
            // Creates the item with id 1 and name "Feedbacks_Feedback" in the feedback signal
            // family.
            FunctionItemSignal fi = new FunctionItemSignal(f, (int)FItems.Feedbacks_Feedback, FItems.Feedbacks_Feedback.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals__Feedbacks
            };
            // Allows from zero up to ten bound signals, and outputs already used elsewhere are
            // excluded from the candidates.
            fi.SignalsToFilter.MaxNumOfSignals = 10;
            fi.SignalsToFilter.MinNumOfSignals = 0;
            fi.SignalsToFilter.ExcludeUsedOutputs = true;
            // Accepts LED (plain, white, blue), buzzer and relay outputs, while motor, motor
            // rotation, dimmer and carpark display outputs are excluded.
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led, false);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White, false);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue, false);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Buzzer, false);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele, false);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor_Rotation);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);
            fi.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);            
            fi.SignalsToFilter.Direction = SignalDirections.Input;
            fi.SignalsToFilter.FunctionId = f.UId;
            fi.SignalsToFilter.ExcludeUsedOutputs = true;

            //Setup options
            fi.OptionsByRootMode.Add(SignalModalities.Out_Real_Digital, new List<FENTATIA.Model.Options.Option>());
            // Unlike AlarmSignal, this item offers only the inversion option and no filter delay.
            fi.OptionsByRootMode[SignalModalities.Out_Real_Digital].Add(Factories.FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));
            return fi;
        }
        /// <summary>
        /// Builds the functionItem: Feedbacks_AlarmStatus
        /// </summary>
        /// <param name="f"></param>
        /// <returns>It returns a FunctionItem configured as Signal</returns>
        private static FunctionItem GetFunctionItem_Feedbacks_AlarmStatus(Model.Core.Function f)
        {
            // Creates the item with id 2 and name "Feedbacks_AlarmStatus"; its filter holds the
            // same modalities as Feedbacks_Feedback, with the relay criterion added first.
            FunctionItemSignal fi = new FunctionItemSignal(f, (int)FItems.Feedbacks_AlarmStatus, FItems.Feedbacks_AlarmStatus.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals__Feedbacks
            };
            // Same limits as the feedback item: zero to ten signals, already used outputs
            // excluded.
            fi.SignalsToFilter.MaxNumOfSignals = 10;
            fi.SignalsToFilter.MinNumOfSignals = 0;
            fi.SignalsToFilter.ExcludeUsedOutputs = true;
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele, false);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led, false);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White, false);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue, false);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Buzzer, false);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor_Rotation);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);
            fi.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);            
            fi.SignalsToFilter.Direction = SignalDirections.Input;
            fi.SignalsToFilter.FunctionId = f.UId;
            fi.SignalsToFilter.ExcludeUsedOutputs = true;

            //Setup options
            fi.OptionsByRootMode.Add(SignalModalities.Out_Real_Digital, new List<FENTATIA.Model.Options.Option>());
            // Only signal inversion is offered for real digital outputs bound to this item.
            fi.OptionsByRootMode[SignalModalities.Out_Real_Digital].Add(Factories.FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));
            return fi;
        }

        #endregion
    }
}
