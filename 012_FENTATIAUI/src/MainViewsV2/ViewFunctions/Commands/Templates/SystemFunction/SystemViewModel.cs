namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.SystemFunction
{
    /// <summary>
    /// Command panel of the system function row: the system function has no live commands, so its
    /// send command does nothing.
    /// </summary>
    public class SystemViewModel : CommandViewModel
    {
        public SystemViewModel(int fxId)
        {
            FxId = fxId;
            SendData = new SendDataCommand();
        }

        public SendDataCommand SendData { get; }
    }
}
