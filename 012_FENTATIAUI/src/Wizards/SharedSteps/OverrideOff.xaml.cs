/*
 * Wizard step page showing one signal item for an override-off setting. The caller must supply a
 * header, which becomes the step name with no default. The item constructor chains to the
 * header-only one, then stores and registers the item. The show and hide hooks bind and unbind the
 * header and signal panel, and the advanced-hide hook resets the item.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.SharedSteps
{
   /// <summary>
   /// Interaction logic for OverrideOff.xaml
   /// </summary>
   public partial class OverrideOff : WizardStepPage
   {
      #region Constructors

      /// <summary>
      /// Chaining builds the controls and step name before the item is registered.
      /// </summary>
      public OverrideOff(FunctionItemSignal fiSignal, BaseKey header, bool isCollapsable = true) :
         this(header, isCollapsable)
      {
         FISignal = fiSignal;

         AddFunctionItem(FISignal);
      }

      public OverrideOff(BaseKey header, bool isCollapsable = true)
      {
         InitializeComponent();
         UIStepName = header;
         IsCollapsable = isCollapsable;
      }

      #endregion 

      #region Properties

      private FunctionItemSignal FISignal { get; set; }

      #endregion

      #region Overrides

      protected override void OnBeforeShow()
      {
         uwpHeader.DataContext = IWizardViewModel;
         uwpSignals.CurrentFunctionItem = FISignal;
      }

      protected override void OnBeforeHide()
      {
         uwpHeader.DataContext = null;
         // Undoes both assignments made in OnBeforeShow.
         uwpSignals.CurrentFunctionItem = null;
      }

      public override void OnBeforeAdvancedHide()
      {
         FISignal.Reset();
      }

      #endregion
   }
}
