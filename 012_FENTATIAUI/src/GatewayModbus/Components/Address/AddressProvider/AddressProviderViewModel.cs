/*
 * Holds the address fields of a provider-level grid row and turns the row's map mode into five
 * visibility flags that the view binds to. A real change of MapMode or RegAddress reruns
 * UpdateVisibility. That method sets the flags and then asks the gateway view model to refresh the
 * row's object mapping, but only once SetViewModels has supplied both the gateway view model and
 * the row. SetViewModels does not start that refresh itself, so the mapping is pushed on the next
 * MapMode or RegAddress change. SlaveAddress changes are reported but never start the refresh.
 */
using System.Windows;
using FENTATIA.UI.Controls;
using MapModeType = FENTATIA.Model.GatewayModbus.RegEnum.MapMode;

namespace FENTATIA.UI.GatewayModbus.Components.Address.AddressProvider
{
    public class AddressProviderViewModel : BaseViewModel
    {
        private GatewayModbusViewModel _gmvm;
        private GatewayModbusRowViewModel _rowvm;

        /// <summary>
        /// Both references must be non-null for UpdateVisibility to reach the gateway; until then,
        /// mode and address changes only update the local flags.
        /// </summary>
        public void SetViewModels(GatewayModbusViewModel gmvm, GatewayModbusRowViewModel rowvm)
        {
            _gmvm = gmvm;
            _rowvm = rowvm;
        }

        public AddressProviderViewModel()
        {
            // SlaveAddress starts at 1, and the flags are computed for the default MapMode of 0;
            // the gateway call is skipped here because SetViewModels has not run yet.
            SlaveAddress = 1;
            UpdateVisibility();
        }

        private int _MapMode;
        public int MapMode
        {
            get { return _MapMode; }
            set
            {
                // Only a real change reruns UpdateVisibility, so assigning the current mode again
                // neither updates the flags nor refreshes the mapping.
                if (_MapMode != value)
                {
                    _MapMode = value;
                    OnPropertyChanged("MapMode");
                    UpdateVisibility();
                }
            }
        }

        private int _RegAddress;
        /// <summary>
        /// Register Address of selected Modbus Object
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
                    // RegAddress does not affect which flags are shown, but calling
                    // UpdateVisibility here is what forwards an address edit to the gateway's
                    // mapping refresh.
                    UpdateVisibility();
                }
            }
        }

        private int _SlaveAddress;
        public int SlaveAddress
        {
            get { return _SlaveAddress; }
            set
            {
                if (_SlaveAddress == value)
                    return;
                _SlaveAddress = value;
                OnPropertyChanged("SlaveAddress");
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
        /// Each known mode sets all five flags; a MapMode value outside the five handled cases
        /// leaves the flags as they were but still reaches the gateway refresh below.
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
                }
                    break;
                case MapModeType.Manual:
                {
                    VirtualVisibility = Visibility.Hidden;
                    RealVisibility = Visibility.Visible;
                    ManualVisibility = Visibility.Visible;
                    AutoVisibility = Visibility.Hidden;
                    FullManualVisibility = Visibility.Hidden;
                }
                    break;
                // In VirtualReal only the virtual part is shown, and in VirtualUseReal only the
                // full-manual part; the register view model maps these two modes to different flag
                // sets.
                case MapModeType.VirtualReal:
                {
                    VirtualVisibility = Visibility.Visible;
                    RealVisibility = Visibility.Hidden;
                    ManualVisibility = Visibility.Hidden;
                    AutoVisibility = Visibility.Hidden;
                    FullManualVisibility = Visibility.Hidden;
                }
                    break;
                // Unmapped hides every address part.
                case MapModeType.Unmapped:
                {
                    VirtualVisibility = Visibility.Hidden;
                    RealVisibility = Visibility.Hidden;
                    ManualVisibility = Visibility.Hidden;
                    AutoVisibility = Visibility.Hidden;
                    FullManualVisibility = Visibility.Hidden;
                }
                    break;
                case MapModeType.VirtualUseReal:
                {
                    VirtualVisibility = Visibility.Hidden;
                    RealVisibility = Visibility.Hidden;
                    ManualVisibility = Visibility.Hidden;
                    AutoVisibility = Visibility.Hidden;
                    FullManualVisibility = Visibility.Visible;
                }
                    break;
            }

            // Both references start null, so this step is skipped during construction and before
            // SetViewModels.
            if (_gmvm is not null && _rowvm is not null)
            {
                _gmvm.UpdateObjectMapping(_rowvm, false);
            }
        }
    }
}
