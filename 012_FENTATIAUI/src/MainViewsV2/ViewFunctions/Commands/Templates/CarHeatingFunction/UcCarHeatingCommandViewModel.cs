namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.CarHeatingFunction
{
    /// <summary>
    /// Command panel of the car heating row in the functions view. It offers no buttons of its own:
    /// the row builder only needs the function id.
    /// </summary>
    public class UcCarHeatingCommandViewModel : CommandViewModel
    {
        public UcCarHeatingCommandViewModel(int fxId)
        {
            FxId = fxId;
        }
    }
}
