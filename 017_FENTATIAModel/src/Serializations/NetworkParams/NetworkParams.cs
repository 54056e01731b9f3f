/*
 * Holds the controller's network settings as bindable properties. Each setter stores the value and
 * then raises PropertyChanged with the property's own name, so a bound view refreshes. No setter
 * parses or validates its text, and each one raises the event even when the new value equals the
 * old one.
 */
using System.ComponentModel;

namespace FENTATIA.Model.Serializations.NetworkParams
{
    /// <summary>
    /// The controller's network settings as the network parameters window edits them (addresses
    /// as dotted text) and NetworkParamsSerializer writes them.
    /// </summary>
    public class NetworkParams : INotifyPropertyChanged
    {
        /// <summary>
        /// Until set, these fields hold false and null, so a view bound before loading shows empty
        /// addresses and unchecked switches.
        /// </summary>
        private bool _isEnableDHCP;
        private string _ipAsString;
        private string _subnetmaskAsString;
        private string _gatewayAsString;
        private string _dnsAsString;
        private string _ctrlPassword;
        private bool _netSettingsEnabled;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The name passed here is the one the view matches. If no handler is attached, the
        /// null-conditional call does nothing.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public bool IsEnableDHCP
        {
            get { return _isEnableDHCP; }
            // Changing this switch leaves the address fields as they are; nothing here clears or
            // fills them.
            set { _isEnableDHCP = value; OnPropertyChanged(nameof(IsEnableDHCP)); }
        }

        public string IpAsString
        {
            get { return _ipAsString; }
            set { _ipAsString = value; OnPropertyChanged(nameof(IpAsString)); }
        }

        public string SubnetmaskAsString
        {
            get { return _subnetmaskAsString; }
            set { _subnetmaskAsString = value; OnPropertyChanged(nameof(SubnetmaskAsString)); }
        }

        public string GatewayAsString
        {
            get { return _gatewayAsString; }
            set { _gatewayAsString = value; OnPropertyChanged(nameof(GatewayAsString)); }
        }

        public string DnsAsString
        {
            get { return _dnsAsString; }
            set { _dnsAsString = value; OnPropertyChanged(nameof(DnsAsString)); }
        }

        public string CtrlPassword
        {
            get { return _ctrlPassword; }
            set { _ctrlPassword = value; OnPropertyChanged(nameof(CtrlPassword)); }
        }

        /// <summary>
        /// False while the window waits for the controller's reply, which locks the inputs.
        /// </summary>
        public bool NetSettingsEnabled
        {
            get { return _netSettingsEnabled; }
            set { _netSettingsEnabled = value; OnPropertyChanged(nameof(NetSettingsEnabled)); }
        }
    }
}
