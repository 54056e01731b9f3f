/*
 * Builds the model of a predefined output-bridge function and the labels for its state values.
 * OnSetupFunction creates the underlying Function with one state signal, a discrete event range of
 * -1 to 100, and two function items: an input-signal selector and a frame configurator. The typed
 * properties read those items back from FunctionItems, keyed by the enum names, so they only work
 * once setup has run. The companion label generator turns state values into text: -1, 0 and 1 get
 * localized labels, and other numbers are shown as plain text.
 */
using System.Collections.Generic;
using FENTATIA.Common;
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
    public class FnModbusTcpOutputBridge001 : FnBase
    {
        #region Private Fields

        /// <summary>
        /// Each member's name is the key under which its item is stored in FunctionItems, and its
        /// integer value is the item id passed to the item constructor, so InputsSignals is 0 and
        /// FrameConfigurator is 1.
        /// </summary>
        public enum FItems
        {
            InputsSignals,
            FrameConfigurator
        }

        private Core.Function _function;

        #endregion Private Fields

        #region Public Constructors

        public FnModbusTcpOutputBridge001(IFunction fun = null) : base(fun)
        { }

        #endregion Public Constructors

        public override IFunction RawFunction
        {
            get { return _function; }
            // Because of the "as" cast, an IFunction that is not a Function sets the field to null
            // rather than throwing.
            protected set { _function = value as Function; }
        }

        protected override void OnSetupFunction()
        {
            // The label generator passed here decides how this function's state values are shown
            // as text.
            _function = new Function("FN__ModbusTcpOutputBridge001", ElementFamilies.Function__ModbusTcpOutputBridge, new FnModbusTcpOutputBridge001SignalStateLabelGenerator());

            // This is the only state signal added, which is why SignalStatus can read index 0.
            _function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_ModbusTcpOutputBridge));
            // The event value runs from -1 to 100 in whole steps, matching the generator below,
            // where -1 is no action, 0 is off and 1 is on.
            _function.StateOption.InfoEvent.MinValue = -1;
            _function.StateOption.InfoEvent.MaxValue = 100;
            _function.StateOption.InfoEvent.IsContinuousSelection = false;
            // The keys are the enum names, and the InputsSignals and FrameConfigurator properties
            // look the items up with the same strings, so a renamed key here must be renamed there
            // too.
            _function.FunctionItems.Add(FItems.InputsSignals.ToString(), GetFunctionItem_InputsSignals(_function));
            _function.FunctionItems.Add(FItems.FrameConfigurator.ToString(), GetFunctionItem_FrameConfigurator(_function));
        }

        public override ISignal SignalStatus
        {
            // Throws if OnSetupFunction has not yet filled the state signal list.
            get { return _function.ProvidedSignals[SignalDirections.State][0]; }
        }

        #region Properties Regions

        public FunctionItemSignal InputsSignals
        {
            // Returns null if the stored item is not a FunctionItemSignal.
            get { return _function.FunctionItems[FItems.InputsSignals.ToString()] as FunctionItemSignal; }
        }

        public FunctionItemFrameConfiguratorOptions FrameConfigurator
        {
            get { return _function.FunctionItems[FItems.FrameConfigurator.ToString()] as FunctionItemFrameConfiguratorOptions; }
        }

        #endregion Properties Regions

        #region Private Methods

        private static FunctionItem GetFunctionItem_InputsSignals(Function f)
        {
            // The item may hold between 1 and 20 signals and has no master item.
            var fi = new FunctionItemSignal(f, (int)FItems.InputsSignals, FItems.InputsSignals.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Digital_Input_Command,
                SignalsToFilter = { MaxNumOfSignals = 20, MinNumOfSignals = 1 },
                MasterItem = null
            };

            // Candidate signals are narrowed by root modalities, criteria and exclusions; the
            // exclusion list removes specific input kinds that the root modalities added further
            // down would otherwise bring in.
            fi.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx);

            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital, true);            
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Digital, true);            
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Analogue, true);

            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Pir);            
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);            

            fi.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            fi.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Analogue);

            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            // Each of the three root modalities gets its own list: a push-consumed option in
            // EventToggle mode and a signal-inversion option. The In_Real_Digital list sets the
            // fourth flag to true, and the other two set it to false.
            fi.OptionsByRootMode.Add(SignalModalities.Status_Fx, new List<Option>());
            fi.OptionsByRootMode[SignalModalities.Status_Fx].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, true, false, false, false, false));
            fi.OptionsByRootMode[SignalModalities.Status_Fx].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));
            fi.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            fi.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, true, false, false, false, false));
            fi.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));
            fi.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            fi.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, true, false, true, false, false));
            fi.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));

            // Status_Fx also gets an empty per-mode list.
            fi.OptionsByMode.Add(SignalModalities.Status_Fx, new List<Option>());

            return fi;
        }

        private static FunctionItem GetFunctionItem_FrameConfigurator(Function f)
        {
            // The frame configurator uses item id 1 and a multiplier of 1.
            var i = new FunctionItemFrameConfiguratorOptions(f, (int)FItems.FrameConfigurator, FItems.FrameConfigurator.ToString())
            {
                Multiplier = 1
            };

            return i;
        }

        #endregion Private Methods
    }

    public class FnModbusTcpOutputBridge001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        #region Protected Methods

        /// <summary>
        /// Only -1, 0 and 1 get localized words; any other value is shown as its number, so 42
        /// gives "42".
        /// </summary>
        protected override string OnGetEventLabel(double state)
        {
            if (state == -1)
                return FunctionSignalStateOptions.NoAction.Localize();

            if (state == 0)
                return FunctionSignalStateOptions.Off.Localize();

            if (state == 1)
                return FunctionSignalStateOptions.On.Localize();

            return state.ToString();
        }

        protected override string OnGetEventLabel(double state, IFunction iFun)
        {
            if (new FnModbusTcpOutputBridge001(iFun) != null)
                return state.ToString();
            
            return OnGetEventLabel(state);
        }

        /// <summary>
        /// Tilt events have no label for this function.
        /// </summary>
        protected override string OnGetEventTiltLabel(double state)
        {
            return "";
        }

        /// <summary>
        /// Levels 0 and -1 both read as no action, 1 reads as automation disabled, and any other
        /// level gets the no-label text.
        /// </summary>
        protected override string OnGetLevelLabel(double state)
        {
            if (state == -1)
                return FunctionSignalStateOptions.NoAction.Localize();

            if (state == 0)
                return FunctionSignalStateOptions.NoAction.Localize();

            if (state == 1)
                return FunctionSignalStateOptions.AutomationDisabled.Localize();

            return FunctionSignalStateOptions.NoLabel.Localize();
        }

        #endregion Protected Methods
    }
}
