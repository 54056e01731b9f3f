/*
 * Builds localized labels for roller blind signal states by overriding the event, tilt, level and
 * live hooks of FunctionSignalStateLabelGenerator. Event states encode a position from 0 (fully
 * down) to 100 (fully up), with 101 and 102 as resets. Tilt states are decoded through
 * MovementAndTiltHelper, and live states name the current movement. Unmatched values return the
 * NoLabel option.
 */
using System.Timers;
using FENTATIA.DataAccess.Models;
using FENTATIA.IO.LiveSignals;
using FENTATIA.Localization;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel;

// Resharper disable once CheckNamespace
namespace FENTATIA.Model.PredefinedFunctions
{
    /// <summary>
    /// Generates custom state labelling.
    /// </summary>
    public class FnRollerblind001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        protected override string OnGetEventLabel(double state)
        {
            if (state == -1)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }
            else if (state == 0)
            {
                return FunctionSignalStateOptions.FullyDown.Localize();
            }
            else if ((state >= 1) && (state < 100))
            {
                // Values from 1 up to, but not including, 100 are passed to string.Format with the
                // localized SetPercentage text as the format. For example, 42 fills its
                // placeholder, while 0.5 matches no branch and ends at NoLabel.
                return string.Format(FunctionSignalStateOptions.SetPercentage.Localize(), state);
            }
            else if (state == 100)
            {
                return FunctionSignalStateOptions.FullyUp.Localize();
            }
            else if (state == 101)
            {
                return FunctionSignalStateOptions.ResetUp.Localize();
            }
            else if (state == 102)
            {
                return FunctionSignalStateOptions.ResetDown.Localize();
            }
            return FunctionSignalStateOptions.NoLabel.Localize();
        }
        protected override string OnGetEventTiltLabel(double state)
        {
            // The tilt hook delegates to the public GetCurrentPositionLabel, so outside callers
            // get the same text.
            return GetCurrentPositionLabel(state);
        }
        public string GetCurrentPositionLabel(double state)
        {
            if (state == -1)
            {
                return FunctionSignalStateOptions.NoAction.Localize();
            }
            // Any value other than -1 is treated as an encoded word: MovementAndTiltHelper turns
            // it into a position, and the position renders its movement and tilt as text.
            return MovementAndTiltHelper.
                GetPositionFromWord(state).
                GetMovementAndTiltingAsText();
        }
        protected override string OnGetLevelLabel(double state)
        {
            if (state == -1)
                return FunctionSignalStateOptions.NoAction.Localize();
            else if (state == 0)
                return FunctionSignalStateOptions.NoAction.Localize();
            else if (state == 1)
                return FunctionSignalStateOptions.AutomationDisabled.Localize();
            return FunctionSignalStateOptions.NoLabel.Localize();
        }
        protected override string OnGetLiveLabel(double state)
        {
            // Zero and every negative value, including -1, read as Off; the other hooks treat -1
            // as NoAction.
            if (state <= 0)
                return FunctionSignalStateOptions.Off.Localize();
            else if (state == 1)
                return FunctionSignalStateOptions.Running.Localize();
            else if (state == 2)
                return FunctionSignalStateOptions.MoveUp.Localize();
            else if (state == 3)
                return FunctionSignalStateOptions.MoveDown.Localize();
            else if (state == 4)
                return FunctionSignalStateOptions.ClockTilt.Localize();
            else if (state == 5)
                return FunctionSignalStateOptions.AnticlockTilt.Localize();
            else if (state == 6)
                return FunctionSignalStateOptions.ResetUp.Localize();
            else if (state == 7)
                return FunctionSignalStateOptions.ResetDown.Localize();
            return FunctionSignalStateOptions.NoLabel.Localize();
        }
    }
}
