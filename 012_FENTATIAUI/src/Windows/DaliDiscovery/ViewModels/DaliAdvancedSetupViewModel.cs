using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using FENTATIA.UI.Options;

namespace FENTATIA.UI.Windows.DaliDiscovery.ViewModels
{
    /// <summary>
    /// State of the advanced DALI set-up window: the devices found by random address (one of them may be the
    /// selected one), the short addresses configured on the bus, the history of the actions, and the texts the
    /// user types for the swap and the direct command. The strategies fill it from the controller's replies.
    /// </summary>
    public class DaliAdvancedSetupViewModel : INotifyPropertyChanged
    {
        private bool _isReady = true;
        private string _lastActionInfoMessage;
        private int? _indexOfSelectedRandom;
        private bool _isRandomAddressActionEnabled;
        private bool _isShortAddressActionEnabled;
        private string _executeCmdArgument1;
        private string _executeCmdArgument2;
        private string _swapShortAddressSource;
        private string _swapShortAddressDestination;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The dimmer's signal rows, read to name the configured devices by their ballast number.
        /// </summary>
        public ObservableCollection<VmDaliSignal> OriginalVmDaliSignals { get; set; }

        public ObservableCollection<string> HistoryInformations { get; } = new ObservableCollection<string>();

        public ObservableCollection<DiscoveredDeviceItem> DiscoveredDevices { get; } = new ObservableCollection<DiscoveredDeviceItem>();

        public ObservableCollection<ConfiguredDeviceItem> ConfiguredDevices { get; } = new ObservableCollection<ConfiguredDeviceItem>();

        /// <summary>
        /// False while an action runs; the controller drops the actions asked meanwhile.
        /// </summary>
        public bool IsReady
        {
            get => _isReady;
            set => SetProperty(ref _isReady, value);
        }

        public string LastActionInfoMessage
        {
            get => _lastActionInfoMessage;
            set => SetProperty(ref _lastActionInfoMessage, value);
        }

        /// <summary>
        /// Index in DiscoveredDevices of the device selected by random address; null when none is.
        /// </summary>
        public int? IndexOfSelectedRandom
        {
            get => _indexOfSelectedRandom;
            set => SetProperty(ref _indexOfSelectedRandom, value);
        }

        public bool IsRandomAddressActionEnabled
        {
            get => _isRandomAddressActionEnabled;
            set => SetProperty(ref _isRandomAddressActionEnabled, value);
        }

        public bool IsShortAddressActionEnabled
        {
            get => _isShortAddressActionEnabled;
            set => SetProperty(ref _isShortAddressActionEnabled, value);
        }

        public string ExecuteCmdArgument1
        {
            get => _executeCmdArgument1;
            set => SetProperty(ref _executeCmdArgument1, value);
        }

        public string ExecuteCmdArgument2
        {
            get => _executeCmdArgument2;
            set => SetProperty(ref _executeCmdArgument2, value);
        }

        public string SwapShortAddressSource
        {
            get => _swapShortAddressSource;
            set => SetProperty(ref _swapShortAddressSource, value);
        }

        public string SwapShortAddressDestination
        {
            get => _swapShortAddressDestination;
            set => SetProperty(ref _swapShortAddressDestination, value);
        }

        private void SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(field, value)) return;
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
