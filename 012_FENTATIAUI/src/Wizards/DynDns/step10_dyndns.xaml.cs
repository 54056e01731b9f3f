/*
 * Wizard page where the user switches dynamic DNS on or off, picks a provider, enters user,
 * password and domain, and sends them to the controller as one command. Providers come from a
 * dictionary keyed by provider host name, whose values are the setting lines sent with that
 * provider; it is bound to the provider combo box while the page is shown. Handlers added in
 * OnBeforeShow are removed in OnBeforeHide. A controller get-info command goes out on every show
 * and after every send.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.IO;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Installation;
using SetDynamicDnsKeys = FENTATIA.Localization.Keys.Wizards.Controller.SetDynamicDns;

namespace FENTATIA.UI.Wizards.DynDns
{
    /// <summary>
    /// Interaction logic for Step10_DynDns.xaml
    /// </summary>
    public partial class Step10_DynDns : WizardStepPage
    {
        /// <summary>
        /// Filled only by UpdateDynDNSList from the constructor. The combo box shows its entries,
        /// and Button_Click looks up the selected key in it.
        /// </summary>
        private readonly Dictionary<string, List<string>> dicDynDNSServers;

        /// <summary>
        /// InitializeComponent must run first, since LocalizeComponent and the button line below
        /// use controls it creates.
        /// </summary>
        public Step10_DynDns() : base()
        {
            InitializeComponent();

            this.dicDynDNSServers = new Dictionary<string, List<string>>();
            this.UIStepName = new BaseStringKey("DynDns", null);

            this.LocalizeComponent();
            this.UpdateDynDNSList();

            this.btnSendChangeToController.IsEnabled = true;
        }

        /// <summary>
        /// Not cached: every use calls InstallationCommunicationManager.GetInstance().
        /// </summary>
        internal InstallationCommunicationManager Communication
        {
            get
            {
                return InstallationCommunicationManager.GetInstance();
            }
        }

        private void UpdateDynDNSList()
        {
            //http://help.dyn.com/remote-access-api/perform-update/
            List<string> list = new List<string>();
            list.Add("dyndns_server_name dyndns.it");
            list.Add("dyndns_server_url /nic/update?");

            // The ContainsKey checks let the method run again without Dictionary.Add throwing
            // ArgumentException on a duplicate key.
            if (!this.dicDynDNSServers.ContainsKey("dyndns.it"))
            {
                this.dicDynDNSServers.Add("dyndns.it", list);
            }

            List<string> list2 = new List<string>();
            list2.Add("dyndns_system dyndns@dyndns.org");
            if (!this.dicDynDNSServers.ContainsKey("dyndns.org"))
            {
                this.dicDynDNSServers.Add("dyndns.org", list2);
            }

            List<string> list3 = new List<string>();
            list3.Add("dyndns_system default@freedns.afraid.org");
            if (!this.dicDynDNSServers.ContainsKey("freedns.afraid.org"))
            {
                this.dicDynDNSServers.Add("freedns.afraid.org", list3);
            }

            List<string> list4 = new List<string>();
            list4.Add("dyndns_system default@zoneedit.com");
            if (!this.dicDynDNSServers.ContainsKey("zoneedit.com"))
            {
                this.dicDynDNSServers.Add("zoneedit.com", list4);
            }

            List<string> list5 = new List<string>(); //use parameters without entry
            if (!this.dicDynDNSServers.ContainsKey("no-ip.com"))
            {
                this.dicDynDNSServers.Add("no-ip.com", list5);
            }

            List<string> list6 = new List<string>();
            list6.Add("dyndns_system default@easydns.com");
            if (!this.dicDynDNSServers.ContainsKey("easydns.com"))
            {
                this.dicDynDNSServers.Add("easydns.com", list6);
            }

            List<string> list7 = new List<string>();
            list7.Add("dyndns_system dyndns@3322.org");
            if (!this.dicDynDNSServers.ContainsKey("3322.org"))
            {
                this.dicDynDNSServers.Add("3322.org", list7);
            }

            List<string> list8 = new List<string>();
            list8.Add("dyndns_system default@sitelutions.com");
            if (!this.dicDynDNSServers.ContainsKey("sitelutions.com"))
            {
                this.dicDynDNSServers.Add("sitelutions.com", list8);
            }

            List<string> list9 = new List<string>();
            list9.Add("dyndns_system default@dnsomatic.com");
            if (!this.dicDynDNSServers.ContainsKey("dnsomatic.com"))
            {
                this.dicDynDNSServers.Add("dnsomatic.com", list9);
            }

            List<string> list10 = new List<string>();
            list10.Add("dyndns_system ipv6tb@he.net");
            if (!this.dicDynDNSServers.ContainsKey("tunnelbroker.net"))
            {
                this.dicDynDNSServers.Add("tunnelbroker.net", list10);
            }

            List<string> list11 = new List<string>();
            list11.Add("dyndns_system default@dhis.org");
            if (!this.dicDynDNSServers.ContainsKey("dhis.org"))
            {
                this.dicDynDNSServers.Add("dhis.org", list11);
            }
        }

        /// <summary>
        /// Labels take the localization key objects as Content, while YesCaption needs the explicit
        /// string conversion.
        /// </summary>
        private void LocalizeComponent()
        {
            this.UIStepName = new BaseStringKey("DynDns", null);

            this.ynIsDDnsActive.YesCaption = (string)SetDynamicDnsKeys.EnableDynDns;
            this.lblDnsProvider.Content = SetDynamicDnsKeys.Provider;
            this.lblDnsUser.Content = SetDynamicDnsKeys.User;
            this.lblDnsPassword.Content = SetDynamicDnsKeys.Password;
            this.lblDnsDomain.Content = SetDynamicDnsKeys.Domain;
            this.btnSendChangeToController.Content = SetDynamicDnsKeys.SendSettingsToController;
        }

        protected override void OnBeforeShow()
        {
            FENTATIA.Model.Installation.Installation.GetInstance().CommunicationManager.CommunicationChanged += this.CommunicationManager_CommunicationChanged;
            this.ynIsDDnsActive.rdbNo.Checked += this.rdb_Checked;
            this.ynIsDDnsActive.rdbYes.Checked += this.rdb_Checked;

            // Binding the dictionary makes each combo item a KeyValuePair of provider name and its
            // setting lines.
            this.cbDynDnsServers.ItemsSource = this.dicDynDNSServers;
            // Recomputed on each show, overriding the enabled state set in the constructor.
            this.SetBtnSendEnableStatus();

            this.Communication.SendCommand(CommunicationManagerFactory.GetCommand_ControllerGetInfo());
        }

        /// <summary>
        /// Both radio buttons feed here, so any switch of the enable option re-evaluates the send
        /// button.
        /// </summary>
        private void rdb_Checked(object sender, RoutedEventArgs e)
        {
            this.SetBtnSendEnableStatus();
        }

        /// <summary>
        /// The send button is disabled only when dynamic DNS is switched on with no provider
        /// selected; with it off, sending is allowed even without a provider.
        /// </summary>
        private void SetBtnSendEnableStatus()
        {
            if (this.ynIsDDnsActive.IsChecked && this.cbDynDnsServers.SelectedIndex == -1)
            {
                this.btnSendChangeToController.IsEnabled = false;
            }
            else
            {
                this.btnSendChangeToController.IsEnabled = true;
            }
        }

        /// <summary>
        /// Undoes OnBeforeShow so that repeated show and hide cycles do not stack handlers on the
        /// installation's communication manager or on the radio buttons.
        /// </summary>
        protected override void OnBeforeHide()
        {
            FENTATIA.Model.Installation.Installation.GetInstance().CommunicationManager.CommunicationChanged -= this.CommunicationManager_CommunicationChanged;
            this.ynIsDDnsActive.rdbNo.Checked -= this.rdb_Checked;
            this.ynIsDDnsActive.rdbYes.Checked -= this.rdb_Checked;

            this.cbDynDnsServers.ItemsSource = null;
        }

        private void CommunicationManager_CommunicationChanged(object sender, FENTATIA.IO.CommunicationManagerEventArgs e)
        {
            var buffer = e.State;

            this.Dispatcher.BeginInvoke(new Action(() =>
            {
            }), DispatcherPriority.Normal);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            IBaseCommand command = null;

            // The string form of the selected value is the dictionary key; if nothing is selected
            // or that string is not a key, the else branch runs.
            if (this.cbDynDnsServers.SelectedValue != null
                && dicDynDNSServers.ContainsKey(this.cbDynDnsServers.SelectedValue.ToString()))
            {
                command = CommunicationManagerFactory.GetCommand_SetDynDnsExecuteAction(
                    this.ynIsDDnsActive.IsChecked,
                    this.cbDynDnsServers.SelectedValue.ToString(),
                    this.txtBoxDnsUser.Text,
                    this.txtboxDnsPassword.Password,
                    this.txtBoxDnsDomain.Text,
                    dicDynDNSServers[this.cbDynDnsServers.SelectedValue.ToString()]);

                this.Installation.CommunicationManager.SendCommand(command);
                // Both branches follow the set command with a get-info command.
                this.Communication.SendCommand(CommunicationManagerFactory.GetCommand_ControllerGetInfo());
            }
            else
            {
                // Sent with an empty provider name and a null settings list. With dynamic DNS on,
                // this is reached only if the selection is not a key, because
                // SetBtnSendEnableStatus disables the button while nothing is selected.
                command = CommunicationManagerFactory.GetCommand_SetDynDnsExecuteAction(
                    this.ynIsDDnsActive.IsChecked,
                    "",
                    this.txtBoxDnsUser.Text,
                    this.txtboxDnsPassword.Password,
                    this.txtBoxDnsDomain.Text,
                    null);

                this.Installation.CommunicationManager.SendCommand(command);
                this.Communication.SendCommand(CommunicationManagerFactory.GetCommand_ControllerGetInfo());
            }
        }


        /// <summary>
        /// Keeps the send button in step with the provider choice.
        /// </summary>
        private void cbDynDnsServers_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            this.SetBtnSendEnableStatus();
        }
    }

}
