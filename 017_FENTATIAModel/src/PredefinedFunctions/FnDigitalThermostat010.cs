/*
 * Defines the predefined digital thermostat function by building a Function on setup and
 * describing which signals may be attached to it. OnSetupFunction creates the Function with its
 * own state label generator, one status signal, -1 to 1 event and level ranges, a diagnostic_flags
 * additional state and five function items keyed by FItems member names. Each item is a
 * FunctionItemSignal whose SignalsToFilter sets count limits, accepted and excluded modalities,
 * root modalities and sometimes direction and owner, while its option lists attach Signal_Inverted
 * per signal family. The typed properties read everything back from _function, so it must be
 * filled first.
 */
using System.Collections.Generic;
using FENTATIA.Common;
using FENTATIA.Interfaces;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using Function = FENTATIA.Model.Core.Function;
using IFunction = FENTATIA.Model.Interfaces.IFunction;

namespace FENTATIA.Model.PredefinedFunctions
{
    public class FnDigitalThermostat010 : FnBase
    {
        /// <summary>
        /// Member names double as FunctionItems keys through ToString(), so renaming one changes
        /// the key used by both setup and the properties; the number each builder passes to
        /// FunctionItemSignal (Thermostat 0 through RealTime 4) follows the member order.
        /// </summary>
        public enum FItems
        {
            Thermostat,
            NightSetBack,
            ControlInput,
            ControlOutput,
            RealTime
        }
        private Function _function;
        /// <summary>
        /// Because of the as cast, assigning an IFunction that is not a Function stores null in
        /// _function.
        /// </summary>
        public override IFunction RawFunction { get => _function; protected set => _function = value as Function; }
        public FnDigitalThermostat010(IFunction fun = null) : base(fun)
        {

        }
        /// <summary>
        /// Each call builds a new Function and replaces _function, so items and signals from an
        /// earlier call are not carried over.
        /// </summary>
        protected override void OnSetupFunction()
        {
            _function = new Function(
                "FN__DigitalThermostat010",
                 ElementFamilies.Function__DigitalThermostat,
                 new FnDigitalThermostat010SignalStateLabelGenerator()
                 );

            // SignalStatus returns element 0 of this State list, so this status signal must remain
            // the first one added there.
            _function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function,SignalModalities.Status_Fx_Predefined_Digital_Thermostat,0));

            // Ranges -1 to 1 match the states the label generator names: for levels, -1 and 0 give
            // NoAction and 1 AutomationDisabled.
            _function.StateOption.InfoEvent.MinValue = -1;
            _function.StateOption.InfoEvent.MaxValue = 1;

            _function.StateOption.InfoLevel.MinValue = -1;
            _function.StateOption.InfoLevel.MaxValue = 1;

