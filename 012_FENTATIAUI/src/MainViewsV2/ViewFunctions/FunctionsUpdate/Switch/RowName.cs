/*
 * Row name keys whose values, via nameof, equal their identifiers: TimerOff and DisableTimer.
 */
namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Switch
{
    public static class RowName
    {
        public const string TimerOff = nameof(TimerOff);
        public const string DisableTimer = nameof(DisableTimer);
    }
}
