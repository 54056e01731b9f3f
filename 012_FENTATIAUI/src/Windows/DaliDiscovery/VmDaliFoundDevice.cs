using System.Collections.ObjectModel;
using System.ComponentModel;
using FENTATIA.UI.Options;

namespace FENTATIA.UI.Windows.DaliDiscovery
{
    /// <summary>
    /// One grid row of the DALI discovery window: a ballast number found on the bus and the dimmer signal the user
    /// maps it to, chosen among VmSignalCombo. Setters raise PropertyChanged only when the value changes.
    /// </summary>
    public class VmDaliFoundDevice : INotifyPropertyChanged
    {
        private int _ballastId;
        private bool _isBallastOn;
        private bool _isVisible;
        private VmDaliSignal _selectedDaliSignal;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public int BallastId
        {
            get => _ballastId;
            set
            {
                if (_ballastId == value) return;
                _ballastId = value;
                OnPropertyChanged("BallastId");
            }
        }

        public bool IsBallastOn
        {
            get => _isBallastOn;
            set
            {
                if (_isBallastOn == value) return;
                _isBallastOn = value;
                OnPropertyChanged("IsBallastOn");
            }
        }

        public bool IsVisible
        {
            get => _isVisible;
            set
            {
                if (_isVisible == value) return;
                _isVisible = value;
                OnPropertyChanged("IsVisible");
            }
        }

        public VmDaliSignal SelectedDaliSignal
        {
            get => _selectedDaliSignal;
            set
            {
                if (_selectedDaliSignal == value) return;
                _selectedDaliSignal = value;
                OnPropertyChanged("SelectedDaliSignal");
            }
        }

        public ObservableCollection<VmDaliSignal> VmSignalCombo { get; set; }
    }
}
