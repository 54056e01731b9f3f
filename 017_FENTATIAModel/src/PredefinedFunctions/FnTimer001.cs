/*
 * Builds the model of a predefined timer function. OnSetupFunction creates the Function named
 * "FN__Timer001" and gives it one state signal, three additional states, five function items and
 * three live commands. The typed properties then read those entries back by the same string keys:
 * FItems names for items and literals for the additional states. Each static GetFunctionItem_*
 * helper builds one item from the Function passed in, setting its signal filters, per-modality
 * option lists or value ranges. All accessors dereference _function, so they need OnSetupFunction
 * or the RawFunction setter to have filled it first.
 */
using System.Collections.Generic;
using FENTATIA.Common;
using FENTATIA.Localization;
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

namespace FENTATIA.Model.PredefinedFunctions
{
    public class FnTimer001 : FnBase
    {
        /// <summary>
        /// Each member's ToString() is the key under which its item is stored in FunctionItems, and
        /// the accessor properties look items up by the same key, so renaming a member changes the
        /// stored key on both sides.
        /// </summary>
        public enum FItems
        {
            Settings,
            Inputs,
            Outputs,
            OnOffTimeouts,
            Stops
        }

        /// <summary>
        /// Holds the model built by OnSetupFunction or assigned through RawFunction; every property
        /// of this class reads from it.
        /// </summary>
        private Function _function;

        public FnTimer001(IFunction fun = null) : base(fun)
        {
        }


        public override IFunction RawFunction
        {
            get
            {
                return _function;
            }
            // The "as" cast means that assigning an IFunction which is not a Function leaves
            // _function null rather than throwing, so later accessors then fail on the null field.
            protected set
            {
                _function = value as Function;
            }
        }


        /// <summary>
        /// Builds the whole model in a fixed order: state signal, state ranges, additional states,
        /// items, then live commands; the accessors below rely on the exact keys used here.
        /// </summary>
        protected override void OnSetupFunction()
        {
            _function =
                new Function("FN__Timer001",
                    ElementFamilies.Function__TimerDelay, new FnTimer001SignalStateLabelGenerator());

            // SignalStatus returns index 0 of this list, so this must stay the first state signal
            // added.
            _function.ProvidedSignals[SignalDirections.State]
                .Add(FactorySignal.GetSignalState(_function,
                    SignalModalities.Status_Fx_Predefined_Digital_Timer_Delay));

            // The -1..1 range matches the values FnTimer001SignalStateLabelGenerator tells apart
            // for events: -1 no action, 0 off, anything else on.
            _function.StateOption.InfoEvent.MinValue = -1;
            _function.StateOption.InfoEvent.MaxValue = 1;

            _function.StateOption.InfoLevel.MinValue = -1;
            _function.StateOption.InfoLevel.MaxValue = 1;

            // The keys "delay_on_timer", "delay_off_timer" and "timer_type" must match the
            // literals used by the AddState* properties; these differ from the parameter names
            // "timer_delay_on"/"timer_delay_off" given to the OnOffTimeouts ranges.
            _function.AdditionalStates.Add("delay_on_timer",
                new FunctionAdditionalState(_function, "delay_on_timer", ParameterEditorTypes.Time, MeasureUnits.Seconds
                    , ParameterDataType.unsignedInt, ModelLabels.DelayOnTimer.Localize()));

            _function.AdditionalStates.Add("delay_off_timer",
                new FunctionAdditionalState(_function, "delay_off_timer", ParameterEditorTypes.Time,
                    MeasureUnits.Seconds
                    , ParameterDataType.unsignedInt, ModelLabels.DelayOffTimer.Localize()));

            _function.AdditionalStates.Add("timer_type",
                new FunctionAdditionalState(_function, "timer_type", ParameterEditorTypes.TextBox, MeasureUnits.Custom
                    , ParameterDataType.unsignedShort, ModelLabels.TimerType.Localize()));


            // Insertion order here (Settings, Inputs, Stops, Outputs, OnOffTimeouts) is not the
            // order of the integer each helper passes to its item constructor (0, 1, 4, 2, 3);
            // lookups go by key, not position.
            _function.FunctionItems.Add(FItems.Settings.ToString(), GetFunctionItem_Settings(_function));
            _function.FunctionItems.Add(FItems.Inputs.ToString(), GetFunctionItem_Inputs(_function));
            _function.FunctionItems.Add(FItems.Stops.ToString(), GetFunctionItem_Stops(_function));
            _function.FunctionItems.Add(FItems.Outputs.ToString(), GetFunctionItem_Outputs(_function));
            _function.FunctionItems.Add(FItems.OnOffTimeouts.ToString(), GetFunctionItem_OnOffTimeouts(_function));

            _function.AvailableLiveCommands.Add(Commands.TurnOn,
                LiveCommandFactory.GetLiveCommandTimer(_function, Commands.TurnOn, ParameterEditorTypes.PushButton));
            _function.AvailableLiveCommands.Add(Commands.TurnOff,
                LiveCommandFactory.GetLiveCommandTimer(_function, Commands.TurnOff, ParameterEditorTypes.PushButton));
            // Toggle is built like TurnOn and TurnOff but with an extra true argument to the
            // factory.
            _function.AvailableLiveCommands.Add(Commands.Toggle,
                LiveCommandFactory.GetLiveCommandTimer(_function, Commands.Toggle, ParameterEditorTypes.PushButton,
                    true));
        }

