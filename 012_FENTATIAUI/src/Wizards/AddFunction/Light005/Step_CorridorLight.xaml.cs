/*
 * Wizard page for one FunctionItemSignalWithTwoIntRange. It shows the item's signals in uwpSignals
 * and binds a spin and a value label to its RangeOne. Bindings are made in OnBeforeShow and
 * cleared in OnBeforeHide, and OnBeforeAdvancedHide resets the item. While the spin value changes,
 * a second label shows the owner function's state label for the new value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Groups;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.Light005
{
    /// <summary>
    /// Logica di interazione per Step_CorridorLight.xaml
    /// </summary>
    public partial class Step_CorridorLight : FENTATIA.UI.Core.Wizards.WizardStepPage
    {
        #region Constructors
        public Step_CorridorLight(FunctionItemSignalWithTwoIntRange functionItemSignalWithTwoIntRange, BaseKey header = null, Boolean isCollapsable = true)
      : base()
    {
      InitializeComponent();

      this.FItemSignalWithTwoIntRange = functionItemSignalWithTwoIntRange;
      // A null header falls back to the string key "Analogue".
      this.UIStepName = header ?? new BaseStringKey("Analogue");
      this.IsCollapsable = isCollapsable;
      this.AddFunctionItem(this.FItemSignalWithTwoIntRange);
    }
        #endregion

        #region Properties
        private FnViewModel WizardViewModel
    {
      get
      {
        return (FnViewModel)this.IWizardViewModel;
      }
    }

    private FunctionItemSignalWithTwoIntRange FItemSignalWithTwoIntRange { get; set; }
        #endregion

        #region Methods
        protected override void OnBeforeShow()
    {
      this.uwpHeader.DataContext = this.IWizardViewModel;
      this.uwpSignals.CurrentFunctionItem = this.FItemSignalWithTwoIntRange;
      this.spnRangeOne.DataContext = this.FItemSignalWithTwoIntRange.RangeOne;
      this.lblRangeOneValue.DataContext = this.FItemSignalWithTwoIntRange.RangeOne;
    }

    protected override void OnBeforeHide()
    {
      this.uwpHeader.DataContext = null;
      this.spnRangeOne.DataContext = null;
      this.lblRangeOneValue.DataContext = null;
      this.uwpSignals.CurrentFunctionItem = null;
      // The page's own DataContext is cleared as well as each control's.
      this.DataContext = null;
    }

    public override void OnBeforeAdvancedHide()
    {
      if (this.FItemSignalWithTwoIntRange != null)
      {
        this.FItemSignalWithTwoIntRange.Reset();
      }
    }

    /// <summary>
    /// Updates the state label as the spin value changes. Values that are not numbers are ignored:
    /// Convert.ToString turns null into an empty string, which fails TryParse, so the label stays
    /// as it was.
    /// </summary>
    private void rangeOne_EditValueChanging(object sender, EditValueChangingEventArgs e)
    {
      if (!(sender is SpinEdit))
      {
        return;
      }

      Double dSaveInCache;
      if (!Double.TryParse(Convert.ToString(e.NewValue), out dSaveInCache))
      {
        return;
      }
      
      this.lblRangeOneState.Content = this.FItemSignalWithTwoIntRange.OwnerFunction.StateLabel.GetEventLabel(Convert.ToDouble(e.NewValue));            
    }
        #endregion
    }
}
