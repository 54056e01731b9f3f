/*
 * Wizard page that edits the phone-number list for an SMS function. On show, a list box is filled
 * from the default administrator's phone numbers. Add and Remove change only the list box, and
 * their buttons are enabled by the text box and selection handlers. On hide, the list box contents
 * are written back into both the administrator's numbers and the function item's
 * MailAndPhoneNumbers. Removing a number also retargets send and receive SMS actions that named
 * it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Extensions;

namespace FENTATIA.UI.Wizards.AddFunction.Sms001
{
  ///<summary>
  /// Interaction logic for Step_10.xaml
  ///</summary>
  public partial class Step_10 : Core.Wizards.WizardStepPage
  {
    #region Constructors
    public Step_10()
    {
      var admins= FENTATIA.Model.AccessPolicies.AccountManager.GetInstance().DefaultAmdinistrator.PhoneNumbers.ToList();
    }


        /// <summary>
        /// Labels are localized once, here, when the page is built.
        /// </summary>
        public Step_10(Model.Core.Functions.FunctionItemGsmConfiguration functionItemGsmConfiguration, BaseKey stepName)
        {
            InitializeComponent();
            this.UIStepName = stepName;
            this.FunctionItemGsmConfiguration = functionItemGsmConfiguration;

            lblPassword.Content = Common.UILabels.Password.Localize();
            groupBoxPhoneNumbers.Header = Common.UILabels.PhoneNumbers.Localize();
            lblLeadText.Content = Common.UILabels.SmsLeadText.Localize();
            btnAddNumber.Content = Common.UILabels.Add.Localize();
            btnRemoveNumber.Content = Common.UILabels.Remove.Localize();

            
            AddFunctionItem(FunctionItemGsmConfiguration);
        }


    #endregion Constructors

    #region Properties
    private Model.Core.Functions.FunctionItemGsmConfiguration FunctionItemGsmConfiguration { get; set; }
    /// <summary>
    /// This is read from the AccountManager singleton on every access, so the list written back on
    /// hide changes the shared default administrator directly.
    /// </summary>
    private Model.AccessPolicies.ShUser DefaultAdmin
    {
      get { return Model.AccessPolicies.AccountManager.GetInstance().DefaultAmdinistrator; }
    }

    /// <summary>
    /// This is a hard cast: if the wizard's view model is not this folder's FnViewModel, the access
    /// throws InvalidCastException.
    /// </summary>
    private FnViewModel WizardViewModel
    { get { return (FnViewModel)IWizardViewModel; } }

    #endregion Properties

    #region Methods

    protected override void OnBeforeShow()
    {
      fentatiaHeader.DataContext = WizardViewModel;
      grdContent.DataContext = this.FunctionItemGsmConfiguration;

      // Clearing first keeps repeated shows from duplicating entries.
      listboxTelefonNumber.Items.Clear();
      foreach (var item in DefaultAdmin.PhoneNumbers)
      {
        listboxTelefonNumber.Items.Add(item);        
      }
           
      
    }

    protected override void OnBeforeHide()
    {
      fentatiaHeader.DataContext = null;
      grdContent.DataContext = null;


      // Both collections are emptied and refilled from the list box in its order. Any earlier
      // entries that are not in the list box are dropped, and the two collections end up holding
      // the same strings.
      FunctionItemGsmConfiguration.MailAndPhoneNumbers.Clear();
      DefaultAdmin.PhoneNumbers.Clear();
      foreach (var item in listboxTelefonNumber.Items)
      {
        DefaultAdmin.PhoneNumbers.Add(item.ToString());
        FunctionItemGsmConfiguration.MailAndPhoneNumbers.Add(item.ToString());        
      }
    }

    #endregion Methods

    private void btnAddNumber_Click(object sender, RoutedEventArgs e)
    {

      bool additem = true;
      // The duplicate test uses a plus-prefixed, space-free form, so typing "39 123" tests
      // "+39123". The entry added below is the plus sign followed by the text exactly as typed.
      var typedNumber =   "+" + txtAddPhoneNumbers.Text;
      typedNumber = typedNumber.Replace(" ", "");
      foreach ( var item in listboxTelefonNumber.Items)
        {
            if (item.Equals(typedNumber)){
            additem = false;
          }
      }

       if (additem == true){
        listboxTelefonNumber.Items.Add("+" + txtAddPhoneNumbers.Text);}
      txtAddPhoneNumbers.Text = "";
      btnAddNumber.IsEnabled = false;

    }

    /// <summary>
    /// Removes the selected number, then scans the consumed signals of both the send and receive
    /// SMS functions. Where a signal's first configured option is the matching send or receive
    /// command option, every action whose TelephoneNumber equals the removed number is set to
    /// "all_recipients" with its localized display label.
    /// </summary>
    private void btnRemoveNumber_Click(object sender, RoutedEventArgs e)
    {

      string removedNumber = "";

      if (listboxTelefonNumber.SelectedItem != null)
      {
        removedNumber = listboxTelefonNumber.SelectedItem.ToString();

          listboxTelefonNumber.Items.RemoveAt(listboxTelefonNumber.SelectedIndex);

          foreach (var csobj in WizardViewModel.CurrentFunction.SendSms.ConsumedSignals() )
          {
              if (csobj.ConfiguredOptions.Count > 0  && csobj.ConfiguredOptions[0] is Model.Options.OptionSmsCommandActionSend) 
                 {
                 var opt = (csobj.ConfiguredOptions[0] as Model.Options.OptionSmsCommandActionSend);
                 if (opt != null)
                 {
                     foreach (var settings in opt.ObsActionsAdded)
                     {
                         if(settings.TelephoneNumber.Equals(removedNumber))
                         {
                             settings.TelephoneNumber = "all_recipients";
                             settings.TelephoneNumberToDisplay = Model.Common.ModelLabels.All_recipients.Localize();
                         }
                     }
                 }
              
                 }

          }
          foreach (var csobj in WizardViewModel.CurrentFunction.ReceiveSms.ConsumedSignals())
          {
              if (csobj.ConfiguredOptions.Count > 0  && csobj.ConfiguredOptions[0] is Model.Options.OptionSmsCommandActionReceive) 
                 {
                 var opt = (csobj.ConfiguredOptions[0] as Model.Options.OptionSmsCommandActionReceive);
                 if (opt != null)
                 {
                     foreach (var settings in opt.ObsActionsAdded)
                     {
                         if(settings.TelephoneNumber.Equals(removedNumber))
                         {
                             settings.TelephoneNumber = "all_recipients";
                             settings.TelephoneNumberToDisplay = Model.Common.ModelLabels.All_recipients.Localize();
                         }
                     }
                 }
              
                 }

          }
          
      }

      // Remove is disabled after each click, whether or not anything was selected, until a
      // selection handler enables it again.
      btnRemoveNumber.IsEnabled = false;
    }

    /// <summary>
    /// Remove is enabled exactly when the list box has a selection, and the MouseUp and LostFocus
    /// handlers below apply the same rule.
    /// </summary>
    private void listboxTelefonNumber_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (listboxTelefonNumber.SelectedIndex < 0)
      {
        btnRemoveNumber.IsEnabled = false;
      }
      else
      {
        btnRemoveNumber.IsEnabled = true;
      }
    }

    /// <summary>
    /// Any non-empty text, even spaces only, enables Add.
    /// </summary>
    private void txtAddPhoneNumbers_TextChanged(object sender, TextChangedEventArgs e)
    {
      if (txtAddPhoneNumbers.Text != "")
      {
        btnAddNumber.IsEnabled = true;
      }
      else
      {
        btnAddNumber.IsEnabled = false;
      }


    }

    private void listboxTelefonNumber_MouseUp(object sender, MouseButtonEventArgs e)
    {
      if (listboxTelefonNumber.SelectedIndex < 0)
      {
        btnRemoveNumber.IsEnabled = false;
      }
      else
      {
        btnRemoveNumber.IsEnabled = true;
      }
    }

    private void listboxTelefonNumber_LostFocus(object sender, RoutedEventArgs e)
    {
      if (listboxTelefonNumber.SelectedIndex < 0)
      {
        btnRemoveNumber.IsEnabled = false;
      }
      else
      {
        btnRemoveNumber.IsEnabled = true;
      }
    }

        /// <summary>
        /// Nothing is reset here on advanced hide.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
        }
    }
}
