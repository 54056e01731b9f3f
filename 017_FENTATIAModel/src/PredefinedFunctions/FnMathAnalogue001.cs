/*
 * Builds and exposes the model of a predefined analogue math function. OnSetupFunction creates the
 * underlying Function and then adds, in order, one state signal, six named additional states,
 * three function items and six diagnostic signals. The typed properties read those entries back
 * with the same string keys and FItems names, so they depend on setup having run and on the keys
 * matching on both sides. UpdateMeasureUnitForFxSignals later pushes one unit onto the state
 * signal and four of the additional states. The three static builders configure the input filter,
 * the offset and curve parameters, and the output filter.
 */
#region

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

#endregion

namespace FENTATIA.Model.PredefinedFunctions
{
    /// <summary>
    /// Every public accessor reads through _function. None of them can be used until
    /// OnSetupFunction, or the RawFunction setter, has assigned a Function.
    /// </summary>
    public class FnMathAnalogue001 : FnBase
    {
        #region Members

        /// <summary>
        /// Concrete Function behind RawFunction. All signals, additional states and items hang off
        /// this one object.
        /// </summary>
        private Function _function;

        #endregion

        #region Overrides of FnBase

        /// <summary>
        /// The optional function is simply handed to FnBase; this constructor adds no setup of its
        /// own.
        /// </summary>
        public FnMathAnalogue001(IFunction fun = null) : base(fun)
        {
        }

        public override IFunction RawFunction
        {
            get { return _function; }
            // The setter casts with as, so an IFunction that is not a Function leaves _function
            // null instead of throwing.
            protected set { _function = value as Function; }
        }

        /// <summary>
        /// The state signal is added first so that index 0 of the State list is this function's
        /// status signal. SignalStatus and UpdateMeasureUnitForFxSignals both read that index.
        /// </summary>
        protected override void OnSetupFunction()
        {
            _function = new Function("FN__MathAnalogue001",
                ElementFamilies.Function__MathAnalogue,
                new FnMathAnalogue001SignalStateLabelGenerator());

            // This is the only signal added to the State direction in this method.
            _function.ProvidedSignals[SignalDirections.State]
                .Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Analogue_MathAnalogue));

            // Configure Information as a numeric indicator
            _function.StateOption.InfoEvent.MinValue = -1;
            // With continuous selection off, the info event is a discrete integer indicator
            // ranging from -1 to 1000.
            _function.StateOption.InfoEvent.MaxValue = 1000;
            _function.StateOption.InfoEvent.IsContinuousSelection = false; //This will be a discrete numeric

            #region AdditionalStates

            // Each additional state is stored under the same string as its system name. The
            // properties after the region look them up by these literal keys, so a key renamed
            // here must also be renamed in its property.
            _function.AdditionalStates.Add("max_value",
                new FunctionAdditionalState(_function,
                    "max_value",
                    ParameterEditorTypes.SliderDouble,
                    MeasureUnits.int_NA,
                    ParameterDataType.@int,
                    ModelLabels.MaxInput.Localize ()));

            _function.AdditionalStates.Add("min_value",
                new FunctionAdditionalState(_function,
                    "min_value",
                    ParameterEditorTypes.SliderDouble,
                    MeasureUnits.int_NA,
                    ParameterDataType.@int,
                    ModelLabels.MinInput.Localize ()));

            // avg_conv_value is the only additional state created with Ampere; the others start as
            // int_NA. UpdateMeasureUnitForFxSignals later overwrites it together with max, min and
            // diff.
            _function.AdditionalStates.Add("avg_conv_value",
                new FunctionAdditionalState(_function,
                    "avg_conv_value",
                    ParameterEditorTypes.SliderDouble,
                    MeasureUnits.Ampere,
                    ParameterDataType.@int,
                    ModelLabels.AvgOffsetConverted.Localize ()));

