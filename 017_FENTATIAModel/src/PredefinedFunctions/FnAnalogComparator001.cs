/*
 * Builds the model of a predefined analogue comparator function. OnSetupFunction creates the
 * underlying Function. It gives that Function one digital state signal, four additional states
 * keyed by system name, and five function items keyed by FItems member names. The typed properties
 * read those entries back with the same keys and cast them with as. A key or type that no longer
 * matches what OnSetupFunction stored breaks the lookup or yields null. The item builders each
 * configure which signal modalities a slot accepts and the default values, ranges and editors of
 * its parameters.
 */
namespace FENTATIA.Model.PredefinedFunctions
{
    using System.Collections.Generic;
    using Common;
    using FENTATIA.Common;
    using FENTATIA.Model.Extensions;
    using Core;
    using Core.Functions;
    using Events;
    using Factories;
    using Interfaces;
    using Options;
    using Function = FENTATIA.Model.Core.Function;
    using IFunction = FENTATIA.Model.Interfaces.IFunction;
    
    public class FnAnalogComparator001 : FnBase
	{
		/// <summary>
		/// Each member's ToString() is the key under which its item is added and read back. The
		/// member order matches the index passed to each item constructor: ComparatorMode 0,
		/// InputsSignals 1, Reference 2, Reference2 3, Outputs 4.
		/// </summary>
		public enum FItems
		{
			ComparatorMode,
			InputsSignals,
			Reference,
			Reference2,
			Outputs
		}

	    /// <summary>
	    /// Typed as the concrete Function so the item builders and property getters can reach
	    /// ProvidedSignals, AdditionalStates and FunctionItems directly.
	    /// </summary>
	    private Function _function;

		public FnAnalogComparator001(IFunction fun = null) : base(fun)
		{}

		public override IFunction RawFunction
		{
			get { return _function; }

			// The as cast stores null for any IFunction that is not a Function.
			protected set { _function = value as Function; }
		}

		protected override void OnSetupFunction()
		{
			_function = new Function("FN__AnalogComparator001", ElementFamilies.Function__AnalogComparator, new FnAnalogComparator001SignalStateLabelGenerator());


            // SignalStatus reads index 0 of this list, so this must stay the first state signal
            // added.
            _function.ProvidedSignals[SignalDirections.State].Add(FactorySignal.GetSignalState(_function, SignalModalities.Status_Fx_Predefined_Digital_AnalogueComparator));
            // The state value range -1 to 100 matches the -1 to 100 ranges of both output values
            // built in GetFunctionItem_Outputs.
            _function.StateOption.InfoEvent.MinValue = -1;
            _function.StateOption.InfoEvent.MaxValue = 100;
            _function.StateOption.InfoEvent.IsContinuousSelection = false;


            // These key strings are repeated in the AddState* properties; a key renamed here must
            // be renamed there too. control_type is unsigned short, while analogue_input_value is
            // a signed int.
            _function.AdditionalStates.Add("control_type", new FunctionAdditionalState(_function, "control_type"
                , ParameterEditorTypes.TextBox, MeasureUnits.ADU, ParameterDataType.unsignedShort, ModelLabels.ControlType.Localize()));

            _function.AdditionalStates.Add("delay_on_timer", new FunctionAdditionalState(_function, "delay_on_timer"
                , ParameterEditorTypes.Time, MeasureUnits.Seconds, ParameterDataType.unsignedInt, ModelLabels.DelayOnTimer.Localize()));

            _function.AdditionalStates.Add("delay_off_timer", new FunctionAdditionalState(_function, "delay_off_timer"
                , ParameterEditorTypes.Time, MeasureUnits.Seconds, ParameterDataType.unsignedInt, ModelLabels.DelayOffTimer.Localize()));

            _function.AdditionalStates.Add("analogue_input_value", new FunctionAdditionalState(_function, "analogue_input_value"
                , ParameterEditorTypes.TextBox, MeasureUnits.ADU, ParameterDataType.@int, ModelLabels.AnalogueInputValue.Localize()));



            // Each item is added under its enum name, in enum order, so the dictionary keys line
            // up with the typed properties below.
            _function.FunctionItems.Add(FItems.ComparatorMode.ToString(), GetFunctionItem_ComparatorMode(_function));

            _function.FunctionItems.Add(FItems.InputsSignals.ToString(), GetFunctionItem_InputsSignals(_function));

            _function.FunctionItems.Add(FItems.Reference.ToString(), GetFunctionItem_Reference(_function));

            _function.FunctionItems.Add(FItems.Reference2.ToString(), GetFunctionItem_Reference2(_function));

            _function.FunctionItems.Add(FItems.Outputs.ToString(), GetFunctionItem_Outputs(_function));
		}

