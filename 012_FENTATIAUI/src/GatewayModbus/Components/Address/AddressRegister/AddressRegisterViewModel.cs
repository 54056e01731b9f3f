/*
 * Holds the register address of an object row and works out which address parts the view shows
 * from the row's map mode. The address is kept as base plus offset: changing either one recomputes
 * RegAddress, and a real change of RegAddress or MapMode reruns UpdateVisibility. This view model
 * has no link to the gateway view model, so these changes stay local to the bound view.
 * PublishVisibility is held separately, and the mode switch never touches it.
 */
using System.Windows;
using FENTATIA.UI.Controls;
using MapModeType = FENTATIA.Model.GatewayModbus.RegEnum.MapMode;

namespace FENTATIA.UI.GatewayModbus.Components.Address.AddressRegister
{
    public class AddressRegisterViewModel : BaseViewModel
    {
        public AddressRegisterViewModel()
        {
            // Visibility fields start at Visible, the enum's zero value, so publishing is hidden
            // explicitly here; the other five flags are then set from the default MapMode of 0.
            PublishVisibility = Visibility.Hidden;
            UpdateVisibility();
        }

        private Visibility _PublishVisibility;
        public Visibility PublishVisibility
        {
            get { return _PublishVisibility; }
            set
            {
                if (_PublishVisibility == value)
                    return;
                _PublishVisibility = value;
                OnPropertyChanged("PublishVisibility");
            }
        }

        private int _MapMode;
        public int MapMode
        {
            get { return _MapMode; }
            set
            {
                // Only a real change recomputes the flags.
                if (_MapMode != value)
                {
                    _MapMode = value;
                    OnPropertyChanged("MapMode");
                    UpdateVisibility();
                }
            }
        }

        private int _RegAddressBase;
        public int RegAddressBase
        {
            get { return _RegAddressBase; }
            set
            {
                if (_RegAddressBase != value)
                {
                    _RegAddressBase = value;
                    OnPropertyChanged("RegAddressBase");
                    // Example: base 100 and offset 5 give RegAddress 105, and setting the base to
                    // 200 then gives 205. If the sum does not change, the guard in RegAddress's
                    // setter suppresses any further notification.
                    RegAddress = RegAddressBase + RegAddressOffset;
                }
            }
        }

        private int _RegAddressOffset;
        public int RegAddressOffset
        {
            get { return _RegAddressOffset; }
            set
            {
                if (_RegAddressOffset != value)
                {
                    _RegAddressOffset = value;
                    OnPropertyChanged("RegAddressOffset");
                    // Uses the current base, so setting base and offset in either order ends with
                    // the same sum.
                    RegAddress = RegAddressBase + RegAddressOffset;
                }
            }
        }

        private int _RegAddress;
        /// <summary>
        /// RegAddress can also be set directly, but the next base or offset change overwrites it
        /// with the recomputed sum.
        /// </summary>
        public int RegAddress
        {
            get { return _RegAddress; }
            set
            {
                if (_RegAddress != value)
                {
                    _RegAddress = value;
                    OnPropertyChanged("RegAddress");
                    // The flags depend only on MapMode, so this call re-applies the same values
                    // unless the public flag setters were used from outside.
                    UpdateVisibility();
                }
            }
        }

        private Visibility _RealVisibility;
        public Visibility RealVisibility
        {
            get { return _RealVisibility; }
            set
            {
                if (_RealVisibility == value)
                    return;
                _RealVisibility = value;
                OnPropertyChanged("RealVisibility");
            }
        }

        private Visibility _VirtualVisibility;
        public Visibility VirtualVisibility
        {
            get { return _VirtualVisibility; }
            set
            {
                if (_VirtualVisibility == value)
                    return;
                _VirtualVisibility = value;
                OnPropertyChanged("VirtualVisibility");
            }
        }

        private Visibility _ManualVisibility;
        public Visibility ManualVisibility
        {
            get { return _ManualVisibility; }
            set
            {
                if (_ManualVisibility == value)
                    return;
                _ManualVisibility = value;
                OnPropertyChanged("ManualVisibility");
            }
        }

        private Visibility _AutoVisibility;
        public Visibility AutoVisibility
        {
            get { return _AutoVisibility; }
            set
            {
                if (_AutoVisibility == value)
                    return;
                _AutoVisibility = value;
                OnPropertyChanged("AutoVisibility");
            }
        }

        private Visibility _FullManualVisibility;
        public Visibility FullManualVisibility
        {
            get { return _FullManualVisibility; }
            set
            {
                if (_FullManualVisibility == value)
                    return;
                _FullManualVisibility = value;
                OnPropertyChanged("FullManualVisibility");
            }
        }

        /// <summary>
        /// Each known mode sets all five flags; any other MapMode value leaves them unchanged.
        /// </summary>
        private void UpdateVisibility()
        {
            switch ((MapModeType)MapMode)
            {
                case MapModeType.Automatic:
                {
                    VirtualVisibility = Visibility.Hidden;
                    RealVisibility = Visibility.Visible;
                    ManualVisibility = Visibility.Hidden;
                    AutoVisibility = Visibility.Visible;
                    FullManualVisibility = Visibility.Hidden;
                    break;
                }
                case MapModeType.Manual:
                {
                    VirtualVisibility = Visibility.Hidden;
                    RealVisibility = Visibility.Visible;
                    ManualVisibility = Visibility.Visible;
                    AutoVisibility = Visibility.Hidden;
                    FullManualVisibility = Visibility.Hidden;
                    break;
                }
                // VirtualReal shows the virtual, real and full-manual parts together, and
                // VirtualUseReal shows real plus full-manual; the provider view model maps these
                // two modes differently.
                case MapModeType.VirtualReal:
                {
                    VirtualVisibility = Visibility.Visible;
                    RealVisibility = Visibility.Visible;
                    ManualVisibility = Visibility.Hidden;
                    AutoVisibility = Visibility.Hidden;
                    FullManualVisibility = Visibility.Visible;
                    break;
                }
                // Unmapped hides every address part.
                case MapModeType.Unmapped:
                {
                    VirtualVisibility = Visibility.Hidden;
                    RealVisibility = Visibility.Hidden;
                    ManualVisibility = Visibility.Hidden;
                    AutoVisibility = Visibility.Hidden;
                    FullManualVisibility = Visibility.Hidden;
                    break;
                }
                case MapModeType.VirtualUseReal:
                {
                    VirtualVisibility = Visibility.Hidden;
                    RealVisibility = Visibility.Visible;
                    ManualVisibility = Visibility.Hidden;
                    AutoVisibility = Visibility.Hidden;
                    FullManualVisibility = Visibility.Visible;
                    break;
                }
            }
        }
    }
}
