/*
 * Builds a multi-line summary of a twin output group's output counts and shows it in the row's
 * first extra label. UpdateAdditionalState continues only for twin output group events whose row
 * id resolves to an IFunction in the installation. The function itself is not used beyond that
 * check. Counts are appended in a fixed order, each as a localized name, a separator, the number
 * and a line break, and absent counts are skipped.
 */
using System;
using System.Windows;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent;
using FENTATIA.Model.Parameters.v2.Events;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData
{
    /// <summary>
    /// Represents manage live data for function twin output group.
    /// </summary>
    /// <seealso cref="LiveData" />
    public class TwinOutputGroupFunction : LiveData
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
            // A null event, or an event for another function type, fails this test, so the label
            // is not changed.
            if (!(liveDataOptionLegacyEvent is LiveDataOptionLegacyFunctionTwinOutputGroup functionInformation))
            {
                return;
            }

            // The result of this lookup is only tested, not kept. The check stops the label from
            // being shown for rows that have no matching function.
            if (!(Model.Installation.Installation.GetInstance()[rowToUpdate.FxId] is Model.Interfaces.IFunction))
            {
                return;
            }

            // The label is made visible before any count is checked, so if every count is absent
            // it shows an empty string.
            rowToUpdate.AdditionalLabel1Visibility = Visibility.Visible;
            string countsText = string.Empty;

            // The first count present replaces the empty starting text; each later block appends
            // to whatever has been built so far.
            if (functionInformation.OutputsConnected.HasValue)
            {
                countsText = Model.Common.ModelLabels.OutputsConnected.Localize() + "  : " + functionInformation.OutputsConnected.ToStringInvariant() + Environment.NewLine;
            }

            if (functionInformation.OutputsAvailable.HasValue)
            {
                // For example, with 4 connected, 3 available and the rest absent, the text ends up
                // as two lines: connected, then available, each ending in a line break.
                countsText = countsText + Model.Common.ModelLabels.OutputsAvailable.Localize() + "  : " + functionInformation.OutputsAvailable.ToStringInvariant() + Environment.NewLine;
            }

            if (functionInformation.OutputsService.HasValue)
            {
                countsText = countsText + Model.Common.ModelLabels.OutputsService.Localize() + "  : " + functionInformation.OutputsService.ToStringInvariant() + Environment.NewLine;
            }

            if (functionInformation.OutputsFault.HasValue)
            {
                countsText = countsText + Model.Common.ModelLabels.OutputsFault.Localize() + "  : " + functionInformation.OutputsFault.ToStringInvariant() + Environment.NewLine;
            }

            if (functionInformation.OutputsToActivate.HasValue)
            {
                countsText = countsText + Model.Common.ModelLabels.OutputsToActivate.Localize() + "  : " + functionInformation.OutputsToActivate.ToStringInvariant() + Environment.NewLine;
            }

            if (functionInformation.OutputsActivated.HasValue)
            {
                countsText = countsText + Model.Common.ModelLabels.OutputsActivated.Localize() + "  : " + functionInformation.OutputsActivated.ToStringInvariant() + Environment.NewLine;
            }

            // The whole text is assigned in one step and replaces any earlier content of the
            // label, even when the new text is empty.
            rowToUpdate.AdditionalLabel1Content = countsText;
        }
    }
}
