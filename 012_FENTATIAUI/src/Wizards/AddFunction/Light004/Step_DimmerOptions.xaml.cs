/*
 * Edits the dimmer options of the function being built in the wizard. OnBeforeShow copies the
 * model's load-type and fail-state flags into radio buttons, binds the remaining controls, and
 * then shows or hides controls according to the workmode of the first output signal the function
 * consumes. OnBeforeHide writes the radio states back and clears the bindings, so each show and
 * hide must come as a pair. Two option objects are used: the one passed to the constructor drives
 * the advanced expander, the custom-point grid, the graph, the tooltips and the reset, while
 * CurrentFunction.DimmerOptions drives the radio buttons and most other bindings.
 */
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.AddFunction.Light004
{
    public partial class Step_DimmerOptions : WizardStepPage
    {
        public const int MAXLUX = 2000;

        /// <summary>
        /// Stores the given options object and hands it to the base page through AddFunctionItem;
        /// the page's view model and step name are set before that call.
        /// </summary>
        public Step_DimmerOptions(FunctionItemDimmerConstantLightOptions dimmerOptions)
        {
            InitializeComponent();
            IPageViewModel = new BaseWizardPageViewModel();
            UIStepName = FENTATIA.Localization.Keys.Wizards.CommonEntries.Options;
            IsCollapsable = true;

            DimmerOptions = dimmerOptions;

            AddFunctionItem(DimmerOptions);
        }

        private FunctionItemDimmerConstantLightOptions DimmerOptions { get; set; }

        private BaseWizardPageViewModel PageViewModel => IPageViewModel;

        /// <summary>
        /// The wizard's view model must be an FnViewModel, or this cast throws InvalidCastException
        /// on first use.
        /// </summary>
        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

        /// <summary>
        /// Loads the model into the controls each time the step is about to appear, and then fixes
        /// which controls are visible.
        /// </summary>
        protected override void OnBeforeShow()
        {
            // Only a true flag is applied here; a false flag leaves the button's current state as
            // it is, so nothing on this page unchecks a button during loading.
            if (WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeRLC.CurrentValue)
                rbInductive.IsChecked = true;

            if (WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeLED1.CurrentValue)
                rbLed1.IsChecked = true;

            if (WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeLED2.CurrentValue)
                rbLed2.IsChecked = true;

            if (WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeLED3.CurrentValue)
                rbLed3.IsChecked = true;

            if (WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeLED4.CurrentValue)
                rbLed4.IsChecked = true;

            if (WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeLED5.CurrentValue)
                rbLed5.IsChecked = true;

            // Choosing the Advanced load type also opens the advanced expander, so its settings
            // are already visible on entry.
            if (WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeAdvanced.CurrentValue)
            {
                rbLAdvanced.IsChecked = true;
                expAdvanced.IsExpanded = true;
            }

            if (WizardViewModel.CurrentFunction.DimmerOptions.Dim_Fail_StateAlwaysOn.CurrentValue)
                rbAlwaysOn.IsChecked = true;

            if (WizardViewModel.CurrentFunction.DimmerOptions.Dim_Fail_StateAlwaysOff.CurrentValue)
                rbAlwaysOff.IsChecked = true;

            if (WizardViewModel.CurrentFunction.DimmerOptions.Dim_Fail_StateWithMemory.CurrentValue)
                rbWhithMemory.IsChecked = true;

            // The expander and the grid bind to the constructor's options object, while the header
            // binds to the whole wizard view model.
            expAdvanced.DataContext = DimmerOptions;
            grdCustomPoints.ItemsSource = DimmerOptions.ObsCustomPoints;
            grdCustomPoints.ItemsSource = DimmerOptions.ObsCustomPoints;
            uwpHeader.DataContext = WizardViewModel;

            // The chained assignment runs right to left, so every listed control gets the same
            // CurrentFunction.DimmerOptions object as its DataContext.
            sliderRampTime.DataContext = TextBoxRampTime.DataContext = rbIsFunctionDimmerConstantLight.DataContext = lblRampTime.DataContext = lblLoad.DataContext = rbDimPermitsChangeScene.DataContext = rbDisableHWProtection.DataContext = rbDimPermitsSaveScene.DataContext = spinConstLightMaxLux.DataContext = grdRelativeValuesAndDali.DataContext = rbIsLogEnabled.DataContext = WizardViewModel.CurrentFunction.DimmerOptions;
            // Visibility is set last because it can change the load choice loaded above: in
            // Out_Real_Dimmer mode a checked Advanced button is moved to the inductive one.
            ManageVisibilityOptions();
        }

        /// <summary>
        /// Picks control visibility from the workmode of the first consumed output signal. Four
        /// workmodes are handled; any other workmode leaves every control as it was. With no
        /// consumed signal, every control listed is shown.
        /// </summary>
        private void ManageVisibilityOptions()
        {
            if (WizardViewModel.CurrentFunction.Outputs.ConsumedSignalsCount() > 0)
            {
                // Out_Real_Dimmer shows the load types except Advanced, the hardware-protection
                // option, both scene options and the relative min/max spinners, and hides the two
                // level spinners.
                if (WizardViewModel.CurrentFunction.Outputs.ConsumedSignals()[0].CurrentWorkmode() == SignalModalities.Out_Real_Dimmer)
                {
                    lblLoad.Visibility = System.Windows.Visibility.Visible;
                    rbInductive.Visibility = System.Windows.Visibility.Visible;
                    rbLed1.Visibility = System.Windows.Visibility.Visible;
                    rbLed2.Visibility = System.Windows.Visibility.Visible;
                    rbLed3.Visibility = System.Windows.Visibility.Visible;
                    rbLed4.Visibility = System.Windows.Visibility.Visible;
                    rbLed5.Visibility = System.Windows.Visibility.Visible;
                    rbLAdvanced.Visibility = System.Windows.Visibility.Collapsed;
                    rbDisableHWProtection.Visibility = System.Windows.Visibility.Visible;
                    rbDimPermitsChangeScene.Visibility = System.Windows.Visibility.Visible;
                    rbDimPermitsSaveScene.Visibility = System.Windows.Visibility.Visible;
                    spinRelativeMin.Visibility = System.Windows.Visibility.Visible;
                    spinRelativeMax.Visibility = System.Windows.Visibility.Visible;
                    lblRelativeMin.Visibility = System.Windows.Visibility.Visible;
                    lblRelativeMax.Visibility = System.Windows.Visibility.Visible;
                    lblPowerOnLevel.Visibility = System.Windows.Visibility.Collapsed;
                    lblFailDaliLevel.Visibility = System.Windows.Visibility.Collapsed;
                    spinPowerOnLevel.Visibility = System.Windows.Visibility.Collapsed;
                    spinFailDaliLevel.Visibility = System.Windows.Visibility.Collapsed;

                    // Advanced is hidden in this mode, so a checked Advanced choice would be an
                    // invisible selection; it is replaced by the inductive load. IsChecked is a
                    // nullable bool, hence the HasValue test.
                    if (rbLAdvanced.IsChecked.HasValue && rbLAdvanced.IsChecked.Value)
                        rbInductive.IsChecked = true;
                }
                else if (WizardViewModel.CurrentFunction.Outputs.ConsumedSignals()[0].CurrentWorkmode() == SignalModalities.Out_Real_Dimmer_0_10)
                {
                    // Out_Real_Dimmer_0_10 leaves only the two scene options visible among the
                    // controls set here.
                    lblLoad.Visibility = System.Windows.Visibility.Collapsed;
                    rbInductive.Visibility = System.Windows.Visibility.Collapsed;
                    rbLed1.Visibility = System.Windows.Visibility.Collapsed;
                    rbLed2.Visibility = System.Windows.Visibility.Collapsed;
                    rbLed3.Visibility = System.Windows.Visibility.Collapsed;
                    rbLed4.Visibility = System.Windows.Visibility.Collapsed;
                    rbLed5.Visibility = System.Windows.Visibility.Collapsed;
                    rbLAdvanced.Visibility = System.Windows.Visibility.Collapsed;
                    rbDisableHWProtection.Visibility = System.Windows.Visibility.Collapsed;
                    rbDimPermitsChangeScene.Visibility = System.Windows.Visibility.Visible;
                    rbDimPermitsSaveScene.Visibility = System.Windows.Visibility.Visible;
                    spinRelativeMin.Visibility = System.Windows.Visibility.Collapsed;
                    spinRelativeMax.Visibility = System.Windows.Visibility.Collapsed;
                    lblRelativeMin.Visibility = System.Windows.Visibility.Collapsed;
                    lblRelativeMax.Visibility = System.Windows.Visibility.Collapsed;
                    lblPowerOnLevel.Visibility = System.Windows.Visibility.Collapsed;
                    lblFailDaliLevel.Visibility = System.Windows.Visibility.Collapsed;
                    spinPowerOnLevel.Visibility = System.Windows.Visibility.Collapsed;
                    spinFailDaliLevel.Visibility = System.Windows.Visibility.Collapsed;
                }
                else if (WizardViewModel.CurrentFunction.Outputs.ConsumedSignals()[0].CurrentWorkmode() == SignalModalities.Out_Real_DimmerDali)
                {
                    // Out_Real_DimmerDali hides the load and relative controls and shows the
                    // power-on and fail level spinners with their labels, next to the scene
                    // options.
                    lblLoad.Visibility = System.Windows.Visibility.Collapsed;
                    rbInductive.Visibility = System.Windows.Visibility.Collapsed;
                    rbLed1.Visibility = System.Windows.Visibility.Collapsed;
                    rbLed2.Visibility = System.Windows.Visibility.Collapsed;
                    rbLed3.Visibility = System.Windows.Visibility.Collapsed;
                    rbLed4.Visibility = System.Windows.Visibility.Collapsed;
                    rbLed5.Visibility = System.Windows.Visibility.Collapsed;
                    rbLAdvanced.Visibility = System.Windows.Visibility.Collapsed;
                    rbDisableHWProtection.Visibility = System.Windows.Visibility.Collapsed;
                    rbDimPermitsChangeScene.Visibility = System.Windows.Visibility.Visible;
                    rbDimPermitsSaveScene.Visibility = System.Windows.Visibility.Visible;
                    spinRelativeMin.Visibility = System.Windows.Visibility.Collapsed;
                    spinRelativeMax.Visibility = System.Windows.Visibility.Collapsed;
                    lblRelativeMin.Visibility = System.Windows.Visibility.Collapsed;
                    lblRelativeMax.Visibility = System.Windows.Visibility.Collapsed;
                    lblPowerOnLevel.Visibility = System.Windows.Visibility.Visible;
                    lblFailDaliLevel.Visibility = System.Windows.Visibility.Visible;
                    spinPowerOnLevel.Visibility = System.Windows.Visibility.Visible;
                    spinFailDaliLevel.Visibility = System.Windows.Visibility.Visible;
                }
                else if (WizardViewModel.CurrentFunction.Outputs.ConsumedSignals()[0].CurrentWorkmode() == SignalModalities.RelativeControl)
                {
                    // RelativeControl shows every load type including Advanced and the relative
                    // limits, but hides the save-scene option and the two level spinners.
                    lblLoad.Visibility = System.Windows.Visibility.Visible;
                    rbInductive.Visibility = System.Windows.Visibility.Visible;
                    rbLed1.Visibility = System.Windows.Visibility.Visible;
                    rbLed2.Visibility = System.Windows.Visibility.Visible;
                    rbLed3.Visibility = System.Windows.Visibility.Visible;
                    rbLed4.Visibility = System.Windows.Visibility.Visible;
                    rbLed5.Visibility = System.Windows.Visibility.Visible;
                    rbLAdvanced.Visibility = System.Windows.Visibility.Visible;
                    rbDisableHWProtection.Visibility = System.Windows.Visibility.Visible;
                    rbDimPermitsChangeScene.Visibility = System.Windows.Visibility.Visible;
                    rbDimPermitsSaveScene.Visibility = System.Windows.Visibility.Collapsed;
                    spinRelativeMin.Visibility = System.Windows.Visibility.Visible;
                    spinRelativeMax.Visibility = System.Windows.Visibility.Visible;
                    lblRelativeMin.Visibility = System.Windows.Visibility.Visible;
                    lblRelativeMax.Visibility = System.Windows.Visibility.Visible;
                    lblPowerOnLevel.Visibility = System.Windows.Visibility.Collapsed;
                    lblFailDaliLevel.Visibility = System.Windows.Visibility.Collapsed;
                    spinPowerOnLevel.Visibility = System.Windows.Visibility.Collapsed;
                    spinFailDaliLevel.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            else
            {
                // With no consumed signal there is no workmode to go by, so every control listed
                // is made visible.
                lblLoad.Visibility = System.Windows.Visibility.Visible;
                rbInductive.Visibility = System.Windows.Visibility.Visible;
                rbLed1.Visibility = System.Windows.Visibility.Visible;
                rbLed2.Visibility = System.Windows.Visibility.Visible;
                rbLed3.Visibility = System.Windows.Visibility.Visible;
                rbLed4.Visibility = System.Windows.Visibility.Visible;
                rbLed5.Visibility = System.Windows.Visibility.Visible;
                rbLAdvanced.Visibility = System.Windows.Visibility.Visible;
                rbDisableHWProtection.Visibility = System.Windows.Visibility.Visible;
                rbDimPermitsChangeScene.Visibility = System.Windows.Visibility.Visible;
                rbDimPermitsSaveScene.Visibility = System.Windows.Visibility.Visible;
                spinRelativeMin.Visibility = System.Windows.Visibility.Visible;
                spinRelativeMax.Visibility = System.Windows.Visibility.Visible;
                lblRelativeMin.Visibility = System.Windows.Visibility.Visible;
                lblRelativeMax.Visibility = System.Windows.Visibility.Visible;
                lblPowerOnLevel.Visibility = System.Windows.Visibility.Visible;
                lblFailDaliLevel.Visibility = System.Windows.Visibility.Visible;
                spinPowerOnLevel.Visibility = System.Windows.Visibility.Visible;
                spinFailDaliLevel.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Writes the radio states back to the model before the step is left. Each IsChecked is
        /// read with .Value, so every button must hold true or false here, not null.
        /// </summary>
        protected override void OnBeforeHide()
        {
            WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeRLC.CurrentValue = rbInductive.IsChecked.Value;
            WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeLED1.CurrentValue = rbLed1.IsChecked.Value;
            WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeLED2.CurrentValue = rbLed2.IsChecked.Value;
            WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeLED3.CurrentValue = rbLed3.IsChecked.Value;
            WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeLED4.CurrentValue = rbLed4.IsChecked.Value;
            WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeLED5.CurrentValue = rbLed5.IsChecked.Value;
            WizardViewModel.CurrentFunction.DimmerOptions.LoadTypeAdvanced.CurrentValue = rbLAdvanced.IsChecked.Value;
            WizardViewModel.CurrentFunction.DimmerOptions.Dim_Fail_StateAlwaysOn.CurrentValue = rbAlwaysOn.IsChecked.Value;
            WizardViewModel.CurrentFunction.DimmerOptions.Dim_Fail_StateAlwaysOff.CurrentValue = rbAlwaysOff.IsChecked.Value;
            WizardViewModel.CurrentFunction.DimmerOptions.Dim_Fail_StateWithMemory.CurrentValue = rbWhithMemory.IsChecked.Value;

            // Detaching the grid source and the DataContexts means the controls no longer point at
            // the options objects while the step is hidden; OnBeforeShow binds them again on the
            // next visit.
            grdCustomPoints.ItemsSource = null;
            expAdvanced.DataContext = uwpHeader.DataContext = TextBoxRampTime.DataContext = sliderRampTime.DataContext = lblRampTime.DataContext = lblLoad.DataContext = rbIsFunctionDimmerConstantLight.DataContext = rbDimPermitsChangeScene.DataContext = rbDisableHWProtection.DataContext = rbDimPermitsSaveScene.DataContext = grdRelativeValuesAndDali.DataContext = rbIsLogEnabled.DataContext = spinConstLightMaxLux.DataContext = null;
        }

        /// <summary>
        /// Resets the options object given to the constructor, not CurrentFunction.DimmerOptions.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            DimmerOptions.Reset();
        }

        /// <summary>
        /// Re-applies every localized text, so a language change while the wizard is open also
        /// updates this page.
        /// </summary>
        protected override void OnLocalizePage()
        {
            UIStepName = FENTATIA.Localization.Keys.Wizards.CommonEntries.Options;

            lblFailState.Content = UILabels.OutputStatusIfDuplinBusIsFaulty.Localize();
            lblLuxConstantLight.Content = UILabels.LightLevelFullScaleLux.Localize();

            // The fail-state tooltips come from the option objects' own DisplayName and not from a
            // label key.
            rbAlwaysOn.ToolTip = DimmerOptions.Dim_Fail_StateAlwaysOn.DisplayName;
            rbAlwaysOff.ToolTip = DimmerOptions.Dim_Fail_StateAlwaysOff.DisplayName;
            rbWhithMemory.ToolTip = DimmerOptions.Dim_Fail_StateWithMemory.DisplayName;
            rbLed1.ToolTip = UILabels.TrailingEdgeLedsP1.Localize();
            rbLed2.ToolTip = UILabels.TrailingEdgeLedsP2.Localize();
            rbLed3.ToolTip = UILabels.TrailingEdgeLedsP3.Localize();
            // The LED4, LED5 and Advanced tooltips add a second line with the dimmer-revision
            // requirement, joined with Environment.NewLine.
            rbLed4.ToolTip = UILabels.TrailingEdgeLedsP4.Localize() + Environment.NewLine + UILabels.RequireDimmerRevSixOrHigher.Localize();
            rbLed5.ToolTip = UILabels.TrailingEdgeLedsP5.Localize() + Environment.NewLine + UILabels.RequireDimmerRevSixOrHigher.Localize();
            rbLAdvanced.ToolTip = UILabels.AdvancedSettings.Localize() + Environment.NewLine + UILabels.RequireDimmerRevSixOrHigher.Localize();
            expHeader.Text = UILabels.AdvancedSettings.Localize();
        }

        /// <summary>
        /// Shows the custom-point grid and the graph only for the Custom curve. A null selection
        /// changes nothing, so the previous visibility stays.
        /// </summary>
        private void cmbCurve_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbCurve.SelectedValue != null)
            {
                if ((CustomPoints.DimmingCurve)cmbCurve.SelectedValue == CustomPoints.DimmingCurve.Custom)
                {
                    grdCustomPoints.Visibility = System.Windows.Visibility.Visible;
                    canGraph.Visibility = System.Windows.Visibility.Visible;

                    // The graph is redrawn when it becomes visible, so it matches the current
                    // points rather than the state from the last time it was shown.
                    UpdateGraphUserControl();
                }
                else
                {
                    grdCustomPoints.Visibility = System.Windows.Visibility.Collapsed;
                    canGraph.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Turns the constructor's ObsCustomPoints into (Index, PointValue) pairs in collection
        /// order and passes them to the graph. For example, points with index 0 value 10 and index
        /// 1 value 50 give [(0,10),(1,50)]. An empty collection passes an empty list.
        /// </summary>
        private void UpdateGraphUserControl()
        {
            List<KeyValuePair<int, int>> collPoints = new List<KeyValuePair<int, int>>();

            foreach (CustomPoints custPoint in DimmerOptions.ObsCustomPoints)
            {
                collPoints.Add(new KeyValuePair<int, int>(custPoint.Index, custPoint.PointValue));
            }

            canGraph.UpdateGraph(collPoints);
        }

        /// <summary>
        /// The graph is refreshed whenever the focused grid row changes, so an edited point shows
        /// on the graph once the focus moves to another row.
        /// </summary>
        private void viewCustomPoints_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            UpdateGraphUserControl();
        }
    }
}
