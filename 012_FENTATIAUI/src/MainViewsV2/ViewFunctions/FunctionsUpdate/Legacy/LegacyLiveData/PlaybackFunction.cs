/*
 * Maps a playback function's live-data event onto its row. UpdateIcons sets the override and
 * automation-disabled icons. UpdateAdditionalState fills the active-output and countdown labels
 * and the Mode, OffState and OnState diagnostic rows. Both methods return without changes unless
 * the event is a LiveDataOptionLegacyFunctionPlayback. Unlike the light function, no installation
 * lookup is done, so everything shown comes from the event itself.
 */
using System.Windows;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.Common;
using FENTATIA.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Extensions;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData
{
    public class PlaybackFunction : LiveData
    {
        protected override void UpdateIcons(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            LiveDataOptionLegacyFunctionPlayback liveDatalegacyEvent = liveDataOptionLegacyEvent as LiveDataOptionLegacyFunctionPlayback;
            if (liveDatalegacyEvent == null) return;

            // Override icons show only while that override flag is set.
            rowToUpdate.OverrideOnActiveVisibility = liveDatalegacyEvent.IsOverrideOn ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.OverrideOffActiveVisibility = liveDatalegacyEvent.IsOverrideOff ? Visibility.Visible : Visibility.Collapsed;

            rowToUpdate.DisableOnVisibility = liveDatalegacyEvent.IsAutomationDisabled ? Visibility.Visible : Visibility.Collapsed;
            // The automation pair is complementary, so one of the two icons is always visible.
            rowToUpdate.DisableOffVisibility = liveDatalegacyEvent.IsAutomationDisabled ? Visibility.Collapsed : Visibility.Visible;

        }

        protected override void UpdateAdditionalState(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            LiveDataOptionLegacyFunctionPlayback liveDatalegacyEvent = liveDataOptionLegacyEvent as LiveDataOptionLegacyFunctionPlayback;
            if (liveDatalegacyEvent == null) return;

            // Each label is shown only when its value is present, and its content is emptied
            // otherwise.
            rowToUpdate.AdditionalLabel1Visibility = liveDatalegacyEvent.ActiveOutput.HasValue ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.AdditionalLabel2Visibility = liveDatalegacyEvent.CountdownTimer.HasValue ? Visibility.Visible : Visibility.Collapsed;
            
            rowToUpdate.AdditionalLabel1Content = liveDatalegacyEvent.ActiveOutput.HasValue ? (string)Keys.Windows.MainWindow.LiveData.ActiveOutput + ": " + liveDatalegacyEvent.ActiveOutput.Value.ToString() : string.Empty;
            // The countdown is shown unrounded, with the localized seconds unit appended.
            rowToUpdate.AdditionalLabel2Content = liveDatalegacyEvent.CountdownTimer.HasValue ? (string)Keys.Windows.MainWindow.LiveData.CountdownTimer + ": " + liveDatalegacyEvent.CountdownTimer.Value.ToString() + MeasureUnits.s.Localize() : string.Empty;

            // A true flag shows the localized Disabled text and a false flag shows Auto, the same
            // mapping the light function uses.
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.Mode, liveDataOptionLegacyEvent.LiveObjectUid, liveDatalegacyEvent.IsAutomationDisabled ? ModelLabels.Disabled.Localize() : ModelLabels.Auto.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.OffState, liveDataOptionLegacyEvent.LiveObjectUid, liveDatalegacyEvent.IsOverrideOff ? ModelLabels.Disabled.Localize() : ModelLabels.Auto.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.OnState, liveDataOptionLegacyEvent.LiveObjectUid, liveDatalegacyEvent.IsOverrideOn ? ModelLabels.Disabled.Localize() : ModelLabels.Auto.Localize());

            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.Mode, liveDataOptionLegacyEvent.LiveObjectUid, liveDatalegacyEvent.IsAutomationDisabled ? ModelLabels.Disabled.Localize() : ModelLabels.Auto.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.OffState, liveDataOptionLegacyEvent.LiveObjectUid, liveDatalegacyEvent.IsOverrideOff ? ModelLabels.Disabled.Localize() : ModelLabels.Auto.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.OnState, liveDataOptionLegacyEvent.LiveObjectUid, liveDatalegacyEvent.IsOverrideOn ? ModelLabels.Disabled.Localize() : ModelLabels.Auto.Localize());
        }
    }
}
