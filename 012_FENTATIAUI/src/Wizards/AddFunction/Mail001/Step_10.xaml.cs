/*
 * Code-behind of a wizard step that edits a list of mail addresses shown in a list box. On show,
 * the list is filled from the default administrator's MailAddress collection. On hide, the list is
 * written back to both that collection and the function item's MailAndPhoneNumbers, replacing what
 * they held. The add and remove buttons edit only the list box, and their enabled state follows
 * the text box and the selection. Removing an entry also retargets send actions in the current
 * function's consumed signals that named that entry.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FENTATIA.Localization.Keys;
using DevExpress.Xpf.Editors;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using ConsumedSignal = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.Model.Options;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.AccessPolicies;

namespace FENTATIA.UI.Wizards.AddFunction.Mail001
{
    public partial class Step_10
    {
        
        #region Constructor

        public Step_10()
        {
            var numbers = DefaultAdmin.PhoneNumbers.ToList();
        }

        /// <summary>
        /// The labels are localized before the configuration item is registered with the step
        /// through AddFunctionItem.
        /// </summary>
        public Step_10(FunctionItemGsmConfiguration functionItemGsmConfiguration, BaseKey stepName)
        {
            InitializeComponent();
            UIStepName = stepName;
            FunctionItemGsmConfiguration = functionItemGsmConfiguration;
            txtLeadText.TextBoxInfo = UILabels.Object.Localize();
            groupBoxMailAddress.Header = UILabels.MailAddress.Localize();
            lblLeadText.Content = UILabels.Object.Localize();
            btnAddNumber.Content = UILabels.Add.Localize();
            btnRemoveNumber.Content = UILabels.Remove.Localize();
            this.AddFunctionItem(FunctionItemGsmConfiguration);
        }
        #endregion

        #region Business Logic

            /// <summary>
            /// The item bound to grdContent, which receives the final address list when the step
            /// hides.
            /// </summary>
            private FunctionItemGsmConfiguration FunctionItemGsmConfiguration { get; set; }
            private ShUser DefaultAdmin
            {
                get
                {
                    // This is read from the account manager instance on every access, so the
                    // address list lives in state outside this step.
                    return AccountManager.GetInstance().DefaultAmdinistrator;
                }
            }
            private FnViewModel WizardViewModel
            {
                // The cast throws InvalidCastException if the wizard's view model is not the
                // Mail001 FnViewModel.
                get { return (FnViewModel)IWizardViewModel; }
            }

        #endregion

        #region Wizard Handling

        protected override void OnBeforeShow()
        {
            // Bind the header to the model
            uwpHeader.DataContext = WizardViewModel;
            grdContent.DataContext = FunctionItemGsmConfiguration;
            // The list is cleared first, so showing the step again does not duplicate entries.
            listboxTelefonNumber.Items.Clear();
            foreach (var item in DefaultAdmin.MailAddress)
            {
                listboxTelefonNumber.Items.Add(item);
            }
        }
        protected override void OnBeforeHide()
        {
            uwpHeader.DataContext = null;
            grdContent.DataContext = null;
            // Both targets are emptied and then refilled from the list box. Afterwards they hold
            // exactly the list's entries, in display order.
            FunctionItemGsmConfiguration.MailAndPhoneNumbers.Clear();
            DefaultAdmin.MailAddress.Clear();
            foreach (var item in listboxTelefonNumber.Items)
            {
                DefaultAdmin.MailAddress.Add(item.ToString());
                FunctionItemGsmConfiguration.MailAndPhoneNumbers.Add(item.ToString());
            }
        }
        #endregion

        #region EventHandler

        private void btnAddNumber_Click(object sender, RoutedEventArgs e)
        {
            // This stays true when no equal entry exists. The loop sets it false on a match, so
            // true means the entry is added.
            bool ItemFound = true;
            string strPhone = txtAddPhoneNumbers.Text;
            strPhone = strPhone.Replace(" ", ""); //delete all white but other special characters are fine

            // Add only if it is not already in the list
            foreach (var item in listboxTelefonNumber.Items)
            {
                if (item.Equals(strPhone))
                {
                    ItemFound = false;
                }
            }
            if (ItemFound)
            {
                listboxTelefonNumber.Items.Add(strPhone);
            }

            // Clearing the text also leaves the button disabled until new text is typed.
            txtAddPhoneNumbers.Text = "";
            btnAddNumber.IsEnabled = false;
        }

        /// <summary>
        /// Remove telephone number
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemoveNumber_Click(object sender, RoutedEventArgs e)
        {
            string strPhone  = "";
            // With no selection, the only effect is disabling the remove button.
            if (listboxTelefonNumber.SelectedItem != null)
            {
                strPhone = listboxTelefonNumber.SelectedItem.ToString();
                // The entry is removed by its selected position, not by its value.
                listboxTelefonNumber.Items.RemoveAt(this.listboxTelefonNumber.SelectedIndex);
                var results = WizardViewModel.CurrentFunction.SendMail.ConsumedSignals();
                foreach (ConsumedSignal.ConsumedSignalObject cs in results)
                {
                    if(cs.ConfiguredOptions.Count>0)
                    {
                        // Only the first configured option of each signal is checked. Signals
                        // whose first option is not an SMS send action are skipped.
                        OptionSmsCommandActionSend opsms = cs.ConfiguredOptions[0] as OptionSmsCommandActionSend;
                        if (opsms == null)
                            continue;
                        foreach (SmsConfigurationOptions smscfg in opsms.ObsActionsAdded)
                        {
                            if(smscfg.TelephoneNumber.Equals(strPhone))
                            {
                                // Actions that targeted the removed entry are not deleted. They
                                // are pointed at the "all_recipients" value and given the
                                // localized all-recipients display text.
                                smscfg.TelephoneNumber = "all_recipients";
                                smscfg.TelephoneNumberToDisplay = (ModelLabels.AllRecipients).Localize();
                            }
                        }
                    }
                    

                }
            }
            btnRemoveNumber.IsEnabled = false;
        }
        /// <summary>
        /// This handler, the mouse-up handler and the lost-focus handler apply the same rule: the
        /// remove button is enabled exactly when an index is selected.
        /// </summary>
        private void listboxTelefonNumber_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (this.listboxTelefonNumber.SelectedIndex >= 0) //Any Index selected from the list
            {
                btnRemoveNumber.IsEnabled = true;
            }
            else
            {
                btnRemoveNumber.IsEnabled = false;
            }
        }
        private void txtAddPhoneNumbers_TextChanged(object sender, EditValueChangedEventArgs e)
        {
            // Only a completely empty text disables the add button. Text made only of spaces still
            // enables it.
            if (txtAddPhoneNumbers.Text == "") // No button press
            {
                btnAddNumber.IsEnabled = false;
            }
            else
            {

                btnAddNumber.IsEnabled = true;
            }
        }
        private void listboxTelefonNumber_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.listboxTelefonNumber.SelectedIndex >= 0) //Any Index selected from the list
            {
                btnRemoveNumber.IsEnabled = true;
            }
            else
            {
                btnRemoveNumber.IsEnabled = false;
            }
        }
        private void listboxTelefonNumber_LostFocus(object sender, RoutedEventArgs e)
        {
            if (this.listboxTelefonNumber.SelectedIndex >= 0) //Any Index selected from the list
            {
                btnRemoveNumber.IsEnabled = true;
            }
            else
            {
                btnRemoveNumber.IsEnabled = false;
            }
        }
        #endregion
        /// <summary>
        /// No action is needed here, because the list is rebuilt on the next OnBeforeShow.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
        }
    }
}
