/*
 * Maps a system-function live-data event onto the row's icons in the same way as the dimmer
 * handler. The override on and off icons follow their own flags, and the automation-disabled and
 * presence flags each pick one icon of a Visible/Collapsed pair.
 */
using System.Windows;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData
{
    /// <summary>
    /// Live-data handler of the system function: override, automation and presence icons.
    /// </summary>
    public class SystemFunction : LiveData
    {
        protected override void UpdateIcons(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            // Any other event type returns at once, so no icon changes.
            if (!(liveDataOptionLegacyEvent is LiveDataOptionLegacyFunctionSystemFunction liveDataEvent)) return;
            rowToUpdate.OverrideOnActiveVisibility = liveDataEvent.IsOverrideOn ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.OverrideOffActiveVisibility = liveDataEvent.IsOverrideOff ? Visibility.Visible : Visibility.Collapsed;
            // Collapsed, rather than Hidden, frees the icon's layout space, so only one icon of
            // each pair takes room.
            rowToUpdate.DisableOnVisibility = liveDataEvent.IsAutomationDisabled ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.DisableOffVisibility = liveDataEvent.IsAutomationDisabled ? Visibility.Collapsed : Visibility.Visible;
            rowToUpdate.PirOnVisibility = liveDataEvent.IsPirActive ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.PirOffVisibility = liveDataEvent.IsPirActive ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
