/*
 * Shows the configurator's name, version and connection-dependent details in an About window. When
 * the communication manager reports a connection, the constructor subscribes to its
 * CommunicationChanged event, sends a Controller_GetInfo command and adds a
 * ControllerAboutInfoOnConnection panel. The event handler stores the Controller_GetInfo reply in
 * _ctrlInfo and passes it to that panel. When there is no connection, a bold label with a
 * disconnected message is added instead. The clipboard button turns the tool version, the firmware
 * revision and, once a reply has arrived, the stored controller details into plain text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using DevExpress.Xpf.Core;
using FENTATIA.IO;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Helpers.CheckUpdate;
using FENTATIA.Model.Installation;
using FENTATIA.ObjectModel.CommonReference;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Windows.About
{
    public partial class AboutWindow
    {
        /// <summary>
        /// Created only on the connected path of the constructor and null otherwise, which is why
        /// the handler checks it before forwarding a reply.
        /// </summary>
        private readonly ControllerAboutInfoOnConnection _ctrlAboutInConn;
        internal FENTATIA.Model.Installation.InstallationCommunicationManager Communication
        {
            // Both properties fetch the singleton on every access through GetInstance, so nothing
            // is cached in the window.
            get { return FENTATIA.Model.Installation.InstallationCommunicationManager.GetInstance(); }
        }

        private FENTATIA.Model.Installation.Installation Installation
        {
            get { return FENTATIA.Model.Installation.Installation.GetInstance(); }
        }

        private void CommunicationManager_CommunicationChanged(object sender, CommunicationManagerEventArgs e)
        {
            CommunicationManagerEventArgs.States state = e.State;

            // The work is queued on the window's dispatcher, so the cursor and the panel are only
            // touched on the UI thread, whichever thread raised the event. BeginInvoke returns
            // without waiting for the delegate to run.
            base.Dispatcher.BeginInvoke(
                new Action(delegate ()
                {
                    Cursor = Cursors.Arrow;

                    // Only a reply (Connected) carrying a Controller_GetInfo command is handled, and
                    // all other commands and states are ignored.
                    if (state == CommunicationManagerEventArgs.States.Connected &&
                        e.Command is FENTATIA.IO.RemoteCommands.Controller.Controller_GetInfo)
                    {
                        // Each new reply replaces the previous one, so the clipboard text always
                        // reflects the latest controller info received.
                        _ctrlInfo = e.Command as FENTATIA.IO.RemoteCommands.Controller.Controller_GetInfo;

                        if (_ctrlAboutInConn != null)
                        {
                            _ctrlAboutInConn.ManageControllerInfos(_ctrlInfo);
                        }
                    }

                    return;
                }),
                DispatcherPriority.Normal,
                null);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnClipoard_Click(object sender, RoutedEventArgs e)
        {
            // Each section is a heading line followed by "label: value" lines, and blank lines
            // separate the sections.
            string info = string.Empty;

            info += UILabels.ConfiguratorVersion.Localize() + Environment.NewLine;
            info += UILabels.ConfiguratorVersion.Localize() + ": " + this.Installation.CurrentToolVersion.ToString(false) + Environment.NewLine;

            info += Environment.NewLine;
            info += UILabels.CurrentFirmwareVersion.Localize() + Environment.NewLine;
            info += UILabels.FwVersion.Localize() + ": " + ToolVersionHelper.Instance.GetControllerFirmwareRevision() + Environment.NewLine;

            // Before the first Controller_GetInfo reply arrives, or when the window was opened
            // without a connection, _ctrlInfo is null and only the tool and firmware sections are
            // copied.
            if (_ctrlInfo != null)
            {
                info += Environment.NewLine;
                info += UILabels.ControllerName.Localize() + Environment.NewLine;
                info += UILabels.ControllerName.Localize() + ":" + _ctrlInfo.ControllerName + Environment.NewLine;
                info += Environment.NewLine;
                info += UILabels.CurrentFirmwareVersion.Localize() + Environment.NewLine;
                info += UILabels.ApplicationRevision.Localize() + ":" + _ctrlInfo.ApplicationVersion + Environment.NewLine;
                info += UILabels.SerialNumber.Localize() + ": " + _ctrlInfo.ControllerSerialNumber + Environment.NewLine;
                info += UILabels.SystemImage.Localize() + ": " + _ctrlInfo.SystemImageRevision + Environment.NewLine;
                info += Environment.NewLine;
                info += UILabels.ControllerNetworkInfos.Localize() + Environment.NewLine;
                info += UILabels.IPAddress.Localize() + ": " + _ctrlInfo.ControllerIpV4Address + Environment.NewLine;
                info += (string)FENTATIA.Localization.Keys.Windows.AboutWindow.IPModem + ": " + _ctrlInfo.ModemIpV4Address + Environment.NewLine;
                info += UILabels.NetMaskAddress.Localize() + ": " + _ctrlInfo.ControllerSubnetMask + Environment.NewLine;
                info += UILabels.GatewayAddress.Localize() + ": " + _ctrlInfo.ControllerGateway + Environment.NewLine;

                // Only the first DNS server is copied. With two servers the second is left out,
                // and with an empty list no DNS line is written.
                if (_ctrlInfo.ControllerDnsServers.Count > 0)
                {
                    info += UILabels.DNSAddress.Localize() + ": " + _ctrlInfo.ControllerDnsServers[0] + Environment.NewLine;
                }

                info += UILabels.MacAddress.Localize() + ": " + _ctrlInfo.ControllerMacAddress + Environment.NewLine;
            }

            System.Windows.Clipboard.SetText(info);
        }
        /// <summary>
        /// Holds the last Controller_GetInfo reply and stays null until one arrives through
        /// CommunicationChanged.
        /// </summary>
        private FENTATIA.IO.RemoteCommands.Controller.Controller_GetInfo _ctrlInfo { get; set; }

        public AboutWindow()
        {
            this.InitializeComponent();

            lblTitle.Content = ToolVersionHelper.Instance.GetToolName();
            dxWindow.Title = (string)FENTATIA.Localization.Keys.Windows.AboutWindow.WindowTitle;
            btnCheckUpdate.Visibility = Visibility.Visible;
            btnCheckUpdate.Content = FENTATIA.Localization.Keys.Windows.AboutWindow.CheckUpdate;
            btnClose.Content = UILabels.Close.Localize();
            btnClipoard.Content = FENTATIA.Localization.Keys.Clipboard.Actions.Copy;
            lblVersion.Content = $"{UILabels.ConfiguratorVersion.Localize()}: {Installation.CurrentToolVersion.ToString(false)}";

            // The connection state is checked once, at construction. A connection made or lost
            // while the window is open does not switch between the two layouts.
            if (Installation.CommunicationManager.IsConnected)
            {
                Installation.CommunicationManager.CommunicationChanged += CommunicationManager_CommunicationChanged;
                // The handler is removed when the window closes, so the long-lived communication
                // manager stops calling into, and holding a reference to, a closed window.
                Closed += (s, a) => Installation.CommunicationManager.CommunicationChanged -= CommunicationManager_CommunicationChanged;
                // Sent after the handler is attached, so a reply cannot arrive before the window
                // is listening for it.
                Communication.SendCommand(CommunicationManagerFactory.GetCommand_ControllerGetInfo());

                this.Height = 700;
                this.Width = 600;

                _ctrlAboutInConn = new ControllerAboutInfoOnConnection();
                _ctrlAboutInConn.Margin = new Thickness(5);
                this.stkOpt.Children.Add(_ctrlAboutInConn);
            }
            else
            {
                this.Height = 320;
                this.Width = 600;

                Label lbl = new Label
                {
                    FontSize = 16,
                    Margin = new Thickness(5)
                };

                lbl.SetValue(Label.FontWeightProperty, FontWeights.Bold);

                // Only SH and SB have a disconnected message. For any other tool type the label
                // keeps no content, and an empty bold label is added.
                switch (Installation.CurrentToolVersion.ToolType)
                {
                    case ToolVersionType.SH:
                        lbl.Content = UILabels.SHWEBDisconnected.Localize();
                        break;
                    case ToolVersionType.SB:
                        lbl.Content = UILabels.SBWEBDisconnected.Localize();
                        break;
                }

                this.stkOpt.Children.Add(lbl);
            }
        }
        private void BtnCheckUpdate_OnClick(object sender, RoutedEventArgs e)
        {
            CheckUpdateHelper.Instance.CheckFromRemoteServer(true);
        }
    }
}