        public override ISignal SignalStatus
        {
            get { return _function.ProvidedSignals[SignalDirections.State][0]; }
        }

        /// <summary>
        /// These item accessors cast with "as", so if an item stored under the key has a different
        /// type they return null instead of throwing.
        /// </summary>
        public FunctionItemSignal Outputs
        {
            get { return _function.FunctionItems[FItems.Outputs.ToString()] as FunctionItemSignal; }
        }

        public FunctionItemSignal Inputs
        {
            get { return _function.FunctionItems[FItems.Inputs.ToString()] as FunctionItemSignal; }
        }

        public FunctionItemSignal Stops
        {
            get { return _function.FunctionItems[FItems.Stops.ToString()] as FunctionItemSignal; }
        }

        public FunctionItemTimerModalityOption Settings
        {
            get { return _function.FunctionItems[FItems.Settings.ToString()] as FunctionItemTimerModalityOption; }
        }

        public FunctionItemSignalWithTwoIntRange OnOffTimeouts
        {
            get { return _function.FunctionItems[FItems.OnOffTimeouts.ToString()] as FunctionItemSignalWithTwoIntRange; }
        }

        /// <summary>
        /// Indexes by the literal key added in OnSetupFunction; a key that was never added fails in
        /// the AdditionalStates lookup, not here.
        /// </summary>
        public IAdditionalState AddStateDelayOnTimer
        {
            get { return _function.AdditionalStates["delay_on_timer"]; }
        }

        public IAdditionalState AddStateDelayOffTimer
        {
            get { return _function.AdditionalStates["delay_off_timer"]; }
        }

        public IAdditionalState AddStateTimerType
        {
            get { return _function.AdditionalStates["timer_type"]; }
        }

        /// <summary>
        /// Accepts real digital outputs, which are relays, the LED variants or anything under the
        /// Out_Real_Digital root, minus the carpark predown display modality. Outputs already used
        /// elsewhere are filtered out; unlike Inputs and Stops, no min or max signal count is set.
        /// </summary>
        private static FunctionItem GetFunctionItem_Outputs(Function f)
        {
            var item = new FunctionItemSignal(f, 2, FItems.Outputs.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Output_Command,
                SignalsToFilter =
                {
                    ExcludeUsedOutputs = true
                }
            };

            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue);
            item.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);

