/*
 * Turns the numeric state values of a light function's signal into localized display labels by
 * overriding the base generator's label hooks. Each hook tests the value against exact points and
 * inclusive ranges in a fixed order and returns the label of the first match. Event values encode
 * several commands: off, scenes, fixed and percentage levels, lux setpoints, manual modes and two
 * sequences. Level values only distinguish no action from disabled automation, live values only
 * off from on, and tilt labels are always the empty string.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.PredefinedFunctions
{
    public class FnLight005SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        /// <summary>
        /// Math.Abs(x - k) &lt;= 0 holds only when x equals k exactly, so each test is an exact
        /// match. Values between the listed points, such as 6.5, and NaN reach none of the branches
        /// and get NoLabel.
        /// </summary>
        protected override string OnGetEventLabel(double state)
        {
            if (Math.Abs(state - (-1)) <= 0)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }
            if (Math.Abs(state) <= 0)
            {
                return FunctionSignalStateOptions.LightOff.Localize();
            }
            // Scenes 1 to 5 share one format string that is filled with the value, so state 3 is
            // formatted with the number 3.
            if (Math.Abs(state - (1)) <= 0 || Math.Abs(state - (2)) <= 0 || Math.Abs(state - (3)) <= 0
                || Math.Abs(state - (4)) <= 0 || Math.Abs(state - (5)) <= 0)
            {
                double lvl = state;
                return String.Format(FunctionSignalStateOptions.SetScenery.Localize(), lvl);
            }
            if (Math.Abs(state - (6)) <= 0)
            {
                return "100%";
            }
            if (Math.Abs(state - (7)) <= 0)
            {
                return FunctionSignalStateOptions.ManualAuto.Localize();
            }
            if (Math.Abs(state - (8)) <= 0)
            {
                return FunctionSignalStateOptions.ManualAutoTimeout.Localize();
            }
            if (Math.Abs(state - (9)) <= 0)
            {
                return FunctionSignalStateOptions.Manual.Localize() + " " + "+10%";
            }
            // The two ranges are inclusive and checked only after the exact points 1 to 9, so 10.5
            // gets the percentage format. A value such as 99.5 lies between the ranges and falls
            // through to NoLabel.
            if (state >= 10 && state <= 99)
            {
                return String.Format(FunctionSignalStateOptions.SetPercentage.Localize(), state);
            }
            if (state >= 100 && state <= 30000)
            {
                return String.Format(FunctionSignalStateOptions.SetLux.Localize(), state);
            }
            if (Math.Abs(state - (30001)) <= 0)
            {
                return FunctionSignalStateOptions.StartSequenceA.Localize();
            }
            if (Math.Abs(state - (30002)) <= 0)
            {
                return FunctionSignalStateOptions.StartSequenceB.Localize();
            }
            return FunctionSignalStateOptions.NoLabel.Localize();
        }
        protected override string OnGetEventTiltLabel(double state)
        {
            return "";
        }

        /// <summary>
        /// Both -1 and 0 map to NoAction, 1 maps to AutomationDisabled, and any other value maps to
        /// NoLabel.
        /// </summary>
        protected override string OnGetLevelLabel(double state)
        {
            if (Math.Abs(state - (-1)) <= 0)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }
            if (Math.Abs(state) <= 0)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }
            if (Math.Abs(state - (1)) <= 0)
            {
                return FunctionSignalStateOptions.AutomationDisabled.Localize();
            }
            return FunctionSignalStateOptions.NoLabel.Localize();
        }

        protected override string OnGetLabel(FENTATIA.Model.Common.FunctionSignalStateOptions stateOpt)
        {
            return stateOpt.Localize();
        }

        /// <summary>
        /// Unlike the event hook, every value other than -1 and 0 reads as LightOn, including
        /// scene, lux and sequence values and NaN.
        /// </summary>
        protected override string OnGetLiveLabel(double state)
        {
            if (Math.Abs(state - (-1)) <= 0)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }
            else if (Math.Abs(state) <= 0)
            {
                return FunctionSignalStateOptions.LightOff.Localize();
            }
            else
            {
                return FunctionSignalStateOptions.LightOn.Localize();
            }
        }
    }
}
