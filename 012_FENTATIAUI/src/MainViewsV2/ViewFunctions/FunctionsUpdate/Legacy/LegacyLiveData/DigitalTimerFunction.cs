/*
 * Shows the delay timers of a digital timer function in the row's additional labels, choosing the
 * layout from the function's part number. The event must be a digital timer event, and the
 * function must be found in the installation under the row's FxId. UpdateIcons is empty.
 */
using FENTATIA.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData
{
    public class DigitalTimerFunction : LiveData
    {
        protected override void UpdateIcons(RowFunctionViewModel rowToUpdate, Model.Parameters.v2.Events.LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
        }

        protected override void UpdateAdditionalState(RowFunctionViewModel rowToUpdate, Model.Parameters.v2.Events.LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            LiveDataOptionLegacyFunctionDigitalTimer digitalTimerLiveDataOptionLegacyEvent = liveDataOptionLegacyEvent as LiveDataOptionLegacyFunctionDigitalTimer;
            if (digitalTimerLiveDataOptionLegacyEvent == null)
            {
                return;
            }

            // If the function is not found, or is not an IFunction, the update stops before any
            // label is touched. The same holds for part numbers other than the three checked
            // below.
            IFunction function = Installation.GetInstance()[rowToUpdate.FxId] as IFunction;
            if (function == null)
            {
                return;
            }

            // FN__Timer001 and FN__Timer002 both show label 1 with the localized TOn text and the
            // on-delay, and label 2 with TOff and the off-delay. A missing timer is shown as its
            // type's default value.
            if (function.PartNumber == "FN__Timer001")
            {
                FnTimer001 timer = new FnTimer001(function);
                if (timer != null)
                {
                    rowToUpdate.AdditionalLabel1Visibility = rowToUpdate.AdditionalLabel2Visibility = System.Windows.Visibility.Visible;
                    rowToUpdate.AdditionalLabel1Content = ModelLabels.TOn.Localize() + ": " + digitalTimerLiveDataOptionLegacyEvent.DelayOnTimer.GetValueOrDefault();
                    rowToUpdate.AdditionalLabel2Content = ModelLabels.TOff.Localize() + ": " + digitalTimerLiveDataOptionLegacyEvent.DelayOffTimer.GetValueOrDefault();
                    return;
                }
            }
            else if (function.PartNumber == "FN__Timer002")
            {
                FnTimer002 timer = new FnTimer002(function);
                if (timer != null)
                {
                    rowToUpdate.AdditionalLabel1Visibility = rowToUpdate.AdditionalLabel2Visibility = System.Windows.Visibility.Visible;
                    rowToUpdate.AdditionalLabel1Content = ModelLabels.TOn.Localize() + ": " + digitalTimerLiveDataOptionLegacyEvent.DelayOnTimer.GetValueOrDefault();
                    rowToUpdate.AdditionalLabel2Content = ModelLabels.TOff.Localize() + ": " + digitalTimerLiveDataOptionLegacyEvent.DelayOffTimer.GetValueOrDefault();
                    return;
                }
            }
            else if (function.PartNumber == "FN__Timer003")
            {
                // FN__Timer003 shows only label 1, with the localized DelayOff text and the
                // off-delay; label 2 keeps whatever visibility and content it had.
                FnTimer003 timer = new FnTimer003(function);
                if (timer != null)
                {
                    rowToUpdate.AdditionalLabel1Visibility = System.Windows.Visibility.Visible;
                    rowToUpdate.AdditionalLabel1Content = ModelLabels.DelayOff.Localize() + ": " + digitalTimerLiveDataOptionLegacyEvent.DelayOffTimer.GetValueOrDefault();
                }
            }
        }
    }
}
