/*
 * Wizard page that edits two signal items, one per zone tab, through the single shared fnSignals
 * editor. Whichever tab is selected decides which item the editor shows. OnBeforeShow binds the
 * header and selects the first visible tab. OnBeforeHide clears the header binding and the editor
 * item. OnBeforeAdvancedHide resets both items.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Core.Groups;

namespace FENTATIA.UI.Wizards.AddFunction.Light005
{
    /// <summary>
    /// Logica di interazione per OutputZone.xaml
    /// </summary>
    public partial class OutputZone : FENTATIA.UI.Core.Wizards.WizardStepPage
    {
        #region Constructors
        /// <summary>
        /// Sets no header, zone items or step name.
        /// </summary>
        public OutputZone()
      : base()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// Chains to the header constructor, which runs InitializeComponent, before storing and
    /// registering the two zone items.
    /// </summary>
    public OutputZone(FunctionItemSignal fiZone1, FunctionItemSignal fiZone2, String currentStep,  BaseKey header, Boolean collapsable = false)
      : this(header, collapsable)
    {
      this.FIZone1 = fiZone1;
      this.FIZone2 = fiZone2;
      this.CurrentStep = currentStep;

      this.AddFunctionItem(this.FIZone1);
      this.AddFunctionItem(this.FIZone2);
    }

    public OutputZone(BaseKey header, Boolean isCollapsable = false)
      : base()
    {
      this.InitializeComponent();
      this.UIStepName = header;
      this.IsCollapsable = isCollapsable;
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
    
    private FunctionItemSignal FIZone1 { get; set; }
    private FunctionItemSignal FIZone2 { get; set; }
    private String CurrentStep { get; set; }
        #endregion

        #region Methods
        public override void OnBeforeAdvancedHide()
    {
      this.FIZone1.Reset();
      this.FIZone2.Reset();
    }

    /// <summary>
    /// The page's view model is bound to the header on every show and cleared again in
    /// OnBeforeHide.
    /// </summary>
    protected override void OnBeforeShow()
    {
      this.uwpHeader.DataContext = this.IWizardViewModel;

      this.tabOnOffSignals.SelectedItem = tabZone1;

      // Zone 1 is preferred, and zone 2 is used only when zone 1's tab is not visible. If neither
      // tab is visible, the editor item is not set here.
      if (tabZone1.Visibility == Visibility.Visible)
      {
        this.fnSignals.CurrentFunctionItem = this.FIZone1;
        this.tabOnOffSignals.SelectedIndex = 0;
      }
      else if (tabZone2.Visibility == Visibility.Visible)
      {
        this.fnSignals.CurrentFunctionItem = this.FIZone2;
        this.tabOnOffSignals.SelectedIndex = 1;
      } 
    }

    protected override void OnLocalizePage()
    {
      this.tabZone1.Header = UILabels.Zone1.Localize();
      this.tabZone2.Header = UILabels.Zone2.Localize();
    }

    protected override void OnBeforeHide()
    {
      this.uwpHeader.DataContext = null;
      this.fnSignals.CurrentFunctionItem = null;
    }

    /// <summary>
    /// SelectionChanged is a bubbling routed event, so nested selectors can raise it too. Comparing
    /// against the two tabs ignores every other source, and an empty AddedItems list yields null
    /// and changes nothing.
    /// </summary>
    private void tabOnOffSignals_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      TabItem selected = e.AddedItems.Count > 0 ? e.AddedItems[0] as TabItem : null;
      if (selected == tabZone1)
      {
        this.fnSignals.CurrentFunctionItem = this.FIZone1;
      }
      else if (selected == tabZone2)
      {
        this.fnSignals.CurrentFunctionItem = this.FIZone2;
      }
    }     
        #endregion
    }
}
