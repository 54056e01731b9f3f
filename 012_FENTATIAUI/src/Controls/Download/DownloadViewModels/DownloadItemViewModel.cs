/*
 * Base view model for one row of the download tree, shared by module rows and network rows. Each
 * setter returns early when the value is unchanged; otherwise it raises PropertyChanged, also for
 * the computed properties that depend on it, since those have no setter to notify for themselves.
 * Checking a row goes through IsChecked, which ignores disabled rows and then calls the subclass
 * hook OnCheckedChanged. IsCheckedWithoutNotify sets the check mark while skipping both the
 * enabled test and the hook.
 */
using System;
using System.Windows;
using FENTATIA.UI.Controls.Download.Commands;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.Download.DownloadViewModels
{
    public abstract class DownloadItemViewModel : BaseViewModel
    {
        /// <summary>
        /// The shared parent view model, open to subclasses so they can read or change sibling rows
        /// and build commands on it.
        /// </summary>
        protected UcDownloadViewModel _downloadViewModel;

        private int _uid;
        private bool _isEnabled;
        private string _sinAddress;
        private string _name;
        private string _moduleIcon;
        private string _network;
        private string _statusIcon;
        private bool _isChecked;
        private string _itemCurrentStatus;
        private string _wirelessTimeoutStatus;
        private string _progressNetworkCompleteString;
        private int _progressNetworkCompleteValue;

        protected DownloadItemViewModel(UcDownloadViewModel dmVm)
        {
            _downloadViewModel = dmVm;
        }

        public int Uid
        {
            get => _uid;
            set
            {
                if (_uid == value) return;
                _uid = value;
                OnPropertyChanged(() => Uid);
            }
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                if (_isEnabled == value) return;
                _isEnabled = value;
                // IsCheckedEnabled is computed from IsEnabled, so it must be announced here too.
                OnPropertyChanged(() => IsCheckedEnabled);
                OnPropertyChanged(() => IsEnabled);
            }
        }

        public string SinAddress
        {
            get => _sinAddress;
            set
            {
                if (String.Equals(_sinAddress, value, StringComparison.Ordinal)) return;
                _sinAddress = value;
                // MainDescription joins SinAddress and Name, which is why both setters send this
                // extra notification.
                OnPropertyChanged(() => MainDescription);
                OnPropertyChanged(() => SinAddress);
            }
        }

        public string Name
        {
            get => _name;
            set
            {
                if (String.Equals(_name, value, StringComparison.Ordinal)) return;
                _name = value;
                OnPropertyChanged(() => MainDescription);
                OnPropertyChanged(() => Name);
            }
        }

        public string ModuleIcon
        {
            get => _moduleIcon;
            set
            {
                if (String.Equals(_moduleIcon, value, StringComparison.Ordinal)) return;
                _moduleIcon = value;
                OnPropertyChanged(() => ModuleIcon);
            }
        }

        public string Network
        {
            get => _network;
            set
            {
                if (String.Equals(_network, value, StringComparison.Ordinal)) return;
                _network = value;
                OnPropertyChanged(() => Network);
            }
        }

        public string StatusIcon
        {
            get => _statusIcon;
            set
            {
                // The icon drives four computed values. ToolTipDescription is named by string
                // because only the subclasses declare it.
                if (_statusIcon != value)
                {
                    _statusIcon = value;
                    OnPropertyChanged(() => StatusIcon);
                    OnPropertyChanged(() => IsRotating);
                    OnPropertyChanged(() => WirelessAddInfosVisibility);
                    OnPropertyChanged(() => IsCheckedEnabled);
                    OnPropertyChanged("ToolTipDescription");
                }
            }
        }

        /// <summary>
        /// Ordinal comparison against the progress icon URI. Any other icon, including null, counts
        /// as not rotating.
        /// </summary>
        public bool IsRotating => String.Equals(_statusIcon, "pack://application:,,,/UWP.UI;component/Resources/progress.png");

        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                if (_isChecked == value) return;

                // A disabled row silently keeps its previous state. The old value is captured
                // before assignment so the hook receives both ends of the change.
                if (IsEnabled && _isChecked != value)
                {
                    var fromValue = _isChecked;
                    _isChecked = value;
                    OnPropertyChanged(() => IsChecked);

                    // Runs after the field is updated and the change announced, so the hook sees
                    // the new IsChecked value on this row and on its siblings.
                    OnCheckedChanged(fromValue, _isChecked);
                }
            }
        }

        /// <summary>
        /// Sets the check state while bypassing IsEnabled and OnCheckedChanged, so one row can mark
        /// another without setting off that row's own reaction. PropertyChanged is raised even when
        /// the value was already the same.
        /// </summary>
        internal void IsCheckedWithoutNotify(bool isChecked)
        {
            _isChecked = isChecked;
            OnPropertyChanged(() => IsChecked);
        }

        /// <summary>
        /// False while the row shows the progress icon, and false for disabled rows.
        /// </summary>
        public bool IsCheckedEnabled => !IsRotating && IsEnabled;

        /// <summary>
        /// Example: SinAddress "3" and Name "Boiler" give "3 - Boiler". A null part becomes empty
        /// text, so a null Name gives "3 - ".
        /// </summary>
        public string MainDescription => SinAddress + " - " + Name;

        protected abstract void OnCheckedChanged(bool fromValue, bool toValue);


        public string ItemCurrentStatus
        {
            get => _itemCurrentStatus;
            set
            {
                if (_itemCurrentStatus != value)
                {
                    _itemCurrentStatus = value;
                    OnPropertyChanged(() => ItemCurrentStatus);
                }
            }
        }

        public string WirelessTimeoutStatus
        {
            get => _wirelessTimeoutStatus;
            set
            {
                if (_wirelessTimeoutStatus != value)
                {
                    _wirelessTimeoutStatus = value;
                    OnPropertyChanged(() => WirelessTimeoutStatus);
                }
            }
        }

        /// <summary>
        /// Wireless extra information is visible only while the row is rotating, using the same
        /// progress icon test.
        /// </summary>
        public Visibility WirelessAddInfosVisibility => IsRotating ? Visibility.Visible : Visibility.Collapsed;

        

        public string ProgressNetworkCompleteString
        {
            get => _progressNetworkCompleteString;
            set
            {
                if (_progressNetworkCompleteString != value)
                {
                    _progressNetworkCompleteString = value;
                    OnPropertyChanged(() => ProgressNetworkCompleteString);
                }
            }
        }

        public int ProgressNetworkCompleteValue
        {
            get => _progressNetworkCompleteValue;
            set
            {
                if (_progressNetworkCompleteValue != value)
                {
                    _progressNetworkCompleteValue = value;
                    OnPropertyChanged(() => ProgressNetworkCompleteValue);
                }
            }
        }
    }
}
