/*
 * Wizard step that edits four fan output signals, one per tab D1 to D4, each either a plain signal
 * or a signal carrying two integer ranges. The constructor used decides which of the two sets of
 * four properties is filled and whether the low heat limit spinner is shown. On show, the first
 * visible tab's item is handed to the signal control. Tab changes then swap both that control's
 * item and the stack panel's DataContext. On hide, the header and signal control are detached.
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
  /// Interaction logic for FanOutputSignals.xaml
  /// </summary>
  public partial class FanOutputSignals : WizardStepPage
  {
    #region Constructor

    /// <summary>
    /// Builds only the XAML tree: no items are set, so the show and selection handlers pass null
    /// items to the signal control.
    /// </summary>
    public FanOutputSignals() => InitializeComponent();

    // Con las coordenadas
    public FanOutputSignals(FunctionItemSignalWithTwoIntRange fiD1, FunctionItemSignalWithTwoIntRange fiD2,
      FunctionItemSignalWithTwoIntRange fiD3, FunctionItemSignalWithTwoIntRange fiD4, string currentStep, BaseKey header, bool collapsable = false) :
      this(header, collapsable)
    {
      // Only the ranged set is filled here, so the FIsD properties stay null and every null check
      // below falls through to the FID branch.
      FID1 = fiD1;
      FID2 = fiD2;
      FID3 = fiD3;
      FID4 = fiD4;
      CurrentStep = currentStep;

      // Each item is handed to the base step page; the order D1 to D4 matches the tab order.
      AddFunctionItem(FID1);
      AddFunctionItem(FID2);
      AddFunctionItem(FID3);
      AddFunctionItem(FID4);

      // The low heat limit spinner is shown only in this ranged variant; the plain-signal
      // constructor collapses it.
      spinHeatLimitLow.Visibility = Visibility.Visible;
    }

    // Sin las coordenadas
    public FanOutputSignals(FunctionItemSignal fisD1, FunctionItemSignal fisD2,
      FunctionItemSignal fisD3, FunctionItemSignal fisD4,
      string currentStep, BaseKey header, bool collapsable = false) : this(header, collapsable)
    {
      FIsD1 = fisD1;
      FIsD2 = fisD2;
      FIsD3 = fisD3;
      FIsD4 = fisD4;
      CurrentStep = currentStep;

      AddFunctionItem(FIsD1);
      AddFunctionItem(FIsD2);
      AddFunctionItem(FIsD3);
      AddFunctionItem(FIsD4);

      spinHeatLimitLow.Visibility = Visibility.Collapsed;
    }

    /// <summary>
    /// Both item constructors chain here, so the XAML is built and the step name set before any
    /// item is assigned.
    /// </summary>
    public FanOutputSignals(BaseKey header, bool isCollapsable = false)
    {
      InitializeComponent();
      UIStepName = header;
      IsCollapsable = isCollapsable;
    }

    #endregion Constructor

    #region Properties

    /// <summary>
    /// Hard cast of the base view model; it throws if the wizard supplies a different view model
    /// type.
    /// </summary>
    private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

    // Con coordenadas
    private FunctionItemSignalWithTwoIntRange FID1 { get; set; }

    /// <summary>
    /// FID2 to FID4 follow FID1, one ranged item per speed tab.
    /// </summary>
    private FunctionItemSignalWithTwoIntRange FID2 { get; set; }

    private FunctionItemSignalWithTwoIntRange FID3 { get; set; }

    private FunctionItemSignalWithTwoIntRange FID4 { get; set; }

    // Sin coordenadas
    private FunctionItemSignal FIsD1 { get; set; }

    private FunctionItemSignal FIsD2 { get; set; }

    private FunctionItemSignal FIsD3 { get; set; }

    private FunctionItemSignal FIsD4 { get; set; }

    private string CurrentStep { get; set; }

    #endregion Properties

    #region Override methods

    /// <summary>
    /// Only one of the two sets is non-null for a given instance, so each property is checked and
    /// only the filled set is reset.
    /// </summary>
    public override void OnBeforeAdvancedHide()
    {
      if (FID1 != null)
      {
        FID1.Reset();
      }

      if (FID2 != null)
      {
        FID2.Reset();
      }

      if (FID3 != null)
      {
        FID3.Reset();
      }

      if (FID4 != null)
      {
        FID4.Reset();
      }

      if (FIsD1 != null)
      {
        FIsD1.Reset();
      }

      if (FIsD2 != null)
      {
        FIsD2.Reset();
      }

      if (FIsD3 != null)
      {
        FIsD3.Reset();
      }

      if (FIsD4 != null)
      {
        FIsD4.Reset();
      }
    }

    /// <summary>
    /// Tab headers are set from localized labels rather than from XAML, so they follow the current
    /// language.
    /// </summary>
    protected override void OnLocalizePage()
    {
      tabD1.Header = UILabels.D1Speed1.Localize();
      tabD2.Header = UILabels.D2Speed2.Localize();
      tabD3.Header = UILabels.D3Speed3.Localize();
      tabD4.Header = UILabels.D4Speed4.Localize();
    }

    protected override void OnBeforeShow()
    {
      uwpHeader.DataContext = IWizardViewModel;

      // Tab D1 is selected first, which can also raise the selection handler below. The visibility
      // chain then picks the first visible tab, D1 to D4 in order, and falls back to its plain
      // item whenever the ranged one is null.
      tabOnOffSignals.SelectedItem = tabD1;

      if (tabD1.Visibility == Visibility.Visible)
      {
        // Con coordenadas
        if (FID1 != null)
        {
          fnSignals.CurrentFunctionItem = FID1;
        }
        // Sin coordenadas
        else
        {
          fnSignals.CurrentFunctionItem = FIsD1;
        }
      }
      else if (tabD2.Visibility == Visibility.Visible)
      {
        // Con coordenadas
        if (FID2 != null)
        {
          fnSignals.CurrentFunctionItem = FID2;
        }
        // Sin coordenadas
        else
        {
          fnSignals.CurrentFunctionItem = FIsD2;
        }
      }
      else if (tabD3.Visibility == Visibility.Visible)
      {
        // Con coordenadas
        if (FID3 != null)
        {
          fnSignals.CurrentFunctionItem = FID3;
        }
        // Sin coordenadas
        else
        {
          fnSignals.CurrentFunctionItem = FIsD3;
        }
      }
      else if (tabD4.Visibility == Visibility.Visible)
      {
        // Con coordenadas
        if (FID4 != null)
        {
          fnSignals.CurrentFunctionItem = FID4;
        }
        // Sin coordenadas
        else
        {
          fnSignals.CurrentFunctionItem = FIsD4;
        }
      }
    }

    /// <summary>
    /// Detaches the header and the signal control while the page is hidden; OnBeforeShow sets both
    /// again.
    /// </summary>
    protected override void OnBeforeHide()
    {
      uwpHeader.DataContext = null;
      fnSignals.CurrentFunctionItem = null;
    }

    #endregion Override methods

    #region Events

    private void tabOnOffSignals_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      //Mandamos un null al otro contexto para que llame los eventos del dataContext
      stkContainer.DataContext = null;

      // The newly selected tab is the first added item; a tab other than D1 to D4 matches no
      // branch, so the stack panel keeps the null set above.
      var item = e.AddedItems[0] as TabItem;

      FunctionItemSignal fi;

      if (item == tabD1)
      {
        if (FID1 != null)
        {
          // The ranged item is bound to both the signal control and the stack panel, which holds
          // the range editors. In the plain case the chained assignment binds the plain item to
          // both.
          fi = fnSignals.CurrentFunctionItem = FID1;
          stkContainer.DataContext = fi;
        }
        else
        {
          stkContainer.DataContext = fnSignals.CurrentFunctionItem = FIsD1;
        }
      }
      else if (item == tabD2)
      {
        if (FID2 != null)
        {
          fi = fnSignals.CurrentFunctionItem = FID2;
          stkContainer.DataContext = fi;
        }
        else
        {
          stkContainer.DataContext = fnSignals.CurrentFunctionItem = FIsD2;
        }
      }
      else if (item == tabD3)
      {
        if (FID3 != null)
        {
          fi = fnSignals.CurrentFunctionItem = FID3;
          stkContainer.DataContext = fi;
        }
        else
        {
          stkContainer.DataContext = fnSignals.CurrentFunctionItem = FIsD3;
        }
      }
      else if (item == tabD4)
      {
        if (FID4 != null)
        {
          fi = fnSignals.CurrentFunctionItem = FID4;
          stkContainer.DataContext = fi;
        }
        else
        {
          stkContainer.DataContext = fnSignals.CurrentFunctionItem = FIsD4;
        }
      }
    }
    #endregion Events
  }
}