        public override ISignal SignalStatus
        {
            get
            { return _function.ProvidedSignals[SignalDirections.State][0]; }
        }


        /// <summary>
        /// The as cast returns null, rather than throwing, if the entry under this key is of
        /// another item type.
        /// </summary>
        public FunctionComparatorModeOption ComparatorMode
        { get { return _function.FunctionItems[FItems.ComparatorMode.ToString()] as FunctionComparatorModeOption; } }

        public FunctionItemSignal InputsSignals
        { get { return _function.FunctionItems[FItems.InputsSignals.ToString()] as FunctionItemSignal; } }

        public FunctionItemSignalWithFourDoubleRange Reference
        { get { return _function.FunctionItems[FItems.Reference.ToString()] as FunctionItemSignalWithFourDoubleRange; } }

        public FunctionItemSignal Reference2
        { get { return _function.FunctionItems[FItems.Reference2.ToString()] as FunctionItemSignal; } }

        public FunctionItemSignalWithTwoIntRange Outputs
        { get { return _function.FunctionItems[FItems.Outputs.ToString()] as FunctionItemSignalWithTwoIntRange; } }

        public IAdditionalState AddStateControlType
        { get { return _function.AdditionalStates["control_type"]; } }

        public IAdditionalState AddStateDelayOn
        { get { return _function.AdditionalStates["delay_on_timer"]; } }

        public IAdditionalState AddStateDelayOff
        { get { return _function.AdditionalStates["delay_off_timer"]; } }

        public IAdditionalState AddStateAnalogueInputValue
        { get { return _function.AdditionalStates["analogue_input_value"]; } }


        /// <summary>
        /// Configures the input slot: it requires at least 1 and at most 20 signals. Besides real
        /// analogue inputs, the filter takes status and predefined digital or analogue diagnostic
        /// signals as roots. It excludes In_Real_Analogue_TempDat and carpark counter inputs. Each
        /// of the four accepted modalities gets an empty option list in OptionsByMode.
        /// </summary>
        private static FunctionItem GetFunctionItem_InputsSignals(Function f)
		{
			var item = new FunctionItemSignal(f, 1, FItems.InputsSignals.ToString())
			{
				Family = ElementFamilies.FunctionItem__Signals_Digital_Input_Command,

				SignalsToFilter =
				{
					MaxNumOfSignals = 20,
					MinNumOfSignals = 1,
					
				},

				MasterItem = null
			};


			item.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Analogue, true);
			item.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx);