            //---- OPTIONS GENERATORS FOR OUTPUTS ITEM
            // Output items - rele
            item.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Rele, new List<Option>());
            // OptionsByMode is keyed by exact modality; each key gets its own list with one
            // Signal_Inverted option from a separate factory call, so the lists are not shared
            // between modalities.
            item.OptionsByMode[SignalModalities.Out_Real_Digital_Rele].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));

            // Output items - led
            item.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Led, new List<Option>());
            item.OptionsByMode[SignalModalities.Out_Real_Digital_Led].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));

            // Output items - led
            item.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Led_White, new List<Option>());
            item.OptionsByMode[SignalModalities.Out_Real_Digital_Led_White].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));

            // Output items - led
            item.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Led_Blue, new List<Option>());
            item.OptionsByMode[SignalModalities.Out_Real_Digital_Led_Blue].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));

            // Output item of direct modality
            item.OptionsByMode.Add(SignalModalities.Out_Real_Digital, new List<Option>());
            // The root modality Out_Real_Digital also gets an entry, so a signal matched only
            // through the root still has an inverted option.
            item.OptionsByMode[SignalModalities.Out_Real_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));
            return item;
        }

        /// <summary>
        /// Builds the single optional trigger input: MinNumOfSignals 0 and MaxNumOfSignals 1 allow
        /// either no input or exactly one.
        /// </summary>
        private static FunctionItem GetFunctionItem_Inputs(Function f)
        {
            var item = new FunctionItemSignal(f, 1, FItems.Inputs.ToString())
            {
                Family = ElementFamilies.FunctionItem__Signals_Digital_Input_Command,
                SignalsToFilter =
                {
                    MaxNumOfSignals = 1,
                    MinNumOfSignals = 0
                },
                MasterItem = null
            };

            item.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch); //Criteria an modality
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital    //Criteria an modality
                , true);                                                    // true - estrict mode - only signals with this modality
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital
                , true);
            // Status_Fx is added as a root modality, so status signals of other functions can
            // match through it as well as through the explicit criteria around it.
            item.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Digital
                , true); //signals only with this modality

            // These four modalities are excluded from the item even though they could otherwise
            // match the criteria above.
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            //---- OPTIONS GENERATORS FOR INPUTS ITEM
            // Input item of root modality
            item.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined, new List<Option>());
            // OptionsByRootMode is keyed by root modality rather than exact modality; each of the
            // four roots gets its own single Signal_Inverted option.
            item.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));

            // Input item other fx signal
            item.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            item.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));

            // Input item of direct modality
            item.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            item.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));

            // Input item of base modality
            item.OptionsByRootMode.Add(SignalModalities.Status_Fx, new List<Option>());
            item.OptionsByRootMode[SignalModalities.Status_Fx].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));
            return item;
        }

        /// <summary>
        /// Builds the optional stop input with the same criteria, exclusions and inverted options
        /// as Inputs, but with index 4 and the stop command family. The root modality here is added
        /// after the exclusion list, not between the criteria.
        /// </summary>
        private static FunctionItem GetFunctionItem_Stops(Function f)
        {
            var item =
                new FunctionItemSignal(f, 4, FItems.Stops.ToString())
                {
                    Family = ElementFamilies.FunctionItem__Signals_Digital_Stop_Command,
                    SignalsToFilter =
                    {
                        MaxNumOfSignals = 1,
                        MinNumOfSignals = 0
                    },
                    MasterItem = null
                };

            item.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch); //Criteria an modality
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital    //Criteria an modality
                , true); // true - estrict mode - only signals with this modality
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital
                , true);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Diagnostic_Fx_Predefined_Digital
                , true); //signals only with this modality

            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            // Same Status_Fx root as in Inputs, only registered at the end of the filter setup.
            item.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx);

            //---- OPTIONS GENERATORS FOR Stops ITEM
            // Stop item of root modality
            item.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined, new List<Option>());
            item.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));

            // Stop item other fx signal
            item.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            item.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));

            // Stop item of direct modality
            item.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            item.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));

            // Stop item of base modality
            item.OptionsByRootMode.Add(SignalModalities.Status_Fx, new List<Option>());
            item.OptionsByRootMode[SignalModalities.Status_Fx].Add(
                FactoryOption.GetOption(OptionFamilies.Signal_Inverted, null));
            return item;
        }

        /// <summary>
        /// Builds the mode selector with these defaults: delay type on (DelayOnDelayOff true),
        /// interval and oscillator off, the eOn edge option on while every-change and eOff are off,
        /// and start-with-on chosen over start-with-off. Tab labels are localized when the item is
        /// built.
        /// </summary>
        private static FunctionItem GetFunctionItem_Settings(Function f)
        {
            return new FunctionItemTimerModalityOption(f, 0, FItems.Settings.ToString())
            {
                Family = ElementFamilies.FunctionItem__TimeSpan__DelayOff,
                DelayOnDelayOff =
                {
                    CurrentValue = true,
                    DisplayName = ModelLabels.DelayType.Localize()
                },
                DelayTypeTab1Label = ModelLabels.DelayOn.Localize(),
                DelayTypeTab2Label = ModelLabels.DelayOff.Localize(),
                Interval =
                {
                    DisplayName = ModelLabels.IntervalType.Localize(),
                    CurrentValue = false
                },
                IntervalTypeTab1Label = ModelLabels.Interval.Localize(),
                IntervalTypeTab3Label = ModelLabels.Options.Localize(),
                Recycler =
                {
                    DisplayName = ModelLabels.OscillatorType.Localize(),
                    CurrentValue = false
                },
                OscillatorTypeTab1Label = ModelLabels.TOn.Localize(),
                OscillatorTypeTab2Label = ModelLabels.TOff.Localize(),
                OscillatorTypeTab3Label = ModelLabels.Options.Localize(),
                EOffOnOption =
                {
                    DisplayName = ModelLabels.EveryChange.Localize(),
                    CurrentValue = false
                },
                EOnOption =
                {
                    DisplayName = ModelLabels.eOn.Localize(),
                    CurrentValue = true
                },
                EOffOption =
                {
                    DisplayName = ModelLabels.eOff.Localize(),
                    CurrentValue = false
                },
                StartWithOff =
                {
                    DisplayName = ModelLabels.StartWithOff.Localize(),
                    CurrentValue = false
                },
                StartWithOn =
                {
                    DisplayName = ModelLabels.StartWithOn.Localize(),
                    CurrentValue = true
                }
            };
        }

        /// <summary>
        /// The constructor is given 0..59 ranges for both values, but the lines below overwrite
        /// those limits and most other range properties, so the values set below are the ones that
        /// take effect.
        /// </summary>
        private static FunctionItem GetFunctionItem_OnOffTimeouts(Function f)
        {
            var item = new FunctionItemSignalWithTwoIntRange(f, 3,
                FItems.OnOffTimeouts.ToString(),
                ModelLabels.TOnSec.Localize(),
                0, 59, MeasureUnits.Seconds, 0,
                ModelLabels.TOffSec.Localize(),
                0, 59, MeasureUnits.Seconds, 0)
            {
                Family = ElementFamilies.FunctionItem__TimeSpan__DelayOff
            };

            // Largest time of day in seconds: 23*3600 + 59*60 + 59 = 82800 + 3540 + 59 = 86399,
            // i.e. 23:59:59, one second short of a full day.
            int maxValue = (23 * 60 * 60) + (59 * 60) + 59;
            int minValue = 0;
            MeasureUnits timeUnit = MeasureUnits.Seconds;

            // The on-time range is set to 0..86399 seconds starting at 0, edited with the time
            // editor and stored as an unsigned int under "timer_delay_on".
            item.RangeOne.MaxValue = maxValue;
            item.RangeOne.MinValue = minValue;
            item.RangeOne.CurrentValue = 0;
            item.RangeOne.MeasureUnit = timeUnit;
            item.RangeOne.DisplayName = ModelLabels.TOnSec.Localize();
            item.RangeOne.ParameterSystemName = "timer_delay_on";
            item.RangeOne.ParameterDataFormat = ParameterDataType.unsignedInt;
            item.RangeOne.Name = ModelLabels.TOnSec.Localize();
            item.RangeOne.EditorType = ParameterEditorTypes.Time;
            // ResetUId is called only after ParameterSystemName and the other fields have been
            // set; RangeTwo repeats the same sequence.
            item.RangeOne.ResetUId();
            item.RangeOne.ParGroupCategory = ParameterGroupCategory.Settings;

            // The off-time range gets the same limits, unit and format as RangeOne, differing only
            // in its labels and its system name "timer_delay_off".
            item.RangeTwo.MaxValue = maxValue;
            item.RangeTwo.MinValue = minValue;
            item.RangeTwo.CurrentValue = 0;
            item.RangeTwo.MeasureUnit = timeUnit;
            item.RangeTwo.DisplayName = ModelLabels.TOffSec.Localize();
            item.RangeTwo.ParameterSystemName = "timer_delay_off";
            item.RangeTwo.ParameterDataFormat = ParameterDataType.unsignedInt;
            item.RangeTwo.Name = ModelLabels.TOffSec.Localize();
            item.RangeTwo.EditorType = ParameterEditorTypes.Time;
            item.RangeTwo.ResetUId();
            item.RangeTwo.ParGroupCategory = ParameterGroupCategory.Settings;

            return item;
        }
    }
}
