/*
 * Wizard step page for an override-enable signal item and its auto-reset timeout. The item
 * constructor first chains to the parameterless one, which builds the controls and sets the step
 * name (defaulting to "Enable") and collapsibility; it then stores and registers the item. Before
 * showing, the header, signal panel and timeout spinner are bound to the view model and item;
 * before hiding, all three are unbound.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.SharedSteps
{
   /// <summary>
   /// Interaction logic for OverrideEnable.xaml
   /// </summary>
   public partial class OverrideEnable : WizardStepPage
   {
      #region Constructors

      /// <summary>
      /// The chained call runs InitializeComponent before the item is stored and registered.
      /// </summary>
      public OverrideEnable(FunctionItemSignalOverrideEnable fiSignal, BaseKey header = null, bool isCollapsable = true) :
         this(header, isCollapsable)
      {
         FISignal = fiSignal;

         AddFunctionItem(FISignal);
      }

      public OverrideEnable(BaseKey header = null, bool isCollapsable = true)
      {
         InitializeComponent();
         UIStepName = header ?? new BaseStringKey("Enable");
         IsCollapsable = isCollapsable;
      }

      #endregion 

      #region Properties

      private FunctionItemSignalOverrideEnable FISignal { get; set; }

      #endregion

      #region Overrides

      protected override void OnBeforeShow()
      {
         uwpHeader.DataContext = IWizardViewModel;
         uwpSignals.CurrentFunctionItem = FISignal;
         // The spinner edits the item's EnableTimeout value, which OnLocalizePage labels in
         // minutes.
         spinAutoResetTimeout.DataContext = FISignal.EnableTimeout;
      }

      protected override void OnLocalizePage()
      {
         lblMinutes.Content = UILabels.AutoResetTimeoutMinutes.Localize();
      }

      protected override void OnBeforeHide()
      {
         uwpHeader.DataContext = null;
         uwpSignals.CurrentFunctionItem = null;
         // Clears each binding made in OnBeforeShow, so the hidden page's controls no longer point
         // at the view model or item.
         spinAutoResetTimeout.DataContext = null;
      }

      public override void OnBeforeAdvancedHide()
      {
         FISignal.Reset();
      }

      #endregion
   }
}
