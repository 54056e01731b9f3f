/*
 * Wizard page for outgoing mail settings and for sending test mail and SMS through the controller
 * connection. The constructor localizes the labels and picks the step title from the tool type.
 * Each show subscribes to two controller events, binds the main grid, sets the initial test-button
 * states and asks the controller for its hour. Each hide removes the subscriptions and unbinds the
 * grid. A test click sends a command, shows a red waiting label and disables its button.
 * OnEventPublished later hides the label and re-enables the button when a status event arrives.
 */
using FENTATIA.IO;
using FENTATIA.IO.Events;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Installation;
using FENTATIA.ObjectModel;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using FENTATIA.Events;
using DevExpress.Xpf.Editors;
using CommonReference = FENTATIA.ObjectModel.CommonReference;
using static FENTATIA.Model.Configurations.ConfigurationModel;

namespace FENTATIA.UI.Wizards.CurrentProjectSettings
{
  /// <summary>
  /// Interaction logic for Step90_MailSmsSetup.xaml
  /// </summary>
  public partial class Step90_MailSmsSetup : WizardStepPage
  {
    /// <summary>
    /// Ids returned by EvtService.Subscribe in OnBeforeShow, which overwrites them on every show;
    /// OnBeforeHide passes them to UnSubscribe.
    /// </summary>
    private int _eventServiceControllerConnectionStatusEventModelId;
    private int _eventServiceControllerStatusInfoEventModelId;
    public Step90_MailSmsSetup()
    {
      InitializeComponent();
      this.IPageViewModel = new BaseWizardPageViewModel();
      this.UIStepName = new BaseStringKey("Mail sms setup");
      // Runs once, at construction, so the title and labels reflect the tool type at that moment.
      LocalizeComponent();

    }

    private static InstallationCommunicationManager GetCommunication()
    {
      return InstallationCommunicationManager.GetInstance();
    }

    private static IEventService EvtService
    {
      get
      {
        return FactoryEventService.GetEventService();
      }
    }

    /// <summary>
    /// Shared handler for both subscriptions, branching on the event's runtime type; events of any
    /// other type do nothing.
    /// </summary>
    private void OnEventPublished(IEventArgs ea)
    {
      if (ea.Event is ControllerConnectionStatusEventModel)
      {
        var connection = ea.Event as ControllerConnectionStatusEventModel;
        // All control access happens inside the delegate handed to Dispatcher.InvokeIfRequired.
        Dispatcher.InvokeIfRequired(() =>
        {
          // Only the Connected status acts; every other status leaves the labels and buttons as
          // they are.
          switch (connection.ControllerStatus)
          {
            default:
              break;
            case ControllerConnectionStatusEventModel.ControllerConnectionStatus.Connected:
              lblEmailMessage.Visibility = Visibility.Collapsed;
              lblSmsMessage.Visibility = Visibility.Collapsed;
              // The SMS test needs a non-empty number, a live connection and a selected modem type
              // that allows SMS; the mail test needs an address, server, username, password and a
              // live connection.
              btnSendSmsTest.IsEnabled = !string.IsNullOrEmpty(txtEditSmsTest.Text) && GetCommunication().IsConnected && CommonReference.ModemType.AllowsUsingSms(WizardViewModel.ModemTypeDs.SelectedItem.Value);
              btnSendMailTest.IsEnabled = !string.IsNullOrEmpty(txtEditMailTest.Text) && !string.IsNullOrEmpty(teServerSMTP.Text) && !string.IsNullOrEmpty(teUsernameServerSMTP.Text) && !string.IsNullOrEmpty(tePasswordServerSMTP.Text) && GetCommunication().IsConnected;
              break;
          }
        }, DispatcherPriority.Normal);
      }
      else if (ea.Event is ControllerStatusInfoEventModel)
      {

        var controllerStatus = ea.Event as ControllerStatusInfoEventModel;
        Dispatcher.InvokeIfRequired(() =>
        {
          // While IsTestSms is true, the button disabled by btnSendSmsTest_Click stays off and the
          // waiting label stays visible.
          if (!controllerStatus.IsTestSms)
          {
            lblSmsMessage.Visibility = Visibility.Collapsed;
            btnSendSmsTest.IsEnabled = !string.IsNullOrEmpty(txtEditSmsTest.Text) && GetCommunication().IsConnected && CommonReference.ModemType.AllowsUsingSms(WizardViewModel.ModemTypeDs.SelectedItem.Value);
          }
          // The same rule for mail: the waiting label is cleared only once IsTestMail reports
          // false.
          if (!controllerStatus.IsTestMail)
          {
            lblEmailMessage.Visibility = Visibility.Collapsed;
            btnSendMailTest.IsEnabled = !string.IsNullOrEmpty(txtEditMailTest.Text) && !string.IsNullOrEmpty(teServerSMTP.Text) && !string.IsNullOrEmpty(teUsernameServerSMTP.Text) && !string.IsNullOrEmpty(tePasswordServerSMTP.Text) && GetCommunication().IsConnected;
          }
        }, DispatcherPriority.Normal);
      }
    }

