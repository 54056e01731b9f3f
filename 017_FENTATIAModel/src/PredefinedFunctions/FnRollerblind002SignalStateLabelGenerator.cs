/*
 * Maps numeric signal states of a roller blind function to localized display labels, with one
 * mapping for each signal kind the base generator asks about. Each mapping tests exact values in
 * turn, and any value that matches no branch falls back to the NoLabel text.
 */
namespace FENTATIA.Model.PredefinedFunctions
{
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Extensions;

    public class FnRollerblind002SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        /// <summary>
        /// A fractional state between 1 and 100, such as 42.5, is formatted into the SetPercentage
        /// text, while 0.5 or 100.5 match no branch and get NoLabel.
        /// </summary>
        protected override string OnGetEventLabel(double state) => state == -1 ? FunctionSignalStateOptions.NoAction.Localize() : state == 0 ? FunctionSignalStateOptions.FullyDown.Localize() : state >= 1 && state < 100 ? string.Format(FunctionSignalStateOptions.SetPercentage.Localize(), state) : state == 100 ? FunctionSignalStateOptions.FullyUp.Localize() : state == 101 ? FunctionSignalStateOptions.ResetUp.Localize() : state == 102 ? FunctionSignalStateOptions.ResetDown.Localize() : FunctionSignalStateOptions.NoLabel.Localize();

        protected override string OnGetEventTiltLabel(double state) => "";

        /// <summary>
        /// Both -1 and 0 give NoAction.
        /// </summary>
        protected override string OnGetLevelLabel(double state) => state == -1 ? FunctionSignalStateOptions.NoAction.Localize() : state == 0 ? FunctionSignalStateOptions.NoAction.Localize() : state == 1 ? FunctionSignalStateOptions.AutomationDisabled.Localize() : FunctionSignalStateOptions.NoLabel.Localize();

        /// <summary>
        /// Unlike the other mappings, any value at or below zero, including -1, reads as Off.
        /// </summary>
        protected override string OnGetLiveLabel(double state) => state <= 0 ? FunctionSignalStateOptions.Off.Localize() : state == 1 ? FunctionSignalStateOptions.Running.Localize() : state == 2 ? FunctionSignalStateOptions.MoveUp.Localize() : state == 3 ? FunctionSignalStateOptions.MoveDown.Localize() : state == 4 ? FunctionSignalStateOptions.ClockTilt.Localize() : state == 5 ? FunctionSignalStateOptions.AnticlockTilt.Localize() : state == 6 ? FunctionSignalStateOptions.ResetUp.Localize() : state == 7 ? FunctionSignalStateOptions.ResetDown.Localize() : FunctionSignalStateOptions.NoLabel.Localize();
    }
}
