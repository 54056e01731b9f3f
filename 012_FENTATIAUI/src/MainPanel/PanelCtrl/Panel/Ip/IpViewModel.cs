/*
 * Backs a collapsible control panel for a device's network settings: host name, DHCP, address,
 * mask, gateway and DNS, plus a read-only modem IP. OnCommandGet sends a request built without
 * parameters, while OnCommandSet sends every editable value through MsgFactory. OnStatusEvent
 * reads d.Nwk from the shared CtrlData, resets each handled state to None and copies received
 * values into the bound properties. UpdateModemIp is a separate public entry that fills the modem
 * IP from d.System and shows it only when it is non-empty. The Dhcp setter keeps automatic DNS off
 * whenever DHCP is off.
 */
#region Using
using FENTATIA.Model.CtrlManager.CtrlData;
using System.Windows;
#endregion

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Ip
{
    public class IpViewModel : CtrlPanelViewModel
    {
        #region Variablen
        /// <summary>
        /// Values exchanged with the device. The matching setters raise a change notice only when
        /// the value differs, and strings are compared ordinally, so the comparison is
        /// case-sensitive.
        /// </summary>
        private bool _dhcp = false;
        private string _hostName = string.Empty;
        private string _address = string.Empty;
        private string _mask = string.Empty;
        private string _gateway = string.Empty;
        private bool _dnsAuto = false;
        private string _dnsPreferred = string.Empty;
        private string _dnsAlternative = string.Empty;

        /// <summary>
        /// Label texts taken from Localization.Keys when the object is created. They also prefix
        /// each line of the clipboard text.
        /// </summary>
        private string _hostNameTxt = Localization.Keys.Ctrl.Ip.HostName;
        private string _dhcpTxt = Localization.Keys.Ctrl.Ip.Dhcp;
        private string _addressTxt = Localization.Keys.Ctrl.Ip.Address;
        private string _maskTxt = Localization.Keys.Ctrl.Ip.Mask;
        private string _gatewayTxt = Localization.Keys.Ctrl.Ip.Gateway;
        private string _dnsAutoTxt = Localization.Keys.Ctrl.Ip.DnsAuto;
        private string _dnsPreferredTxt = Localization.Keys.Ctrl.Ip.DnsPreferred;
        private string _dnsAlternativeTxt = Localization.Keys.Ctrl.Ip.DnsAlternative;
        /// <summary>
        /// Starts as null, but OnInitData replaces it with an empty string. The modem IP only
        /// becomes visible once UpdateModemIp receives a non-empty value.
        /// </summary>
        private string _modemIp = null;
        private Visibility _modemIpVisibility = Visibility.Collapsed;
        #endregion

        public IpViewModel(CtrlViewModel vm) : base(vm)
        {
            IsCollapsed = true;
            Title = Localization.Keys.Ctrl.Ip.Title;
            CmdText = Localization.Keys.Ctrl.Ip.CmdSend;
            CmdParameter = "SetIp";
            InitData();
        }

        #region  InitData
        /// <summary>
        /// Resets every editable value to empty or false and hides the modem IP. Both Dhcp and
        /// DnsAuto end up false, so the DNS rule in the Dhcp setter has nothing to clear here.
        /// </summary>
        protected override void OnInitData()
        {
            Dhcp = false;
            HostName = string.Empty;
            Address = string.Empty;
            Mask = string.Empty;
            Gateway = string.Empty;
            DnsAuto = false;
            DnsPreferred = string.Empty;
            DnsAlternative = string.Empty;
            ModemIp = string.Empty;
            ModemIpVisibility = Visibility.Collapsed;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Computed inverse of Dhcp with no backing field or setter. Its change notice is raised
        /// from the Dhcp setter, so any other path that changes _dhcp must notify it as well.
        /// </summary>
        public bool DhcpOff
        {
            get { return !Dhcp; }
        }

        /// <summary>
        /// Inverse of DnsAuto; its change notice is raised from the DnsAuto setter in the same way.
        /// </summary>
        public bool DnsAutoOff
        {
            get { return !DnsAuto; }
        }

        public bool Dhcp
        {
            get { return _dhcp; }
            set
            {
                // DhcpOff is notified before Dhcp itself, and both only on a real change.
                if (_dhcp != value)
                {
                    _dhcp = value;
                    OnPropertyChanged(nameof(DhcpOff));
                    OnPropertyChanged();
                }

                // Runs even when the value did not change: with DHCP off, automatic DNS is forced
                // off. For example, with Dhcp and DnsAuto both true, setting Dhcp to false makes
                // DnsAuto false and DnsAutoOff true.
                if (!Dhcp && DnsAuto)
                {
                    DnsAuto = false;
                    OnPropertyChanged(nameof(DnsAuto));
                }
            }
        }

        public string HostName
        {
            get { return _hostName; }
            set
            {
                if (string.Equals(_hostName, value, System.StringComparison.Ordinal))
                    return;

                _hostName = value;
                OnPropertyChanged();
            }
        }

        public string Address
        {
            get { return _address; }
            set
            {
                if (string.Equals(_address, value, System.StringComparison.Ordinal))
                    return;

                _address = value;
                OnPropertyChanged();
            }
        }

        public string Mask
        {
            get { return _mask; }
            set
            {
                if (string.Equals(_mask, value, System.StringComparison.Ordinal))
                    return;

                _mask = value;
                OnPropertyChanged();
            }
        }

        public string Gateway
        {
            get { return _gateway; }
            set
            {
                if (string.Equals(_gateway, value, System.StringComparison.Ordinal))
                    return;

                _gateway = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This setter does not look at Dhcp, so DnsAuto can be set true while DHCP is off. Only a
        /// later Dhcp assignment clears it.
        /// </summary>
        public bool DnsAuto
        {
            get { return _dnsAuto; }
            set
            {
                if (_dnsAuto == value)
                    return;

                _dnsAuto = value;
                OnPropertyChanged(nameof(DnsAutoOff));
                OnPropertyChanged();
            }
        }

        public string DnsPreferred
        {
            get { return _dnsPreferred; }
            set
            {
                if (string.Equals(_dnsPreferred, value, System.StringComparison.Ordinal))
                    return;

                _dnsPreferred = value;
                OnPropertyChanged();
            }
        }

        public string DnsAlternative
        {
            get { return _dnsAlternative; }
            set
            {
                if (string.Equals(_dnsAlternative, value, System.StringComparison.Ordinal))
                    return;

                _dnsAlternative = value;
                OnPropertyChanged();
            }
        }

        public string HostNameTxt
        {
            get { return _hostNameTxt; }
            set
            {
                if (string.Equals(_hostNameTxt, value, System.StringComparison.Ordinal))
                    return;

                _hostNameTxt = value;
                OnPropertyChanged();
            }
        }

        public string DhcpTxt
        {
            get { return _dhcpTxt; }
            set
            {
                if (string.Equals(_dhcpTxt, value, System.StringComparison.Ordinal))
                    return;

                _dhcpTxt = value;
                OnPropertyChanged();
            }
        }

        public string AddressTxt
        {
            get { return _addressTxt; }
            set
            {
                if (string.Equals(_addressTxt, value, System.StringComparison.Ordinal))
                    return;

                _addressTxt = value;
                OnPropertyChanged();
            }
        }

        public string MaskTxt
        {
            get { return _maskTxt; }
            set
            {
                if (string.Equals(_maskTxt, value, System.StringComparison.Ordinal))
                    return;

                _maskTxt = value;
                OnPropertyChanged();
            }
        }

        public string GatewayTxt
        {
            get { return _gatewayTxt; }
            set
            {
                if (string.Equals(_gatewayTxt, value, System.StringComparison.Ordinal))
                    return;

                _gatewayTxt = value;
                OnPropertyChanged();
            }
        }

        public string DnsAutoTxt
        {
            get { return _dnsAutoTxt; }
            set
            {
                if (string.Equals(_dnsAutoTxt, value, System.StringComparison.Ordinal))
                    return;

                _dnsAutoTxt = value;
                OnPropertyChanged();
            }
        }

        public string DnsPreferredTxt
        {
            get { return _dnsPreferredTxt; }
            set
            {
                if (string.Equals(_dnsPreferredTxt, value, System.StringComparison.Ordinal))
                    return;

                _dnsPreferredTxt = value;
                OnPropertyChanged();
            }
        }

        public string DnsAlternativeTxt
        {
            get { return _dnsAlternativeTxt; }
            set
            {
                if (string.Equals(_dnsAlternativeTxt, value, System.StringComparison.Ordinal))
                    return;

                _dnsAlternativeTxt = value;
                OnPropertyChanged();
            }
        }

        public string ModemIp
        {
            get { return _modemIp; }
            set
            {
                if (string.Equals(_modemIp, value, System.StringComparison.Ordinal))
                    return;

                _modemIp = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Read-only label read straight from Localization.Keys with no backing field, so no change
        /// notice is ever raised for it.
        /// </summary>
        public string ModemIpTxt
        {
            get { return Localization.Keys.Ctrl.Ip.ModemIp; }
        }

        /// <summary>
        /// Collapsed by default. Only OnInitData and UpdateModemIp change it.
        /// </summary>
        public Visibility ModemIpVisibility
        {
            get { return _modemIpVisibility; }
            set
            {
                if (_modemIpVisibility == value)
                    return;

                _modemIpVisibility = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region Commands
        protected override void OnCommandGet()
        {
            // Unlike the set message, the get request is built without any of the panel's values.
            var msg = MsgFactory.GetToolGetNetworkSettings();
            SendGetDataCmd(msg, true);
        }

        protected override void OnCommandSet()
        {
            // Sends all eight editable values in this order; ModemIp is not part of the message.
            var msg = MsgFactory.GetToolSetNetworkSettings(HostName, Dhcp, Address, Mask, Gateway, DnsAuto, DnsPreferred, DnsAlternative);
            SendSetDataCmd(msg);
        }

        protected override void OnStatusEvent(CtrlData d)
        {
            // Get errors are checked first. When both sides report Error in one event, only
            // StateGet is reset, and StateSet stays Error for a later event. On error no property
            // is changed, so values the user has edited are kept.
            if (d.Nwk.StateGet == CtrlRquestEnum.Error)
            {
                d.Nwk.StateGet = CtrlRquestEnum.None;
                EnableSettings(true);
            }
            else if (d.Nwk.StateSet == CtrlRquestEnum.Error)
            {
                d.Nwk.StateSet = CtrlRquestEnum.None;
                EnableSettings(true);
            }
            else
            {
                // Both OK states are reset before a single refresh. A get and a set that finish
                // together copy d.Nwk only once, and a handled result is not applied again.
                bool update = false;

                if (d.Nwk.StateGet == CtrlRquestEnum.OK)
                {
                    d.Nwk.StateGet = CtrlRquestEnum.None;
                    update = true;
                }

                if (d.Nwk.StateSet == CtrlRquestEnum.OK)
                {
                    d.Nwk.StateSet = CtrlRquestEnum.None;
                    update = true;
                }

                if (update)
                {
                    HostName = d.Nwk.Hostname;
                    // Dhcp is assigned before DnsAuto, so the received IsDnsAuto is the value that
                    // remains, even if the Dhcp setter has just cleared DnsAuto.
                    Dhcp = d.Nwk.IsDhcp;
                    Address = d.Nwk.IpAddress;
                    Mask = d.Nwk.SubnetMask;
                    Gateway = d.Nwk.DefaultGateway;
                    DnsAuto = d.Nwk.IsDnsAuto;
                    DnsPreferred = d.Nwk.DnsPreferred;
                    DnsAlternative = d.Nwk.DnsAlternative;
                    // Controls are enabled again after an error and after a successful
                    // refresh; the error shows only after an error.
                    EnableSettings(false);
                }
            }
        }

        /// <summary>
        /// Separate from OnStatusEvent: it reads d.System, not d.Nwk. It does nothing until
        /// d.System.DataReceived is true, so until then the last modem IP and its visibility stay
        /// as they were.
        /// </summary>
        public void UpdateModemIp(CtrlData d)
        {
            if (d.System.DataReceived)
            {
                ModemIp = d.System.ModemIp;

                //  No or empty ModemIp ==> disable visibility
                ModemIpVisibility = !string.IsNullOrEmpty(ModemIp) ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        #endregion

        #region GetClipboardTxt
        protected override string OnGetClipBoardTxt()
        {
            // Writes a separator, the title and a separator, then one label-colon-value line per
            // setting. DnsAuto prints through bool formatting as True or False, while Dhcp and
            // ModemIp are not included.
            string res = Separator;
            res += Title + System.Environment.NewLine;
            res += Separator;
            res += HostNameTxt + ": " + HostName + System.Environment.NewLine;
            res += AddressTxt + ": " + Address + System.Environment.NewLine;
            res += MaskTxt + ": " + Mask + System.Environment.NewLine;
            res += GatewayTxt + ": " + Gateway + System.Environment.NewLine;
            res += $"{DnsAutoTxt}: {DnsAuto}" + System.Environment.NewLine;
            res += DnsPreferredTxt + ": " + DnsPreferred + System.Environment.NewLine;
            res += DnsAlternativeTxt + ": " + DnsAlternative + System.Environment.NewLine;
            return res;
        }
        #endregion
    }
}
