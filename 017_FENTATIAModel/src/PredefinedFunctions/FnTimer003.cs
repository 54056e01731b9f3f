/*
 * Builds the configuration model of a predefined timer function. OnSetupFunction creates a new
 * Function with one digital state signal, two additional states, five function items and three
 * live commands. The static GetFunctionItem_* builders set up each item's signal filters and
 * per-modality options. The typed properties read these objects back through the same string keys
 * and the first state-signal slot, so they depend on _function having been built and on those keys
 * staying in step. A separate label generator, passed into the Function, turns the state signal's
 * values -1, 0 and 1 into display text.
 */
using System.Collections.Generic;
using FENTATIA.Common;
using static FENTATIA.Localization.Keys.Function.Timer;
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
using static FENTATIA.Model.Common.ElementFamilies;

namespace FENTATIA.Model.PredefinedFunctions
{
    public class FnTimer003 : FnBase
    {
        /// <summary>
        /// Backing store for RawFunction; each call to OnSetupFunction replaces it with a fresh
        /// Function, dropping any earlier one.
        /// </summary>
        private Function _function;

        /// <summary>
        /// The optional existing function is handed unchanged to FnBase; this class does no setup
        /// of its own in the constructor.
        /// </summary>
        public FnTimer003(IFunction fun = null) : base(fun)
        {
        }

        /// <summary>
        /// The setter converts with "as", so an IFunction that is not a Function leaves _function
        /// null and every accessor below would then fail on it.
        /// </summary>
        public override IFunction RawFunction { get { return _function; } protected set { _function = value as Function; } }
        /// <summary>
        /// Order matters here: the state signal must be the first one added under
        /// SignalDirections.State because SignalStatus reads index 0. Items are keyed by the FItems
        /// names, which the typed properties use for lookup. Since a new Function is created on
        /// every call, the Add calls never meet a duplicate key from an earlier run.
        /// </summary>
        protected override void OnSetupFunction()
        {
            // The label generator given here is FnTimer003SignalStateLabelGenerator, so the event
            // and level texts of this function's state come from the class at the end of this
            // document.
            _function = new Function("FN__Timer003", Function__TimerInterval, new FnTimer003SignalStateLabelGenerator());

            // This is the only state signal this method adds, so it is the one SignalStatus
            // returns.
            _function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_Timer_Interval));

            // Event and level values are limited to -1..1, the same values the label generator
            // distinguishes (-1, 0, 1).
            _function.StateOption.InfoEvent.MinValue = -1;
            _function.StateOption.InfoEvent.MaxValue = 1;
            _function.StateOption.InfoLevel.MinValue = -1;
            _function.StateOption.InfoLevel.MaxValue = 1;

            // The keys "delay_off_timer" and "timer_type" are repeated as literals in
            // AddStateDelayOffTimer and AddStateTimerType; renaming one side without the other
            // breaks the lookup.
            _function.AdditionalStates.Add("delay_off_timer", new FunctionAdditionalState(_function, "delay_off_timer", ParameterEditorTypes.Time, MeasureUnits.Seconds, ParameterDataType.unsignedInt, ModelLabels.DelayOffTimer.Localize()));
            _function.AdditionalStates.Add("timer_type", new FunctionAdditionalState(_function, "timer_type", ParameterEditorTypes.TextBox, MeasureUnits.Unit_ASCII, ParameterDataType.unsignedShort, ModelLabels.TimerType.Localize()));

            // Each item gets its FItems value as integer id and its name as key, e.g.
            // FItems.Settings gives id 0 and key "Settings".
            _function.FunctionItems.Add(FItems.Settings.ToString(), GetFunctionItem_Settings(_function));
            // Start and Stop share one builder and differ only in the FItems value and the element
            // family passed in.
            _function.FunctionItems.Add(FItems.Start.ToString(), GetFunctionItem_StartStop(_function, FItems.Start, FunctionItem__Signals_Digital_Start_Command));
            _function.FunctionItems.Add(FItems.Stop.ToString(), GetFunctionItem_StartStop(_function, FItems.Stop, FunctionItem__Signals_Digital_Stop_Command));
            _function.FunctionItems.Add(FItems.Outputs.ToString(), GetFunctionItem_Outputs(_function));
            _function.FunctionItems.Add(FItems.OnOffTimeouts.ToString(), GetFunctionItem_OnOffTimeouts(_function));

