/*
 * Builds a predefined function model and exposes its parts through typed accessors.
 * OnSetupFunction creates a Core.Function and fills it with one state signal, three counter
 * additional states, two input signal slots, a settings item, three diagnostic signals and three
 * live commands. Every later accessor reads those parts back by the string keys or indexes used
 * during setup, so each one assumes OnSetupFunction has populated _function.
 * FnDpo001SignalStateLabelGenerator, passed to the function at creation, turns state values into
 * display text: event values as plain numbers, and level values -1, 0 and 1 as localized labels.
 */
using System.Collections.Generic;
using FENTATIA.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.Options;
using Function = FENTATIA.Model.Core.Function;
using IFunction = FENTATIA.Model.Interfaces.IFunction;

namespace FENTATIA.Model.PredefinedFunctions
{
    /// <summary>
    /// Wraps a Core.Function built in OnSetupFunction. The public properties are typed views over
    /// the function's ProvidedSignals, FunctionItems and AdditionalStates collections.
    /// </summary>
    public class FnDpo001 : FnBase
    {
        /// <summary>
        /// Member names become dictionary keys through ToString(), both when items are added and
        /// when they are read back, so renaming a member changes the stored key. The declaration
        /// order also matches the item indexes 0, 1 and 2 passed to the item constructors.
        /// </summary>
        public enum FItems
        {
            InputsFirst,
            InputsSecond,
            Options,
        }

        /// <summary>
        /// Holds the concrete function created in OnSetupFunction. RawFunction exposes it, and
        /// every accessor below dereferences it without a null check.
        /// </summary>
        private FENTATIA.Model.Core.Function _function;
        /// <summary>
        /// The optional existing function goes to FnBase unchanged; this constructor adds no setup
        /// of its own.
        /// </summary>
        public FnDpo001( IFunction fun = null )
            : base( fun )
        {
        }

        public override IFunction RawFunction
        {
            get
            {
                return _function;
            }

            protected set
            {
                // The cast uses "as", so a value that is not a Core.Function leaves _function null
                // instead of throwing. Any accessor used afterwards would then fail on the null.
                _function = value as Function;
            }
        }

