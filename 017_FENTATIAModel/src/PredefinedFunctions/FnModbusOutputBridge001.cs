/*
 * Defines a predefined Modbus output bridge function. OnSetupFunction creates the Function with
 * one status signal, an event state range and two items: an input-signal item that collects one to
 * twenty digital, analogue, status or diagnostic sources, and a frame configurator item. The
 * InputsSignals and FrameConfigurator getters read those items back using the FItems names as
 * keys, and SignalStatus reads the first State signal.
 * FnModbusOutputBridge001SignalStateLabelGenerator turns event states into On, Off or NoAction
 * texts or raw numbers, and maps level states to fixed texts.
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
    public class FnModbusOutputBridge001 : FnBase
    {
        #region Constructor
        public FnModbusOutputBridge001(IFunction fun = null)
            : base(fun)
        {
        }
        #endregion

        #region IFunction
        private Function _function;
        public override IFunction RawFunction
        {
            get
            {
                return _function;
            }

            // The as cast stores null when the assigned IFunction is not a Function.
            protected set
            {
                _function = value as Function;
            }
        }

        /// <summary>
        /// Builds the function in order: the status signal first, so SignalStatus can read it at
        /// index 0, then the event range, then the two items keyed by FItems names.
        /// </summary>
        protected override void OnSetupFunction()
        {
            // Creation of function.

            this._function = new Function(
                "FN__ModbusOutputBridge001",
                ElementFamilies.Function__ModbusOutputBridge,
                new FnModbusOutputBridge001SignalStateLabelGenerator()
                );

            // Provided signals.


            // Signal Status
            this._function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(
                        this._function,
                        SignalModalities.Status_Fx_Predefined_Digital_ModbusOutputBridge,
                        0,
                        MeasureUnits.UnknownUnit));


            // Event label states are used.
            this._function.StateOption.InfoEvent.MinValue = -1;
            // Event states span -1 to 100 and are not selected continuously; the level range is
            // left as Function sets it.
            this._function.StateOption.InfoEvent.MaxValue = 100.0;
            this._function.StateOption.InfoEvent.IsContinuousSelection = false;

            // Adding items to function.

            this._function.FunctionItems.Add(FItems.InputsSignals.ToString(), GetFunctionItem_InputsSignals(this._function));
            this._function.FunctionItems.Add(FItems.FrameConfigurator.ToString(), GetFunctionItem_FrameConfigurator(this._function));

        }


        public override ISignal SignalStatus
        {
            get
            {
                return this._function.ProvidedSignals[SignalDirections.State][0];
            }
        }

        #endregion

        #region Local
        public FunctionItemSignal InputsSignals
        {
            get
            {
                return _function.FunctionItems[FItems.InputsSignals.ToString()] as FunctionItemSignal;
            }
        }

        public FunctionItemFrameConfiguratorOptions FrameConfigurator
        {
            get
            {
                return _function.FunctionItems[FItems.FrameConfigurator.ToString()] as FunctionItemFrameConfiguratorOptions;
            }
        }


        /// <summary>
        /// The member names double as the FunctionItems keys, and their order matches the indices 0
        /// and 1 given to the two items; C# allows the enum to be declared after its first use.
        /// </summary>
        public enum FItems
        {
            InputsSignals,
            FrameConfigurator
        }
        /// <summary>
        /// Builds the input item at index 0, which requires at least one signal and allows up to
        /// twenty, drawn from function status, physical digital and analogue inputs, and predefined
        /// diagnostics.
        /// </summary>
        static FunctionItem GetFunctionItem_InputsSignals(Function f)
        {
            // Create function item.
            FunctionItemSignal opt = new FunctionItemSignal(f, 0, "InputsSignals")
            {
                Family = ElementFamilies.FunctionItem__Signals_Digital_Input_Command,
                SignalsToFilter =
                {
                    MaxNumOfSignals=20,
                    MinNumOfSignals=1,
                },
                MasterItem = null
            };


            opt.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx);
            // Status_Fx_Predefined_Digital and the two predefined diagnostic criteria are added
            // with true; the push button, switch and scheduler level criteria pass false.
            opt.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton, false);
            opt.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch, false);
            opt.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital, true);
            opt.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level, false);
            opt.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Digital, true);
            opt.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Analogue, true);

            // Remove modes
            opt.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Pir);
            // PIR, dimmer interface, temdis interface and TempDat inputs are removed here, and the
            // car park counter is removed below, even if their root modality is accepted.
            opt.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            opt.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            opt.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);


            opt.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            opt.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Analogue);
            opt.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            #region Options Mode
            // Modo predefinido Digital
            opt.OptionsByRootMode.Add(SignalModalities.Status_Fx, new List<Option>());
            // Status_Fx, Diagnostic_Fx_Predefined_Digital and In_Real_Digital roots each get an
            // EventToggle push-consumed option plus Inverted; only the In_Real_Digital variant
            // passes true as the third flag.
            opt.OptionsByRootMode[SignalModalities.Status_Fx].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, true, false, false, false, false));
            opt.OptionsByRootMode[SignalModalities.Status_Fx].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));


            // Modo 3
            opt.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            opt.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, true, false, false, false, false));
            opt.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));


            // Modo Rele
            opt.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            opt.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, true, false, true, false, false));
            opt.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // Status_Fx also gets an empty per-modality list alongside its root-level one.
            opt.OptionsByMode.Add(SignalModalities.Status_Fx, new List<Option>());
            #endregion
            return opt;

        }


        /// <summary>
        /// Builds the frame configurator item at index 1 with Multiplier set to 1; no other
        /// settings are applied here.
        /// </summary>
        static FunctionItem GetFunctionItem_FrameConfigurator(Function f)
        {
            var fi = new FunctionItemFrameConfiguratorOptions(f, 1, "FrameConfigurator")
            {
                Multiplier = 1,

            };


            return fi;
        }
        #endregion

    }

    /// <summary>
    /// Event labels for the bridge: the three known state values map to localized names, and any
    /// other value is shown as a number.
    /// </summary>
    public class FnModbusOutputBridge001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        protected override string OnGetEventLabel(double state)
        {
            if (state == (double)FunctionSignalStateOptions.NoAction)
                return FunctionSignalStateOptions.NoAction.Localize();
            else if (state == (double)FunctionSignalStateOptions.Off)
				return FunctionSignalStateOptions.Off.Localize();
            else if (state == (double)FunctionSignalStateOptions.On)
                return FunctionSignalStateOptions.On.Localize();

            // Unmatched values use ToString() with the current culture, so 2.5 may appear as "2,5"
            // on a system that uses a decimal comma.
            return state.ToString();
        }

        protected override string OnGetEventLabel(double state, IFunction iFun)
        {
            // This overload wraps the given function in FnModbusOutputBridge001 and returns the
            // number in the current culture, without the NoAction/Off/On mapping that the
            // single-argument overload applies.
            var fn = new FnModbusOutputBridge001(iFun);
            if (fn != null)
            {
                return state.ToString();
            }

            return OnGetEventLabel(state);
        }

        protected override string OnGetEventTiltLabel(double state)
        {
            return "";
        }
        protected override string OnGetLevelLabel(double state)
        {
            // Same level mapping as the analogue output generator: NoAction and Off give the
            // NoAction text, On gives AutomationDisabled, and any other value gives NoLabel.
            if (state == (double)FunctionSignalStateOptions.NoAction)
                return FunctionSignalStateOptions.NoAction.Localize();
            else if (state == (double)FunctionSignalStateOptions.Off)
                return FunctionSignalStateOptions.NoAction.Localize();
            else if (state == (double)FunctionSignalStateOptions.On)
                return FunctionSignalStateOptions.AutomationDisabled.Localize();

            return FunctionSignalStateOptions.NoLabel.Localize();

        }

    }
}
