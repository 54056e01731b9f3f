/*
 * Builds a predefined function that groups output display signals with input counter-type signals
 * and reports its own state through one status signal. OnSetupFunction creates the underlying
 * Function, adds that state signal with event and level ranges of -1 to 1, and registers two
 * function items under the names of the FItems values. The Displays, Counters and SignalStatus
 * properties read back those same entries, so they rely on setup having run first. The companion
 * label generator turns state values into text for that status signal.
 */
using System.Collections.Generic;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using static FENTATIA.Model.Extensions.LocalizationExtensions;
using System.Globalization;
using Function = FENTATIA.Model.Core.Function;
using IFunction = FENTATIA.Model.Interfaces.IFunction;

namespace FENTATIA.Model.PredefinedFunctions
{
    public class FnFastDisplay001 : FnBase
    {
        /// <summary>
        /// Backing store for RawFunction. The setter casts with 'as', so assigning an IFunction
        /// that is not a Function leaves this null.
        /// </summary>
        private Function _function;

        /// <summary>
        /// Each member's name is the key used for its function item, and its numeric value matches
        /// the index passed to that item's constructor (0 for Displays, 1 for Counters).
        /// </summary>
        public enum FItems //GeneratedEnumStart
        {
            Displays = 0,
            Counters = 1
        } //GeneratedEnumEnd

        public override IFunction RawFunction { get { return _function; } protected set { _function = value as Function; } }

        public FnFastDisplay001(IFunction fun = null) : base(fun)
        {
        }

        protected override void OnSetupFunction()
        {
            // A new Function is created on every setup call, replacing any previous one, and the
            // label generator is attached here so state labels come from the class below.
            _function = new Function("FN__FastDisplay001", ElementFamilies.Function__FastDisplay, new FnFastDisplay001SignalStateLabelGenerator());

            _function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_FastDisplay));
            // Event and level values are limited to -1, 0 and 1, which are the level states the
            // label generator names explicitly.
            _function.StateOption.InfoEvent.MinValue = -1;
            _function.StateOption.InfoEvent.MaxValue = 1;
            _function.StateOption.InfoLevel.MinValue = -1;
            _function.StateOption.InfoLevel.MaxValue = 1;


            // Items are keyed by enum name, for example "Displays", and the typed properties below
            // look them up with the same strings.
            _function.FunctionItems.Add(FItems.Displays.ToString(), GetFunctionItem_Displays(_function));
            _function.FunctionItems.Add(FItems.Counters.ToString(), GetFunctionItem_Counters(_function));
        }

        /// <summary>
        /// Index 0 is the single state signal added during setup.
        /// </summary>
        public override ISignal SignalStatus { get { return _function.ProvidedSignals[SignalDirections.State][0]; } }

        /// <summary>
        /// The 'as' cast yields null if the stored item is not this type.
        /// </summary>
        public FunctionItemSignalWithTwoIntRange Displays { get { return _function.FunctionItems[FItems.Displays.ToString()] as FunctionItemSignalWithTwoIntRange; } }

        public FunctionItemSignal Counters { get { return _function.FunctionItems[FItems.Counters.ToString()] as FunctionItemSignal; } }

        private static FunctionItem GetFunctionItem_Displays(Function f)
        {
            // The item carries two labelled integer settings, each bounded 1 to 255, one in plain
            // numbers with a further value of 10 and one in seconds with 60. Its filter accepts 0
            // to 10 output signals, scoped to this function's id and skipping outputs already in
            // use.
            var retVal = new FunctionItemSignalWithTwoIntRange(f, 0, FItems.Displays.ToString(),
                                              ModelLabels.PreDownLimit.Localize(), 1, 255, MeasureUnits.Number, 10,
                                              ModelLabels.PreDownTimeoutSec.Localize(), 1, 255, MeasureUnits.Seconds,
                                              60) { Family = ElementFamilies.FunctionItem__Signals_Output_Displays, SignalsToFilter = { MinNumOfSignals = 0, MaxNumOfSignals = 10, Direction = SignalDirections.Output, FunctionId = f.UId, ExcludeUsedOutputs = true } };


            // Only the pre-down display modality is offered as a candidate output.
            retVal.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);


            // Registers that modality as a root mode with an empty option list.
            retVal.OptionsByRootMode.Add(SignalModalities.Out_Real_Digital_Carpark_Predown_Display, new List<Options.Option>());


            return retVal;
        }

        private static FunctionItem GetFunctionItem_Counters(Function f)
        {
            // Accepts 0 to 10 input signals. It shows only the listed modalities, rejects multiple
            // work-mode or subnet results, and skips signals already used.
            var retVal = new FunctionItemSignal(f, 1, FItems.Counters.ToString()) { Family = ElementFamilies.FunctionItem__Signals_Digital_Counters, SignalsToFilter = { FunctionId = f.UId, MinNumOfSignals = 0, MaxNumOfSignals = 10, AllowMultipleWorkModeResult = false, AllowMutipleSubnetResult = false, ShowOnlySpecifyModalities = true, ExcludeUsedSignals = true } };
            retVal.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Carpark_Counter);
            retVal.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch);
            retVal.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton);
            retVal.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Button);

            retVal.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital, true);
            retVal.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level);

            // Root modalities group the accepted signals. Each gets an empty option list below.
            retVal.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Digital);
            retVal.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            retVal.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);

            retVal.SignalsToFilter.Direction = SignalDirections.Input;

            retVal.OptionsByMode.Add(SignalModalities.In_Real_Digital_PushButton, new List<Options.Option>());
            retVal.OptionsByMode.Add(SignalModalities.In_Real_Digital_Button, new List<Options.Option>());

            retVal.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Options.Option>());
            retVal.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined, new List<Options.Option>());
            retVal.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Options.Option>());

            retVal.OptionsByRootMode.Add(SignalModalities.In_Real_Digital_Carpark_Counter, new List<Options.Option>());

            // These modalities are removed from the results even where a broader criterion or root
            // would admit them.
            retVal.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Scheduler_Command);
            retVal.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Scheduler_Tilting);
            retVal.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            retVal.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            retVal.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            retVal.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Pir);
            retVal.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Pir_Dupline);
            retVal.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Pir_Movment);
            retVal.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Pir_Presence);

            retVal.SignalsToFilter.Direction = SignalDirections.Input;


            return retVal;
        }
    }

    public class FnFastDisplay001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        protected override string OnGetEventLabel(double state)
        {
            // Invariant culture keeps the text independent of locale, for example -1 gives "-1"
            // and 0.5 gives "0.5".
            return state.ToString(CultureInfo.InvariantCulture);
        }

        protected override string OnGetEventTiltLabel(double state)
        {
            // Tilt events get no label.
            return "";
        }

        protected override string OnGetLevelLabel(double state)
        {
            // Exact comparisons mean -1 and 0 both read as no action and 1 as automation disabled.
            // Any other value, such as 0.5, falls through to the no-label text.
            if (state == -1) return FunctionSignalStateOptions.NoAction.Localize();
            if (state == 0) return FunctionSignalStateOptions.NoAction.Localize();
            if (state == 1) return FunctionSignalStateOptions.AutomationDisabled.Localize();
            return FunctionSignalStateOptions.NoLabel.Localize();
        }
    }
}
