/*
 * Turns the sequence function's numeric signal states into localized labels. Event states -1 to 3
 * read as no action, stop, start, pause and restore, and any other value gets NoLabel. Level
 * states -1 and 0 read as no action and 1 as automation disabled, while tilt events get an empty
 * label.
 */
using FENTATIA.Extensions;
using FENTATIA.IO.LiveSignals.LiveSignalInfoObject;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.PredefinedFunctions
{
    public class FnSequence001SignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        protected override string OnGetEventLabel(double state)
        {
            if (state == -1)
                return FunctionSignalStateOptions.NoAction.Localize();
            if (state == 0)
                return FunctionSignalStateOptions.StopSequence.Localize();
            if (state == 1)
                return FunctionSignalStateOptions.StartSequence.Localize();
            if (state == 2)
                return FunctionSignalStateOptions.PauseSequence.Localize();
            if (state == 3)
                return FunctionSignalStateOptions.RestoreSequence.Localize();

            // Exact comparison means that values such as 4 or 1.5 fall through to this line.
            return FunctionSignalStateOptions.NoLabel.Localize();
        }

        protected override string OnGetEventTiltLabel(double state)
        {
            return "";
        }

        protected override string OnGetLevelLabel(double state)
        {
            if (state == -1)
                return FunctionSignalStateOptions.NoAction.Localize();
            if (state == 0)
                return FunctionSignalStateOptions.NoAction.Localize();
            if (state == 1)
                return FunctionSignalStateOptions.AutomationDisabled.Localize();

            // Any other level, such as 2, has no label.
            return FunctionSignalStateOptions.NoLabel.Localize();
        }
    }
}
