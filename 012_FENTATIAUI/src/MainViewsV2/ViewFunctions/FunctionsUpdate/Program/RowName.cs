/*
 * String row keys; DelayOff uses nameof, so its value equals its identifier.
 */
namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Program
{
    public static class RowName
    {
        public const string TimeOn = "TimerOff";
        public const string DelayOff = nameof(DelayOff);
    }
}
