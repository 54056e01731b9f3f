namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.CalendarFunction
{
    /// <summary>
    /// Command panel of the calendar (scheduler) row in the functions view. It offers no buttons of its own:
    /// the row builder only needs the function id.
    /// </summary>
    public class UcCalendarCommandViewModel : CommandViewModel
    {
        public UcCalendarCommandViewModel(int fxId)
        {
            FxId = fxId;
        }
    }
}
