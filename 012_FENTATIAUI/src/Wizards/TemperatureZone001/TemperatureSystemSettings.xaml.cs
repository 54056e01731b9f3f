/*
 * A wizard page for a temperature system signal item, split into a heating tab and a cooling tab.
 * Thresholds, hysteresis and the show flag reach their controls through data contexts set in
 * OnBeforeShow. The four over/under heating/cooling actions are copied by hand instead: into four
 * spin editors on show, and back into the item on hide. Each spin value stands for an action, with
 * -1 for None, 0 for ForceOff and 1 for ForceOn. The EditValueChanged handlers keep a label beside
 * each spin showing the localized action text.
 */
using DevExpress.Xpf.Editors;


using FENTATIA.Localization.Keys;
using CommonEntries = FENTATIA.Localization.Keys.Wizards.Function.Temperature.Zone.Pages.CommonEntries;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Wizards.AddFunction.TemperatureZone001;

namespace FENTATIA.UI.Wizards.TemperatureZone001
{
    /// <summary>
    /// Interaction logic for TemperatureSystemSettings.xaml
    /// </summary>
    public partial class TemperatureSystemSettings : WizardStepPage
    {
        #region Constructors

        public TemperatureSystemSettings(FunctionItemSignalTemperatureSystem fiLux, BaseKey header = null, bool isCollapsable = true)
        {
            InitializeComponent();
            // When header is null, the step name falls back to a plain string key.
            UIStepName = header ?? new BaseStringKey("Temperature settings");
            this.FILuxValued = fiLux;

            AddFunctionItem(FILuxValued);

            this.IsCollapsable = true;

            // The tab headers get their text here at construction and are set again whenever
            // OnLocalizePage runs.
            tabItemHeat.Header = CommonEntries.HeatingTab;
            tabItemCool.Header = CommonEntries.CoolingTab;
        }

        #endregion Constructors

        #region Private Properties

        private FunctionItemSignalTemperatureSystem FILuxValued { get; set; }

        private FnViewModel WizardViewModel => (FnViewModel)this.IWizardViewModel;

        #endregion Private Properties

        #region Protected Methods

        protected override void OnLocalizePage()
        {
            // Only the tab headers are re-applied here; the spin labels get their text from the
            // Update methods instead.
            tabItemHeat.Header = CommonEntries.HeatingTab;
            tabItemCool.Header = CommonEntries.CoolingTab;
        }

        protected override void OnBeforeShow()
        {
            // Each control is given the item or the sub-value it edits, and this is redone on
            // every show because OnBeforeHide clears these contexts.
            this.grdMain.DataContext = FILuxValued;

            this.uwpHeader.DataContext = this.IWizardViewModel;
            this.ynShowTSystem.DataContext = this.FILuxValued;
            this.ccfcOverThreshold.DataContext = this.FILuxValued.OverThreshold;
            this.ccfcUnderThreshold.DataContext = this.FILuxValued.UnderThreshold;
            this.spinHysteresis.DataContext = this.FILuxValued.Hysteresis;

            // The stored action is mapped to its spin value: None gives -1, ForceOff gives 0 and
            // ForceOn gives 1. Any other action leaves the spin at whatever value it last held.
            // The same mapping repeats below for the other three actions.
            if (FILuxValued.OverHeatAction.CurrentValue == TemperatureActions.None)
            { spinOverActionHeat.Value = -1; }
            else
            if (FILuxValued.OverHeatAction.CurrentValue == TemperatureActions.ForceOff)
            { spinOverActionHeat.Value = 0; }
            else if (FILuxValued.OverHeatAction.CurrentValue == TemperatureActions.ForceOn)
            { spinOverActionHeat.Value = 1; }

            if (FILuxValued.OverCoolAction.CurrentValue == TemperatureActions.None)
            { spinOverActionCool.Value = -1; }
            else
           if (FILuxValued.OverCoolAction.CurrentValue == TemperatureActions.ForceOff)
            { spinOverActionCool.Value = 0; }
            else if (FILuxValued.OverCoolAction.CurrentValue == TemperatureActions.ForceOn)
            { spinOverActionCool.Value = 1; }

            if (FILuxValued.UnderHeatAction.CurrentValue == TemperatureActions.None)
            { spinUnderActionHeat.Value = -1; }
            else
           if (FILuxValued.UnderHeatAction.CurrentValue == TemperatureActions.ForceOff)
            { spinUnderActionHeat.Value = 0; }
            else if (FILuxValued.UnderHeatAction.CurrentValue == TemperatureActions.ForceOn)
            { spinUnderActionHeat.Value = 1; }

            if (FILuxValued.UnderCoolAction.CurrentValue == TemperatureActions.None)
            { spinUnderActionCool.Value = -1; }
            else
            if (FILuxValued.UnderCoolAction.CurrentValue == TemperatureActions.ForceOff)
            { spinUnderActionCool.Value = 0; }
            else if (FILuxValued.UnderCoolAction.CurrentValue == TemperatureActions.ForceOn)
            { spinUnderActionCool.Value = 1; }

            // Setting a spin value may already raise EditValueChanged, but these calls set all
            // four labels directly. That also covers a spin whose value did not change, such as
            // one that already held 0 when the stored action is ForceOff.
            UpdateSpinOverActionCool();
            UpdateSpinOverActionHeat();
            UpdateSpinUnderActionCool();
            UpdateSpinUnderActionHeat();
        }

        public override void OnBeforeAdvancedHide()
        {
            // The item's Reset runs on the advanced hide path without touching the spins; the next
            // OnBeforeShow reloads the spins from the item.
            this.FILuxValued.Reset();
        }