    private BaseWizardPageViewModel PageViewModel => this.IPageViewModel;
    private CurrentProjectSettingsViewModel WizardViewModel => (CurrentProjectSettingsViewModel)this.IWizardViewModel;

    protected override void OnBeforeShow()
    {
      // Both subscriptions are made on every show, since OnBeforeHide removes them.
      _eventServiceControllerConnectionStatusEventModelId = EvtService.Subscribe(OnEventPublished, ControllerConnectionStatusEventModel.Name);
      _eventServiceControllerStatusInfoEventModelId = EvtService.Subscribe(OnEventPublished, ControllerStatusInfoEventModel.Name);
      grdMainProjectSettings.DataContext = WizardViewModel;
      // These initial states skip the IsConnected check used everywhere else, so a button can be
      // enabled while disconnected; the click handlers then show the NotConnected warning instead
      // of sending.
      btnSendSmsTest.IsEnabled = !string.IsNullOrEmpty(txtEditSmsTest.Text) && CommonReference.ModemType.AllowsUsingSms(WizardViewModel.ModemTypeDs.SelectedItem.Value);
      btnSendMailTest.IsEnabled = !string.IsNullOrEmpty(txtEditMailTest.Text) && !string.IsNullOrEmpty(teServerSMTP.Text) && !string.IsNullOrEmpty(teUsernameServerSMTP.Text) && !string.IsNullOrEmpty(tePasswordServerSMTP.Text);
      // The hour request goes out only when connected; its reply isn't handled on this page.
      if (GetCommunication().IsConnected)
        this.Installation.CommunicationManager.SendCommand(
            CommunicationManagerFactory.GetCommand_ControllerGetHour());

      // Only ReducedTool hides the SMS test group; the listed types and any unlisted ones show it.
      // This matches the title choice in LocalizeComponent.
      switch (Installation.CurrentToolVersion.ToolType)
      {
        case CommonReference.ToolVersionType.DCTool:
        case CommonReference.ToolVersionType.FullTool:
        case CommonReference.ToolVersionType.QaTool:
        case CommonReference.ToolVersionType.UserDefined:
          groupBoxTestSms.Visibility = Visibility.Visible;
          break;
        case CommonReference.ToolVersionType.ReducedTool:
          groupBoxTestSms.Visibility = Visibility.Collapsed;
          break;
        default:
          groupBoxTestSms.Visibility = Visibility.Visible;
          break;
      }

    }

    protected override void OnBeforeHide()
    {
      // Must follow a show, since the ids come from OnBeforeShow; this stops events from updating
      // the page while it is hidden.
      EvtService.UnSubscribe(_eventServiceControllerConnectionStatusEventModelId);
      EvtService.UnSubscribe(_eventServiceControllerStatusInfoEventModelId);
      grdMainProjectSettings.DataContext = null;
    }

