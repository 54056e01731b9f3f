/*
 * Builds the model of a predefined indicator function. OnSetupFunction creates a Function with one
 * hidden signal in the Input direction, continuous value ranges from -1 to 1 for event and level,
 * and two signal-selection items. The first item selects car-park sensor inputs and the second
 * selects digital indicator outputs; both allow 0 to 50 signals, show only the listed modalities
 * and exclude signals already in use. SignalStatus and the two item properties read what setup
 * stored, so setup must run first. The label generator maps event values to NoAction, Free or
 * AllOccupied.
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


namespace FENTATIA.Model.PredefinedFunctions {
    public class FnIndicator001 : FnBase {

        public enum FItems { SensorSignals, IndicatorSignals }

        /// <summary>
        /// Set by OnSetupFunction or through RawFunction; the setter's as cast stores null for an
        /// IFunction that is not a Function.
        /// </summary>
        private Function _function;

        public FnIndicator001(IFunction fun = null) : base(fun) {

        }

        public override IFunction RawFunction {
            get {
                return _function;
            }
            protected set {
                _function = value as Function;
            }
        }


        protected override void OnSetupFunction() {_function = new Function("FN__FnIndicator001", FENTATIA.Model.Common.ElementFamilies.Function__Indicator, new FnIndicator001SignalStateLabelGenerator(), false, null);
            var io = FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_Indicator, 0, MeasureUnits.None);
            // The state signal is hidden from the user and stored under Input rather than State,
            // and SignalStatus reads Input[0]; changing the direction here means changing it there
            // too.
            io.Visibility = Visibilities.HiddenToTheUser;
            _function.ProvidedSignals[SignalDirections.Input].Add(io);

            // Define los extremos posibles de estado.
            _function.StateOption.InfoEvent.MinValue = -1d;
            _function.StateOption.InfoEvent.MaxValue = 1d;
            // With continuous selection, values between the limits can be chosen. An event of 0.5
            // is neither -1 nor 0, so the generator labels it AllOccupied.
            _function.StateOption.InfoEvent.IsContinuousSelection = true;
            _function.StateOption.InfoLevel.MinValue = -1d;
            _function.StateOption.InfoLevel.MaxValue = 1d;
            // A level of 0.5 is not -1, 0 or 1, so it gets NoLabel.
            _function.StateOption.InfoLevel.IsContinuousSelection = true;

            // Items de la función.
            _function.FunctionItems.Add(FItems.SensorSignals.ToString(), GetFunctionItem_SensorSignals(_function));
            // Keys are the enum names as strings and must match the lookups in the
            // IndicatorSignals and SensorSignals properties.
            _function.FunctionItems.Add(FItems.IndicatorSignals.ToString(), GetFunctionItem_IndicatorSignals(_function));
        }




        /// <summary>
        /// Returns the single signal added under Input in OnSetupFunction; this throws if setup has
        /// not run.
        /// </summary>
        public override ISignal SignalStatus {
            get {
                return _function.ProvidedSignals[SignalDirections.Input][0];
            }
        }
        public FunctionItemSignal IndicatorSignals {
            get { return _function.FunctionItems[FItems.IndicatorSignals.ToString()] as FunctionItemSignal; }
        }
        public FunctionItemSignal SensorSignals {
            get { return _function.FunctionItems[FItems.SensorSignals.ToString()] as FunctionItemSignal; }
        }


        /// <summary>
        /// Only car-park inputs are listed, because ShowOnlySpecifyModalities is set and this is
        /// the only criterion. Signals already in use are hidden. The car-park mode gets an empty
        /// options list, so linked sensors carry no extra per-signal options.
        /// </summary>
        private static FunctionItem GetFunctionItem_SensorSignals(IFunction f) {
            FunctionItemSignal item = new FunctionItemSignal(f as Function, (int)FItems.SensorSignals, FItems.SensorSignals.ToString()) {
                Family = ElementFamilies.FunctionItem__Signals_Digital_SensorSignals_Command,
                SignalsToFilter = {
                    FunctionId = f.UId,
                    MinNumOfSignals = 0, MaxNumOfSignals = 50,
                    ShowOnlySpecifyModalities = true, ExcludeUsedSignals = true
                }

            };
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Carpark);
            item.SignalsToFilter.Direction = FENTATIA.Model.Common.SignalDirections.Input;
            item.OptionsByMode.Add(SignalModalities.In_Real_Digital_Carpark, new List<Option>());
            // This exclusion list removes scheduler, dimmer-interface, temperature and PIR
            // modalities.
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Scheduler_Command);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Scheduler_Tilting);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Pir);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Pir_Dupline);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Pir_Movment);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Pir_Presence);
            item.SignalsToFilter.Direction = FENTATIA.Model.Common.SignalDirections.Input;
            return item;
        }

        /// <summary>
        /// Selects indicator outputs in the same way as the sensor item: 0 to 50 signals, only the
        /// listed modality, and used signals hidden. Its mode also gets an empty options list.
        /// </summary>
        private static FunctionItem GetFunctionItem_IndicatorSignals(IFunction f) {
            FunctionItemSignal item = new FunctionItemSignal(f as Function, (int)FItems.IndicatorSignals, FItems.IndicatorSignals.ToString()) {
                Family = ElementFamilies.FunctionItem__Signals_Digital_Indicator_Command,
                SignalsToFilter = {
                    FunctionId = f.UId,
                    MinNumOfSignals = 0, MaxNumOfSignals = 50,
                    ShowOnlySpecifyModalities = true, ExcludeUsedSignals = true
                }

            };
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Indicator);
            item.SignalsToFilter.Direction = FENTATIA.Model.Common.SignalDirections.Input;
            item.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Indicator, new List<Option>());
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Scheduler_Command);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Scheduler_Tilting);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            // Unlike the sensor item, this one also excludes the car-park counter modality.
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Pir);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Pir_Dupline);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Pir_Movment);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Pir_Presence);
            item.SignalsToFilter.Direction = FENTATIA.Model.Common.SignalDirections.Input;
            return item;
        }
    }
    /// <summary>
    /// Uses exact comparisons: -1 reads NoAction, 0 reads Free, and any other value, such as 0.3 or
    /// 1, reads AllOccupied.
    /// </summary>
    public class FnIndicator001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator {
        protected override string OnGetEventLabel(double state) {
            if (state == -1) return FunctionSignalStateOptions.NoAction.Localize();
            else if (state == 0) return FunctionSignalStateOptions.Free.Localize();
            else return FunctionSignalStateOptions.AllOccupied.Localize();
        }
        /// <summary>
        /// No tilt label exists for this function; every state returns an empty string.
        /// </summary>
        protected override string OnGetEventTiltLabel(double state) {
            return "";
        }

        /// <summary>
        /// Level labels mirror the light-group generator: -1 and 0 read NoAction, 1 reads
        /// AutomationDisabled, and anything else reads NoLabel.
        /// </summary>
        protected override string OnGetLevelLabel(double state) {
            if (state == -1) return FunctionSignalStateOptions.NoAction.Localize();
            else if (state == 0) return FunctionSignalStateOptions.NoAction.Localize();
            else if (state == 1) return FunctionSignalStateOptions.AutomationDisabled.Localize();
            else return FunctionSignalStateOptions.NoLabel.Localize();
        }
    }
}
