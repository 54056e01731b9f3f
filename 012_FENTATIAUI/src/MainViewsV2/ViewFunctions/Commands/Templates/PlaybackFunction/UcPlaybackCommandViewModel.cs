namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.PlaybackFunction
{
    /// <summary>
    /// Command panel of the playback row in the functions view. It offers no buttons of its own:
    /// the row builder only needs the function id.
    /// </summary>
    public class UcPlaybackCommandViewModel : CommandViewModel
    {
        public UcPlaybackCommandViewModel(int fxId)
        {
            FxId = fxId;
        }
    }
}