        protected override void OnSetupFunction()
        {
            // Creates the function with its system name, family and label generator; the last
            // constructor argument is passed as false.
            _function = new Core.Function(
                "FN__Dpo001",
                ElementFamilies.Function__Dpo,
                new FnDpo001SignalStateLabelGenerator(),
                false 
            );

            // This state signal is added first, at index 0, which is the index SignalStatus reads.
            // Adding another state signal before it would change what SignalStatus returns.
            _function.ProvidedSignals[SignalDirections.State].Add( FactorySignal.GetSignalState(
                _function,
                SignalModalities.Status_Fx_Predefined_Digital_Dpo,
                0
            ) );

            // FUNCTION SUPPORTED STATE SETTINGS
            _function.StateOption.InfoEvent.MinValue = -1;
            // Event states may take any value from -1 to 1 because continuous selection is on.
            // Event labels are produced by OnGetEventLabel, which simply prints the number.
            _function.StateOption.InfoEvent.MaxValue = 1;
            _function.StateOption.InfoEvent.IsContinuousSelection = true;
            // The level range of -1 to 1 is also continuous. OnGetLevelLabel only names the exact
            // values -1, 0 and 1, so an in-between level such as 0.5 gets the NoLabel text.
            _function.StateOption.InfoLevel.MinValue = -1;
            _function.StateOption.InfoLevel.MaxValue = 1;
            _function.StateOption.InfoLevel.IsContinuousSelection = true;
            // FUNCTION SUPPORTED STATE SETTINGS

            // FUNCTION ADDITIONAL STATES
            _function.AdditionalStates.Add( "entry_exit_counter", new FunctionAdditionalState(
                _function,
                "entry_exit_counter",
                ParameterEditorTypes.TextBox,
                MeasureUnits.None,
                ParameterDataType.@int,
                ModelLabels.MaxEntryExitCounter.Localize()
            ) );
            // The keys of these additional states must match three other places: the last argument
            // of the diagnostic signals, and the EntryExitCounter, EntryCounter and ExitCounter
            // accessors. The combined counter is stored as a signed int, while the entry and exit
            // counters are unsignedInt.
            _function.AdditionalStates.Add( "entry_counter", new FunctionAdditionalState(
                _function,
                "entry_counter",
                ParameterEditorTypes.TextBox,
                MeasureUnits.None,
                ParameterDataType.unsignedInt,
                ModelLabels.MaxEntryCounter.Localize()
            ) );
            _function.AdditionalStates.Add( "exit_counter", new FunctionAdditionalState(
                _function,
                "exit_counter",
                ParameterEditorTypes.TextBox,
                MeasureUnits.None,
                ParameterDataType.unsignedInt,
                ModelLabels.MaxExitCounter.Localize()
            ) );
            // FUNCTION ADDITIONAL STATES

            // FUNCTION ITEMS
            _function.FunctionItems.Add( FItems.InputsFirst.ToString(), GetFunctionItem_InputsFirst( _function ) );
            // Items are stored under the enum names. Their indexes 0, 1 and 2 are set inside each
            // builder, not by the order of these Add calls.
            _function.FunctionItems.Add( FItems.InputsSecond.ToString(), GetFunctionItem_InputsSecond( _function ) );
            _function.FunctionItems.Add( FItems.Options.ToString(), GetFunctionItem_Options( _function ) );
            // FUNCTION ITEMS

            // FUNCTION DIAGNOSTIC
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add( FactorySignal.GetFunctionDiagnosticSignal(
                _function,
                DiagnosticFamily.Entry_Exit_Counter,
                SignalModalities.Diagnostic_Fx_Predefined_Analogue_EntryExitCounter,
                SchedulerPriority.MEDIUM_PRIORITY,
                1,
                1,
                "entry_exit_counter"
            ) );

            // Each diagnostic signal ends with the key of the additional state it relates to.
            // Across the three signals the first numeric argument runs 1, 2 and 3, while the
            // second stays 1.
            _function.ProvidedSignals[SignalDirections.Diagnostic].Add( FactorySignal.GetFunctionDiagnosticSignal(
                _function,
                DiagnosticFamily.Entry_Counter,
                SignalModalities.Diagnostic_Fx_Predefined_Analogue_EntryCounter,
                SchedulerPriority.MEDIUM_PRIORITY,
                2,
                1,
                "entry_counter"
            ) );

            _function.ProvidedSignals[SignalDirections.Diagnostic].Add( FactorySignal.GetFunctionDiagnosticSignal(
                _function,
                DiagnosticFamily.Exit_Counter,
                SignalModalities.Diagnostic_Fx_Predefined_Analogue_ExitCounter,
                SchedulerPriority.MEDIUM_PRIORITY,
                3,
                1,
                "exit_counter"
            ) );
            // FUNCTION DIAGNOSTIC

            // FUNCTION LIVE COMMAND
            LiveCommand overwrite_entry_exit_counter_command_0 = LiveCommandFactory.GetLiveCommandOverwriteEntryExitCounter(
                _function,
                Commands.OverwriteEntryExitCounter,
                ParameterEditorTypes.SliderInt,
                false
            );
            // The factory result is cast with "as". If it is not an OptionSingleValued<long>, the
            // block below is skipped and the command is still registered, but without an involved
            // parameter.
            var involved_parameter_overwrite_entry_exit_counter0 =
                FactoryOption.GetOption( OptionFamilies.SingleValuedInt64 ) as OptionSingleValued<long>;
            if ( involved_parameter_overwrite_entry_exit_counter0 != null )
            {
                // The combined counter may be overwritten with negative values down to
                // int.MinValue, unlike the entry and exit commands, whose minimum is 0. The
                // maximum literal 2147483648 is one above int.MaxValue, and it fits because the
                // option holds long values.
                involved_parameter_overwrite_entry_exit_counter0.MinValue = int.MinValue;
                involved_parameter_overwrite_entry_exit_counter0.MaxValue = 2147483648;
                involved_parameter_overwrite_entry_exit_counter0.CurrentValue = 0;
                involved_parameter_overwrite_entry_exit_counter0.MeasureUnit = MeasureUnits.None;

                overwrite_entry_exit_counter_command_0.InvolvedParameter = involved_parameter_overwrite_entry_exit_counter0;
            }
            // Registration happens whether or not the parameter was attached, keyed by the same
            // Commands value used to create the command.
            _function.AvailableLiveCommands.Add( Commands.OverwriteEntryExitCounter, overwrite_entry_exit_counter_command_0 );

            LiveCommand overwrite_entry_counter_command_0 = LiveCommandFactory.GetLiveCommandOverwriteEntryCounter(
                _function,
                Commands.OverwriteEntryCounter,
                ParameterEditorTypes.SliderInt,
                false
            );
            var involved_parameter_overwrite_entry_counter0 =
                FactoryOption.GetOption( OptionFamilies.SingleValuedInt64 ) as OptionSingleValued<long>;
            if ( involved_parameter_overwrite_entry_counter0 != null )
            {
                // Entry counter overwrites are limited to the range 0 to 2147483648, starting at
                // 0, in line with the unsignedInt type of the entry_counter state.
                involved_parameter_overwrite_entry_counter0.MinValue = 0;
                involved_parameter_overwrite_entry_counter0.MaxValue = 2147483648;
                involved_parameter_overwrite_entry_counter0.CurrentValue = 0;
                involved_parameter_overwrite_entry_counter0.MeasureUnit = MeasureUnits.None;

                overwrite_entry_counter_command_0.InvolvedParameter = involved_parameter_overwrite_entry_counter0;
            }
            // Registered under Commands.OverwriteEntryCounter, even when the parameter block was
            // skipped.
            _function.AvailableLiveCommands.Add( Commands.OverwriteEntryCounter, overwrite_entry_counter_command_0 );

            LiveCommand overwrite_exit_counter_command_0 = LiveCommandFactory.GetLiveCommandOverwriteExitCounter(
                _function,
                Commands.OverwriteExitCounter,
                ParameterEditorTypes.SliderInt,
                false
            );
            var involved_parameter_overwrite_exit_counter0 =
                FactoryOption.GetOption( OptionFamilies.SingleValuedInt64 ) as OptionSingleValued<long>;
            if ( involved_parameter_overwrite_exit_counter0 != null )
            {
                // The exit counter follows the same rules as the entry counter: minimum 0, maximum
                // 2147483648, and a starting value of 0.
                involved_parameter_overwrite_exit_counter0.MinValue = 0;
                involved_parameter_overwrite_exit_counter0.MaxValue = 2147483648;
                involved_parameter_overwrite_exit_counter0.CurrentValue = 0;
                involved_parameter_overwrite_exit_counter0.MeasureUnit = MeasureUnits.None;

                overwrite_exit_counter_command_0.InvolvedParameter = involved_parameter_overwrite_exit_counter0;
            }
            _function.AvailableLiveCommands.Add( Commands.OverwriteExitCounter, overwrite_exit_counter_command_0 );
            // FUNCTION LIVE COMMAND
        }

