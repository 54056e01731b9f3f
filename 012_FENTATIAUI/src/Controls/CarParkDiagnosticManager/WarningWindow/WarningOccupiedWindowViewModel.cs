using System;

namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.WarningWindow
{
    /// <summary>
    /// Asked before a calibration when a checked sensor is occupied: which sensors to calibrate
    /// (only the free ones, the free and red ones, or all). IsConfirm is set by the OK button.
    /// </summary>
    public class WarningOccupiedWindowViewModel : BaseViewModel
    {
        private AvailableWarning _selectedOption = AvailableWarning.CalibrateOnlyEmpty;

        public Array Options => Enum.GetValues(typeof(AvailableWarning));

        public AvailableWarning SelectedOption
        {
            get { return _selectedOption; }
            set
            {
                if (_selectedOption == value) return;
                _selectedOption = value;
                OnPropertyChanged();
            }
        }

        public bool IsConfirm { get; set; }

        public string CmdConfirmLabel => FENTATIA.Localization.Keys.Application.CommonEntries.Button.Ok;

        public string CmdCancelLabel => FENTATIA.Localization.Keys.Application.CommonEntries.Button.Cancel;
    }
}
