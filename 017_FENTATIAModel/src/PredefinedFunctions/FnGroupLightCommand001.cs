/*
 * Builds the model of a predefined light-group command: OnSetupFunction creates a Function that
 * owns one state signal, the value ranges of that signal, two signal-selection items and three
 * push-button live commands. The two item builders decide which signal modalities can be linked to
 * the function and which per-signal options each modality, or each root modality, offers.
 * SignalStatus, GroupCommand and LightFunctionList read back what setup stored, by position or by
 * key, so they depend on OnSetupFunction having run. The label generator turns numeric state
 * values into localized text.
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


namespace FENTATIA.Model.PredefinedFunctions {
    public class FnGroupLightCommand001 : FnBase {

        public enum FItems { GroupCommand, LightFunctionList }

        /// <summary>
        /// Holds the concrete Function built in OnSetupFunction; the RawFunction setter casts with
        /// as, so assigning an IFunction that is not a Function stores null here.
        /// </summary>
        private Function _function;
        public override IFunction RawFunction {
            get {
                return _function;
            }
            protected set {
                _function = value as Function;
            }
        }


        public FnGroupLightCommand001(IFunction fun = null) : base(fun) {

        }


        /// <summary>
        /// Each call builds a new Function and replaces any previous one. The label generator
        /// passed here supplies the texts for the state values limited below, and the single State
        /// signal added next is the one that SignalStatus reads at index 0.
        /// </summary>
        protected override void OnSetupFunction() {_function = new Function("FN_LightGroupCommand001", FENTATIA.Model.Common.ElementFamilies.Function__LightGroupCommand, new FnGroupLightCommand001SignalStateLabelGenerator(), false, null);
            _function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_LightGroupCommand, 0, MeasureUnits.None));

            // Define los extremos posibles de estado.
            _function.StateOption.InfoEvent.MinValue = -1d;
            // Event values range from -1 to 2. With the label generator below, -1 reads NoAction,
            // 0 reads LightOff, and both 1 and 2 read LightOn.
            _function.StateOption.InfoEvent.MaxValue = 2d;
            // Level values range from -1 to 1, labelled NoAction for -1 and 0 and
            // AutomationDisabled for 1.
            _function.StateOption.InfoLevel.MinValue = -1d;
            _function.StateOption.InfoLevel.MaxValue = 1d;
            // Items de la función.
            _function.FunctionItems.Add(FItems.LightFunctionList.ToString(), GetFunctionItem_LightFunctionList(_function));
            // Item keys are the enum member names as strings, and the GroupCommand and
            // LightFunctionList properties look items up with the same strings, so renaming an
            // enum member keeps both sides matched.
            _function.FunctionItems.Add(FItems.GroupCommand.ToString(), GetFunctionItem_GroupCommand(_function));

            // Comandos en tiempo real.
            _function.AvailableLiveCommands.Add(Commands.Toggle, LiveCommandFactory.GetLiveCommand(_function, Commands.Toggle, ParameterEditorTypes.PushButton, true));
            // Each live command is keyed by its Commands value. Only Toggle, registered just
            // above, passes the extra true argument; TurnOn and TurnOff use the factory's default.
            _function.AvailableLiveCommands.Add(Commands.TurnOn, LiveCommandFactory.GetLiveCommand(_function, Commands.TurnOn, ParameterEditorTypes.PushButton));
            _function.AvailableLiveCommands.Add(Commands.TurnOff, LiveCommandFactory.GetLiveCommand(_function, Commands.TurnOff, ParameterEditorTypes.PushButton));
        }




        /// <summary>
        /// Returns the first State signal, which is the only one OnSetupFunction adds; before setup
        /// has run, _function is null and this throws.
        /// </summary>
        public override ISignal SignalStatus {
            get {
                return _function.ProvidedSignals[SignalDirections.State][0];
            }
        }
        /// <summary>
        /// The as cast yields null if the item stored under this key is not a FunctionItemSignal.
        /// </summary>
        public FunctionItemSignal GroupCommand {
            get { return _function.FunctionItems[FItems.GroupCommand.ToString()] as FunctionItemSignal; }
        }
        public FunctionItemSignal LightFunctionList {
            get { return _function.FunctionItems[FItems.LightFunctionList.ToString()] as FunctionItemSignal; }
        }




        /// <summary>
        /// Builds the list of lights the group drives: 0 to 100 input signals, so an empty list is
        /// allowed, with the filter tied to this function's UId. Each of the three lux modalities
        /// is accepted as a criterion and gets exactly one set-value option.
        /// </summary>
        private static FunctionItem GetFunctionItem_LightFunctionList(IFunction f) {
            FunctionItemSignal item = new FunctionItemSignal(f as Function, (int)FItems.LightFunctionList, FItems.LightFunctionList.ToString()) {
                Family = ElementFamilies.FunctionItem__Signals_LightFunctionList,
                SignalsToFilter = {
                    Direction = FENTATIA.Model.Common.SignalDirections.Input,
                    FunctionId = f.UId,
                    MaxNumOfSignals = 100, MinNumOfSignals = 0
                }

            };
            /* SIGNAL MODE COLUMN */
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital_Lux_Dimmer);
            // The options list for a modality is created with Add before the indexer fills it, so
            // the Add must come first. The same pattern repeats for the constant and plain lux
            // modalities.
            item.OptionsByMode.Add(SignalModalities.Status_Fx_Predefined_Digital_Lux_Dimmer, new List<Option>());
            item.OptionsByMode[SignalModalities.Status_Fx_Predefined_Digital_Lux_Dimmer].Add(FactoryOption.GetOption(OptionFamilies.Signal_DimmerLightSetValue));
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital_Lux_Constant);
            item.OptionsByMode.Add(SignalModalities.Status_Fx_Predefined_Digital_Lux_Constant, new List<Option>());
            item.OptionsByMode[SignalModalities.Status_Fx_Predefined_Digital_Lux_Constant].Add(FactoryOption.GetOption(OptionFamilies.Signal_ConstantLightSetValue));
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital_Lux);
            item.OptionsByMode.Add(SignalModalities.Status_Fx_Predefined_Digital_Lux, new List<Option>());
            item.OptionsByMode[SignalModalities.Status_Fx_Predefined_Digital_Lux].Add(FactoryOption.GetOption(OptionFamilies.Signal_LightSetValue));
            return item;
        }
        /// <summary>
        /// Builds the set of inputs that command the group: 0 to 50 signals. Unlike the light list,
        /// this filter does not set FunctionId.
        /// </summary>
        private static FunctionItem GetFunctionItem_GroupCommand(IFunction f) {
            FunctionItemSignal item = new FunctionItemSignal(f as Function, (int)FItems.GroupCommand, FItems.GroupCommand.ToString()) {
                Family = ElementFamilies.FunctionItem__Signals_Digital_GroupCommand,
                SignalsToFilter = {
                   MinNumOfSignals = 0, MaxNumOfSignals = 50
                }

            };
            /* HIJOS DE LAS FUNCIONES */
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton);
            // Plain buttons and switches are accepted alongside push buttons, together with
            // predefined digital status signals and scheduler levels.
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Button);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital, true);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level);
            // These four modalities are removed from the selection even when a criterion above
            // would admit them.
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            /* MODOS PRINCIPALES DE LAS SEÑALES */
            item.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Digital);
            // Root modalities group the accepted signals. OptionsByRootMode below supplies options
            // to signals that have no entry of their own in OptionsByMode.
            item.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            item.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);
            item.SignalsToFilter.Direction = FENTATIA.Model.Common.SignalDirections.Input;
            /* SIGNAL MODE COLUMN */
            item.OptionsByMode.Add(SignalModalities.In_Real_Digital_PushButton, new List<Option>());
            // Push buttons and buttons get their own list: the push work mode plus Inverted.
            // Switches get no list here and receive the switch work mode through the
            // In_Real_Digital root-mode entry.
            item.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(FactoryOption.GetOption(OptionFamilies.Signal_LightGroupPushWorkMode));
            item.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            item.OptionsByMode.Add(SignalModalities.In_Real_Digital_Button, new List<Option>());
            item.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(FactoryOption.GetOption(OptionFamilies.Signal_LightGroupPushWorkMode));
            item.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));


            /* SIGNAL MODE COLUMN ROOT MODES */
            item.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            // Every root-mode entry gets the same pair of options: the switch work mode, then
            // Inverted.
            item.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_LightGroupSwitchWorkMode));
            item.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            item.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined, new List<Option>());
            item.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(FactoryOption.GetOption(OptionFamilies.Signal_LightGroupSwitchWorkMode));
            item.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));
            item.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            item.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_LightGroupSwitchWorkMode));
            item.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // The item is returned unattached; OnSetupFunction adds it to FunctionItems under the
            // GroupCommand key.
            return item;
        }
    }

    /// <summary>
    /// Labels use exact double comparisons, so any value other than -1 or 0 takes the last branch.
    /// For example, an event of 0.5 or 2 reads LightOn.
    /// </summary>
    public class FnGroupLightCommand001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator {
        protected override string OnGetEventLabel(double state) {
            if (state == -1) return FunctionSignalStateOptions.NoAction.Localize();
            else if (state == 0) return FunctionSignalStateOptions.LightOff.Localize();
            else return FunctionSignalStateOptions.LightOn.Localize();
        }
        /// <summary>
        /// Returns an empty string for every state.
        /// </summary>
        protected override string OnGetEventTiltLabel(double state) {
            return "";
        }

        /// <summary>
        /// A level of 0.5 matches none of -1, 0 or 1 and gets NoLabel.
        /// </summary>
        protected override string OnGetLevelLabel(double state) {
            if (state == -1) return FunctionSignalStateOptions.NoAction.Localize();
            else if (state == 0) return FunctionSignalStateOptions.NoAction.Localize();
            else if (state == 1) return FunctionSignalStateOptions.AutomationDisabled.Localize();
            else return FunctionSignalStateOptions.NoLabel.Localize();
        }
    }
}