            // The three live commands are built the same way; only Toggle passes true as the final
            // argument.
            _function.AvailableLiveCommands.Add(Commands.TurnOn, LiveCommandFactory.GetLiveCommandTimer(_function, Commands.TurnOn, ParameterEditorTypes.PushButton, false));
            _function.AvailableLiveCommands.Add(Commands.TurnOff, LiveCommandFactory.GetLiveCommandTimer(_function, Commands.TurnOff, ParameterEditorTypes.PushButton, false));
            _function.AvailableLiveCommands.Add(Commands.Toggle, LiveCommandFactory.GetLiveCommandTimer(_function, Commands.Toggle, ParameterEditorTypes.PushButton, true));
        }

        #region Predefined elements

        public override ISignal SignalStatus
        {
            // Index 0 of the state signals, filled by OnSetupFunction; reading this before setup
            // has run leaves no function or signal to return.
            get { return _function.ProvidedSignals[SignalDirections.State][0]; }
        }

        #endregion

        #region
        /// <summary>
        /// The values double as function item ids (cast to int, 0 to 4) and their names as
        /// dictionary keys, so reordering changes ids and renaming changes keys.
        /// </summary>
        public enum FItems
        {
            Settings,
            Start,
            Stop,
            Outputs,
            OnOffTimeouts
        }

        #region Parameter name helpers

        /// <summary>
        /// Specifica gli output che verranno attivati quando si verifica l'evento di interesse.
        /// Nello specifico Timer Auto oppure Timer Manual (dipende dal parametro).
        /// </summary>
        public FunctionItemSignal Outputs
        {
            // "as" yields null rather than throwing if the stored item is not a
            // FunctionItemSignal; the same holds for the other typed item accessors.
            get { return _function.FunctionItems[FItems.Outputs.ToString()] as FunctionItemSignal; }
        }

        /// <summary>
        /// Ingresso che provoca lo stop del funzionamento manuale del timer.
        /// Se il parametro è impostato il funzionamento manuale ha priorità quindi cìnon viene fermato se arriva un comando di Disabilita automazione.
        /// Oppure cambio di modalità (Test, Resiede, Man ...).
        /// </summary>
        public FunctionItemSignal Stop
        {
            get { return _function.FunctionItems[FItems.Stop.ToString()] as FunctionItemSignal; }
        }

        /// <summary>
        /// Utilizzato per far partire il comando di funzionamento manuale, dove l'ingresso responsabile è specificato nel parametro
        /// di riferimento. L'azione di attivazione è possibile solo se il timer è spento.
        /// Evento di attivazione impostato nel parametro.
        /// </summary>
        public FunctionItemSignal Start
        {
            get { return _function.FunctionItems[FItems.Start.ToString()] as FunctionItemSignal; }
        }

        /// <summary>
        /// Impostazione generale del campo
        /// </summary>
        public FunctionItemTimerModalityOption Settings
        {
            get { return _function.FunctionItems[FItems.Settings.ToString()] as FunctionItemTimerModalityOption; }
        }


        /// <summary>
        /// Rappresenta il tempo di accensione dell'uscita "timer auto" in presenza di funzionamento ciclico (se in oscillatore)
        /// Interval TOn in Sec. 
        /// </summary>
        public FunctionItemSignalWithTwoIntRange OnOffTimeouts
        {
            get { return _function.FunctionItems[FItems.OnOffTimeouts.ToString()] as FunctionItemSignalWithTwoIntRange; }
        }

        /// <summary>
        /// Reads the additional state registered under the same literal key used in
        /// OnSetupFunction.
        /// </summary>
        public IAdditionalState AddStateDelayOffTimer
        {
            get { return _function.AdditionalStates["delay_off_timer"]; }
        }

        public IAdditionalState AddStateTimerType
        {
            get { return _function.AdditionalStates["timer_type"]; }
        }

        #endregion

        #endregion

        #region FunctionItems key
        /// <summary>
        /// Attribuisce l'output che gestisce il funzionamento timer manuale
        /// </summary>
        private static FunctionItem GetFunctionItem_Outputs(Function f)
        {
            // ExcludeUsedOutputs is set so that the output list offered for this item leaves out
            // outputs already in use.
            var fi = new FunctionItemSignal(f, (int) FItems.Outputs, FItems.Outputs.ToString())
            {
                Family = FunctionItem__Signals_Output_Command,
                SignalsToFilter =
                {
                    ExcludeUsedOutputs = true
                }
            };

            // Attuatori digitali
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele, false, null, null, null);
            // The LED variants are accepted with the same criteria as the relay, each with false
            // as second argument and no further values.
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led, false, null, null, null);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White, false, null, null, null);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue, false, null, null, null);

            // Out_Real_Digital is registered as a root modality, while the carpark pre-down
            // display, a digital output, is explicitly excluded below.
            fi.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);

            // Every accepted output modality, and the Out_Real_Digital root as well, gets one
            // Signal_Inverted option, each from its own GetOption call, so no two modes share the
            // list instance.
            fi.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Rele, new List<Option>());
            fi.OptionsByMode[SignalModalities.Out_Real_Digital_Rele].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fi.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Led, new List<Option>());
            fi.OptionsByMode[SignalModalities.Out_Real_Digital_Led].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fi.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Led_White, new List<Option>());
            fi.OptionsByMode[SignalModalities.Out_Real_Digital_Led_White].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fi.OptionsByMode.Add(SignalModalities.Out_Real_Digital_Led_Blue, new List<Option>());
            fi.OptionsByMode[SignalModalities.Out_Real_Digital_Led_Blue].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fi.OptionsByMode.Add(SignalModalities.Out_Real_Digital, new List<Option>());
            fi.OptionsByMode[SignalModalities.Out_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            return fi;
        }

        /// <summary>
        /// Attribuisce l'input attraverso la quale si ottiene l'impostazione del timer manuale
        /// </summary>
        private static FunctionItem GetFunctionItem_StartStop(Function f, FItems fItem, ElementFamilies elemFam)
        {
            // MinNumOfSignals 0 lets Start or Stop stay unassigned; up to 50 input signals may be
            // linked to one item.
            var fi = new FunctionItemSignal(f, (int) fItem, fItem.ToString())
            {
                Family = elemFam,

                SignalsToFilter =
                {
                    MinNumOfSignals = 0,
                    MaxNumOfSignals = 50
                }
            };

            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_PushButton, false, null, null, null);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Button, false, null, null, null);
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Digital_Switch, false, null, null, null);
            // Besides physical inputs, a scheduler level status is also accepted as a start or
            // stop source.
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Scheduler_Level, false, null, null, null);

            // Eventi diagnostica 
            fi.SignalsToFilter.AddSignalCriteria(SignalModalities.Status_Fx_Predefined_Digital, true, null, null, null);

            // These exclusions remove specific input kinds that would otherwise fall under the
            // accepted root modalities, such as the dimmer and temperature display interfaces
            // under In_Real_Digital.
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            // Root modalities widen the accepted set to whole families: predefined digital status,
            // real digital inputs, function status and predefined digital diagnostics.
            fi.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx_Predefined_Digital);
            fi.SignalsToFilter.AddRootModality(SignalModalities.In_Real_Digital);
            fi.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx);
            fi.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);

            // Only input-direction signals are offered for Start and Stop.
            fi.SignalsToFilter.Direction = SignalDirections.Input;

            // Non tutti gli ingressi digitali saranno assegnabili perchè ammettono una ogica a impulso
            fi.OptionsByMode.Add(SignalModalities.In_Real_Digital_PushButton, new List<Option>());
            // Push buttons and buttons get EventToggle with the flag pattern true, false, true,
            // false, true, while the root-mode entries below use Level with true, false, false,
            // false, true; both also get Signal_Inverted.
            fi.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(
                FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, true, false, true, false, true));
            fi.OptionsByMode[SignalModalities.In_Real_Digital_PushButton].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fi.OptionsByMode.Add(SignalModalities.In_Real_Digital_Button, new List<Option>());
            fi.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(
                FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.EventToggle, true, false, true, false, true));
            fi.OptionsByMode[SignalModalities.In_Real_Digital_Button].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // Options keyed by root mode cover the digital inputs that have no entry of their own
            // in OptionsByMode, such as a switch, giving them Level handling plus Signal_Inverted.
            fi.OptionsByRootMode.Add(SignalModalities.In_Real_Digital, new List<Option>());
            fi.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(
                FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.Level, true, false, false, false, true));
            fi.OptionsByRootMode[SignalModalities.In_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // The same Level-plus-inverted pair is repeated for the predefined status, diagnostic
            // and function status roots.
            fi.OptionsByRootMode.Add(SignalModalities.Status_Fx_Predefined, new List<Option>());
            fi.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(
                FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.Level, true, false, false, false, true));
            fi.OptionsByRootMode[SignalModalities.Status_Fx_Predefined].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            fi.OptionsByRootMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            fi.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(
                FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.Level, true, false, false, false, true));
            fi.OptionsByRootMode[SignalModalities.Diagnostic_Fx_Predefined_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            // Status_Fx gets the same two options as the other root modes, each built by its own
            // factory call.
            fi.OptionsByRootMode.Add(SignalModalities.Status_Fx, new List<Option>());
            fi.OptionsByRootMode[SignalModalities.Status_Fx].Add(
                FactoryOption.GetOptionPushSignalConsumedMode(OptionSignalPushConsumedMode.Modes.Level, true, false, false, false, true));
            fi.OptionsByRootMode[SignalModalities.Status_Fx].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

            return fi;
        }

        /// <summary>
        /// Assegna le impostazioni del finzionamento manuale utilizzate per identificare il delay on/Delay Off 
        /// </summary>
        private static FunctionItem GetFunctionItem_Settings(Function f)
        {
            // Nb. questo FunctionItem non crea warning su ingressi e uscite non utilizzate
            return new FunctionItemTimerModalityOption(f, (int) FItems.Settings, FItems.Settings.ToString())
            {
                Family = FunctionItem__TimeSpan__DelayOff,

                DelayOnDelayOff =
                {
                    CurrentValue = false,
                    DisplayName = ModelLabels.DelayType.Localize()
                },

                // Il primo tab della scheda parametro per la configurazione dell'intervallo
                DelayTypeTab1Label = ModelLabels.DelayOn.Localize(),
                DelayTypeTab2Label = ModelLabels.DelayOff.Localize(),

                Interval =
                {
                    DisplayName = ModelLabels.IntervalType.Localize(),
                    CurrentValue = true
                },

                // Il terzo tab della scheda parametro per la configurazione dell'intervallo
                IntervalTypeTab1Label = ModelLabels.Interval.Localize(),
                IntervalTypeTab3Label = ModelLabels.Options.Localize(),

                Recycler =
                {
                    DisplayName = ModelLabels.OscillatorType.Localize(),
                    CurrentValue = false
                },

                // Il primo tab della scheda parametro per la configurazione dell'intervallo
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
        /// The item is built with two 0..59 second ranges, then RangeOne is reconfigured below as
        /// the TOff parameter; RangeTwo keeps its constructor settings in this method.
        /// </summary>
        private static FunctionItem GetFunctionItem_OnOffTimeouts(Function f)
        {
            // Nb. questo FunctionItem crea warning su ingressi e uscite non utilizzate
            var fi = new FunctionItemSignalWithTwoIntRange(f, (int) FItems.OnOffTimeouts, FItems.OnOffTimeouts.ToString(),
                ModelLabels.TOnSec.Localize(),
                0, 59, MeasureUnits.Seconds, 0,
                ModelLabels.TOffSec.Localize(),
                0, 59, MeasureUnits.Seconds, 0)
            {
                Family = FunctionItem__TimeSpan__DelayOff
            };

            // The carpark counter input is kept out of this item's signal choices.
            fi.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            // 24 * 60 * 60 - 1 = 86399 seconds, one second short of a full day, replacing the 59
            // passed to the constructor.
            int maxValueTOff = 24 * 60 * 60 - 1;
            int minValueTOff = 1;
            MeasureUnits measureUnit = MeasureUnits.Seconds;

            fi.RangeOne.MaxValue = maxValueTOff;
            fi.RangeOne.MinValue = minValueTOff;
            // CurrentValue is set to 0 after MinValue has been set to 1.
            fi.RangeOne.CurrentValue = 0;
            fi.RangeOne.MeasureUnit = measureUnit;
            fi.RangeOne.DisplayName = ModelLabels.TOffSec.Localize();
            // "timer_delay_off" is the system name under which this range is handled as a
            // parameter, stored as unsignedInt and edited with the Time editor.
            fi.RangeOne.ParameterSystemName = "timer_delay_off";
            fi.RangeOne.ParameterDataFormat = ParameterDataType.unsignedInt;
            fi.RangeOne.Name = ModelLabels.TOffSec.Localize();
            fi.RangeOne.EditorType = ParameterEditorTypes.Time;
            // ResetUId is called only after the name, system name and format of RangeOne have all
            // been set.
            fi.RangeOne.ResetUId();
            // Places the TOff parameter in the Settings group category.
            fi.RangeOne.ParGroupCategory = ParameterGroupCategory.Settings;

            return fi;
        }
        #endregion
    }

    /// <summary>
    /// Utilizzato per creare le label descrittive degli stati.
    /// </summary>
    public class FnTimer003SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        /// <summary>
        /// Exact comparisons on a double: -1 gives NoAction, 0 gives the timer off text, and every
        /// other value, 1 or anything else such as 0.5, gives the timer on text.
        /// </summary>
        protected override string OnGetEventLabel(double state)
        {
            // Abilitato
            if (state == -1)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }

            //  --> spento
            if (state == 0)
            {
                // Interval.StateOff and Interval.StateOn come from the statically imported timer
                // keys and are returned as they are, without a Localize call, unlike the NoAction
                // text above.
                return Interval.StateOff;
            }

            // --> acceso
            return Interval.StateOn;
        }

        /// <summary>
        /// The tilt label is empty for every state value.
        /// </summary>
        protected override string OnGetEventTiltLabel(double state)
        {
            return "";
        }

        /// <summary>
        /// Level labels: -1 and 0 both map to NoAction, 1 maps to AutomationDisabled, and any other
        /// value (e.g. 0.5 or 2) falls through to NoLabel.
        /// </summary>
        protected override string OnGetLevelLabel(double state)
        {
            // Abilitato
            if (state == -1)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }

            //  --> spento
            if (state == 0)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }

            //Disabilitato per automazione
            if (state == 1)
            {
                return FunctionSignalStateOptions.AutomationDisabled.Localize();
            }

            return FunctionSignalStateOptions.NoLabel.Localize();
        }
    }
}
