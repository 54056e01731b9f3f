/*
 * Maps the live data of an on/off control function onto its row. UpdateIcons sets the override and
 * automation icons, and UpdateAdditionalState writes the UserMenu, OverrideOff and OverrideOn
 * diagnostic rows. Each override first casts the event to the on/off control type and returns
 * without changes for any other event type.
 */
using FENTATIA.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent;
using System.Windows;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData
{
    public class ControlOnOffFunction : LiveData
    {
        protected override void UpdateIcons(RowFunctionViewModel rowToUpdate, Model.Parameters.v2.Events.LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            // A failed cast yields null, which is how an event meant for another function type is
            // ignored.
            LiveDataOptionLegacyFunctionControlOnOff controlOnOffLiveDataOptionLegacyEvent = liveDataOptionLegacyEvent as LiveDataOptionLegacyFunctionControlOnOff;
            if (controlOnOffLiveDataOptionLegacyEvent == null)
            {
                return;
            }

            // The override icons show only while their flag is true; DisableOn and DisableOff are
            // set as opposites so that exactly one is visible.
            rowToUpdate.OverrideOnActiveVisibility = controlOnOffLiveDataOptionLegacyEvent.IsOverrideOn ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.OverrideOffActiveVisibility = controlOnOffLiveDataOptionLegacyEvent.IsOverrideOff ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.DisableOnVisibility = controlOnOffLiveDataOptionLegacyEvent.IsAutomationDisabled ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.DisableOffVisibility = controlOnOffLiveDataOptionLegacyEvent.IsAutomationDisabled ? Visibility.Collapsed : Visibility.Visible;
        }

        protected override void UpdateAdditionalState(RowFunctionViewModel rowToUpdate, Model.Parameters.v2.Events.LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            LiveDataOptionLegacyFunctionControlOnOff controlOnOffLiveDataOptionLegacyEvent = liveDataOptionLegacyEvent as LiveDataOptionLegacyFunctionControlOnOff;
            if (controlOnOffLiveDataOptionLegacyEvent == null)
            {
                return;
            }

            // The three rows share the inherited row update helper, keyed by the live object UID.
            // A true flag selects the localized disabled label and false the enabled label.
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.UserMenu, controlOnOffLiveDataOptionLegacyEvent.LiveObjectUid, controlOnOffLiveDataOptionLegacyEvent.IsAutomationDisabled ? ModelLabels.DisabledLowerCase.Localize() : ModelLabels.EnabledLowerCase.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.OverrideOff, controlOnOffLiveDataOptionLegacyEvent.LiveObjectUid, controlOnOffLiveDataOptionLegacyEvent.IsOverrideOff ? ModelLabels.DisabledLowerCase.Localize() : ModelLabels.EnabledLowerCase.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.OverrideOn, controlOnOffLiveDataOptionLegacyEvent.LiveObjectUid, controlOnOffLiveDataOptionLegacyEvent.IsOverrideOn ? ModelLabels.DisabledLowerCase.Localize() : ModelLabels.EnabledLowerCase.Localize());
        }
    }
}