    private void LocalizeComponent()
    {
      // ReducedTool gets the MailSetup title, and every other type gets MailSmsSetup.
      var tipo = this.Installation.CurrentToolVersion.ToolType;
      switch (tipo)
      {
        case CommonReference.ToolVersionType.DCTool:
        case CommonReference.ToolVersionType.FullTool:
        case CommonReference.ToolVersionType.QaTool:
        case CommonReference.ToolVersionType.UserDefined:
          UIStepName = UILabels.MailSmsSetup.ToLocalizationKey();
          break;
        case CommonReference.ToolVersionType.ReducedTool:
          UIStepName = UILabels.MailSetup.ToLocalizationKey();
          break;
        default:
          UIStepName = UILabels.MailSmsSetup.ToLocalizationKey();
          break;
      }

      groupBoxConfigurationOutgoinMailServer.Header = UILabels.ConfigurationOutgoinMailServer.Localize();

      lblSenderAddress.Content = UILabels.SenderAddress.Localize();
      lblSenderName.Content = UILabels.SenderName.Localize();
      lblServerSMTP.Content = UILabels.ServerSMTP.Localize();
      lblUsernameServerSMTP.Content = UILabels.UsernameServerSMTP.Localize();
      lblPasswordServerSMTP.Content = UILabels.PasswordServerSMTP.Localize();
      lblMailSubject.Content = UILabels.Subject.Localize();


      chkSmtpEnableSSL.YesCaption = UILabels.SmtpEnableSSL.Localize();
      btnSendSmsTest.Content = UILabels.Test.Localize();
      btnSendMailTest.Content = UILabels.Test.Localize();

      // The localized word Test gets a fixed suffix, for example Test + " SMS".
      groupBoxTestSms.Header = UILabels.Test.Localize() + " SMS";
      groupBoxTestMail.Header = UILabels.Test.Localize() + " E-Mail";
      lblMailAddress.Content = UILabels.MailAddress.Localize();
      lblPhoneNumber.Content = UILabels.PhoneNumber.Localize();

      // Both waiting labels share one localized message.
      lblSmsMessage.Content = lblEmailMessage.Content = UILabels.ControllerTestMailSmsMessage.Localize();

    }
    private void txtEditMailTest_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
      // Requires only the address, the server and a connection; unlike
      // teMailParameters_EditValueChanged, it doesn't check the username or password.
      btnSendMailTest.IsEnabled = !string.IsNullOrEmpty(txtEditMailTest.Text) && !string.IsNullOrEmpty(teServerSMTP.Text) && GetCommunication().IsConnected;
    }
    private void btnSendMailTest_Click(object sender, RoutedEventArgs e)
    {
      // Checks the connection on this.Installation.CommunicationManager but sends through
      // GetCommunication(); it returns before sending anything if not connected.
      if (!this.Installation.CommunicationManager.IsConnected)
      {
        DialogHelper.ShowDialogWarning((string)Controller.UserMessages.Warnings.NotConnected);
        return;
      }
      // Server, credentials, sender, subject and SSL flag come from the view model, while the
      // recipient comes straight from the text box.
      GetCommunication().SendCommand(CommunicationManagerFactory.GetCommand_TestMailSending(WizardViewModel.UsernameServerSMTP, WizardViewModel.PasswordServerSMTP, WizardViewModel.ServerSMTP, WizardViewModel.SenderName, WizardViewModel.MailSubject, txtEditMailTest.Text, WizardViewModel.SmtpEnableSSL));
      lblEmailMessage.Foreground = Brushes.Red;
      lblEmailMessage.Visibility = Visibility.Visible;
      // Stays disabled until OnEventPublished receives a Connected status or a status info event
      // with IsTestMail false.
      btnSendMailTest.IsEnabled = false;

      // An hour request follows every test command.
      GetCommunication().SendCommand(
           CommunicationManagerFactory.GetCommand_ControllerGetHour()
           );
    }

    private void btnSendSmsTest_Click(object sender, RoutedEventArgs e)
    {
      if (!GetCommunication().IsConnected)
      {
        DialogHelper.ShowDialogWarning((string)Controller.UserMessages.Warnings.NotConnected);
        return;
      }
      // The number is sent with a leading plus, so typing 12345 sends +12345.
      GetCommunication().SendCommand(CommunicationManagerFactory.GetCommand_TestSmsSending("+" + txtEditSmsTest.Text));
      lblSmsMessage.Foreground = Brushes.Red;
      lblSmsMessage.Visibility = Visibility.Visible;
      btnSendSmsTest.IsEnabled = false;

      GetCommunication().SendCommand(
          CommunicationManagerFactory.GetCommand_ControllerGetHour()
          );
    }

    private void txtEditSmsTest_TextChanged(object sender, EditValueChangedEventArgs e)
    {
      // Same enabling rule as in OnEventPublished; typing recomputes it on every change.
      btnSendSmsTest.IsEnabled = !string.IsNullOrEmpty(txtEditSmsTest.Text) && GetCommunication().IsConnected && CommonReference.ModemType.AllowsUsingSms(WizardViewModel.ModemTypeDs.SelectedItem.Value);

    }

    private void teMailParameters_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
    {
      // The full mail rule: all four fields non-empty and a live connection.
      btnSendMailTest.IsEnabled = !string.IsNullOrEmpty(txtEditMailTest.Text)
          && !string.IsNullOrEmpty(teServerSMTP.Text) && !string.IsNullOrEmpty(teUsernameServerSMTP.Text) && !string.IsNullOrEmpty(tePasswordServerSMTP.Text) && GetCommunication().IsConnected;
    }
  }
}
