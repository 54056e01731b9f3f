/*
 * Wizard step that edits a FunctionItemTemperatureRegulationHeatingOption: the heating and
 * energy-save setpoints with their ranges, plus the antifreeze temperature and the antifreeze and
 * heat safety choices. The constructor prepares two range-tree controls and registers the item.
 * OnBeforeShow points the antifreeze, yes/no and low-options controls at the item and binds each
 * tree to a min, max and setpoint triple. Then ManageLayoutVisibility shows or hides the range
 * editors and extra options for the first consumed temperature signal's workmode. OnBeforeHide
 * clears every context it set and copies the chosen ranges into the setpoint bounds.
 * OnBeforeAdvancedHide resets the item.
 */
using FENTATIA.Model.Common;
using System.Windows;

using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.TemperatureRegulation010
{
    /// <summary>
    /// <para>
    /// Heating options page controller
    /// </para>
    /// </summary>
    public partial class HeatingOptions : WizardStepPage
    {
        #region Constructors

        /// <summary>
        /// <para>
        /// Heating options page controller
        /// </para>
        /// </summary>
        /// <param name="fiLux">a function item to encapsulate options</param>
        /// <param name="isCollapsable">true if the step is collapsable, false otherwise</param>
        public HeatingOptions(
            FunctionItemTemperatureRegulationHeatingOption fiLux,
            BaseKey header = null,
            bool isCollapsable = true)
        {
            // InitializeComponent creates the named XAML controls, so it must run before any of
            // them is touched.
            InitializeComponent();

            // Both trees are set up once; binding happens on each show.
            this.ccfcTreeTemperature.SetupComponent(true);
            this.ccfcTreeEnergySaveTemperature.SetupComponent(true);
            // A null header falls back to the "Temperature settings" string key.
            this.UIStepName = header ?? new BaseStringKey(@"Temperature settings");
            this.FITemperatureRegulationHeatingOption = fiLux;
            // This registered instance is the one bound on show and reset on advanced hide.
            this.AddFunctionItem(FITemperatureRegulationHeatingOption);
            IsCollapsable = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The item is set only in the constructor and is shared by all the handlers.
        /// </summary>
        private FunctionItemTemperatureRegulationHeatingOption FITemperatureRegulationHeatingOption { get; set; }

        /// <summary>
        /// The cast runs on every access and throws if the wizard's view model is not this
        /// namespace's FnViewModel.
        /// </summary>
        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

        #endregion

        #region Base protected methods overrides

        /// <summary>
        /// <para>
        /// <see cref="WizardStepPage.OnLocalizePage"/>
        /// </para>
        /// </summary>
        protected override void OnLocalizePage()
        {
        }

        /// <summary>
        /// <para>
        /// <see cref="WizardStepPage.OnBeforeShow"/>
        /// </para>
        /// </summary>
        protected override void OnBeforeShow()
        {
            this.uwpHeader.DataContext = this.IWizardViewModel;
            // The antifreeze control binds to the temperature value itself, while the three
            // controls below bind to the whole item.
            this.ccfcAntifreezeTemperature.DataContext = this.FITemperatureRegulationHeatingOption.AntifreezeTemperature;
            this.ynAntifreeze.DataContext = this.FITemperatureRegulationHeatingOption;
            this.grdOptionsLow.DataContext = this.FITemperatureRegulationHeatingOption;
            this.ynHeatSafety.DataContext = this.FITemperatureRegulationHeatingOption;
            // Each tree gets its own min, max and setpoint triple from the item.
            this.ccfcTreeTemperature.BindOptions(
                this.FITemperatureRegulationHeatingOption.TemperatureRangeMin,
                this.FITemperatureRegulationHeatingOption.TemperatureRangeMax,
                this.FITemperatureRegulationHeatingOption.TemperatureSetpoint);

            this.ccfcTreeEnergySaveTemperature.BindOptions(
                this.FITemperatureRegulationHeatingOption.EnergySaveTemperatureRangeMin,
                this.FITemperatureRegulationHeatingOption.EnergySaveTemperatureRangeMax,
                this.FITemperatureRegulationHeatingOption.EnergySaveTemperatureSetpoint);

            // Visibility is decided after binding, on every show, so a workmode set on another
            // step is honoured.
            ManageLayoutVisibility();
        }

        /// <summary>
        /// The setpoint range editors and the antifreeze, heat safety and low-options controls are
        /// all shown together or all hidden together.
        /// </summary>
        private void ManageLayoutVisibility()
        {
            // The count check guards the [0] index; with no consumed signal, control falls through
            // to the hiding branch.
            if (WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignalsCount() > 0)
            {
                // A null workmode becomes 0 before it is compared with SignalModalities.In_Real_Analogue_Temp_Room. Only
                // workmode T shows the setpoint ranges, the antifreeze option, the heat safety
                // option and the sensor-fail output.
                if ((int)WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].CurrentWorkmode().GetValueOrDefault() == (int)SignalModalities.In_Real_Analogue_Temp_Room)
                {
                    // Passing false shows the range editors.
                    this.ccfcTreeTemperature.HideSetpointRanges(false);

                    this.ccfcTreeEnergySaveTemperature.HideSetpointRanges(false);

                    this.ynAntifreeze.Visibility = Visibility.Visible;
                    this.ynHeatSafety.Visibility = Visibility.Visible;
                    this.grdOptionsLow.Visibility = Visibility.Visible;
                    // Returning keeps the hiding branch below from running after the controls were
                    // shown.
                    return;
                }
            }

            // Reached with no consumed signal or with any other workmode.
            this.ccfcTreeTemperature.HideSetpointRanges(true);

            this.ccfcTreeEnergySaveTemperature.HideSetpointRanges(true);

            // Collapsed rather than Hidden, so the controls also give up their layout space.
            this.ynAntifreeze.Visibility = Visibility.Collapsed;
            this.ynHeatSafety.Visibility = Visibility.Collapsed;
            this.grdOptionsLow.Visibility = Visibility.Collapsed;
        }

        #endregion

        #region Base public methods overrides

        /// <summary>
        /// <para>
        /// <see cref="WizardStepPage.OnBeforeAdvancedHide"/>
        /// </para>
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            // An advanced hide resets the item instead of keeping the edited values.
            this.FITemperatureRegulationHeatingOption.Reset();
        }

        #endregion

        #region Base protected methods overrides

        /// <summary>
        /// <para>
        /// <see cref="WizardStepPage.OnBeforeHide"/>
        /// </para>
        /// </summary>
        protected override void OnBeforeHide()
        {
            // Every data context set in OnBeforeShow is cleared here, so no control keeps a
            // reference to the item while the page is hidden.
            this.uwpHeader.DataContext = null;
            this.grdMain.DataContext = null;
            this.grdOptionsLow.DataContext = null;
            this.ccfcTreeTemperature.UnBindOptions();
            this.ccfcTreeEnergySaveTemperature.UnBindOptions();
            this.ccfcAntifreezeTemperature.DataContext = null;
            this.ynAntifreeze.DataContext = null;
            this.ynHeatSafety.DataContext = null;

            // For example, a chosen range of 15 to 24 limits the heating setpoint to 15 through
            // 24.
            this.FITemperatureRegulationHeatingOption.TemperatureSetpoint.MinValue = FITemperatureRegulationHeatingOption.TemperatureRangeMin.CurrentValue;
            this.FITemperatureRegulationHeatingOption.TemperatureSetpoint.MaxValue = FITemperatureRegulationHeatingOption.TemperatureRangeMax.CurrentValue;

            // The energy-save setpoint is bounded by its own chosen range in the same way.
            this.FITemperatureRegulationHeatingOption.EnergySaveTemperatureSetpoint.MinValue = FITemperatureRegulationHeatingOption.EnergySaveTemperatureRangeMin.CurrentValue;
            this.FITemperatureRegulationHeatingOption.EnergySaveTemperatureSetpoint.MaxValue = FITemperatureRegulationHeatingOption.EnergySaveTemperatureRangeMax.CurrentValue;

            // The energy-save minimum's upper bound becomes the chosen maximum, and the maximum's
            // lower bound becomes the chosen minimum.
            this.FITemperatureRegulationHeatingOption.EnergySaveTemperatureRangeMin.MaxValue = FITemperatureRegulationHeatingOption.EnergySaveTemperatureRangeMax.CurrentValue;
            // For example, with the minimum at 12 and the maximum at 20, the minimum may not go
            // above 20 and the maximum may not go below 12.
            this.FITemperatureRegulationHeatingOption.EnergySaveTemperatureRangeMax.MinValue = FITemperatureRegulationHeatingOption.EnergySaveTemperatureRangeMin.CurrentValue;
        }

        #endregion
    }
}