			item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);

			item.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);

			item.OptionsByMode.Add(SignalModalities.Status_Fx, new List<Option>());
			item.OptionsByMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
			item.OptionsByMode.Add(SignalModalities.In_Real_Analogue, new List<Option>());

			// This exclusion and the analogue diagnostic root are added after OptionsByMode is
			// filled, so the analogue diagnostic mode needs its own list entry just below.
			item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            item.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Analogue);

            item.OptionsByMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Analogue, new List<Option>());

            return item;
		}

		/// <summary>
		/// Configures the first reference slot: at most one optional signal plus three ranges. Each
		/// range is passed to the constructor as label, minimum, maximum and unit. The thresholds
		/// span 0 to 10000 and the hysteresis percentage spans 0 to 50. Defaults are 100 on
		/// RangeOne, 300 on RangeTree and 2 on RangeTwo.
		/// </summary>
		private FunctionItem GetFunctionItem_Reference(Function function)
		{
			var item = new FunctionItemSignalWithFourDoubleRange(function, 2, FItems.Reference.ToString(), ModelLabels.Thresold.Localize(), 0d, 10000d, MeasureUnits.None,
                ModelLabels.HysteresysPerc.Localize(), 0d, 50d, MeasureUnits.Percentage, ModelLabels.Thresold.Localize(), 0d, 10000d, MeasureUnits.None)
			{
				Family = ElementFamilies.FunctionItem__Signals_Reference,
                RangeOne = { CurrentValue = 100},
                RangeTree = { CurrentValue = 300},
                RangeTwo = { CurrentValue = 2},

                SignalsToFilter =
                {
                    MinNumOfSignals = 0,
                    MaxNumOfSignals = 1
                }
            };

            // RangeOne and RangeTree become the settings parameters threshold_1 and threshold_2.
            // They are stored as int although they are edited with a double slider, so for example
            // 100.0 is saved as the integer 100. ResetUId comes after the name and system name are
            // set, the same sequence used for DelayOn and DelayOff.
            item.RangeOne.Name = ModelLabels.Reference1.Localize();
            item.RangeOne.ParameterSystemName = "threshold_1";
            item.RangeOne.ParameterDataFormat = ParameterDataType.@int;
            item.RangeOne.ResetUId();
            item.RangeOne.EditorType = ParameterEditorTypes.SliderDouble;
            item.RangeOne.ParGroupCategory = ParameterGroupCategory.Settings;

            item.RangeTree.Name = ModelLabels.Reference2.Localize();
            item.RangeTree.ParameterSystemName = "threshold_2";
            item.RangeTree.ParameterDataFormat = ParameterDataType.@int;
            item.RangeTree.ResetUId();
            item.RangeTree.EditorType = ParameterEditorTypes.SliderDouble;
            item.RangeTree.ParGroupCategory = ParameterGroupCategory.Settings;

            // The accepted modalities and exclusions are the same set as for the inputs, and each
            // accepted modality gets an empty option list.
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Analogue, true);
			item.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx);
			
			item.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);
			item.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Analogue);

            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
			item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            item.OptionsByMode.Add(SignalModalities.Status_Fx, new List<Option>());
            item.OptionsByMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            item.OptionsByMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Analogue, new List<Option>());
            item.OptionsByMode.Add(SignalModalities.In_Real_Analogue, new List<Option>());

			return item;
		}

        /// <summary>
        /// Configures a second reference slot with the same filter and option lists as Reference,
        /// at most one optional signal, but no ranges.
        /// </summary>
        private FunctionItem GetFunctionItem_Reference2(Function function)
		{
			var item = new FunctionItemSignal(function, 3, FItems.Reference2.ToString())
			{
				Family = ElementFamilies.FunctionItem__Signals_Reference2,

                SignalsToFilter =
                {
                    MinNumOfSignals = 0,
                    MaxNumOfSignals = 1
                }
            };

			item.SignalsToFilter.AddSignalCriteria(SignalModalities.In_Real_Analogue, true);
			item.SignalsToFilter.AddRootModality(SignalModalities.Status_Fx);
            
			item.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Digital);
            item.SignalsToFilter.AddRootModality(SignalModalities.Diagnostic_Fx_Predefined_Analogue);

            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Analogue_TempDat);
			item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);

            item.OptionsByMode.Add(SignalModalities.Status_Fx, new List<Option>());
            item.OptionsByMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Digital, new List<Option>());
            item.OptionsByMode.Add(SignalModalities.Diagnostic_Fx_Predefined_Analogue, new List<Option>());
            item.OptionsByMode.Add(SignalModalities.In_Real_Analogue, new List<Option>());

            return item;
		}

		/// <summary>
		/// Configures the output slot: 0 to 50 output-direction signals, skipping outputs already
		/// in use and tagged with this function's UId. There are two ADU values between -1 and 100,
		/// one for when the comparator is off and one for when it is on, defaulting to 0 and 1 (the
		/// arguments after each unit).
		/// </summary>
		private static FunctionItem GetFunctionItem_Outputs(Function f)
		{
			var item = new FunctionItemSignalWithTwoIntRange(f, 4, FItems.Outputs.ToString(),  
                ModelLabels.OutputWhenComparatorIsOff.Localize(), -1, 100, MeasureUnits.ADU,
                0, ModelLabels.OutputWhenComparatorIsOn.Localize(), -1, 100, MeasureUnits.ADU, 1)
			{
				Family = ElementFamilies.FunctionItem__Signals_Output_Command,
                
                SignalsToFilter =
                {
                    ExcludeUsedOutputs = true,
                    MinNumOfSignals = 0,
                    MaxNumOfSignals = 50,
                    Direction = SignalDirections.Output,
                    FunctionId = f.UId
                }
			};


		    // Relays and the listed LED kinds are explicit criteria, and real digital outputs form
		    // the root. Status_Fx, which the other items add as a root, is removed here. Carpark
		    // counters and predown displays are excluded.
		    item.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_White);
            item.SignalsToFilter.AddSignalCriteria(SignalModalities.Out_Real_Digital_Led_Blue);
		    item.SignalsToFilter.AddRootModality(SignalModalities.Out_Real_Digital);
		    item.SignalsToFilter.RemoveRootModality(SignalModalities.Status_Fx);

            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.In_Real_Digital_Carpark_Counter);
            item.SignalsToFilter.AddToModalitiesExclusionList(SignalModalities.Out_Real_Digital_Carpark_Predown_Display);


			// Unlike the other slots, options here are keyed by root mode. Every real digital
			// output is offered the inverted-signal option.
			item.OptionsByRootMode.Add(SignalModalities.Out_Real_Digital, new List<Option>());
			item.OptionsByRootMode[SignalModalities.Out_Real_Digital].Add(FactoryOption.GetOption(OptionFamilies.Signal_Inverted));

			return item;
		}

		/// <summary>
		/// Configures the comparison mode. Of the four modes only LowerThan starts enabled. Both
		/// delays start at 60 seconds.
		/// </summary>
		private static FunctionItem GetFunctionItem_ComparatorMode(Function f)
		{
			var item = new FunctionComparatorModeOption(f, 0, FItems.ComparatorMode.ToString())
			{
				Family = ElementFamilies.FunctionItem__Range,
				HigherThan = false,
				LowerThan = true,
				InsideInterval = false,
				OutsideInterval = false,
				DelayOff = { CurrentValue = 60 },
				DelayOn = { CurrentValue = 60 }
			};

			// The delay limits are set after the initializer has already set the current value of
			// 60, which lies inside the 0 to 600 range.
			item.DelayOn.MaxValue = 600;
			item.DelayOff.MaxValue = 600;
			item.DelayOn.MinValue = 0;
			item.DelayOff.MinValue = 0;


			item.DelayOff.DisplayName = ModelLabels.DelayOff.Localize();
			item.DelayOn.DisplayName = ModelLabels.DelayOn.Localize();
			// Hysteresis as an offset value starts disabled. Its value starts at 2 ADU, which is
			// also its maximum, in a range of 0 to 2.
			item.IsHisteresisValueMode.CurrentValue = false;
			item.IsHisteresisValueMode.DisplayName = ModelLabels.EnableHysteresysAsOffsetValue.Localize();
			item.HysteresisAsValue.CurrentValue = 2;
			item.HysteresisAsValue.MinValue = 0;
			item.HysteresisAsValue.MaxValue = 2;
			item.HysteresisAsValue.DisplayName = ModelLabels.Hysteresys.Localize();
			item.HysteresisAsValue.MeasureUnit = MeasureUnits.ADU;

            // The delays become the settings parameters timer_delay_on and timer_delay_off, as
            // unsigned int seconds edited with an integer slider. These names differ from the
            // delay_on_timer and delay_off_timer additional states, which are separate entries.
            item.DelayOn.Name = ModelLabels.DelayOn.Localize();
            item.DelayOn.ParameterSystemName = "timer_delay_on";
            item.DelayOn.ParameterDataFormat = ParameterDataType.unsignedInt;
            item.DelayOn.ResetUId();
            item.DelayOn.EditorType = ParameterEditorTypes.SliderInt;
            item.DelayOn.MeasureUnit = MeasureUnits.Seconds;
            item.DelayOn.ParGroupCategory = ParameterGroupCategory.Settings;

            item.DelayOff.Name = ModelLabels.DelayOff.Localize();
            item.DelayOff.ParameterSystemName = "timer_delay_off";
            item.DelayOff.ParameterDataFormat = ParameterDataType.unsignedInt;
            item.DelayOff.ResetUId();
            item.DelayOff.EditorType = ParameterEditorTypes.SliderInt;
            item.DelayOff.MeasureUnit = MeasureUnits.Seconds;
            item.DelayOff.ParGroupCategory = ParameterGroupCategory.Settings;

			return item;
		}
	}
}
