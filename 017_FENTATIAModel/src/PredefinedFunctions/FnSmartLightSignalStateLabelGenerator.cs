/*
 * Turns the numeric states of a smart-light function into display text, with one mapping each for
 * events, levels and live values. Events map -1 and 0 to no action and light off, 1 to 5 to
 * numbered sceneries, 6 to 9 to fixed labels, 10 to 99 to percentages, 100 to 5000 to lux values,
 * and 30000 to 30005 to sequence, automation and override commands.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.PredefinedFunctions
{
    public class FnSmartLightSignalStateLabelGenerator : FunctionSignalStateLabelGenerator
    {
        #region Protected Methods

        protected override string OnGetEventLabel(double state)
        {
            if (state == -1)
                return FunctionSignalStateOptions.NoAction.Localize();

            if (state == 0)
                return FunctionSignalStateOptions.LightOff.Localize();

            // States 1 to 5 are put into the scenery text, so 3 gives the scenery label formatted
            // with 3.
            if (state == 1 || state == 2 || state == 3 || state == 4 || state == 5)
                return string.Format(FunctionSignalStateOptions.SetScenery.Localize(), state);

            if (state == 6)
                return "99%";
            if (state == 7)
                return "10%";
            if (state == 8)
                return FunctionSignalStateOptions.LightOn.Localize() + " %";
            if (state == 9)
                return FunctionSignalStateOptions.LightOn.Localize() + " Lux";

            // Whole percentages run from 10 to 99, so 45 is formatted as a 45 percent setting. A
            // value between ranges, such as 99.5, matches no branch and gets the no-label text.
            if (state >= 10 && state <= 99)
                return string.Format(FunctionSignalStateOptions.SetPercentage.Localize(), state);

            // From 100 up to 5000 the value is read as lux, so 350 gives the lux label with 350.
            if (state >= 100 && state <= 5000)
                return string.Format(FunctionSignalStateOptions.SetLux.Localize(), state);

            // 30000 to 30005 are command codes, each mapped to its own label.
            if (state == 30000)
                return FunctionSignalStateOptions.StartSequenceA.Localize();

            if (state == 30001)
                return FunctionSignalStateOptions.StartSequenceB.Localize();

            if (state == 30002)
                return FunctionSignalStateOptions.AutomationDisabled.Localize();

            if (state == 30003)
                return FunctionSignalStateOptions.Override100.Localize();

            if (state == 30004)
                return FunctionSignalStateOptions.Override10.Localize();

            if (state == 30005)
                return FunctionSignalStateOptions.ReleaseOverride.Localize();

            // Any value outside every listed range, such as 6000, gets the no-label text.
            return FunctionSignalStateOptions.NoLabel.Localize();
        }

        protected override string OnGetEventTiltLabel(double state)
        {
            return "";
        }

        /// <summary>
        /// Levels use only three values: -1 and 0 both mean no action, and 1 means automation
        /// disabled.
        /// </summary>
        protected override string OnGetLevelLabel(double state)
        {
            if (state == -1)
                return FunctionSignalStateOptions.NoAction.Localize();

            if (state == 0)
                return FunctionSignalStateOptions.NoAction.Localize();

            if (state == 1)
                return FunctionSignalStateOptions.AutomationDisabled.Localize();

            return FunctionSignalStateOptions.NoLabel.Localize();
        }

        protected override string OnGetLabel(FunctionSignalStateOptions stateOpt)
        {
            return stateOpt.Localize();
        }

        /// <summary>
        /// Live values show on or off only, so 250 or 1 both give light on, and only -1 and 0 get
        /// other labels.
        /// </summary>
        protected override string OnGetLiveLabel(double state)
        {
            if (state == -1)
                return FunctionSignalStateOptions.NoAction.Localize();

            if (state == 0)
                return FunctionSignalStateOptions.LightOff.Localize();

            return FunctionSignalStateOptions.LightOn.Localize();
        }

        #endregion Protected Methods
    }
}
