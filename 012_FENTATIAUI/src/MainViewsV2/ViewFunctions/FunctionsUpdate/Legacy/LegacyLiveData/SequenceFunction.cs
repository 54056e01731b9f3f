/*
 * Updates a sequence function row from its live-data event. UpdateIcons sets only the
 * automation-disable icons. UpdateAdditionalState fills the active-output and countdown labels,
 * sets the override and disable icons, and writes On/Off text to three diagnostic sub-rows. Both
 * methods leave the row unchanged when the event is not the sequence option type.
 */
using System.Windows;
using FENTATIA.Common;
using FENTATIA.Extensions;
using static FENTATIA.Localization.Keys.Windows.MainWindow;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData
{
    public class SequenceFunction : LiveData
    {
        protected override void UpdateIcons(RowFunctionViewModel rowToUpdate, FENTATIA.Model.Parameters.v2.Events.LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            var concreteLiveDataOption = liveDataOptionLegacyEvent as FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent.LiveDataOptionLegacyFunctionSequence;
            if (concreteLiveDataOption == null) return;
            // These two visibilities are set again by UpdateAdditionalState from the same flag, so
            // both methods agree whichever one runs last.
            rowToUpdate.DisableOnVisibility = concreteLiveDataOption.IsAutomationDisabled ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.DisableOffVisibility = concreteLiveDataOption.IsAutomationDisabled ? Visibility.Collapsed : Visibility.Visible;
        }

        protected override void UpdateAdditionalState(RowFunctionViewModel rowToUpdate, FENTATIA.Model.Parameters.v2.Events.LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            var concreteLiveDataOption = liveDataOptionLegacyEvent as FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent.LiveDataOptionLegacyFunctionSequence;
            if (concreteLiveDataOption == null) return;
            // An absent output or countdown hides its label and sets its text to empty. A
            // countdown of 15 reads "<prefix>: 15" plus the localized seconds unit, with no space
            // before the unit.
            rowToUpdate.AdditionalLabel1Visibility = concreteLiveDataOption.ActiveOutput.HasValue ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.AdditionalLabel2Visibility = concreteLiveDataOption.CountdownTimer.HasValue ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.AdditionalLabel1Content = concreteLiveDataOption.ActiveOutput.HasValue ? FENTATIA.Localization.Keys.Windows.MainWindow.LiveData.ActiveOutput + ": " + concreteLiveDataOption.ActiveOutput.Value.ToString() : string.Empty;
            rowToUpdate.AdditionalLabel2Content = concreteLiveDataOption.CountdownTimer.HasValue ? FENTATIA.Localization.Keys.Windows.MainWindow.LiveData.CountdownTimer + ": " + concreteLiveDataOption.CountdownTimer.Value.ToString() + MeasureUnits.Seconds.Localize() : string.Empty;
            // The override icons are set only in this method for sequences, while the dimmer
            // handler sets them in UpdateIcons.
            rowToUpdate.OverrideOnActiveVisibility = concreteLiveDataOption.IsOverrideOn ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.OverrideOffActiveVisibility = concreteLiveDataOption.IsOverrideOff ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.DisableOnVisibility = concreteLiveDataOption.IsAutomationDisabled ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.DisableOffVisibility = concreteLiveDataOption.IsAutomationDisabled ? Visibility.Collapsed : Visibility.Visible;
            // The On/Off text here comes from the OldKeys ModelLabels, and InAutomation reads On
            // when automation is disabled.
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.InAutomation, concreteLiveDataOption.LiveObjectUid, concreteLiveDataOption.IsAutomationDisabled ? FENTATIA.Localization.OldKeys.ModelLabels.On.Localize() : FENTATIA.Localization.OldKeys.ModelLabels.Off.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.InOverrideOff, concreteLiveDataOption.LiveObjectUid,
                concreteLiveDataOption.IsOverrideOff ? FENTATIA.Localization.OldKeys.ModelLabels.On.Localize() : FENTATIA.Localization.OldKeys.ModelLabels.Off.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.InOverrideOn, concreteLiveDataOption.LiveObjectUid,
                concreteLiveDataOption.IsOverrideOn ? FENTATIA.Localization.OldKeys.ModelLabels.On.Localize() : FENTATIA.Localization.OldKeys.ModelLabels.Off.Localize());
        }
    }
}