        public override ISignal SignalStatus
        {
            get
            {
                // Returns the first state signal, the one added in OnSetupFunction. This throws if
                // setup has not added it.
                return _function.ProvidedSignals[SignalDirections.State][0];
            }
        }

        public FunctionItemSignal InputsFirst
        {
            get
            {
                // Looks up the item by its enum-name key. The "as" cast returns null if the stored
                // item is not a FunctionItemSignal.
                return _function.FunctionItems[FItems.InputsFirst.ToString()] as FunctionItemSignal;
            }
        }

        public FunctionItemSignal InputsSecond
        {
            get
            {
                // Uses the same lookup as InputsFirst, with the InputsSecond key.
                return _function.FunctionItems[FItems.InputsSecond.ToString()] as FunctionItemSignal;
            }
        }

        public FunctionItemDpoSettings Options
        {
            get
            {
                // Returns null if the item stored under "Options" is not a
                // FunctionItemDpoSettings, as it would be if the item were built by another
                // builder.
                return _function.FunctionItems[FItems.Options.ToString()] as FunctionItemDpoSettings;
            }
        }

        public IAdditionalState EntryExitCounter
        {
            get
            {
                // The literal key must equal the one used when the additional state was added in
                // OnSetupFunction. The same applies to the two accessors below.
                return _function.AdditionalStates[ "entry_exit_counter" ];
            }
        }

