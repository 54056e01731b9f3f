/*
 * Defines the scheduler predefined function. OnSetupFunction builds a new Function containing a
 * single output state signal that combines tilting, level and command modalities. It then sets the
 * allowed ranges for event and level values, registers an "enable_state" additional state, and
 * adds one calendar function item. The public properties read those objects back using the same
 * keys and index that setup used, so they depend on OnSetupFunction having populated the function
 * first.
 */
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using Function = FENTATIA.Model.Core.Function;
using IFunction = FENTATIA.Model.Interfaces.IFunction;

namespace FENTATIA.Model.PredefinedFunctions
{
    public class FnScheduler001 : FnBase
    {
        /// <summary>
        /// The setter casts with `as`, so assigning an IFunction that is not a Function stores
        /// null.
        /// </summary>
        private Function _function = null;
        public override IFunction RawFunction { get => _function; protected set => _function = value as Function; }

        /// <summary>
        /// Each member's name is the dictionary key for its function item, and its ordinal becomes
        /// the item id, so Scheduler gives id 0.
        /// </summary>
        public enum FItems
        {
            Scheduler, Options
        }

        public FnScheduler001(IFunction fun = null) : base(fun)
        {
        }

        protected override void OnSetupFunction()
        {
            // Each setup replaces any previous function and attaches the scheduler label
            // generator.
            _function = new Function("FN__SCHEDULER002", ElementFamilies.Function__Scheduler, new FnScheduler001SignalStateLabelGenerator());

            var setupInfo = new FactorySignal.SignalSetupInfo();
            setupInfo.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.Status_Fx_Predefined_Scheduler_Tilting));
            setupInfo.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.Status_Fx_Predefined_Scheduler_Level));
            setupInfo.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.Status_Fx_Predefined_Scheduler_Command));
            // The combined state signal is the only output added here, which is why SignalStatus
            // can read it at index 0.
            _function.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignalState(_function, setupInfo));

            // Event values carry a secondary value limited to the range -1 to 100.
            _function.StateOption.InfoEvent.IsDoubleValueEnabled = true;
            _function.StateOption.InfoEvent.MinSecondaryValue = -1;
            _function.StateOption.InfoEvent.MaxSecondaryValue = 100;

            // The main event value can be selected continuously from -1 to 65535.
            _function.StateOption.InfoEvent.MinValue = -1;
            _function.StateOption.InfoEvent.MaxValue = 65535;
            _function.StateOption.InfoEvent.IsContinuousSelection = true;

            // Level values can be selected continuously from -1 to 1.
            _function.StateOption.InfoLevel.MinValue = -1;
            _function.StateOption.InfoLevel.MaxValue = 1;
            _function.StateOption.InfoLevel.IsContinuousSelection = true;

            /*Adjustments section STARTS*/
            //asign adjustment fields through the usual constructor
            _function.AdditionalStates.Add("enable_state", new FunctionAdditionalState(
                _function, "enable_state", ParameterEditorTypes.TextBox, MeasureUnits.maximum_digits_of_24bit, ParameterDataType.unsignedShort,
                ModelLabels.ControlType.Localize()));
            /*Adjustments section ENDS*/

            _function.FunctionItems.Add(FItems.Scheduler.ToString(), GetFunctionItem_SchedulerV2(_function, FItems.Scheduler));
        }

        public override ISignal SignalStatus => _function.ProvidedSignals[SignalDirections.Output][0];

        /// <summary>
        /// Returns null if the item stored under this key is not a FunctionItemValuedCalendarV2.
        /// </summary>
        public FunctionItemValuedCalendarV2 Scheduler => _function.FunctionItems[FItems.Scheduler.ToString()] as FunctionItemValuedCalendarV2;

        /// <summary>
        /// The key has to match the one registered in OnSetupFunction exactly.
        /// </summary>
        public IAdditionalState AddStateEnableState => _function.AdditionalStates["enable_state"];

        /// <summary>
        /// Builds the calendar item for the given enum member. The standard calendar is switched
        /// on, while the roller-only and level-calendar options start switched off.
        /// </summary>
        private static FunctionItem GetFunctionItem_SchedulerV2(Function f, FItems fItem)
        {
            var ret = new FunctionItemValuedCalendarV2(f, (int)fItem, fItem.ToString())
            {
                Family = ElementFamilies.FunctionItem__Calendar,

                OnlyForRoller =
                {
                    CurrentValue = false,
                    DisplayName = ModelLabels.OnlyForRollerblindWithTilt.Localize()
                },
                LevelCalendar =
                {
                    CurrentValue = false,
                    DisplayName = ModelLabels.UseAsLevelCalendar.Localize()
                },
                StandardCalendar =
                {
                    CurrentValue = true,
                    DisplayName = ModelLabels.UsingThisCalendarForCommandAndDisableSignals.Localize()
                },

                ParameterSystemName = "scheduler",
                Name = fItem.ToString()
            };
            // ResetUId runs only after the object initializer has set every property.
            ret.ResetUId();
            // Places the item in the calendar parameter group.
            ret.ParGroupCategory = ParameterGroupCategory.Calendar;
            return ret;
        }
    }
}