            _function.AdditionalStates.Add("diff_value",
                new FunctionAdditionalState(_function,
                    "diff_value",
                    ParameterEditorTypes.SliderDouble,
                    MeasureUnits.int_NA,
                    ParameterDataType.@int,
                    ModelLabels.DiffABInput.Localize ()));

            // The two linearized output states are not touched by UpdateMeasureUnitForFxSignals,
            // so they keep int_NA.
            _function.AdditionalStates.Add("min_conv_value",
                new FunctionAdditionalState(_function,
                    "min_conv_value",
                    ParameterEditorTypes.SliderDouble,
                    MeasureUnits.int_NA,
                    ParameterDataType.@int,
                    ModelLabels.LinearizedMinOutputValue.Localize ()));

            _function.AdditionalStates.Add("max_conv_value",
                new FunctionAdditionalState(_function,
                    "max_conv_value",
                    ParameterEditorTypes.SliderDouble,
                    MeasureUnits.int_NA,
                    ParameterDataType.@int,
                    ModelLabels.LinearizedMaxOutputValue.Localize ()));

            #endregion AdditionalStates

            #region Function items

            // Items are keyed by the FItems member name. Each builder passes its own index, 0, 1
            // or 4, to the item constructor.
            _function.FunctionItems.Add(FItems.InputsSignals.ToString(), GetFunctionItem_InputsSignals(_function));
            _function.FunctionItems.Add(FItems.MathOptions.ToString(), GetFunctionItem_MathOptions(_function));
            _function.FunctionItems.Add(FItems.OutputSignals.ToString(), GetFunctionItem_OutputSignals(_function));

            #endregion Function items

            #region EventsState Events
            // The post-increment gives the six diagnostics event codes 1 through 6 in the order
            // they appear. Inserting a new diagnostic in the middle shifts the codes of every one
            // after it.
            int eventCodeCounter = 1;
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add (
                FactorySignal.GetFunctionDiagnosticSignal (_function,
                    DiagnosticFamily.Min_Input,
                    SignalModalities.Status_Fx_Predefined_Analogue_Min_Input,
                    SchedulerPriority.MEDIUM_PRIORITY,
                    eventCodeCounter++,
                    1,//Configured -> by default
                    "on_min_input"));

            _function.ProvidedSignals[SignalDirections.Diagnostic].Add (
                FactorySignal.GetFunctionDiagnosticSignal (_function,
                    DiagnosticFamily.Max_Input,
                    SignalModalities.Status_Fx_Predefined_Analogue_Max_Input,
                    SchedulerPriority.MEDIUM_PRIORITY,
                    eventCodeCounter++,
                    1,//Configured -> by default
                    "on_max_input"));

            _function.ProvidedSignals[SignalDirections.Diagnostic].Add (
                FactorySignal.GetFunctionDiagnosticSignal (_function,
                    DiagnosticFamily.Diff_ab_Input,
                    SignalModalities.Status_Fx_Predefined_Analogue_Diff_ab_Input,
                    SchedulerPriority.MEDIUM_PRIORITY,
                    eventCodeCounter++,
                    1,//Configured -> by default
                    "on_diff"));

            _function.ProvidedSignals[SignalDirections.Diagnostic].Add (
                FactorySignal.GetFunctionDiagnosticSignal (_function,
                    DiagnosticFamily.Avg_offset_Converted,
                    SignalModalities.Status_Fx_Predefined_Analogue_Avg_OffsetConverted,
                    SchedulerPriority.MEDIUM_PRIORITY,
                    eventCodeCounter++,
                    1,//Configured -> by default
                    "on_lin_avg"));

            _function.ProvidedSignals[SignalDirections.Diagnostic].Add (
                FactorySignal.GetFunctionDiagnosticSignal (_function,
                    DiagnosticFamily.Linearize_Min_Output,
                    SignalModalities.Diagnostic_Fx_Predefined_Analogue_LinearizedMinOutValue,
                    SchedulerPriority.MEDIUM_PRIORITY,
                    eventCodeCounter++,
                    1,//Configured -> by default
                    "on_lin_min"));