            // The key and the state's name are the same literal, so renaming one needs the other;
            // the value is an unsigned short number edited in a text box.
            _function.AdditionalStates.Add("diagnostic_flags", new FunctionAdditionalState( _function,
                                                               "diagnostic_flags",
                                                                ParameterEditorTypes.TextBox,
                                                               MeasureUnits.Number,
                                                               ParameterDataType.unsignedShort,
                                                               ModelLabels.DiagnosticFlag.Localize()
                                                            ));
            // Builders run in FItems order and each receives the new Function as owner; these
            // string keys are the ones the properties below look up.
            _function.FunctionItems.Add(FItems.Thermostat.ToString(), GetFunctionItem_Thermostat(_function));
            _function.FunctionItems.Add(FItems.NightSetBack.ToString(), GetFunctionItem_NightSetBack(_function));
            _function.FunctionItems.Add(FItems.ControlInput.ToString(), GetFunctionItem_ControlInput(_function));
            _function.FunctionItems.Add(FItems.ControlOutput.ToString(), GetFunctionItem_ControlOutput(_function));
            _function.FunctionItems.Add(FItems.RealTime.ToString(), GetFunctionItem_RealTime(_function));
        }
        public override ISignal SignalStatus => _function.ProvidedSignals[SignalDirections.State][0];
        /// <summary>
        /// Each property casts with as, so a key holding something other than a FunctionItemSignal
        /// yields null; every builder here creates a FunctionItemSignal.
        /// </summary>
        public FunctionItemSignal ControlInput => _function.FunctionItems[FItems.ControlInput.ToString()] as FunctionItemSignal;
        public FunctionItemSignal ControlOutput => _function.FunctionItems[FItems.ControlOutput.ToString()] as FunctionItemSignal;
        public FunctionItemSignal NightSetBack => _function.FunctionItems[FItems.NightSetBack.ToString()] as FunctionItemSignal;
        public FunctionItemSignal RealTime => _function.FunctionItems[FItems.RealTime.ToString()] as FunctionItemSignal;
        public FunctionItemSignal Thermostat => _function.FunctionItems[FItems.Thermostat.ToString()] as FunctionItemSignal;

        /// <summary>
        /// Builds item 2, which accepts from zero to ten signals: push buttons, switches, PIR
        /// sensors and scheduler level status, with the In_Real_Digital root added and four
        /// modalities on the exclusion list. Unlike RealTime and ControlOutput, it sets neither
        /// Direction nor FunctionId.
        /// </summary>
        private static FunctionItem GetFunctionItem_ControlInput(Function f)
        {
            var fnItem = new FunctionItemSignal(f, 2, FItems.ControlInput.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Analogue_Input,

                SignalsToFilter =
                {
                    MinNumOfSignals = 0,
                    MaxNumOfSignals = 10
                }
            };
            fnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton);
            fnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch);
            fnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Pir);
            fnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital, exclude: true); // we remove this to avoid any potential loop
            fnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level);
            fnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Digital, exclude: true); // We exclude all flags, when make sense the valid flags are included later axplicitly as options
            // The exclusion list names the dimmer and Temdis interfaces, the TempDat analogue
            // input and the carpark counter; the Thermostat and NightSetBack items list the same
            // four.
            fnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            fnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            fnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            fnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            
            //this filters allows filter all signal with the same root
            fnItem.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            
            //add status_fx_predefined/signal_inverted as an option
            fnItem.OptionsByRootMode.Add(SignalModalities.Status_Fx, new List<Option>());
            // Each options entry is created with an empty list and then filled through the
            // indexer; here four root modes each get one Signal_Inverted option.
            fnItem.OptionsByRootMode[SignalModalities.Status_Fx].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            //add in_real_digital_PIR/signal_inverted as an option
            fnItem.OptionsByRootMode.Add(SignalModalities.In_Real_Digital_Pir, new List<Option>());
            fnItem.OptionsByRootMode[SignalModalities.In_Real_Digital_Pir].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            
            //add diagnostic_fx_predefined_digital/signal_inverted as an option
            fnItem.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            fnItem.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            //add any in_real_digital_xx as an option
            fnItem.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            fnItem.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            return fnItem;
        }

        /// <summary>
        /// Builds item 4 with up to ten input signals, FunctionId set to this function's UId and
        /// ShowOnlySpecifyModalities on; compared with ControlInput it adds scheduler commands,
        /// drops PIR, and keys its first inversion option under Status_Fx_Predefined instead of
        /// Status_Fx.
        /// </summary>
        private static FunctionItem GetFunctionItem_RealTime(Function f)
        {
            var fnItem = new FunctionItemSignal(f, 4, FItems.RealTime.ToString())
            {
                Family = ElementFamilies.FunctionItem__RealTime,
                SignalsToFilter =
                {
                    MaxNumOfSignals = 10,
                    MinNumOfSignals = 0,
                    ShowOnlySpecifyModalities = true,
                    Direction = SignalDirections.Input,
                    FunctionId = f.UId
                }
            };

            fnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Command);
            fnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton);
            fnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch);
            fnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital , exclude : true); // we remove this to avoid any potential loop
            fnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level);
            fnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Digital , exclude : true); // We exclude all flags, when make sense the valid flags are included later axplicitly as options
            //this filters allows filter all signal with the same root
            fnItem.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            // Besides the four exclusions shared with ControlInput, this list also names the
            // scheduler level and scheduler tilting status modalities.
            fnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            fnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            fnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            fnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            fnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Scheduler_Level);
            fnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Scheduler_Tilting);

            //add status_fx_predefined/signal_inverted as an option
            fnItem.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined, new List<Option>());
            fnItem.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            //add any in_real_digital_xx as an option
            fnItem.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            fnItem.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            //add any diagnostic_fx_predefined_digita as an option
            fnItem.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            fnItem.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            return fnItem;
        }

        /// <summary>
        /// Builds item 3, the only Output item: up to ten outputs for this function with
        /// ExcludeUsedOutputs set, matched by relay, white LED and blue LED criteria under the
        /// Out_Real_Digital root.
        /// </summary>
        private static FunctionItem GetFunctionItem_ControlOutput(Function f)
        {
            var fnItem = new FunctionItemSignal(f, 3, FItems.ControlOutput.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Output_Command,

                SignalsToFilter =
                {
                    MinNumOfSignals = 0,
                    MaxNumOfSignals = 10,
                    Direction = SignalDirections.Output,
                    FunctionId = f.UId,
                    ExcludeUsedOutputs = true
                }
            };

            fnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele);
            fnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White);
            fnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue);

            //this filters allows filter all signal with the same root
            fnItem.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);
            // Status_Fx is removed from the roots this filter matches, leaving Out_Real_Digital as
            // the root added here.
            fnItem.SignalsToFilter.RemoveRootModality(SignalModalities.Status_Fx);

            //add any out_real_digital_xx as an option
            fnItem.OptionsByRootMode.Add(SignalModalities.Out_Real_Digital, new List<Option>());
            fnItem.OptionsByRootMode[SignalModalities.Out_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // Motor, dimmer and carpark modalities go on this output item's exclusion list.
            fnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor);
            fnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Motor_Rotation);
            fnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer);
            fnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer_Hidden);
            fnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            fnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);

            return fnItem;
        }



        /// <summary>
        /// Builds item 1, which takes at most one signal matching Out_Real_Digital_NightSetBack,
        /// with its Direction set to Input after the initializer.
        /// </summary>
        private static FunctionItem GetFunctionItem_NightSetBack(Function f)
        {
            var fnItem = new FunctionItemSignal(f, 1, FItems.NightSetBack.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Analogue_NightSetback,

                SignalsToFilter =
                {
                    MinNumOfSignals=0,
                    MaxNumOfSignals=1
                }
            };

            fnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_NightSetBack);
            fnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            fnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            fnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            fnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            fnItem.SignalsToFilter.Direction = SignalDirections.Input;

            // Options here are keyed by the exact modality through OptionsByMode, not by root, and
            // the list is left empty, so no option is registered for the night setback signal.
            fnItem.OptionsByMode.Add(SignalModalities.Out_Real_Digital_NightSetBack, new List<Option>());
            return fnItem;
        }

        /// <summary>
        /// Builds item 0 the same way as NightSetBack: at most one In_Real_Digital_Thermostat
        /// input, the shared four exclusions and an empty OptionsByMode entry for that modality.
        /// </summary>
        private static FunctionItem GetFunctionItem_Thermostat(Function f)
        {
            var fnItem = new FunctionItemSignal(f, 0, FItems.Thermostat.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Analogue_Thermostat,

                SignalsToFilter =
                {
                    MinNumOfSignals=0,
                    MaxNumOfSignals=1
                }
            };
            fnItem.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Thermostat);
            fnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            fnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            fnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            fnItem.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            fnItem.SignalsToFilter.Direction = SignalDirections.Input;
            fnItem.OptionsByMode.Add(SignalModalities.In_Real_Digital_Thermostat, new List<Option>());
            return fnItem;
        }
    }
}
