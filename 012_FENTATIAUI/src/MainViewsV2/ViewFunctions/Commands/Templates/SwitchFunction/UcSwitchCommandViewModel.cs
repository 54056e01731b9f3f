namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.SwitchFunction
{
    /// <summary>
    /// Command panel of the switch row in the functions view. It offers no buttons of its own:
    /// the row builder only needs the function id.
    /// </summary>
    public class UcSwitchCommandViewModel : CommandViewModel
    {
        public UcSwitchCommandViewModel(int fxId)
        {
            FxId = fxId;
        }
    }
}
