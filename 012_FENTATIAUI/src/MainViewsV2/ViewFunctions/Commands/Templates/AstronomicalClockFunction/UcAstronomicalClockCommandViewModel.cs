namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.AstronomicalClockFunction
{
    /// <summary>
    /// Command panel of the astronomical clock row in the functions view. It offers no buttons of its own:
    /// the row builder only needs the function id.
    /// </summary>
    public class UcAstronomicalClockCommandViewModel : CommandViewModel
    {
        public UcAstronomicalClockCommandViewModel(int fxId)
        {
            FxId = fxId;
        }
    }
}