            _function.ProvidedSignals[SignalDirections.Diagnostic].Add (
                FactorySignal.GetFunctionDiagnosticSignal (_function,
                    DiagnosticFamily.Linearize_Max_Output,
                    SignalModalities.Diagnostic_Fx_Predefined_Analogue_LinearizedMaxOutValue,
                    SchedulerPriority.MEDIUM_PRIORITY,
                    eventCodeCounter++,
                    1,//Configured -> by default
                    "on_lin_max"));
            #endregion EventsState
        }

        /// <summary>
        /// This assumes the State list is not empty; it returns the signal added at the start of
        /// OnSetupFunction.
        /// </summary>
        public override ISignal SignalStatus { get { return _function.ProvidedSignals[SignalDirections.State][0]; } }

        /// <summary>
        /// Sets the new unit on the status signal, but only when it is a Signal, and on the max,
        /// min, average-converted and diff additional states. The two linearized output states and
        /// the math option parameters keep their own units.
        /// </summary>
        public void UpdateMeasureUnitForFxSignals(MeasureUnits newMeasureUnit)
        {
            Signal signalStatus = _function.ProvidedSignals[SignalDirections.State][0] as Signal;
            if (signalStatus != null)
                signalStatus.MeasureUnit = newMeasureUnit;

            MaxInput.MeasureUnit = newMeasureUnit;
            MinInput.MeasureUnit = newMeasureUnit;
            AvgOffsetConverted.MeasureUnit = newMeasureUnit;
            DiffabInput.MeasureUnit = newMeasureUnit;
        }
        #endregion
        /// <summary>
        /// These accessors keep no state of their own. Each call indexes the function's
        /// AdditionalStates again by the literal key used in setup.
        /// </summary>
        public IAdditionalState MaxInput { get { return _function.AdditionalStates["max_value"]; } }
        public IAdditionalState MinInput { get { return _function.AdditionalStates["min_value"]; } }
        public IAdditionalState AvgOffsetConverted { get { return _function.AdditionalStates["avg_conv_value"]; } }
        public IAdditionalState DiffabInput { get { return _function.AdditionalStates["diff_value"]; } }
        public IAdditionalState LinearizedMinOutputValue { get { return _function.AdditionalStates["min_conv_value"]; } }
        public IAdditionalState LinearizedMaxOutputValue { get { return _function.AdditionalStates["max_conv_value"]; } }
        /// <summary>
        /// The as casts return null if the item stored under that key is of another type.
        /// </summary>
        public FunctionItemSignal InputsSignals { get { return _function.FunctionItems[FItems.InputsSignals.ToString()] as FunctionItemSignal; } }
        public FunctionMathOptions MathOptions { get { return _function.FunctionItems[FItems.MathOptions.ToString()] as FunctionMathOptions; } }
        public FunctionItemSignal OutputSignals { get { return _function.FunctionItems[FItems.OutputSignals.ToString()] as FunctionItemSignal; } }

        /// <summary>
        /// Member names double as FunctionItems keys through ToString, both when items are added
        /// and when they are read. Renaming a member changes both sides at once.
        /// </summary>
        public enum FItems
        {
            InputsSignals,
            MathOptions,
            OutputSignals
        }

        /// <summary>
        /// The input item accepts 1 to 50 signals. Allowed signals are real analogue inputs plus
        /// signals under the predefined analogue status and diagnostic roots. Temperature analogue
        /// inputs and carpark counters are excluded, as the inline notes say.
        /// </summary>
        private static FunctionItem GetFunctionItem_InputsSignals(Function f)
        {
            var toBeReturned = new FunctionItemSignal(f, 0, FItems.InputsSignals.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Digital_AnalogueInput_Command,
                SignalsToFilter = { MaxNumOfSignals = 50, MinNumOfSignals = 1 },
                MasterItem = null
            };

            toBeReturned.SignalsToFilter.AddSignalCriteria (SignalModalities.In_Real_Analogue, true);
            toBeReturned.SignalsToFilter.AddRootModality (SignalModalities.Status_Fx_Predefined_Analogue);
            toBeReturned.SignalsToFilter.AddRootModality (SignalModalities.Diagnostic_Fx_Predefined_Analogue);
            toBeReturned.SignalsToFilter.AddToModalitiesExclusionList (SignalModalities.In_Real_Analogue_TempDat);//No temperature sensors or temperature probes are allowed to be filtered
            toBeReturned.SignalsToFilter.AddToModalitiesExclusionList (SignalModalities.In_Real_Digital_Carpark_Counter);//carpark counters are digital signals but measure counters

            // Each of the three selectable modalities is registered with an empty option list, so
            // no per-input options are offered.
            toBeReturned.OptionsByMode.Add(SignalModalities.Status_Fx_Predefined_Analogue, new List<Option>());
            toBeReturned.OptionsByMode.Add (SignalModalities.In_Real_Analogue, new List<Option>());
            toBeReturned.OptionsByMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Analogue, new List<Option>());

            return toBeReturned;
        }

        /// <summary>
        /// Configures the math options. The input offset and the post-linearization output offset
        /// each run from -10000 to 10000, start at 0, and are integer sliders in Ampere. The
        /// default value runs from 0 to 100000 and starts at 0.
        /// </summary>
        private static FunctionItem GetFunctionItem_MathOptions(Function f)
        {
            var toBeReturned = new FunctionMathOptions(f, 1, FItems.MathOptions.ToString());
            toBeReturned.Family = ElementFamilies.FunctionItem__Signals_Digital_MathOptions_Command;

            toBeReturned.Offset.MinValue = -10000;
            toBeReturned.Offset.MaxValue = 10000;
            toBeReturned.Offset.CurrentValue = 0;
            toBeReturned.Offset.DisplayName = ModelLabels.InputOffset.Localize ();
            toBeReturned.Offset.ParameterDataFormat = ParameterDataType.@int;
            toBeReturned.Offset.ParameterSystemName = "offset";
            toBeReturned.Offset.Name = ModelLabels.InputOffset.Localize();
            toBeReturned.Offset.ResetUId();
            toBeReturned.Offset.MeasureUnit = MeasureUnits.Ampere;
            toBeReturned.Offset.EditorType = ParameterEditorTypes.SliderDouble;
            toBeReturned.Offset.ParGroupCategory = ParameterGroupCategory.Settings;

            toBeReturned.OutputOffset.MinValue = -10000;
            toBeReturned.OutputOffset.MaxValue = 10000;
            toBeReturned.OutputOffset.CurrentValue = 0;
            toBeReturned.OutputOffset.DisplayName = ModelLabels.OutputOffset.Localize ();
            toBeReturned.OutputOffset.ParameterDataFormat = ParameterDataType.@int;
            toBeReturned.OutputOffset.ParameterSystemName = "post_lin_offset";
            toBeReturned.OutputOffset.Name = ModelLabels.OutputOffset.Localize();
            toBeReturned.OutputOffset.ResetUId();
            toBeReturned.OutputOffset.MeasureUnit = MeasureUnits.Ampere;
            toBeReturned.OutputOffset.EditorType = ParameterEditorTypes.SliderDouble;
            toBeReturned.OutputOffset.ParGroupCategory = ParameterGroupCategory.Settings;

            // Unlike the two offsets, DefaultValue gets only a range, a start value and a display
            // name. The Ampere unit on the next line is set on the options object as a whole.
            toBeReturned.DefaultValue.MinValue = 0;
            toBeReturned.DefaultValue.MaxValue = 100000;
            toBeReturned.DefaultValue.CurrentValue = 0;
            toBeReturned.DefaultValue.DisplayName = ModelLabels.DefaultValue.Localize ();
            toBeReturned.MeasureUnitType = MeasureUnits.Ampere;

            toBeReturned.NumberOfCurvePoints.MinValue = 2;  //As we have to generate a curve as minimun X = {0, 1} Y = {0, 0} or so...
            // Curve points range from 2 to 10 and start at 2. This matches the ten X and Y slots
            // created below.
            toBeReturned.NumberOfCurvePoints.MaxValue = 10;
            toBeReturned.NumberOfCurvePoints.CurrentValue = 2;
            toBeReturned.NumberOfCurvePoints.DisplayName = ModelLabels.NumberOfCurvePoints.Localize ();

            // Scale and restore are both switched on by default.
            toBeReturned.EnableScale.CurrentValue = true;
            toBeReturned.EnableScale.DisplayName = ModelLabels.EnableScale.Localize ();
            toBeReturned.EnableRestore.CurrentValue = true;
            toBeReturned.EnableRestore.DisplayName = ModelLabels.EnableRestore.Localize ();

            // Each pass asks the factory for one X option and one Y option and zeroes them, so up
            // to ten pairs are created, one for each possible curve point. A result that is not
            // OptionRangeValued<double> is skipped, which shortens the list. The later
            // CoordinateX[1] assignment needs at least two X entries and gives the default
            // two-point curve X = {0, 1}, Y = {0, 0}.
            for (int index = 1; index <= 10; ++index)
            {
                if (Factories.FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, f) is OptionRangeValued<double> x)
                {
                    x.CurrentValue = 0; // Initialize values to 0
                    toBeReturned.CoordinateX.Add(x);
                }

                if (Factories.FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, f) is OptionRangeValued<double> y)
                {
                    y.CurrentValue = 0; // Initialize values to 0
                    toBeReturned.CoordinateY.Add(y);
                }
            }

            //Setup second curve point to [x.x, 1.0]
            toBeReturned.CoordinateX[1].CurrentValue = 1.0;
            return toBeReturned;
        }

        /// <summary>
        /// The output item takes 0 to 10 signals. Its filter asks for the Output direction, this
        /// function's UId and a single work-mode result, and it leaves out outputs already in use.
        /// </summary>
        private static FunctionItem GetFunctionItem_OutputSignals(Function f)
        {
            var toBeReturned = new FunctionItemSignal(f, 4, FItems.OutputSignals.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Output_Command,
                SignalsToFilter =
                {
                    MinNumOfSignals = 0,
                    MaxNumOfSignals = 10,
                    Direction = SignalDirections.Output,
                    FunctionId = f.UId,
                    AllowMultipleWorkModeResult = false,
                    ExcludeUsedOutputs = true
                }
            };

            // The allowed roots are analogue outputs and the two motor output kinds.
            toBeReturned.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Analogue);
            toBeReturned.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital_Motor);
            toBeReturned.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital_Motor_Rotation);

            // Dimmer outputs of every listed kind, and temperature-sync analogue outputs, are
            // excluded even when they fall under an allowed root.
            toBeReturned.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer);
            toBeReturned.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer_0_10);
            toBeReturned.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_DimmerDali);
            toBeReturned.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Dimmer_Wireless);

            toBeReturned.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Analogue_Temp_Sync);

            // Each of the three allowed roots gets its own list holding one PID work-mode option.
            // A separate factory call is made for each root.
            toBeReturned.OptionsByRootMode.Add(SignalModalities.Out_Real_Analogue, new List<Option>());
            toBeReturned.OptionsByRootMode[SignalModalities.Out_Real_Analogue].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_ConnectedOutputTypePidWorkMode));
            toBeReturned.OptionsByRootMode.Add (SignalModalities.Out_Real_Digital_Motor, new List<Option>());
            toBeReturned.OptionsByRootMode[SignalModalities.Out_Real_Digital_Motor].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_ConnectedOutputTypePidWorkMode));
            toBeReturned.OptionsByRootMode.Add (SignalModalities.Out_Real_Digital_Motor_Rotation, new List<Option>());
            toBeReturned.OptionsByRootMode[SignalModalities.Out_Real_Digital_Motor_Rotation].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_ConnectedOutputTypePidWorkMode));

            return toBeReturned;
        }
    }
}
