/*
 * Shows a controller's network settings (DHCP, IP, mask, gateway, DNS) in a window bound to
 * paramSources, and sends the user's edits back to the controller. On opening, the window fills in
 * fixed defaults, subscribes to communication changes and asks the controller for its info. Each
 * Controller_GetInfo reply then replaces the fields and unlocks the inputs. Sending asks for
 * DHCP-provided DNS, or, after an exact-string mask check, sends each non-empty static field as
 * its own command, then sends the DHCP flag. A worker thread waits five seconds, sets
 * CommandIsSent and asks for info again, so that reply also shows a result dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.BaseCommand;
using FENTATIA.IO.RemoteCommands.Controller;
using FENTATIA.Localization;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Windows.NetworkParams
{
    public partial class NetworkParams : DevExpress.Xpf.Core.DXWindow
    {
        #region Fields

        /// <summary>
        /// Binding source for grdMain. Its NetSettingsEnabled flag locks the inputs while a send or
        /// info request is pending. A reply or the mask warning unlocks them again.
        /// </summary>
        private FENTATIA.Model.Serializations.NetworkParams.NetworkParams paramSources;
        /// <summary>
        /// Set by the worker thread just before its follow-up info request. The first
        /// Controller_GetInfo reply handled afterwards clears it, and only that reply shows a
        /// result dialog. Any info reply that arrives after the flag is set uses it up, even one
        /// not caused by that request.
        /// </summary>
        private Boolean CommandIsSent;

        #endregion

        #region Properties

        /// <summary>
        /// Fetched through GetInstance() on every access rather than cached in a field.
        /// </summary>
        internal InstallationCommunicationManager Communication => InstallationCommunicationManager.GetInstance();

        public ConfigurationModel ConfigurationModel => ConfigurationModel.Instance;

        #endregion

        #region Constructor
        public NetworkParams()
        {
            // Must run first: grdMain and the labels localized next are created by it.
            InitializeComponent();

            this.paramSources = new FENTATIA.Model.Serializations.NetworkParams.NetworkParams();

            this.grdMain.DataContext = paramSources;
            LocalizeComponent();

            try
            {
                // Only NetSettingsEnabled outlasts this block. It stays false while connected
                // until the Controller_GetInfo reply turns it back on. The IP and mask written
                // here are replaced by the defaults below.
                paramSources.NetSettingsEnabled = true;
                if (this.Communication.IsConnected)
                {
                    paramSources.IpAsString = string.Empty;
                    paramSources.NetSettingsEnabled = false;
                }

                SetSubnetMask();

            }
            catch (Exception)
            {
            }

            // These values are shown until the first Controller_GetInfo reply replaces them. They
            // are set whether or not the try block threw.
            paramSources.IsEnableDHCP = true;
            paramSources.IpAsString = "192.168.0.1";
            paramSources.SubnetmaskAsString = "255.255.255.0";
            paramSources.GatewayAsString = "192.168.0.1";
            paramSources.DnsAsString = "8.8.8.8";

            // The Closed handler removes this subscription, so replies that arrive after the
            // window closes no longer reach it.
            Installation.GetInstance().CommunicationManager.CommunicationChanged += CommunicationManager_CommunicationChanged;
            Closed += (s, a) => Installation.GetInstance().CommunicationManager.CommunicationChanged -= CommunicationManager_CommunicationChanged;
            // The reply comes back through CommunicationManager_CommunicationChanged, which copies
            // the controller's current settings into paramSources. CommandIsSent is still false,
            // so this reply shows no result dialog.
            Communication.SendCommand(CommunicationManagerFactory.GetCommand_ControllerGetInfo());
        }

        /// <summary>
        /// Leaves the mask empty when connected and writes a zero-padded default otherwise. In the
        /// constructor, either value is then replaced by the fixed default mask.
        /// </summary>
        private void SetSubnetMask()
        {
            if (this.Communication.IsConnected)
            {
                paramSources.SubnetmaskAsString = string.Empty;
                return;

            }

            paramSources.SubnetmaskAsString = "255.000.000.000";
        }


        #endregion

        #region Methods Private
        /// <summary>
        /// Replaces the XAML captions with localized texts. Called once, from the constructor,
        /// after the data context is set.
        /// </summary>
        private void LocalizeComponent()
        {
            Title = UILabels.NetworkSettings.Localize();
            rbEnableDHCP.YesCaption = UILabels.EnableDHCP.Localize();
            lblIPAddress.Content = UILabels.IPAddress.Localize();
            lblNetmask.Content = UILabels.NetMaskAddress.Localize();
            lblIPGateway.Content = UILabels.GatewayAddress.Localize();
            lblDNS.Content = UILabels.DNSAddress.Localize();
            btnCreateOk.Content = UILabels.Close.Localize();
            btnSendConfigToController.Content = UILabels.SendConfigToController.Localize();
        }

        #endregion

        #region Events Private
        /// <summary>
        /// Detaches from Communication before closing. The Closed handler then also detaches from
        /// the installation's communication manager.
        /// </summary>
        private void btnCreateOk_Click(object sender, RoutedEventArgs e)
        {
            Communication.CommunicationChanged -= CommunicationManager_CommunicationChanged;
            Close();
        }

        private bool CheckIpAddressAndNetmask(string maskToCheck)
        {
            ArrayList comboBoxItems = new ArrayList()
                    {
                        "255.0.0.0",
                        "255.128.0.0",
                        "255.192.0.0",
                        "255.224.0.0",
                        "255.240.0.0",
                        "255.248.0.0",
                        "255.252.0.0",
                        "255.254.0.0",
                        "255.255.0.0",
                        "255.255.128.0",
                        "255.255.192.0",
                        "255.255.224.0",
                        "255.255.240.0",
                        "255.255.248.0",
                        "255.255.252.0",
                        "255.255.254.0",
                        "255.255.255.0",
                        "255.255.255.128",
                        "255.255.255.192",
                        "255.255.255.224",
                        "255.255.255.240",
                        "255.255.255.248",
                        "255.255.255.252",
                        "255.255.255.254",
                        "255.255.255.255"
                    };

            var maskIndex = comboBoxItems.IndexOf(maskToCheck);
            if (maskIndex >= 0) return true;
            return false;
        }

        /// <summary>
        /// Locks the inputs first so they cannot be edited while commands go out. The next
        /// Controller_GetInfo reply or the mask warning unlocks them.
        /// </summary>
        private void btnSendConfigToController_Click(object sender, RoutedEventArgs e)
        {

            paramSources.NetSettingsEnabled = false;
            if (rbEnableDHCP.IsChecked) //DHCP is true
            {
                // In DHCP mode only the DNS source is sent; the IP, mask, gateway and DNS fields
                // are not read.
                Communication.SendCommand(CommunicationManagerFactory.GetCommand_ControllerSetDnsServer(DnsStates.DnsProvidedByDhcp, null));
            }
            else
            {
                // With an invalid mask, none of the four address commands is sent. After the
                // warning, the inputs are unlocked and nothing else is sent.
                if (CheckIpAddressAndNetmask(lblTestSubnet.Text))
                {

                    // Each field goes out as a separate command and is skipped when blank, so the
                    // controller receives no new value for that setting. The mask is never blank
                    // here because it passed the list check.
                    if (!string.IsNullOrWhiteSpace(lblTestStin.Text)) // check if entry is not empty
                    {
                        Communication.SendCommand(CommunicationManagerFactory.GetCommand_ControllerSetIpAddress(lblTestStin.Text));
                    }

                    if (!string.IsNullOrWhiteSpace(lblTestSubnet.Text))
                    {
                        Communication.SendCommand(CommunicationManagerFactory.GetCommand_ControllerSetSubnetMask(lblTestSubnet.Text));
                    }

                    if (!string.IsNullOrWhiteSpace(lblTestGateway.Text))
                    {
                        Communication.SendCommand(CommunicationManagerFactory.GetCommand_ControllerSetGateway(lblTestGateway.Text));
                    }

                    if (!string.IsNullOrWhiteSpace(lblTestDNS.Text))
                    {
                        Communication.SendCommand(CommunicationManagerFactory.GetCommand_ControllerSetDnsServer(DnsStates.DnsCustom, new List<string> { lblTestDNS.Text }));
                    }
                }
                else
                {
                    ConfigurationModel.DialogHelper.ShowDialogInfo((string)Keys.Controller.UserMessages.Warnings.WrongSubnetMask, Model.Interfaces.DialogChoices.OK);
                    paramSources.NetSettingsEnabled = true;
                    return;
                }

            }

            // Sent in both modes after any address commands and carries the radio button state. An
            // empty string is passed as the second argument in both cases.
            Communication.SendCommand(CommunicationManagerFactory.GetCommand_ControllerSetDhcpSettings(rbEnableDHCP.IsChecked, String.Empty));

            // The wait runs on a new thread so the five-second pause does not block the UI thread.
            Thread th = new Thread(GetControllerParameters);
            th.Start();
        }


        /// <summary>
        /// Runs on the worker thread. After the pause it sets CommandIsSent and requests the
        /// controller info; the reply handler turns that reply into the result dialog.
        /// </summary>
        private void GetControllerParameters()
        {
            Thread.Sleep(5000); //waiting for controller reconnecting
            CommandIsSent = true;
            Communication.SendCommand(CommunicationManagerFactory.GetCommand_ControllerGetInfo());
        }

        private void CommunicationManager_CommunicationChanged(object sender, CommunicationManagerEventArgs e)
        {
            var changedState = e.State;
            // The event may arrive off the UI thread, so all window and paramSources updates are
            // marshalled to the dispatcher. Only a received command (Connected with a command) is handled, but the cursor is
            // reset for every state.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.Cursor = Cursors.Arrow;
                switch (changedState)
                {
                    case CommunicationManagerEventArgs.States.Connected:
                        // Any other command in the Connected state returns here with no changes,
                        // after the cursor reset above has already run.
                        if (!(e.Command is Controller_GetInfo))
                            if (!(e.Command is Controller_SetIpAddress)) return;

                        // Copies the reported settings over the user's inputs. Only the first DNS
                        // server is shown, and the DNS field keeps its previous text when the
                        // controller reports none.
                        if (e.Command is Controller_GetInfo)
                        {
                            var cmd = e.Command as Controller_GetInfo;
                            paramSources.IsEnableDHCP = cmd.IsDHCPActive;
                            paramSources.IpAsString = cmd.ControllerIpV4Address;
                            paramSources.SubnetmaskAsString = cmd.ControllerSubnetMask;
                            paramSources.GatewayAsString = cmd.ControllerGateway;
                            if (cmd.ControllerDnsServers != null && cmd.ControllerDnsServers.Count > 0)
                            {
                                paramSources.DnsAsString = cmd.ControllerDnsServers[0];
                            }

                            paramSources.NetSettingsEnabled = true;

                            // Example: after a send, the worker sets the flag. The next info reply
                            // shows CommandExecuted if its CommandState is Executed and the
                            // failure message otherwise; later info replies show no dialog.
                            if (CommandIsSent)
                            {
                                CommandIsSent = false;
                                if (cmd.CommandState == CommandState.Executed)
                                {
                                    ConfigurationModel.DialogHelper.ShowDialogInfo((string)Keys.Controller.UserMessages.Infos.CommandExecuted, Model.Interfaces.DialogChoices.OK);
                                }
                                else
                                {
                                    ConfigurationModel.DialogHelper.ShowDialogInfo((string)Keys.Controller.UserMessages.ActionResults.IpSettingsFile.CreationFailed, Model.Interfaces.DialogChoices.OK);
                                }
                            }
                        }
                        else
                        {
                            // A Controller_SetIpAddress reply shows its own result dialog at once,
                            // whatever CommandIsSent holds. A static send can therefore bring two
                            // dialogs: one for this reply and one for the later info reply.
                            if (e.Command is Controller_SetIpAddress)
                            {
                                var cmd = e.Command as Controller_SetIpAddress;
                                if (cmd.CommandState == CommandState.Executed)
                                {
                                    ConfigurationModel.DialogHelper.ShowDialogInfo((string)Keys.Controller.UserMessages.Infos.CommandExecuted, Model.Interfaces.DialogChoices.OK);
                                }
                                else
                                {
                                    ConfigurationModel.DialogHelper.ShowDialogInfo((string)Keys.Controller.UserMessages.ActionResults.IpSettingsFile.CreationFailed, Model.Interfaces.DialogChoices.OK);
                                }
                            }
                        }


                        break;
                }
            }), DispatcherPriority.Normal);
        }

        #endregion

    }
}
