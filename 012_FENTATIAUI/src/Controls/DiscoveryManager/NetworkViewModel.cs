/*
 * Bindable pairing of a local IPv4 address with the network interface that owns it, used as a
 * network choice for discovery. Setting either part also raises a change for Description, which is
 * built from both.
 */
using System.Net;
using System.Net.NetworkInformation;

namespace FENTATIA.UI.Controls.DiscoveryManager
{
    public class NetworkViewModel : BaseViewModel
    {
        private IPAddress _ipAddress;
        private NetworkInterface _networkInterface;

        public IPAddress IpAddress
        {
            get
            {
                return _ipAddress;
            }
            set
            {
                if (_ipAddress != value)
                {
                    _ipAddress = value;
                    OnPropertyChanged(nameof(Description));
                    OnPropertyChanged(nameof(IpAddress));
                }
            }
        }

        public NetworkInterface NetworkInterface
        {
            get
            {
                return _networkInterface;
            }
            set
            {
                if (_networkInterface != value)
                {
                    _networkInterface = value;
                    OnPropertyChanged(nameof(Description));
                    OnPropertyChanged(nameof(NetworkInterface));
                }
            }
        }

        public string Description
        {
            get
            {
                return NetworkInterface.Name + ": " + IpAddress.ToString();
            }
        }
    }
}
