namespace FENTATIA.UI.Controls.ModbusDriverEditor
{
    /// <summary>
    /// The build progress shown under the editor: the percentage and its text.
    /// </summary>
    public class UcProgressBarViewModel : UcPanelViewModelBase
    {
        private int _percentage;
        public int Percentage { get => _percentage; set => SetField(ref _percentage, value); }

        private string _progressBarText;
        public string ProgressBarText { get => _progressBarText; set => SetField(ref _progressBarText, value); }
    }
}
