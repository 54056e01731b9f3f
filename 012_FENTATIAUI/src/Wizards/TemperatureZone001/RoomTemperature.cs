/*
 * Wizard step for a zone's room temperature, with one tab for a temperature signal carrying four
 * double ranges and one for a Temdis signal. On show, both signal controls get their items and the
 * range control is bound to the first range. The Temdis control also gets a list of provider ids
 * taken from the current function's three shared Temdis items, skipping any that is the page's own
 * item. Hiding detaches every binding, and an advanced hide resets both items.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Wizards.AddFunction.TemperatureZone001;

namespace FENTATIA.UI.Wizards.TemperatureZone001
{
  /// <summary>
  /// Interaction logic for RoomTemperature.xaml
  /// </summary>
  public partial class RoomTemperature : WizardStepPage
  {
    #region Constructor

    /// <summary>
    /// The same header key names both the step and the temperature tab, with a literal key used
    /// when it is null.
    /// </summary>
    public RoomTemperature(FunctionItemSignalWithFourDoubleRange fiSignal, FunctionItemSignal fiTemdis, BaseKey header = null, BaseKey header2 = null, bool isCollapsable = true) :
       this(header, isCollapsable)
    {
      FITemdis = fiTemdis;
      AddFunctionItem(FITemdis);

      FISignalTemperature = fiSignal;
      AddFunctionItem(FISignalTemperature);

      tabTemperatureSignal.Header = header ?? new BaseStringKey("Temperature");
      tabTemdisSignal.Header = header2 ?? new BaseStringKey("Temdis");
    }

    /// <summary>
    /// Without a header the step is named by the literal key Analogue; pages default to
    /// collapsable.
    /// </summary>
    public RoomTemperature(BaseKey header = null, bool isCollapsable = true)
    {
      InitializeComponent();

      UIStepName = header ?? new BaseStringKey("Analogue");

      IsCollapsable = isCollapsable;
    }

    #endregion Constructor

    #region Properties

    private FunctionItemSignalWithFourDoubleRange FISignalTemperature { get; set; }

    private FunctionItemSignal FITemdis { get; set; }

    private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

    #endregion Properties

    #region Override methods

    /// <summary>
    /// Also reached after the header-only constructor, where FISignalTemperature is null and the
    /// RangeOne access throws.
    /// </summary>
    protected override void OnBeforeShow()
    {
      uwpHeader.DataContext = IWizardViewModel;

      uwpSignalsTemdis.CurrentFunctionItem = FITemdis;
      uwpSignalsTemperature.CurrentFunctionItem = FISignalTemperature;

      // Only RangeOne of the four ranges is bound to this range control.
      cfcRangeOne.DataContext = FISignalTemperature.RangeOne;

      tabOnOffSignals.SelectedIndex = 0;

      // Each show starts from a fresh list, so ids from an earlier show are not kept.
      uwpSignalsTemdis.IdToCheck = new System.Collections.Generic.List<int>();
      uwpSignalsTemdis.IdToCheck.Clear();

      // A shared item counts only if it has at least one consumed signal and a name differing from
      // FITemdis; only its first consumed signal's provider uid is added. For example, if only the
      // shared Temdis interface has signals, the list ends with one id.
      if (WizardViewModel.CurrentFunction.SharedAuxiliaryTemperatureSignalTemdis.ConsumedSignalsCount() > 0
          && WizardViewModel.CurrentFunction.SharedAuxiliaryTemperatureSignalTemdis.Name != FITemdis.Name)
      {
        uwpSignalsTemdis.IdToCheck.Add(WizardViewModel.CurrentFunction.SharedAuxiliaryTemperatureSignalTemdis.ConsumedSignals()[0].GetConsumedSignalsProviderUid());
      }

      if (WizardViewModel.CurrentFunction.SharedExternalTemperatureTemdis.ConsumedSignalsCount() > 0
          && WizardViewModel.CurrentFunction.SharedExternalTemperatureTemdis.Name != FITemdis.Name)
      {
        uwpSignalsTemdis.IdToCheck.Add(WizardViewModel.CurrentFunction.SharedExternalTemperatureTemdis.ConsumedSignals()[0].GetConsumedSignalsProviderUid());
      }

      if (WizardViewModel.CurrentFunction.SharedTemdisInterface.ConsumedSignalsCount() > 0
          && WizardViewModel.CurrentFunction.SharedTemdisInterface.Name != FITemdis.Name)
      {
        uwpSignalsTemdis.IdToCheck.Add(WizardViewModel.CurrentFunction.SharedTemdisInterface.ConsumedSignals()[0].GetConsumedSignalsProviderUid());
      }

      // An empty list is replaced by null, so the control receives null rather than an empty list
      // when no shared item qualifies.
      if (uwpSignalsTemdis.IdToCheck.Count == 0)
      {
        uwpSignalsTemdis.IdToCheck = null;
      }
    }

    protected override void OnBeforeHide()
    {
      cfcRangeOne.DataContext = null;
      uwpHeader.DataContext = null;
      uwpSignalsTemdis.CurrentFunctionItem = null;
      uwpSignalsTemperature.CurrentFunctionItem = null;

      // The page's own DataContext is cleared as well as each control's.
      DataContext = null;
    }

    /// <summary>
    /// Both items are checked for null, since neither is set when the header-only constructor was
    /// used.
    /// </summary>
    public override void OnBeforeAdvancedHide()
    {
      if (FITemdis != null)
      {
        FITemdis.Reset();
      }

      if (FISignalTemperature != null)
      {
        FISignalTemperature.Reset();
      }
    }

    #endregion Override methods
  }
}
