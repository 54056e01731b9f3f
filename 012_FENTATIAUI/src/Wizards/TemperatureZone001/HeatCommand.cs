/*
 * Wizard step that picks signals for four heat setpoints, one tab per setpoint, each backed by a
 * plain function signal item. The four-item constructor stores and registers the items. Showing
 * the page binds the header to the wizard view model and the first visible tab's item to the
 * signal control. Each tab change clears the control's DataContext before assigning the matching
 * item, and hiding clears the item and the DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Wizards.AddFunction.TemperatureZone001;

namespace FENTATIA.UI.Wizards.TemperatureZone001
{
  /// <summary>
  /// Interaction logic for HeatCommand.xaml
  /// </summary>
  public partial class HeatCommand : WizardStepPage
  {
    #region Constructor

    public HeatCommand() => InitializeComponent();

    /// <summary>
    /// Chains to the header constructor first, so the XAML exists before the items are stored and
    /// registered.
    /// </summary>
    public HeatCommand(FunctionItemSignal fiT1, FunctionItemSignal fiT2, FunctionItemSignal fiT3, FunctionItemSignal fiT4, string currentStep, BaseKey header, bool collapsable = false) :
      this(header, collapsable)
    {
      FIT1 = fiT1;
      FIT2 = fiT2;
      FIT3 = fiT3;
      FIT4 = fiT4;
      CurrentStep = currentStep;

      AddFunctionItem(FIT1);
      AddFunctionItem(FIT2);
      AddFunctionItem(FIT3);
      AddFunctionItem(FIT4);
    }

    public HeatCommand(BaseKey header, bool isCollapsable = false)
    {
      InitializeComponent();
      UIStepName = header;
      IsCollapsable = isCollapsable;
    }

    #endregion Constructor

    #region Properties

    private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

    private FunctionItemSignal FIT1 { get; set; }

    private FunctionItemSignal FIT2 { get; set; }

    private FunctionItemSignal FIT3 { get; set; }

    private FunctionItemSignal FIT4 { get; set; }

    private string CurrentStep { get; set; }

    #endregion Properties

    #region Override methods

    /// <summary>
    /// Resets the four items with no null check, so this relies on the page having been built with
    /// the four-item constructor.
    /// </summary>
    public override void OnBeforeAdvancedHide()
    {
      FIT1.Reset();
      FIT2.Reset();
      FIT3.Reset();
      FIT4.Reset();
    }

    protected override void OnLocalizePage()
    {
      tabT1.Header = UILabels.SignalsForSetpoint1.Localize();
      tabT2.Header = UILabels.SignalsForSetpoint2.Localize();
      tabT3.Header = UILabels.SignalsForSetpoint3.Localize();
      tabT4.Header = UILabels.SignalsForSetpoint4.Localize();
    }

    /// <summary>
    /// Tab T1 is selected first. The chain then assigns the item of the first visible tab, checked
    /// T1 to T4 in order, and nothing if none is visible.
    /// </summary>
    protected override void OnBeforeShow()
    {
      uwpHeader.DataContext = IWizardViewModel;

      tabOnOffSignals.SelectedItem = tabT1;

      if (tabT1.Visibility == Visibility.Visible)
      {
        fnSignals.CurrentFunctionItem = FIT1;
      }
      else if (tabT2.Visibility == Visibility.Visible)
      {
        fnSignals.CurrentFunctionItem = FIT2;
      }
      else if (tabT3.Visibility == Visibility.Visible)
      {
        fnSignals.CurrentFunctionItem = FIT3;
      }
      else if (tabT4.Visibility == Visibility.Visible)
      {
        fnSignals.CurrentFunctionItem = FIT4;
      }
    }

    /// <summary>
    /// Clears the item before nulling the DataContext; OnBeforeShow or a tab change restores an
    /// item.
    /// </summary>
    protected override void OnBeforeHide()
    {
      fnSignals.CurrentFunctionItem = null;

      //Mandamos un null al otro contexto para que llame los eventos del dataContext
      fnSignals.DataContext = null;
    }

    #endregion Override methods

    #region Events

    private void tabOnOffSignals_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      //Mandamos un null al otro contexto para que llame los eventos del dataContext
      fnSignals.DataContext = null;

      // The first added item is the new tab; any other tab leaves the control with a null
      // DataContext and its previous item.
      var item = e.AddedItems[0] as TabItem;

      if (item == tabT1)
      {
        fnSignals.CurrentFunctionItem = FIT1;
      }
      else if (item == tabT2)
      {
        fnSignals.CurrentFunctionItem = FIT2;
      }
      else if (item == tabT3)
      {
        fnSignals.CurrentFunctionItem = FIT3;
      }
      else if (item == tabT4)
      {
        fnSignals.CurrentFunctionItem = FIT4;
      }
    }

    #endregion Events
  }
}
