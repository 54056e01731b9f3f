/*
 * One selectable row per IPv4 address of a network adapter. Description joins the adapter name and
 * the address, and DiscoveryViewModel uses it to carry ticks across list refreshes. A change to
 * the tick is refused while the owning view model IsWorking, and an accepted change makes the
 * owner recompute its command state. Changing Ip or Network also announces Description, since
 * Description is computed from both.
 */
using System.Net;
using System.Net.NetworkInformation;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Windows.ProfileEditor.Discovery {
    public class NetworkRowViewModel : BaseViewModel {
        private DiscoveryViewModel _vm;
        private bool _Selected;
        private IPAddress _Ip;
        private NetworkInterface _Network;

        public NetworkRowViewModel(IPAddress ip, NetworkInterface nw, DiscoveryViewModel vm) {
            _vm = vm;
            Ip = ip;
            Network = nw;
        }

        public bool Selected {
            get => _Selected;
            set {
                if (_Selected == value)
                    return;

                if (!_vm.IsWorking && _Selected != value) {
                    _Selected = value;
                    OnPropertyChanged();
                    _vm.UpdateCommandEnable();
                }
            }
        }

        public IPAddress Ip {
            get => _Ip;
            set {
                if (Equals(_Ip, value))
                    return;

                _Ip = value;
                OnPropertyChanged("Description");
                OnPropertyChanged();
            }
        }

        public NetworkInterface Network {
            get => _Network;
            set {
                if (Equals(_Network, value))
                    return;

                _Network = value;
                OnPropertyChanged("Description");
                OnPropertyChanged();
            }
        }

        public string Description => Network.Name + ": " + Ip.ToString();
    }
}
