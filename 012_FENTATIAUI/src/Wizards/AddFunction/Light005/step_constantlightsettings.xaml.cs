/*
 * Lets the user edit one constant-light settings item inside an add-function wizard. The
 * constructor stores the item and registers it with the page. OnBeforeShow makes the item the
 * DataContext of the labels and spin editors, and shows the zone-calibration controls only for
 * output zones that consume signals. OnBeforeHide writes the daylight factor back by hand and then
 * clears the contexts. The daylight factor is the one value copied manually, converted from double
 * to decimal on show and back on hide.
 */
using DevExpress.Mvvm.UI;
using System;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.AddFunction.Light005
{
    /// <summary>
    /// Interaction logic for Step_ConstantLightSettings.xaml
    /// </summary>
    public partial class Step_ConstantLightSettings : Core.Wizards.WizardStepPage
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public Step_ConstantLightSettings(Model.Core.Functions.FunctionItemConstantLightSettings fiConstantLightSettings, Localization.Keys.BaseKey header = null)
        {
            // The named tab items and controls are created here, so this call must come before
            // LocalizationComponent, which would otherwise touch null fields.
            this.InitializeComponent();

            // When the caller passes no header, a fixed literal key is used as the step name.
            this.UIStepName = header ?? new BaseStringKey("Constant Light settings");

            this.FIConstantLightSettingsValued = fiConstantLightSettings; // For add this functionItem in the view (saved in GetDefaultWizardViewModel() in Fn## page).
            // Registers the same instance the controls later bind to, so edits made on the page
            // land in the registered item.
            this.AddFunctionItem(this.FIConstantLightSettingsValued);
            this.IsCollapsable = true;
            this.LocalizationComponent();
        }

        #endregion

        /// <summary>
        /// Called once from the constructor and sets the header text of the three tabs from
        /// localized labels.
        /// </summary>
        private void LocalizationComponent()
        {
            tiAlgorithmSettings.Header = UILabels.AlgorithmSettings.Localize();
            tiLuxMeterCalibration.Header = UILabels.LuxMeterCalibration.Localize();
            tiZoneCalibration.Header = UILabels.ZoneCalibration.Localize();
        }

        /// <summary>
        /// Set only in the constructor; every bound control and the manual daylight copy read and
        /// write this one instance.
        /// </summary>
        private Model.Core.Functions.FunctionItemConstantLightSettings FIConstantLightSettingsValued { get; set; }

        /// <summary>
        /// Casts the base view model on each access, so it throws InvalidCastException if the
        /// wizard's view model is not an FnViewModel.
        /// </summary>
        private FnViewModel WizardViewModel { get { return (FnViewModel)this.IWizardViewModel; } }
        #region WizardStepPage overrides
        /// <summary>
        /// Override that fire when the page fire the show event, works like a OnDataContextChanged in page.
        /// </summary>
        protected override void OnBeforeShow()
        {
            // The chained assignment is evaluated right to left, so every listed control gets the
            // same item as DataContext and its XAML bindings resolve against it.
            lblHysteresys.DataContext = spinHysteresys.DataContext =
            lblSoftStart.DataContext = spinSoftStart.DataContext =
            lblSoftStop.DataContext = spinSoftStop.DataContext =
            lblUpRegulationTime.DataContext = spinUpRegulationTime.DataContext =
            lblDownRegulationTime.DataContext = spinDownRegulationTime.DataContext =
            rbStartFromPercentage.DataContext = spinStartOnLevel.DataContext =
            lblStartOnLevel.DataContext = lblLuxLevel.DataContext = spinLuxLevel.DataContext =
            lblOnDelay.DataContext = lblFailState.DataContext = spinFailState.DataContext =
            lblLuxDiffForceUpdate.DataContext = spinLuxDiffForceUpdate.DataContext =
            lblLuxRefS2.DataContext = spinLuxRefS2.DataContext = lblLuxCalibratedS2.DataContext = spinLuxCalibratedS2.DataContext =
            lblRefPercentageS2.DataContext = spinRefPercentageS2.DataContext = lblLuxRefS3.DataContext = spinLuxRefS3.DataContext = lblLuxCalibratedS3.DataContext = spinLuxCalibratedS3.DataContext =
            lblRefPercentageS3.DataContext = spinRefPercentageS3.DataContext = lblLuxRefS4.DataContext = spinLuxRefS4.DataContext = lblLuxCalibratedS4.DataContext = spinLuxCalibratedS4.DataContext =
            lblRefPercentageS4.DataContext = spinRefPercentageS4.DataContext = lblLuxRefS5.DataContext = spinLuxRefS5.DataContext = lblLuxCalibratedS5.DataContext = spinLuxCalibratedS5.DataContext =
            lblRefPercentageS5.DataContext = spinRefPercentageS5.DataContext = lblMaxRef.DataContext = spinMaxRef.DataContext = lblRefPercMaster.DataContext = spinRefPercMaster.DataContext =
            lblRefPercZone1.DataContext = spinRefPercZone1.DataContext = lblRefPercZone2.DataContext = spinRefPercZone2.DataContext = spinOnDelay.DataContext = spinManualModeTimeout.DataContext =
            lblManualModeTimeout.DataContext = rbDisableManualWhenOff.DataContext = lblDayLightK.DataContext = spinDayLightK.DataContext = lblManualAdjustmentStep.DataContext =
            spinManualAdjustmentStep.DataContext = lblManualAdjustmentTime.DataContext =
            spinManualAdjustmentTime.DataContext = this.FIConstantLightSettingsValued;

            // The header is bound to the wizard view model, not to the settings item.
            this.uwpHeader.DataContext = this.IWizardViewModel;

            // The tab is shown when either zone consumes at least one signal. For example, zone 1
            // with 0 and zone 2 with 2 gives Visible.
            if (this.WizardViewModel.CurrentFunction.OutputZone1.ConsumedSignalsCount() > 0 || this.WizardViewModel.CurrentFunction.OutputZone2.ConsumedSignalsCount() > 0)
            {
                tiZoneCalibration.Visibility = Visibility.Visible;
            }
            else
            {
                tiZoneCalibration.Visibility = Visibility.Collapsed;
            }
            // There is no else branch: these controls are only switched to Visible here, and
            // otherwise keep whatever visibility they already had.
            if (this.WizardViewModel.CurrentFunction.OutputZone1.ConsumedSignalsCount() > 0)
            {
                lblRefPercZone1.Visibility = spinRefPercZone1.Visibility = Visibility.Visible;
            }
            if (this.WizardViewModel.CurrentFunction.OutputZone2.ConsumedSignalsCount() > 0)
            {
                lblRefPercZone2.Visibility = spinRefPercZone2.Visibility = Visibility.Visible;
            }
            // Convert.ToDecimal throws OverflowException when the stored double is outside the
            // decimal range or is NaN.
            this.spinDayLightK.Value = Convert.ToDecimal(this.FIConstantLightSettingsValued.DayLightK.CurrentValue);
            // Each time the page is shown it opens on the algorithm tab.
            tiAlgorithmSettings.IsSelected = true;
        }

        /// <summary>
        /// Override that fire when the page is exiting (update the model with the view edition if necessary).
        /// </summary>
        protected override void OnBeforeHide()
        {
            // Runs before the contexts are cleared and copies the editor's decimal back as a
            // double, the reverse of the conversion in OnBeforeShow.
            this.FIConstantLightSettingsValued.DayLightK.CurrentValue = Convert.ToDouble(this.spinDayLightK.Value);
            // The header's binding to the wizard view model is released while the page is hidden.
            this.uwpHeader.DataContext = null;
            // Setting these DataContexts to null detaches the listed controls from the item, so
            // they no longer read or write it while the page is hidden.
            lblFailState.DataContext = spinFailState.DataContext = lblHysteresys.DataContext = spinHysteresys.DataContext = lblSoftStop.DataContext =
            spinSoftStop.DataContext= lblSoftStart.DataContext= spinSoftStart.DataContext = lblUpRegulationTime.DataContext = spinUpRegulationTime.DataContext=
            lblDownRegulationTime.DataContext= spinDownRegulationTime.DataContext= rbStartFromPercentage.DataContext = spinStartOnLevel.DataContext = lblStartOnLevel.DataContext=
            lblLuxLevel.DataContext = spinLuxLevel.DataContext = lblOnDelay.DataContext= spinOnDelay.DataContext = lblLuxRefS2.DataContext=
            spinLuxRefS2.DataContext = lblLuxCalibratedS2.DataContext= spinLuxCalibratedS2.DataContext = lblRefPercentageS2.DataContext = spinRefPercentageS2.DataContext =
            lblLuxRefS3.DataContext= spinLuxRefS3.DataContext = lblLuxCalibratedS3.DataContext = spinLuxCalibratedS3.DataContext = lblRefPercentageS3.DataContext =
            spinRefPercentageS3.DataContext= lblLuxRefS4.DataContext = spinLuxRefS4.DataContext = lblLuxCalibratedS4.DataContext=spinLuxCalibratedS4.DataContext = lblRefPercentageS4.DataContext=
            spinRefPercentageS4.DataContext= lblLuxRefS5.DataContext= spinLuxRefS5.DataContext= lblLuxCalibratedS5.DataContext = spinLuxCalibratedS5.DataContext=lblRefPercentageS5.DataContext=
            spinRefPercentageS5.DataContext = lblMaxRef.DataContext= spinMaxRef.DataContext = lblRefPercMaster.DataContext= spinRefPercMaster.DataContext=lblRefPercZone1.DataContext=
            spinRefPercZone1.DataContext= lblRefPercZone2.DataContext= spinRefPercZone2.DataContext = spinManualModeTimeout.DataContext = lblManualModeTimeout.DataContext=
            rbDisableManualWhenOff.DataContext= lblDayLightK.DataContext = spinDayLightK.DataContext = lblManualAdjustmentStep.DataContext= spinManualAdjustmentStep.DataContext =
            lblManualAdjustmentTime.DataContext = spinManualAdjustmentTime.DataContext = null;
        }

        /// <summary>
        /// Calls Reset on the settings item when the page is hidden through the advanced path,
        /// instead of keeping the values from the editors.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            this.FIConstantLightSettingsValued.Reset();
        }
        #endregion
    }
}
