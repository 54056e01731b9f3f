/*
 * Applies zone alarm live events to a function row on the legacy live-data path. Both overrides
 * cast the generic legacy event to the zone alarm event and return at once for any other type.
 * UpdateIcons sets the override and disable icons from the event's flags. UpdateAdditionalState
 * writes On/Off text into three diagnostic state rows and shows the arming and disarming timers as
 * extra labels.
 */
using System;
using FENTATIA.Common;
using System.Windows;
using FENTATIA.Localization;
using FENTATIA.Localization.OldKeys;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using LegacyFunctionEvent = FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent;
using ModelLabels = FENTATIA.Model.Common.ModelLabels;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData
{
    public class ZoneAlarmFunction : LiveData
    {
        protected override void UpdateIcons(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            LegacyFunctionEvent.LiveDataOptionLegacyFunctionZoneAlarm liveDataOptionEvent = liveDataOptionLegacyEvent as LegacyFunctionEvent.LiveDataOptionLegacyFunctionZoneAlarm;
            if (liveDataOptionEvent == null)
                return;

            // DisableOn and DisableOff are set from the same flag in opposite senses, so exactly
            // one of them is visible.
            rowToUpdate.OverrideOnActiveVisibility = liveDataOptionEvent.IsOverrideOn ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.OverrideOffActiveVisibility = liveDataOptionEvent.IsOverrideOff ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.DisableOnVisibility = liveDataOptionEvent.IsAutomationDisabled ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.DisableOffVisibility = (liveDataOptionEvent.IsAutomationDisabled) ? Visibility.Collapsed : Visibility.Visible;
        }

        protected override void UpdateAdditionalState(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            LegacyFunctionEvent.LiveDataOptionLegacyFunctionZoneAlarm liveDataOptionEvent = liveDataOptionLegacyEvent as LegacyFunctionEvent.LiveDataOptionLegacyFunctionZoneAlarm;
            if (liveDataOptionEvent == null)
                return;

            // Each diagnostic family carries one flag: Property shows automation disabled,
            // InputRemote the off override, and Command the on override, with true shown as the
            // localized On label.
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.Property, liveDataOptionEvent.LiveObjectUid, liveDataOptionEvent.IsAutomationDisabled ? ModelLabels.On.Localize() : ModelLabels.Off.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.InputRemote, liveDataOptionEvent.LiveObjectUid, liveDataOptionEvent.IsOverrideOff ? ModelLabels.On.Localize() : ModelLabels.Off.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.Command, liveDataOptionEvent.LiveObjectUid, liveDataOptionEvent.IsOverrideOn ? ModelLabels.On.Localize() : ModelLabels.Off.Localize());

            // The state-row helper above receives the row even when it is null, but the label
            // writes here are made only when the row exists.
            if (rowToUpdate != null)
                rowToUpdate.AdditionalLabel1Visibility = liveDataOptionEvent.ArmingTimer.HasValue ? Visibility.Visible : Visibility.Collapsed;
            // A timer value of 12 gives the localized arming label, a colon, 12 and the seconds
            // unit, after passing the value through Convert.ToInt32; with no value the label is
            // hidden and its text emptied.
            if (rowToUpdate != null)
                rowToUpdate.AdditionalLabel1Content = liveDataOptionEvent.ArmingTimer.HasValue ? $"{ModelLabels.Arming.Localize()}: {Convert.ToInt32(liveDataOptionEvent.ArmingTimer.Value)}{FENTATIA.Localization.OldKeys.MeasureUnits.Seconds.Localize()}" : string.Empty;

            if (rowToUpdate != null)
                rowToUpdate.AdditionalLabel2Visibility = liveDataOptionEvent.DisarmingTimer.HasValue ? Visibility.Visible : Visibility.Collapsed;
            // Disarming mirrors the arming label in the second label slot, with the same
            // visibility rule.
            if (rowToUpdate != null)
                rowToUpdate.AdditionalLabel2Content = liveDataOptionEvent.DisarmingTimer.HasValue ? $"{ModelLabels.Disarming.Localize()}: {Convert.ToInt32(liveDataOptionEvent.DisarmingTimer.Value)}{FENTATIA.Common.MeasureUnits.Seconds.Localize()}" : string.Empty;
        }
    }
}
