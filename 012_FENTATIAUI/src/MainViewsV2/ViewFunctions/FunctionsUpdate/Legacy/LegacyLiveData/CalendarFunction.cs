/*
 * Sets the row's two disable icons from a calendar live-data event, so that exactly one of them is
 * visible.
 */
using System.Windows;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData
{
    /// <summary>
    /// Live-data handler of the calendar function: the enable state shows as the automation icons (0 is disabled).
    /// </summary>
    public class CalendarFunction : LiveData
    {
        protected override void UpdateIcons(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            // Events of other legacy function types leave the row's icons unchanged.
            if (!(liveDataOptionLegacyEvent is LiveDataOptionLegacyFunctionCalendar liveDataEvent)) return;
            // A missing enable state keeps the current icons instead of counting as disabled.
            if (!liveDataEvent.EnableState.HasValue) return;
            // EnableState 0 makes DisableOn visible and DisableOff collapsed, and any non-zero
            // value, such as 1, does the reverse.
            rowToUpdate.DisableOnVisibility = liveDataEvent.EnableState.Value == 0 ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.DisableOffVisibility = liveDataEvent.EnableState.Value == 0 ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
