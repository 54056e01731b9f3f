/*
 * Edits the dimmer options of a light function inside the add-function wizard: load type, state on
 * bus fault, ramp time, relative and DALI levels, and an advanced dimming curve with custom
 * points. On show, the stored boolean flags of the wizard's current function are copied into radio
 * buttons. Controls are then bound to the options, and field visibility is set from the work mode
 * of the first consumed output signal. On hide, the radio states are written back and the bindings
 * are cleared, so the show/hide pair must run in that order. The custom-point grid and graph are
 * refreshed from ObsCustomPoints when the curve selection or the focused grid row changes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Events;
using FENTATIA.UI.Core.Wizards;
using System.ComponentModel;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.UI.Common;
using FENTATIA.Model;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Options;
using FENTATIA.UI.Core;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.AddFunction.Light005
{
    public partial class Step_DimmerOptions : WizardStepPage
    {
        public const int MAXLUX = 2000;

        /// <summary>
        /// Creates a fresh page view model and names the step with the localized options key. It
        /// marks the step collapsable and keeps the given options object, registering it through
        /// AddFunctionItem.
        /// </summary>
        public Step_DimmerOptions(FunctionItemDimmerConstantLightOptions dimmerOptions)
        {
            InitializeComponent();

            this.IPageViewModel = new BaseWizardPageViewModel();
            this.UIStepName = FENTATIA.Localization.Keys.Wizards.CommonEntries.Options;
            this.IsCollapsable = true;

            this.DimmerOptions = dimmerOptions;
            AddFunctionItem(this.DimmerOptions);
        }

        /// <summary>
        /// The object passed to the constructor. It backs the advanced expander, the custom-point
        /// grid and graph, the fail-state tooltips and the reset in OnBeforeAdvancedHide.
        /// </summary>
        FunctionItemDimmerConstantLightOptions DimmerOptions { get; set; }

        BaseWizardPageViewModel PageViewModel
        {
            get
            {
                return this.IPageViewModel;
            }
        }

        /// <summary>
        /// Casts the wizard's view model to FnViewModel; a wizard that supplies another view model
        /// type makes every use of this property throw InvalidCastException.
        /// </summary>
        FnViewModel WizardViewModel
        {
            get
            {
                return (FnViewModel)this.IWizardViewModel;
            }
        }

        protected override void OnBeforeShow()
        {
            // Each flag is tested on its own, so this code checks only buttons whose flags are
            // true and never unchecks one; when no load flag is true, the load buttons keep
            // whatever state they already had.
            if (WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeRLC.CurrentValue)
            {
                rbInductive.IsChecked = true;
            }
            if (WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeLED1.CurrentValue)
            {
                rbLed1.IsChecked = true;
            }
            if (WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeLED2.CurrentValue)
            {
                rbLed2.IsChecked = true;
            }
            if (WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeLED3.CurrentValue)
            {
                rbLed3.IsChecked = true;
            }
            if (WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeLED4.CurrentValue)
            {
                rbLed4.IsChecked = true;
            }
            if (WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeLED5.CurrentValue)
            {
                rbLed5.IsChecked = true;
            }
            if (WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeAdvanced.CurrentValue)
            {
                // Restoring the advanced load type also opens the expander, so its settings are in
                // view.
                rbLAdvanced.IsChecked = true;
                expAdvanced.IsExpanded = true;

            }


            // The three fail-state flags are restored the same way as the load flags, each to its
            // own button.
            if (WizardViewModel.CurrentFunction.DimmerOptions.Dim_Fail_StateAlwaysOn.CurrentValue)
            {
                rbAlwaysOn.IsChecked = true;
            }
            if (WizardViewModel.CurrentFunction.DimmerOptions.Dim_Fail_StateAlwaysOff.CurrentValue)
            {
                rbAlwaysOff.IsChecked = true;
            }
            if (WizardViewModel.CurrentFunction.DimmerOptions.Dim_Fail_StateWithMemory.CurrentValue)
            {
                rbWhithMemory.IsChecked = true;
            }

            // The expander is bound to the constructor's options object, while the controls below
            // are bound to the current function's DimmerOptions; these are two separate references
            // in this code.
            expAdvanced.DataContext = DimmerOptions;
            // The grid edits the ObsCustomPoints collection itself, which is also what
            // UpdateGraphUserControl reads to draw the graph.
            grdCustomPoints.ItemsSource = DimmerOptions.ObsCustomPoints;

            uwpHeader.DataContext = WizardViewModel;

            // The chained assignment gives every listed control the same DataContext, the current
            // function's DimmerOptions.
            sliderRampTime.DataContext =  TextBoxRampTime.DataContext = rbIsFunctionDimmerConstantLight.DataContext = lblRampTime.DataContext = lblLoad.DataContext = rbDisableHWProtection.DataContext = grdRelativeValuesAndDali.DataContext = WizardViewModel.CurrentFunction.DimmerOptions;

            // This runs after the radio buttons are restored so the plain dimmer branch can move a
            // restored advanced choice onto the inductive load.
            ManageVisibilityOptions();
        }

        /// <summary>
        /// Saves every radio button's state into its matching flag, so the stored flags mirror the
        /// screen exactly. IsChecked.Value throws InvalidOperationException if a button is left in
        /// the null, indeterminate state.
        /// </summary>
        protected override void OnBeforeHide()
        {
            this.WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeRLC.CurrentValue = rbInductive.IsChecked.Value;
            this.WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeLED1.CurrentValue = rbLed1.IsChecked.Value;
            this.WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeLED2.CurrentValue = rbLed2.IsChecked.Value;
            this.WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeLED3.CurrentValue = rbLed3.IsChecked.Value;
            this.WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeLED4.CurrentValue = rbLed4.IsChecked.Value;
            this.WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeLED5.CurrentValue = rbLed5.IsChecked.Value;
            this.WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeAdvanced.CurrentValue = rbLAdvanced.IsChecked.Value;

            this.WizardViewModel.CurrentFunction.DimmerOptions.Dim_Fail_StateAlwaysOn.CurrentValue = rbAlwaysOn.IsChecked.Value;
            this.WizardViewModel.CurrentFunction.DimmerOptions.Dim_Fail_StateAlwaysOff.CurrentValue = rbAlwaysOff.IsChecked.Value;
            this.WizardViewModel.CurrentFunction.DimmerOptions.Dim_Fail_StateWithMemory.CurrentValue = rbWhithMemory.IsChecked.Value;
            // The item source and data contexts are cleared after saving, so the controls no
            // longer point at the options while the page is hidden; OnBeforeShow sets them again
            // before the next display.
            grdCustomPoints.ItemsSource = null;
            expAdvanced.DataContext = uwpHeader.DataContext = TextBoxRampTime.DataContext = sliderRampTime.DataContext = lblRampTime.DataContext = lblLoad.DataContext = rbIsFunctionDimmerConstantLight.DataContext = rbDisableHWProtection.DataContext = grdRelativeValuesAndDali.DataContext = null;
        }

        /// <summary>
        /// Calls Reset on the constructor's options object when the advanced part is hidden.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            DimmerOptions.Reset();
        }

        /// <summary>
        /// Chooses which load, DALI-level and relative-level controls are shown from the work mode
        /// of the first consumed output signal. Four modes are handled, and a mode outside them
        /// leaves every visibility as it was. With no consumed signals, every control is shown.
        /// Hidden keeps the control's layout space in WPF, so the layout does not shift between
        /// modes.
        /// </summary>
        void ManageVisibilityOptions()
        {
            if(WizardViewModel.CurrentFunction.Outputs.ConsumedSignalsCount() > 0)
            {

                // ConsumedSignals()[0] is safe only because of the count check above; each branch
                // reads it again instead of keeping it.
                if (WizardViewModel.CurrentFunction.Outputs.ConsumedSignals()[0].CurrentWorkmode() == SignalModalities.Out_Real_Dimmer)
                {
                    lblLoad.Visibility = Visibility.Visible;
                    rbInductive.Visibility = Visibility.Visible;
                    rbLed1.Visibility = Visibility.Visible;
                    rbLed2.Visibility = Visibility.Visible;
                    rbLed3.Visibility = Visibility.Visible;
                    rbLed4.Visibility = Visibility.Visible;
                    rbLed5.Visibility = Visibility.Visible;
                    // Plain dimmer mode is the only handled mode that shows the load types but
                    // hides the advanced choice; Out_Real_DimmerDali shows it.
                    rbLAdvanced.Visibility = Visibility.Hidden;
                    rbDisableHWProtection.Visibility = Visibility.Visible;

                    // DALI power-on and fail levels are hidden in plain dimmer mode, while the
                    // relative minimum and maximum stay visible.
                    lblPowerOnLevel.Visibility = Visibility.Hidden;
                    lblFailDaliLevel.Visibility = Visibility.Hidden;
                    spinPowerOnLevel.Visibility = Visibility.Hidden;
                    spinFailDaliLevel.Visibility = Visibility.Hidden;

                    lblRelativeMin.Visibility = Visibility.Visible;
                    lblRelativeMax.Visibility = Visibility.Visible;
                    spinRelativeMin.Visibility = Visibility.Visible;
                    spinRelativeMax.Visibility = Visibility.Visible;


                    // In plain dimmer mode the advanced option is hidden, so a stored advanced choice
                    // is replaced by inductive and cannot remain selected while invisible;
                    // OnBeforeHide then saves inductive.
                    if (rbLAdvanced.IsChecked == true)
                    {
                        rbInductive.IsChecked = true;
                    }

                }
                else if (WizardViewModel.CurrentFunction.Outputs.ConsumedSignals()[0].CurrentWorkmode() == SignalModalities.Dali_Feedback)
                {
                    lblLoad.Visibility = Visibility.Hidden;
                    rbInductive.Visibility = Visibility.Hidden;
                    rbLed1.Visibility = Visibility.Hidden;
                    rbLed2.Visibility = Visibility.Hidden;
                    rbLed3.Visibility = Visibility.Hidden;
                    rbLed4.Visibility = Visibility.Hidden;
                    rbLed5.Visibility = Visibility.Hidden;
                    rbLAdvanced.Visibility = Visibility.Hidden;
                    rbDisableHWProtection.Visibility = Visibility.Hidden;

                    lblPowerOnLevel.Visibility = Visibility.Hidden;
                    lblFailDaliLevel.Visibility = Visibility.Hidden;
                    spinPowerOnLevel.Visibility = Visibility.Hidden;
                    spinFailDaliLevel.Visibility = Visibility.Hidden;

                    lblRelativeMin.Visibility = Visibility.Hidden;
                    lblRelativeMax.Visibility = Visibility.Hidden;
                    spinRelativeMin.Visibility = Visibility.Hidden;
                    spinRelativeMax.Visibility = Visibility.Hidden;

                }
                else if (WizardViewModel.CurrentFunction.Outputs.ConsumedSignals()[0].CurrentWorkmode() == SignalModalities.Dali_Constant_Light)
                {
                    lblLoad.Visibility = Visibility.Hidden;
                    rbInductive.Visibility = Visibility.Hidden;
                    rbLed1.Visibility = Visibility.Hidden;
                    rbLed2.Visibility = Visibility.Hidden;
                    rbLed3.Visibility = Visibility.Hidden;
                    rbLed4.Visibility = Visibility.Hidden;
                    rbLed5.Visibility = Visibility.Hidden;
                    rbLAdvanced.Visibility = Visibility.Hidden;
                    rbDisableHWProtection.Visibility = Visibility.Hidden;

                    lblPowerOnLevel.Visibility = Visibility.Visible;
                    lblFailDaliLevel.Visibility = Visibility.Visible;
                    spinPowerOnLevel.Visibility = Visibility.Visible;
                    spinFailDaliLevel.Visibility = Visibility.Visible;

                    lblRelativeMin.Visibility = Visibility.Hidden;
                    lblRelativeMax.Visibility = Visibility.Hidden;
                    spinRelativeMin.Visibility = Visibility.Hidden;
                    spinRelativeMax.Visibility = Visibility.Hidden;


                }
                else if (WizardViewModel.CurrentFunction.Outputs.ConsumedSignals()[0].CurrentWorkmode() == SignalModalities.Out_Real_DimmerDali)
                {
                    lblLoad.Visibility = Visibility.Visible;
                    rbInductive.Visibility = Visibility.Visible;
                    rbLed1.Visibility = Visibility.Visible;
                    rbLed2.Visibility = Visibility.Visible;
                    rbLed3.Visibility = Visibility.Visible;
                    rbLed4.Visibility = Visibility.Visible;
                    rbLed5.Visibility = Visibility.Visible;
                    rbLAdvanced.Visibility = Visibility.Visible;
                    rbDisableHWProtection.Visibility = Visibility.Visible;

                    lblPowerOnLevel.Visibility = Visibility.Hidden;
                    lblFailDaliLevel.Visibility = Visibility.Hidden;
                    spinPowerOnLevel.Visibility = Visibility.Hidden;
                    spinFailDaliLevel.Visibility = Visibility.Hidden;

                    lblRelativeMin.Visibility = Visibility.Visible;
                    lblRelativeMax.Visibility = Visibility.Visible;
                    spinRelativeMin.Visibility = Visibility.Visible;
                    spinRelativeMax.Visibility = Visibility.Visible;
                }
            }
            else
            {
                // With no consumed output there is no mode to narrow the choice, so every control
                // in the group is shown.
                lblLoad.Visibility = Visibility.Visible;
                rbInductive.Visibility = Visibility.Visible;
                rbLed1.Visibility = Visibility.Visible;
                rbLed2.Visibility = Visibility.Visible;
                rbLed3.Visibility = Visibility.Visible;
                rbLed4.Visibility = Visibility.Visible;
                rbLed5.Visibility = Visibility.Visible;
                rbLAdvanced.Visibility = Visibility.Visible;
                rbDisableHWProtection.Visibility = Visibility.Visible;

                lblPowerOnLevel.Visibility = Visibility.Visible;
                lblFailDaliLevel.Visibility = Visibility.Visible;
                spinPowerOnLevel.Visibility = Visibility.Visible;
                spinFailDaliLevel.Visibility = Visibility.Visible;

                lblRelativeMin.Visibility = Visibility.Visible;
                lblRelativeMax.Visibility = Visibility.Visible;
                spinRelativeMin.Visibility = Visibility.Visible;
                spinRelativeMax.Visibility = Visibility.Visible;
            }

        }


        /// <summary>
        /// Refreshes texts that depend on the current language: the step name, the fail-state label
        /// and tooltips, and the load tooltips. LED4, LED5 and the advanced choice get a second
        /// tooltip line carrying the dimmer revision requirement.
        /// </summary>
        protected override void OnLocalizePage()
        {
            this.UIStepName = FENTATIA.Localization.Keys.Wizards.CommonEntries.Options;
            lblFailState.Content = UILabels.OutputStatusIfDuplinBusIsFaulty.Localize();
            // The fail-state tooltips use the display names of the option entries instead of UI
            // label keys.
            rbAlwaysOn.ToolTip = DimmerOptions.Dim_Fail_StateAlwaysOn.DisplayName;
            rbAlwaysOff.ToolTip = DimmerOptions.Dim_Fail_StateAlwaysOff.DisplayName;
            rbWhithMemory.ToolTip = DimmerOptions.Dim_Fail_StateWithMemory.DisplayName;
            rbLed1.ToolTip = UILabels.TrailingEdgeLedsP1.Localize();
            rbLed2.ToolTip = UILabels.TrailingEdgeLedsP2.Localize();
            rbLed3.ToolTip = UILabels.TrailingEdgeLedsP3.Localize();
            rbLed4.ToolTip = UILabels.TrailingEdgeLedsP4.Localize() + Environment.NewLine + UILabels.RequireDimmerRevSixOrHigher.Localize();
            rbLed5.ToolTip = UILabels.TrailingEdgeLedsP5.Localize() + Environment.NewLine + UILabels.RequireDimmerRevSixOrHigher.Localize();
            rbLAdvanced.ToolTip = UILabels.AdvancedSettings.Localize() + Environment.NewLine + UILabels.RequireDimmerRevSixOrHigher.Localize();
            expHeader.Text = UILabels.AdvancedSettings.Localize();
        }

        /// <summary>
        /// A null selection is ignored, so the grid and graph keep their current visibility.
        /// </summary>
        private void cmbCurve_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(cmbCurve.SelectedValue != null)
            {
                // The nullable cast lets a selected value of another type compare as not equal
                // instead of throwing; only the custom curve shows the editable point grid and
                // graph.
                if ((CustomPoints.DimmingCurve?)cmbCurve.SelectedValue == CustomPoints.DimmingCurve.Custom)
                {
                    // The graph is redrawn at once when the custom curve is chosen, so it matches
                    // the current points.
                    grdCustomPoints.Visibility = Visibility.Visible;
                    canGraph.Visibility = Visibility.Visible;
                    UpdateGraphUserControl();
                }
                else
                {
                    grdCustomPoints.Visibility = Visibility.Hidden;
                    canGraph.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Builds one pair per custom point in collection order, with Index as the key and
        /// PointValue as the value. For example, points (Index 0, value 10) and (Index 1, value 40)
        /// give [(0,10),(1,40)], which is passed to the graph control.
        /// </summary>
        private void UpdateGraphUserControl()
        {
            List<KeyValuePair<int, int>> LstTuple = new List<KeyValuePair<int, int>>();
            foreach (CustomPoints tempObj in DimmerOptions.ObsCustomPoints)
            {
                LstTuple.Add(new KeyValuePair<int, int>(tempObj.Index, tempObj.PointValue));
            }
            canGraph.UpdateGraph(LstTuple);
        }

        /// <summary>
        /// Within this class the graph is rebuilt only here and when the custom curve is selected.
        /// A point edited in the grid therefore shows on the graph once focus moves to another row.
        /// </summary>
        private void viewCustomPoints_FocusedRowHandleChanged(object sender, DevExpress.Xpf.Grid.FocusedRowHandleChangedEventArgs e)
        {
            UpdateGraphUserControl();
        }
    }
}
