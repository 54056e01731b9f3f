/*
 * Wizard page for HTTP and HTTPS port settings. Before showing, it collapses the debug-only grid
 * unless the installation is in debug mode, and collapses the HTTPS and port controls unless it is
 * in test mode. It then binds the remaining panels to the shared wizard view model. Before hiding,
 * it clears those bindings.
 */
using System.Windows;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;
using FENTATIA.ObjectModel;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.CurrentProjectSettings
{
  /// <summary>
  /// Interaction logic for Step130_HttpPort.xaml
  /// </summary>
  public partial class Step130_HttpPort : WizardStepPage
  {

    /// <summary>
    /// Read through Installation.GetInstance() on every access, so each mode check uses whatever
    /// instance that call returns at show time.
    /// </summary>
    private static Installation CurrInstallation => Installation.GetInstance();
    public Step130_HttpPort()
    {
      InitializeComponent();
      this.IPageViewModel = new BaseWizardPageViewModel();
      this.UIStepName = new BaseStringKey("Http port settings");
    }
    private BaseWizardPageViewModel PageViewModel => this.IPageViewModel;
    /// <summary>
    /// The cast throws InvalidCastException if the wizard supplies a view model of another type.
    /// </summary>
    private CurrentProjectSettingsViewModel WizardViewModel => (CurrentProjectSettingsViewModel)this.IWizardViewModel;

    protected override void OnBeforeShow()
    {

      // This method only ever collapses controls and never sets them Visible, so in the other
      // modes their visibility comes from the XAML.
      if (!CurrInstallation.IsDebugMode)
        grdDct.Visibility = Visibility.Collapsed;

      if (!CurrInstallation.IsTestMode)
      {
        grdHttpsSettings.Visibility = Visibility.Collapsed;
        ynHttpsEnable.Visibility = Visibility.Collapsed;
        ynHttpsForwardingEnable.Visibility = Visibility.Collapsed;
        lblHttpPort.Visibility = Visibility.Collapsed;
        spinHttpPort.Visibility = Visibility.Collapsed;
      }


      // lblHttpPort and spinHttpPort get no DataContext here and keep whatever they inherit from
      // their parent.
      grdHttpSettings.DataContext = WizardViewModel;
      grdHttpsSettings.DataContext = WizardViewModel;
      ynIsHttpEnable.DataContext = WizardViewModel;

      ynHttpsEnable.DataContext = WizardViewModel;
      ynHttpsForwardingEnable.DataContext = WizardViewModel;
      grdDct.DataContext = WizardViewModel;
    }
    protected override void OnBeforeHide()
    {
      // Cleared in the same set that OnBeforeShow binds, so the page stays unbound while hidden
      // until the next show.
      grdHttpSettings.DataContext = null;
      grdHttpsSettings.DataContext = null;
      ynIsHttpEnable.DataContext = null;
      ynHttpsEnable.DataContext = null;
      ynHttpsForwardingEnable.DataContext = null;
      grdDct.DataContext = null;
    }
  }
}
