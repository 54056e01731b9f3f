/*
 * Updates a group alarm row from the legacy group alarm event. UpdateIcons sets the override and
 * automation icons, and UpdateAdditionalState sets two diagnostic rows and a label showing the
 * automation timer. Both methods return with no change when the event is of another type. Neither
 * needs an installation lookup, since every value comes from the event itself.
 */
using System;
using System.Windows;
using FENTATIA.Common;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData
{
    public class GroupAlarmFunction : LiveData
    {
        protected override void UpdateIcons(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            LiveDataOptionLegacyFunctionGroupAlarm liveDataOptionLegacyFunctionGroupAlarm = liveDataOptionLegacyEvent as LiveDataOptionLegacyFunctionGroupAlarm;

            if (liveDataOptionLegacyFunctionGroupAlarm == null)
            {
                return;
            }

            // Each override flag drives its own icon. The two disable icons are complementary, so
            // exactly one of them is visible.
            rowToUpdate.OverrideOnActiveVisibility = liveDataOptionLegacyFunctionGroupAlarm.IsOverrideOn ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.OverrideOffActiveVisibility = liveDataOptionLegacyFunctionGroupAlarm.IsOverrideOff ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.DisableOnVisibility = liveDataOptionLegacyFunctionGroupAlarm.IsAutomationDisabled ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.DisableOffVisibility = liveDataOptionLegacyFunctionGroupAlarm.IsAutomationDisabled ? Visibility.Collapsed : Visibility.Visible;
        }

        protected override void UpdateAdditionalState(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            LiveDataOptionLegacyFunctionGroupAlarm liveDataOptionLegacyFunctionGroupAlarm = liveDataOptionLegacyEvent as LiveDataOptionLegacyFunctionGroupAlarm;

            if (liveDataOptionLegacyFunctionGroupAlarm == null)
            {
                return;
            }

            // DimStatus reports IsOverrideOff and DimStatus2 reports IsOverrideOn, the same
            // pairing the dimmer handler uses.
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.DimStatus, liveDataOptionLegacyFunctionGroupAlarm.LiveObjectUid, liveDataOptionLegacyFunctionGroupAlarm.IsOverrideOff ? ModelLabels.Enabled.Localize() : ModelLabels.Disabled.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.DimStatus2, liveDataOptionLegacyFunctionGroupAlarm.LiveObjectUid, liveDataOptionLegacyFunctionGroupAlarm.IsOverrideOn ? ModelLabels.Enabled.Localize() : ModelLabels.Disabled.Localize());

            if (rowToUpdate != null)
            {
                // The timer label is visible only while a timer value is present; otherwise it is
                // collapsed and its text is set to empty.
                rowToUpdate.AdditionalLabel1Visibility = liveDataOptionLegacyFunctionGroupAlarm.GroupAutomationTimer.HasValue ? Visibility.Visible : Visibility.Collapsed;
            }
            if (rowToUpdate != null)
            {
                // Convert.ToInt32 gives whole seconds. For a fractional value it rounds to the
                // nearest integer with halves going to even, so 12.5 shows as 12 and 13.5 as 14.
                rowToUpdate.AdditionalLabel1Content = liveDataOptionLegacyFunctionGroupAlarm.GroupAutomationTimer.HasValue ? FENTATIA.Localization.OldKeys.ModelLabels.DisableAutomationTimeout.Localize() + ": " + Convert.ToInt32(liveDataOptionLegacyFunctionGroupAlarm.GroupAutomationTimer.Value).ToString() + FENTATIA.Extensions.LocalizationExtensions.Localize(MeasureUnits.SEC) : string.Empty;
            }

        }
    }
}
