/*
 * Wizard step page for one function item. The constructor builds the controls, sets the step name
 * (an "Override" key when no header is passed), and registers the item. The show and hide hooks
 * attach the wizard view model to the description tab and detach it, and the advanced-hide hook
 * resets the item.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.SharedSteps
{
   /// <summary>
   /// Interaction logic for Override.xaml
   /// </summary>
   public partial class Override : WizardStepPage
   {
      #region Constructors

      public Override(FunctionItemInfo fiInfo, BaseKey header = null, bool isCollapsable = true)
      {
         InitializeComponent();
         UIStepName = header ?? new BaseStringKey("Override");
         FIInfo = fiInfo;

         // Registers through the FIInfo property, so the assignment above must come first.
         AddFunctionItem(FIInfo);
         tabDescription.Content = UILabels.Info.Localize();
         IsCollapsable = isCollapsable;
      }

      #endregion

      #region Properties

      private FunctionItemInfo FIInfo { get; set; }

      #endregion

      #region Overrides

      protected override void OnBeforeShow()
      {
         tabDescription.DataContext = IWizardViewModel;
      }

      protected override void OnBeforeHide()
      {
         // Pairs with OnBeforeShow, so the tab is unbound while the page is hidden.
         tabDescription.DataContext = null;
      }

      public override void OnBeforeAdvancedHide()
      {
         FIInfo.Reset();
      }

      #endregion
   }
}
