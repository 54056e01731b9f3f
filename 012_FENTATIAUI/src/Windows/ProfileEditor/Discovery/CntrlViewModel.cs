/*
 * Wraps one discovered device for display. The constructor copies the device's name, address, MAC,
 * firmware, model text and DHCP flag into bindable properties, and turns its model into a
 * GroupType number. Every setter stores the value and raises a change notification only when the
 * value differs, so assigning the same value again raises nothing. IsConnectionAllowed,
 * TltIsConnectionNotAllowed, IsLegacy, FileName and FilePath are not set here and keep their
 * defaults until other code assigns them.
 */
using FENTATIA.Model.WorkSpace.Device;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Windows.ProfileEditor.Discovery {
    public class CntrlViewModel : BaseViewModel {
        private InfoDevice _cntrl;
        private int _groupType;
        private string _Name;
        private bool _isDhcp;
        private string _IpAddress;
        private string _MacAddress;
        private string _Firmware;
        private string _ModelName;
        private bool _IsConnectionAllowed;
        private string _tltIsConnectionNotAllowed;
        private bool _isLegacy;
        private string _fileName;
        private string _filePath;

        /// <summary>
        /// Values are copied once, when the object is built. Nothing here listens to the
        /// InfoDevice, so later changes to that object do not show up in these properties.
        /// ModelName holds the text form of cntrl.ModelName, while GroupType comes from the same
        /// value through the switch.
        /// </summary>
        public CntrlViewModel(InfoDevice cntrl) {
            Cntrl = cntrl;

            Name = cntrl.Name;
            IpAddress = cntrl.IpOrHostname;
            MacAddress = cntrl.MacAddress;
            Firmware = cntrl.Firmware;
            ModelName = cntrl.ModelName.ToString();
            IsDhcp = cntrl.IsDhcp;

            // Preset to 10 so that a model value with no case below still lands in the last group,
            // the same as Unknown. For example, a Dt device ends with 6, while a model not named
            // in the switch keeps 10.
            GroupType = 10;
            // GroupType codes run 0 to 10 in the order of the models below.
            switch (cntrl.ModelName) {
                case ModelNames.Cct:
                    GroupType = 0;
                    break;
                case ModelNames.Th:
                    GroupType = 1;
                    break;
                case ModelNames.Ict:
                    GroupType = 2;
                    break;
                case ModelNames.Pt:
                    GroupType = 3;
                    break;
                case ModelNames.Wrc_01:
                    GroupType = 4;
                    break;
                case ModelNames.Wrc_02:
                    GroupType = 5;
                    break;
                case ModelNames.Dt:
                    GroupType = 6;
                    break;
                case ModelNames.P7:
                    GroupType = 7;
                    break;
                case ModelNames.Rtu:
                    GroupType = 8;
                    break;
                case ModelNames.Rtu_332_A:
                    GroupType = 9;
                    break;
                case ModelNames.Unknown:
                    GroupType = 10;
                    break;
            }
        }

        /// <summary>
        /// DiscoveryViewModel reads Cntrl.ModelName from here to decide whether the device may be
        /// added to a profile. It then hands this whole view model to the profile editor.
        /// </summary>
        public InfoDevice Cntrl {
            get => _cntrl;
            internal set {
                if (Equals(_cntrl, value))
                    return;

                _cntrl = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The setter is internal, so code outside this assembly can read the group but cannot
        /// change it.
        /// </summary>
        public int GroupType {
            get => _groupType;
            internal set {
                if (_groupType == value)
                    return;

                _groupType = value;
                OnPropertyChanged();
            }
        }

        public string Name {
            get => _Name;
            set {
                if (_Name == value)
                    return;

                _Name = value;
                OnPropertyChanged();
            }
        }

        public bool IsDhcp {
            get => _isDhcp;
            set {
                if (_isDhcp == value)
                    return;

                _isDhcp = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Holds IpOrHostname exactly as the device reported it, so it may be a host name rather
        /// than a numeric address. DiscoveryViewModel compares this text with profile addresses
        /// when deciding whether the device may be added.
        /// </summary>
        public string IpAddress {
            get => _IpAddress;
            set {
                if (_IpAddress == value)
                    return;

                _IpAddress = value;
                OnPropertyChanged();
            }
        }

        public string MacAddress {
            get => _MacAddress;
            set {
                if (_MacAddress == value)
                    return;

                _MacAddress = value;
                OnPropertyChanged();
            }
        }

        public string Firmware {
            get => _Firmware;
            set {
                if (_Firmware == value)
                    return;

                _Firmware = value;
                OnPropertyChanged();
            }
        }

        public string ModelName {
            get => _ModelName;
            set {
                if (_ModelName == value)
                    return;

                _ModelName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This setter and the four below pass the property name as a literal string. Renaming one
        /// of these properties therefore needs the matching string updated too, or listeners will
        /// stop hearing about changes.
        /// </summary>
        public bool IsConnectionAllowed {
            get => _IsConnectionAllowed;
            set {
                if (_IsConnectionAllowed != value) {
                    _IsConnectionAllowed = value;
                    OnPropertyChanged("IsConnectionAllowed");
                }
            }
        }

        public string TltIsConnectionNotAllowed {
            get => _tltIsConnectionNotAllowed;
            set {
                if (_tltIsConnectionNotAllowed != value) {
                    _tltIsConnectionNotAllowed = value;
                    OnPropertyChanged("TltIsConnectionNotAllowed");
                }
            }
        }

        public bool IsLegacy {
            get => _isLegacy;
            set {
                if (_isLegacy != value) {
                    _isLegacy = value;
                    OnPropertyChanged("IsLegacy");
                }
            }
        }

        public string FileName {
            get => _fileName;
            set {
                if (_fileName != value) {
                    _fileName = value;
                    OnPropertyChanged("FileName");
                }
            }
        }

        public string FilePath {
            get => _filePath;
            set {
                if (_filePath != value) {
                    _filePath = value;
                    OnPropertyChanged("FilePath");
                }
            }
        }
    }
}
