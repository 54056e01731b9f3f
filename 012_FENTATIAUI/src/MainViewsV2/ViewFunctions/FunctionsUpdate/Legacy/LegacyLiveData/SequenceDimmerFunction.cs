/*
 * Updates a sequence-dimmer function row from its live-data event. UpdateIcons sets the override
 * and automation-disable icons. UpdateAdditionalState shows or hides two labels for the active
 * output and the countdown, then writes On/Off text into three diagnostic sub-rows. Both methods
 * return early when the event is not the sequence-dimmer option type.
 */
using System.Windows;
using FENTATIA.Common;
using FENTATIA.Extensions;
using static FENTATIA.Localization.Keys.Windows.MainWindow;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData
{
    public class SequenceDimmerFunction : LiveData
    {
        protected override void UpdateIcons(RowFunctionViewModel rowToUpdate, FENTATIA.Model.Parameters.v2.Events.LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            // If the cast fails, the as-cast gives null and the row is left unchanged.
            var concreteLiveDataOption = liveDataOptionLegacyEvent as FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent.LiveDataOptionLegacyFunctionSequenceDimmer;
            if (concreteLiveDataOption == null) return;
            rowToUpdate.OverrideOnActiveVisibility = concreteLiveDataOption.IsOverrideOn ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.OverrideOffActiveVisibility = concreteLiveDataOption.IsOverrideOff ? Visibility.Visible : Visibility.Collapsed;
            // DisableOn and DisableOff are set as opposites of IsAutomationDisabled, so exactly
            // one of them shows.
            rowToUpdate.DisableOnVisibility = concreteLiveDataOption.IsAutomationDisabled ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.DisableOffVisibility = concreteLiveDataOption.IsAutomationDisabled ? Visibility.Collapsed : Visibility.Visible;
        }

        protected override void UpdateAdditionalState(RowFunctionViewModel rowToUpdate, FENTATIA.Model.Parameters.v2.Events.LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            var concreteLiveDataOption = liveDataOptionLegacyEvent as FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent.LiveDataOptionLegacyFunctionSequenceDimmer;
            if (concreteLiveDataOption == null) return;
            // Unlike the rollerblind handler, an absent reading hides its label and blanks its
            // text, so stale values do not stay on screen.
            rowToUpdate.AdditionalLabel1Visibility = concreteLiveDataOption.ActiveOutput.HasValue ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.AdditionalLabel2Visibility = concreteLiveDataOption.CountdownTimer.HasValue ? Visibility.Visible : Visibility.Collapsed;
            // The label is the MainWindow.LiveData.ActiveOutput value as it stands, then ": " and
            // the number; an active output of 3 gives "<prefix>: 3".
            rowToUpdate.AdditionalLabel1Content = concreteLiveDataOption.ActiveOutput.HasValue ? FENTATIA.Localization.Keys.Windows.MainWindow.LiveData.ActiveOutput + ": " + concreteLiveDataOption.ActiveOutput.Value.ToString() : string.Empty;
            // The countdown is followed by the localized seconds unit with no space; a value of 15
            // gives "<prefix>: 15" plus that unit.
            rowToUpdate.AdditionalLabel2Content = concreteLiveDataOption.CountdownTimer.HasValue ? FENTATIA.Localization.Keys.Windows.MainWindow.LiveData.CountdownTimer + ": " + concreteLiveDataOption.CountdownTimer.Value.ToString() + MeasureUnits.Seconds.Localize() : string.Empty;

            // InAutomation reads On when automation is disabled. The override flags go to the
            // plain InOverride families, not the open or close variants used for blinds.
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.InAutomation, concreteLiveDataOption.LiveObjectUid, concreteLiveDataOption.IsAutomationDisabled ? ModelLabels.On.Localize() : ModelLabels.Off.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.InOverrideOff, concreteLiveDataOption.LiveObjectUid,
                concreteLiveDataOption.IsOverrideOff ? ModelLabels.On.Localize() : ModelLabels.Off.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.InOverrideOn, concreteLiveDataOption.LiveObjectUid,
                concreteLiveDataOption.IsOverrideOn ? ModelLabels.On.Localize() : ModelLabels.Off.Localize());
        }
    }
}
