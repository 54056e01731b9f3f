namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.ProgramFunction
{
    /// <summary>
    /// Command panel of the program row in the functions view. It offers no buttons of its own:
    /// the row builder only needs the function id.
    /// </summary>
    public class UcProgramCommandViewModel : CommandViewModel
    {
        public UcProgramCommandViewModel(int fxId)
        {
            FxId = fxId;
        }
    }
}
