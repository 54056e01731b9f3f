using System.Windows;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent;
using FENTATIA.Model.Parameters.v2.Events;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData
{
    /// <summary>
    /// Represents manage live data of siren function.
    /// </summary>
    /// <seealso cref="LiveData" />
    public class SirenFunction : LiveData
    {
        /// <summary>
        /// Method to update the rows' icons based on received function information.
        /// </summary>
        /// <param name="rowToUpdate">The row to update.</param>
        /// <param name="liveDataOptionLegacyEvent">The live data options event information.</param>
        protected override void UpdateIcons(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
        }

        /// <summary>
        /// Method to update additional state information for example delayontimer and delayofftimer.
        /// </summary>
        /// <param name="rowToUpdate">The row to update.</param>
        /// <param name="liveDataOptionLegacyEvent">The live data options event information.</param>
        protected override void UpdateAdditionalState(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            // Other event types are ignored, so a row is only touched by a siren event; this
            // override adds nothing for them.
            if (!(liveDataOptionLegacyEvent is LiveDataOptionLegacyFunctionSiren functionInformation))
            {
                return;
            }

            // A missing timer leaves label 1 exactly as it was, including any earlier visibility
            // or text; it is never hidden here.
            if (functionInformation.DelayOnTimer.HasValue)
            {
                rowToUpdate.AdditionalLabel1Visibility = Visibility.Visible;
                // The number is printed with the current culture's default formatting after the
                // localized label, for example "label: 30".
                rowToUpdate.AdditionalLabel1Content = ModelLabels.DelayOnTimer.Localize() + ": " + functionInformation.DelayOnTimer.Value.ToString();
            }

            // Label 2 follows the same rule as label 1: set only when a value is present, never
            // cleared.
            if (functionInformation.DelayOffTimer.HasValue)
            {
                rowToUpdate.AdditionalLabel2Visibility = Visibility.Visible;
                rowToUpdate.AdditionalLabel2Content = ModelLabels.DelayOffTimer.Localize() + ": " + functionInformation.DelayOffTimer.Value.ToString();
            }
        }
    }
}
