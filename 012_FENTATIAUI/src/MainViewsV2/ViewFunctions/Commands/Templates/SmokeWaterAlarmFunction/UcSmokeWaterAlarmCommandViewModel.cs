namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.SmokeWaterAlarmFunction
{
    /// <summary>
    /// Command panel of the smoke and water alarm row in the functions view. It offers no buttons of its own:
    /// the row builder only needs the function id.
    /// </summary>
    public class UcSmokeWaterAlarmCommandViewModel : CommandViewModel
    {
        public UcSmokeWaterAlarmCommandViewModel(int fxId)
        {
            FxId = fxId;
        }
    }
}
