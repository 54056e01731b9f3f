/*
 * Fills the captions of an about panel from localization keys once at construction, then shows a
 * controller's name, serial number, system image revision and network settings when
 * ManageControllerInfos is given a controller info reply. The captions are set first, and
 * ManageControllerInfos later writes only the data labels and rewrites the IP address caption.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.IO.RemoteCommands.Controller;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;
using EXTERN_LABELS = FENTATIA.Localization.Keys.Windows.AboutWindow;

namespace FENTATIA.UI.Windows.About
{
    /// <summary>
    /// Logica di interazione per ControllerAboutInfoOnConnection.xaml
    /// </summary>
    public partial class ControllerAboutInfoOnConnection : UserControl
    {
        #region ctor
        public ControllerAboutInfoOnConnection() : base()
        {
            // LocalizeUi must run after InitializeComponent, because the named group boxes and
            // labels it writes to are created by that call.
            InitializeComponent();
            LocalizeUi();
        }
        #endregion

        #region properties

        /// <summary>
        /// Returns whatever Installation.GetInstance gives on every read; nothing is cached in this
        /// control.
        /// </summary>
        internal Installation Installation
        {
            get {return Installation.GetInstance();}
        }
        #endregion

        #region methods

        private void LocalizeUi()
        {
            grbCtrlName.Header = UILabels.ControllerName.Localize();
            lblCtrlName.Content = UILabels.ControllerName.Localize();
            grbFirmwareVersions.Header = UILabels.CurrentFirmwareVersion.Localize();
            lblControllerSerialNumber.Content = UILabels.SerialNumber.Localize();
            lblSystemImageRevision.Content = UILabels.SystemImage.Localize();

            grbConnectionInfo.Header = UILabels.ControllerNetworkInfos.Localize();
            lblIPAddress.Content = UILabels.IPAddress.Localize();
            lblSubnetMask.Content = UILabels.NetMaskAddress.Localize();
            lblGateway.Content = UILabels.GatewayAddress.Localize();
            lblDNSServer.Content = UILabels.DNSAddress.Localize();
            lblMacAddress.Content = UILabels.MacAddress.Localize();
            // This caption is assigned from the key class as it stands, without a Localize call.
            lblIPModem.Content = EXTERN_LABELS.IPModem;
        }


        internal void ManageControllerInfos(Controller_GetInfo ctrlInfo)
        {
            // A WPF Label treats a single underscore as an access key marker and hides it;
            // doubling it shows it literally, so "CTRL_01" becomes "CTRL__01" and displays as
            // "CTRL_01".
            lblDATACtrlName.Content = ctrlInfo.ControllerName.Replace("_", "__");
            lblDATAControllerSerialNumber.Content = ctrlInfo.ControllerSerialNumber;
            lblDATASystemImageRevision.Content = ctrlInfo.SystemImageRevision;
            // The caption is rewritten on every call, so a later reply with DHCP off removes the "
            // (DHCP)" suffix added by an earlier reply.
            if (ctrlInfo.IsDHCPActive) { lblIPAddress.Content = UILabels.IPAddress.Localize() + " (DHCP)"; }
            else { lblIPAddress.Content = UILabels.IPAddress.Localize(); }

            lblDATAIPAddress.Content = ctrlInfo.ControllerIpV4Address;
            lblDATAIPModem.Content = ctrlInfo.ModemIpV4Address;
            lblDATASubnetMask.Content = ctrlInfo.ControllerSubnetMask;
            lblDATAGateway.Content = ctrlInfo.ControllerGateway;
            // Only the first DNS server is shown; with an empty list the label keeps whatever
            // content it had before.
            if (ctrlInfo.ControllerDnsServers.Count > 0) { lblDATADNSServer.Content = ctrlInfo.ControllerDnsServers[0]; }
            lblDATAMacAddress.Content = ctrlInfo.ControllerMacAddress;
        }

        #endregion
    }
}