        protected override void OnBeforeHide()
        {
            // The contexts are cleared before the spins are read back; the write-back below reads
            // only the spin values and FILuxValued, not these contexts.
            this.uwpHeader.DataContext = null;
            grdMain.DataContext = null;
            this.ynShowTSystem.DataContext = null;
            this.ccfcOverThreshold.DataContext = null;
            this.ccfcUnderThreshold.DataContext = null;
            this.spinHysteresis.DataContext = null;

            // This reverses the mapping in OnBeforeShow, so -1 stores None, 0 stores ForceOff and
            // 1 stores ForceOn. A spin value outside these three, such as 2, leaves the stored
            // action unchanged. The same rule applies to each of the four actions.
            if (spinUnderActionCool.Value == -1)
            { FILuxValued.UnderCoolAction.CurrentValue = TemperatureActions.None; }
            else
           if (spinUnderActionCool.Value == 0)
            { FILuxValued.UnderCoolAction.CurrentValue = TemperatureActions.ForceOff; }
            else if (spinUnderActionCool.Value == 1)
            { FILuxValued.UnderCoolAction.CurrentValue = TemperatureActions.ForceOn; }

            if (spinOverActionCool.Value == -1)
            { FILuxValued.OverCoolAction.CurrentValue = TemperatureActions.None; }
            else
           if (spinOverActionCool.Value == 0)
            { FILuxValued.OverCoolAction.CurrentValue = TemperatureActions.ForceOff; }
            else if (spinOverActionCool.Value == 1)
            { FILuxValued.OverCoolAction.CurrentValue = TemperatureActions.ForceOn; }

            if (spinUnderActionHeat.Value == -1)
            { FILuxValued.UnderHeatAction.CurrentValue = TemperatureActions.None; }
            else
           if (spinUnderActionHeat.Value == 0)
            { FILuxValued.UnderHeatAction.CurrentValue = TemperatureActions.ForceOff; }
            else if (spinUnderActionHeat.Value == 1)
            { FILuxValued.UnderHeatAction.CurrentValue = TemperatureActions.ForceOn; }

            if (spinOverActionHeat.Value == -1)
            { FILuxValued.OverHeatAction.CurrentValue = TemperatureActions.None; }
            else
           if (spinOverActionHeat.Value == 0)
            { FILuxValued.OverHeatAction.CurrentValue = TemperatureActions.ForceOff; }
            else if (spinOverActionHeat.Value == 1)
            { FILuxValued.OverHeatAction.CurrentValue = TemperatureActions.ForceOn; }
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Raised when the spin's value changes; it recomputes only the label beside this spin.
        /// </summary>
        private void spinOverActionCool_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            UpdateSpinOverActionCool();
        }

        /// <summary>
        /// Sets the label text from the spin value using cooling wording: -1 gives None, 0 gives
        /// ForceCoolingOff and 1 gives ForceCoolingOn. Any other value keeps the previous text, and
        /// the text is localized at call time.
        /// </summary>
        private void UpdateSpinOverActionCool()
        {
            if (this.spinOverActionCool.Value == -1)
            { lbloverActionCoolLabel.Content = UILabels.None.Localize(); }
            else if (this.spinOverActionCool.Value == 0)
            { lbloverActionCoolLabel.Content = UILabels.ForceCoolingOff.Localize(); }
            else if (this.spinOverActionCool.Value == 1)
            { lbloverActionCoolLabel.Content = UILabels.ForceCoolingOn.Localize(); }
        }

        private void spinUnderActionCool_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            UpdateSpinUnderActionCool();
        }

        /// <summary>
        /// This uses the same mapping as UpdateSpinOverActionCool but writes to the under-threshold
        /// cooling label.
        /// </summary>
        private void UpdateSpinUnderActionCool()
        {
            if (this.spinUnderActionCool.Value == -1)
            { lblunderActionCoolLabel.Content = UILabels.None.Localize(); }
            else if (this.spinUnderActionCool.Value == 0)
            { lblunderActionCoolLabel.Content = UILabels.ForceCoolingOff.Localize(); }
            else if (this.spinUnderActionCool.Value == 1)
            { lblunderActionCoolLabel.Content = UILabels.ForceCoolingOn.Localize(); }
        }

        private void spinUnderActionHeat_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            UpdateSpinUnderActionHeat();
        }

        /// <summary>
        /// The heating counterpart: -1 gives None, 0 gives ForceHeatingOff and 1 gives
        /// ForceHeatingOn. Any other value keeps the label unchanged.
        /// </summary>
        private void UpdateSpinUnderActionHeat()
        {
            if (this.spinUnderActionHeat.Value == -1)
            { lblunderActionHeatLabel.Content = UILabels.None.Localize(); }
            else if (this.spinUnderActionHeat.Value == 0)
            { lblunderActionHeatLabel.Content = UILabels.ForceHeatingOff.Localize(); }
            else if (this.spinUnderActionHeat.Value == 1)
            { lblunderActionHeatLabel.Content = UILabels.ForceHeatingOn.Localize(); }
        }

        private void spinOverActionHeat_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            UpdateSpinOverActionHeat();
        }

        /// <summary>
        /// This uses the same mapping as UpdateSpinUnderActionHeat, written to the over-threshold
        /// heating label.
        /// </summary>
        private void UpdateSpinOverActionHeat()
        {
            if (this.spinOverActionHeat.Value == -1)
            { lbloverActionHeatLabel.Content = UILabels.None.Localize(); }
            else if (this.spinOverActionHeat.Value == 0)
            { lbloverActionHeatLabel.Content = UILabels.ForceHeatingOff.Localize(); }
            else if (this.spinOverActionHeat.Value == 1)
            { lbloverActionHeatLabel.Content = UILabels.ForceHeatingOn.Localize(); }
        }

        #endregion Private Methods
    }
}
