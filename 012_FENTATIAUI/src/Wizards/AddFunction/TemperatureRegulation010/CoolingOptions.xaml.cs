/*
 * Wizard step that edits the cooling temperature setpoint, its range, and the energy-save setpoint
 * and its range, all held in one FunctionItemTemperatureRegulationCoolingOption. The constructor
 * prepares two range-tree controls and registers the item with the base page. OnBeforeShow binds
 * each control to a min, max and setpoint triple, then shows or hides the range editors based on
 * the first consumed temperature signal. OnBeforeHide unbinds and copies the chosen ranges into
 * the setpoint bounds. OnBeforeAdvancedHide resets the item instead.
 */
using FENTATIA.Model.Common;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.TemperatureRegulation010
{
    /// <summary>
    ///  <para>
    /// Cooling options page controller
    /// </para>
    /// </summary>
    public partial class CoolingOptions : WizardStepPage
    {
        #region Constructors

        /// <summary>
        /// <para>
        /// Cooling options page controller
        /// </para>
        /// </summary>
        /// <param name="fiLux">a function item to encapsulate options</param>
        /// <param name="isCollapsable">true if the step is collapsable, false otherwise</param>
        public CoolingOptions(
            FunctionItemTemperatureRegulationCoolingOption fiLux,
            BaseKey header = null,
            bool isCollapsable = true)
        {
            // InitializeComponent creates the named XAML controls, so it must run before the
            // ccfcTree fields are used below.
            InitializeComponent();

            // Both trees are set up once here; OnBeforeShow binds them each time the page is
            // shown.
            this.ccfcTreeTemperature.SetupComponent(true);
            this.ccfcTreeEnergySaveTemperature.SetupComponent(true);
            // A null header falls back to the "Temperature settings" string key.
            this.UIStepName = header ?? new BaseStringKey(@"Temperature settings");
            this.FITemperatureRegulationCoolingOption = fiLux;
            // The same instance stored above is registered, bound on show and reset on advanced
            // hide.
            this.AddFunctionItem(FITemperatureRegulationCoolingOption);
            IsCollapsable = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The item is set only in the constructor and is shared by the show, hide and reset
        /// handlers.
        /// </summary>
        private FunctionItemTemperatureRegulationCoolingOption FITemperatureRegulationCoolingOption { get; set; }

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
            // The header binds to the whole wizard view model; OnBeforeHide sets it back to null.
            this.uwpHeader.DataContext = this.IWizardViewModel;
            this.ccfcTreeTemperature.BindOptions(
                this.FITemperatureRegulationCoolingOption.TemperatureRangeMin,
                this.FITemperatureRegulationCoolingOption.TemperatureRangeMax,
                this.FITemperatureRegulationCoolingOption.TemperatureSetpoint);

            this.ccfcTreeEnergySaveTemperature.BindOptions(
                this.FITemperatureRegulationCoolingOption.EnergySaveTemperatureRangeMin,
                this.FITemperatureRegulationCoolingOption.EnergySaveTemperatureRangeMax,
                this.FITemperatureRegulationCoolingOption.EnergySaveTemperatureSetpoint);

            // Visibility is recomputed on every show, after binding, so a workmode chosen on
            // another step takes effect here.
            ManageLayoutVisibility();
        }

        /// <summary>
        /// Shows the range editors of both trees, or hides them, for the first consumed temperature
        /// signal's workmode.
        /// </summary>
        private void ManageLayoutVisibility()
        {
            // The count check guards the [0] index below; with zero consumed signals, control
            // falls through to hiding.
            if (WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignalsCount() > 0)
            {
                // A null workmode becomes the default value 0 before it is compared with
                // SignalModalities.In_Real_Analogue_Temp_Room.
                if ((int)WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].CurrentWorkmode().GetValueOrDefault() == (int)SignalModalities.In_Real_Analogue_Temp_Room)
                {
                    // Passing false shows the setpoint range editors.
                    this.ccfcTreeTemperature.HideSetpointRanges(false);

                    this.ccfcTreeEnergySaveTemperature.HideSetpointRanges(false);
                    // Returning here keeps the hide calls below from undoing the show.
                    return;
                }
            }

            // Reached with no consumed signal or with any other workmode.
            this.ccfcTreeTemperature.HideSetpointRanges(true);

            this.ccfcTreeEnergySaveTemperature.HideSetpointRanges(true);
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
            // An advanced hide resets the item rather than keeping its edited values.
            this.FITemperatureRegulationCoolingOption.Reset();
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
            this.uwpHeader.DataContext = null;
            this.grdMain.DataContext = null;
            // The controls are unbound before the items' bounds are rewritten below.
            this.ccfcTreeTemperature.UnBindOptions();
            this.ccfcTreeEnergySaveTemperature.UnBindOptions();

            // For example, a chosen range of 18 to 26 limits the setpoint to 18 through 26.
            this.FITemperatureRegulationCoolingOption.TemperatureSetpoint.MinValue = FITemperatureRegulationCoolingOption.TemperatureRangeMin.CurrentValue;
            this.FITemperatureRegulationCoolingOption.TemperatureSetpoint.MaxValue = FITemperatureRegulationCoolingOption.TemperatureRangeMax.CurrentValue;

            // The energy-save setpoint is bounded the same way by its own range.
            this.FITemperatureRegulationCoolingOption.EnergySaveTemperatureSetpoint.MinValue = FITemperatureRegulationCoolingOption.EnergySaveTemperatureRangeMin.CurrentValue;
            this.FITemperatureRegulationCoolingOption.EnergySaveTemperatureSetpoint.MaxValue = FITemperatureRegulationCoolingOption.EnergySaveTemperatureRangeMax.CurrentValue;

            // The energy-save minimum is capped at the chosen maximum. The maximum's lower bound
            // takes the chosen minimum value.
            this.FITemperatureRegulationCoolingOption.EnergySaveTemperatureRangeMin.MaxValue = FITemperatureRegulationCoolingOption.EnergySaveTemperatureRangeMax.CurrentValue;
            // For example, with the minimum at 16 and the maximum at 30, the minimum may not go
            // above 30 and the maximum may not go below 16.
            this.FITemperatureRegulationCoolingOption.EnergySaveTemperatureRangeMax.MinValue = FITemperatureRegulationCoolingOption.EnergySaveTemperatureRangeMin.CurrentValue;
        }

        #endregion
    }
}