        public IAdditionalState EntryCounter
        {
            get
            {
                return _function.AdditionalStates[ "entry_counter" ];
            }
        }

        public IAdditionalState ExitCounter
        {
            get
            {
                return _function.AdditionalStates[ "exit_counter" ];
            }
        }

        /// <summary>
        /// Builds the first input slot at item index 0. It accepts from 0 to 10 input signals,
        /// shows only the modalities listed below, and hides signals that are already in use.
        /// </summary>
        private static FunctionItem GetFunctionItem_InputsFirst( Function f )
        {
            // FunctionItem for first inputs
            var fi_fisrt_input = new FunctionItemSignal(
                f,
                0,
                FItems.InputsFirst.ToString()
            )
            {
                Family = ElementFamilies.FunctionItem__Signals_Digital_InputsFirst_Command,
                SignalsToFilter =
                {
                    FunctionId = f.UId,
                    MinNumOfSignals = 0,
                    MaxNumOfSignals = 10,
                    AllowMultipleWorkModeResult = false,
                    AllowMutipleSubnetResult = false,
                    ShowOnlySpecifyModalities = true,
                    ExcludeUsedSignals = true
                }
            };
            // These four digital input modalities are the only ones accepted, because
            // ShowOnlySpecifyModalities is set to true in the initializer above.
            fi_fisrt_input.SignalsToFilter.AddSignalCriteria(
                SignalModalities.In_Real_Digital_Carpark_Counter
            );
            fi_fisrt_input.SignalsToFilter.AddSignalCriteria(
                SignalModalities.In_Real_Digital_Switch
            );
            fi_fisrt_input.SignalsToFilter.AddSignalCriteria(
                SignalModalities.In_Real_Digital_PushButton
            );
            fi_fisrt_input.SignalsToFilter.AddSignalCriteria(
                SignalModalities.In_Real_Digital_Button
            );
            fi_fisrt_input.SignalsToFilter.Direction = SignalDirections.Input;
            // Push buttons and buttons get per-mode option lists, and the digital root mode and
            // carpark counter get per-root-mode option lists. All four lists start empty, so no
            // extra options are attached for any mode.
            fi_fisrt_input.OptionsByMode.Add( 
                SignalModalities.In_Real_Digital_PushButton,
                new List<Option>()
            );
            fi_fisrt_input.OptionsByMode.Add( SignalModalities.In_Real_Digital_Button, new List<Option>() );
            fi_fisrt_input.OptionsByRootMode.Add( 
                SignalModalities.In_Real_Digital,
                new List<Option>()
            );
            fi_fisrt_input.OptionsByRootMode.Add( SignalModalities.In_Real_Digital_Carpark_Counter, new List<Option>() );
            // The exclusion list adds scheduler statuses, the dimmer and temdis interfaces,
            // TempDat and every PIR variant on top of the inclusion criteria.
            fi_fisrt_input.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Scheduler_Command);
            fi_fisrt_input.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Scheduler_Tilting);
            fi_fisrt_input.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            fi_fisrt_input.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            fi_fisrt_input.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            fi_fisrt_input.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Pir);
            fi_fisrt_input.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Pir_Dupline);
            fi_fisrt_input.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Pir_Movment);
            fi_fisrt_input.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Pir_Presence);
            fi_fisrt_input.SignalsToFilter.Direction = SignalDirections.Input;

           
            return fi_fisrt_input;
        }

        /// <summary>
        /// Built exactly like InputsFirst, except for item index 1 and its own Family. Both slots
        /// therefore accept and exclude the same modalities, and a change made to one is not
        /// applied to the other.
        /// </summary>
        private static FunctionItem GetFunctionItem_InputsSecond( Function f )
        {
            // FunctionItem for second inputs
            var fi_second_input = new FunctionItemSignal(
                f,
                1,
                FItems.InputsSecond.ToString()
            )
            {
                Family = ElementFamilies.FunctionItem__Signals_Digital_InputsSecond_Command,
                SignalsToFilter =
                {
                    FunctionId = f.UId,
                    MinNumOfSignals = 0,
                    MaxNumOfSignals = 10,
                    AllowMultipleWorkModeResult = false,
                    AllowMutipleSubnetResult = false,
                    ShowOnlySpecifyModalities = true,
                    ExcludeUsedSignals = true
                }
            };
            fi_second_input.SignalsToFilter.AddSignalCriteria(
                SignalModalities.In_Real_Digital_Carpark_Counter
            );
            fi_second_input.SignalsToFilter.AddSignalCriteria(
                SignalModalities.In_Real_Digital_Switch
            );
            fi_second_input.SignalsToFilter.AddSignalCriteria(
                SignalModalities.In_Real_Digital_PushButton
            );
            fi_second_input.SignalsToFilter.AddSignalCriteria(
                SignalModalities.In_Real_Digital_Button
            );
            fi_second_input.SignalsToFilter.Direction = SignalDirections.Input;
            fi_second_input.OptionsByMode.Add( 
                SignalModalities.In_Real_Digital_PushButton,
                new List<Option>()
            );
            fi_second_input.OptionsByMode.Add( SignalModalities.In_Real_Digital_Button, new List<Option>() );
            fi_second_input.OptionsByRootMode.Add( 
                SignalModalities.In_Real_Digital,
                new List<Option>()
            );
            fi_second_input.OptionsByRootMode.Add( SignalModalities.In_Real_Digital_Carpark_Counter, new List<Option>() );
            fi_second_input.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Scheduler_Command);
            fi_second_input.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Status_Fx_Predefined_Scheduler_Tilting);
            fi_second_input.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Dimmer_Interface);
            fi_second_input.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
            fi_second_input.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Temdis_Interface);
            fi_second_input.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Pir);
            fi_second_input.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Pir_Dupline);
            fi_second_input.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Pir_Movment);
            fi_second_input.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Pir_Presence);
            fi_second_input.SignalsToFilter.Direction = SignalDirections.Input;


            return fi_second_input;
        }

        private static FunctionItem GetFunctionItem_Options( IFunction function )
        {
            // Index 2 places the settings item after the two input slots, matching the position of
            // Options in FItems.
            const int index = 2;

            // FunctionItem for Dpo Settings
            var fi = new FunctionItemDpoSettings(
                function,
                index,
                FItems.Options.ToString()
            )
            {
                Family = ElementFamilies.FunctionItem__DpoSettings
            };
            // The timeout slider runs from 1 to 10 and starts at 1, with Minutes as its unit. Each
            // parameter gets its names set before ResetUId() is called, and its group category
            // after.
            fi.DpoTimeout.DisplayName = ModelLabels.DpoTimeoutSec.Localize();
            fi.DpoTimeout.MinValue = 1;
            fi.DpoTimeout.MaxValue = 10;
            fi.DpoTimeout.CurrentValue = 1;
            fi.DpoTimeout.MeasureUnit = MeasureUnits.Minutes;
            fi.DpoTimeout.ParameterSystemName = "dpo_timeout";
            fi.DpoTimeout.ParameterDataFormat = ParameterDataType.unsignedInt;
            fi.DpoTimeout.Name = ModelLabels.DpoTimeoutSec.Localize();
            fi.DpoTimeout.EditorType = ParameterEditorTypes.SliderDouble;
			fi.DpoTimeout.ResetUId();
            fi.DpoTimeout.ParGroupCategory = ParameterGroupCategory.Settings;

            // The three maximum-counter parameters share a range of 0 to 2147483648 and a default
            // of 1000000000. Only their system names and labels differ: max_entry_exit_counter,
            // max_entry_counter and max_exit_counter.
            fi.MaxEntryExitCounter.DisplayName = ModelLabels.MaxEntryExitCounter.Localize();
            fi.MaxEntryExitCounter.MinValue = 0;
            fi.MaxEntryExitCounter.MaxValue = 2147483648;
            fi.MaxEntryExitCounter.CurrentValue = 1000000000;
            fi.MaxEntryExitCounter.MeasureUnit = MeasureUnits.None;
            fi.MaxEntryExitCounter.ParameterSystemName = "max_entry_exit_counter";
            fi.MaxEntryExitCounter.ParameterDataFormat = ParameterDataType.unsignedInt;
            fi.MaxEntryExitCounter.Name = ModelLabels.MaxEntryExitCounter.Localize();
            fi.MaxEntryExitCounter.EditorType = ParameterEditorTypes.SliderInt;
			fi.MaxEntryExitCounter.ResetUId();
            fi.MaxEntryExitCounter.ParGroupCategory = ParameterGroupCategory.Settings;

            fi.MaxEntryCounter.DisplayName = ModelLabels.MaxEntryCounter.Localize();
            fi.MaxEntryCounter.MinValue = 0;
            fi.MaxEntryCounter.MaxValue = 2147483648;
            fi.MaxEntryCounter.CurrentValue = 1000000000;
            fi.MaxEntryCounter.MeasureUnit = MeasureUnits.None;
            fi.MaxEntryCounter.ParameterSystemName = "max_entry_counter";
            fi.MaxEntryCounter.ParameterDataFormat = ParameterDataType.unsignedInt;
            fi.MaxEntryCounter.Name = ModelLabels.MaxEntryCounter.Localize();
            fi.MaxEntryCounter.EditorType = ParameterEditorTypes.SliderInt;
			fi.MaxEntryCounter.ResetUId();
            fi.MaxEntryCounter.ParGroupCategory = ParameterGroupCategory.Settings;

            fi.MaxExitCounter.DisplayName = ModelLabels.MaxExitCounter.Localize();
            fi.MaxExitCounter.MinValue = 0;
            fi.MaxExitCounter.MaxValue = 2147483648;
            fi.MaxExitCounter.CurrentValue = 1000000000;
            fi.MaxExitCounter.MeasureUnit = MeasureUnits.None;
            fi.MaxExitCounter.ParameterSystemName = "max_exit_counter";
            fi.MaxExitCounter.ParameterDataFormat = ParameterDataType.unsignedInt;
            fi.MaxExitCounter.Name = ModelLabels.MaxExitCounter.Localize();
            fi.MaxExitCounter.EditorType = ParameterEditorTypes.SliderInt;
			fi.MaxExitCounter.ResetUId();
            fi.MaxExitCounter.ParGroupCategory = ParameterGroupCategory.Settings;

            // Of the overwrite parameters, only this one allows negative values and uses the @int
            // format, matching the signed entry_exit_counter state. Its default of 1000000000
            // differs from the starting value 0 given to the live-command parameter in setup.
            fi.OverwriteEntryExitCounter.DisplayName = ModelLabels.OverwriteEntryExitCounter.Localize();
            fi.OverwriteEntryExitCounter.MinValue = -2147483648;
            fi.OverwriteEntryExitCounter.MaxValue = 2147483648;
            fi.OverwriteEntryExitCounter.CurrentValue = 1000000000;
            fi.OverwriteEntryExitCounter.MeasureUnit = MeasureUnits.None;
            fi.OverwriteEntryExitCounter.ParameterSystemName = "overwrite_entry_exit_counter";
            fi.OverwriteEntryExitCounter.ParameterDataFormat = ParameterDataType.@int;
            fi.OverwriteEntryExitCounter.Name = ModelLabels.OverwriteEntryExitCounter.Localize();
            fi.OverwriteEntryExitCounter.EditorType = ParameterEditorTypes.SliderInt;
			fi.OverwriteEntryExitCounter.ResetUId();
            // All three overwrite settings are set to non-editable and disabled, so they cannot be
            // changed here. The live commands registered in OnSetupFunction carry their own
            // separate long-valued parameters.
            fi.OverwriteEntryExitCounter.IsEditable = false;
            fi.OverwriteEntryExitCounter.IsEnabled = false;
            fi.OverwriteEntryExitCounter.ParGroupCategory = ParameterGroupCategory.Settings;

            fi.OverwriteEntryCounter.DisplayName = ModelLabels.OverwriteEntryCounter.Localize();
            fi.OverwriteEntryCounter.MinValue = 0;
            fi.OverwriteEntryCounter.MaxValue = 2147483648;
            fi.OverwriteEntryCounter.CurrentValue = 1000000000;
            fi.OverwriteEntryCounter.MeasureUnit = MeasureUnits.None;
            fi.OverwriteEntryCounter.ParameterSystemName = "overwrite_entry_counter";
            fi.OverwriteEntryCounter.ParameterDataFormat = ParameterDataType.unsignedInt;
            fi.OverwriteEntryCounter.Name = ModelLabels.OverwriteEntryCounter.Localize();
            fi.OverwriteEntryCounter.EditorType = ParameterEditorTypes.SliderInt;
			fi.OverwriteEntryCounter.ResetUId();
            fi.OverwriteEntryCounter.IsEditable = false;
            fi.OverwriteEntryCounter.IsEnabled = false;
            fi.OverwriteEntryCounter.ParGroupCategory = ParameterGroupCategory.Settings;
			
            fi.OverwriteExitCounter.DisplayName = ModelLabels.OverwriteExitCounter.Localize();
            fi.OverwriteExitCounter.MinValue = 0;
            fi.OverwriteExitCounter.MaxValue = 2147483648;
            fi.OverwriteExitCounter.CurrentValue = 1000000000;
            fi.OverwriteExitCounter.MeasureUnit = MeasureUnits.None;
            fi.OverwriteExitCounter.ParameterSystemName = "overwrite_exit_counter";
            fi.OverwriteExitCounter.ParameterDataFormat = ParameterDataType.unsignedInt;
            fi.OverwriteExitCounter.Name = ModelLabels.OverwriteExitCounter.Localize();
            fi.OverwriteExitCounter.EditorType = ParameterEditorTypes.SliderInt;
			fi.OverwriteExitCounter.ResetUId();
            fi.OverwriteExitCounter.IsEditable = false;
            fi.OverwriteExitCounter.IsEnabled = false;
			fi.OverwriteExitCounter.ParGroupCategory = ParameterGroupCategory.Settings;

            // These two boolean flags get no range, system name or editor type here. The people
            // filter starts off and anti-tailgating starts on.
            fi.PeopleFilterEnabled.DisplayName = ModelLabels.PeopleFilterEnabled.Localize();
            fi.PeopleFilterEnabled.CurrentValue = false;
            fi.PeopleFilterEnabled.MeasureUnit = MeasureUnits.None;
            fi.PeopleFilterEnabled.Name = ModelLabels.PeopleFilterEnabled.Localize();

            fi.AntiTailgatingEnabled.DisplayName = ModelLabels.AntiTailgatingEnabled.Localize();
			fi.AntiTailgatingEnabled.CurrentValue = true;
            fi.AntiTailgatingEnabled.MeasureUnit = MeasureUnits.None;
            fi.AntiTailgatingEnabled.Name = ModelLabels.AntiTailgatingEnabled.Localize();

            return fi;
        }
    }

    /// <summary>
    /// Supplies the state label texts for FnDpo001. The function's constructor receives it in
    /// OnSetupFunction.
    /// </summary>
    public class FnDpo001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        protected override string OnGetEventLabel( double state )
        {
            // Formats with the invariant culture, so the decimal separator is always a dot. For
            // example, 1 gives "1" and -0.5 gives "-0.5", whatever the user's locale.
            return state.ToString( System.Globalization.CultureInfo.InvariantCulture );
        }

        protected override string OnGetEventTiltLabel( double state )
        {
            // Every tilt state gets an empty label.
            return "";
        }

        protected override string OnGetLevelLabel( double state )
        {
            // Compares doubles by exact equality. Levels -1 and 0 both give NoAction and 1 gives
            // AutomationDisabled, while any other value, for example 0.5 from continuous
            // selection, falls through to NoLabel.
            if ( state == -1 )
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }
            else if ( state == 0 )
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }
            else if ( state == 1 )
            {
                return FunctionSignalStateOptions.AutomationDisabled.Localize();
            }
            else
            {
                return FunctionSignalStateOptions.NoLabel.Localize();
            }
        }
    }
}
