/*
 * Wizard page for the Light014 lux sensor settings. OnBeforeShow binds the delay, hysteresis, lux
 * level and switch-on controls to the lux item, and the two range editors to the item's
 * night-begin and night-end events. OnBeforeHide sets every one of those contexts back to null.
 * While either range value is being edited, the label beside it is filled from the function's
 * state label for the new value. The page is collapsable and resets its item when the advanced
 * part is hidden.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using NLog;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.ObjectModel;

namespace FENTATIA.UI.Wizards.AddFunction.Light014
{
    /// <summary>
    /// Interaction logic for Step_LuxmeterSettings.xaml
    /// </summary>
    public partial class Step_LuxmeterSettings : WizardStepPage
    {
        #region Contructors

        public Step_LuxmeterSettings(FunctionItemSignalLuxmeter fiLux, BaseKey header = null)
        {
            InitializeComponent();

            // A null header falls back to a fixed string key.
            UIStepName = header ?? new BaseStringKey("Luxsensor settings");

            FILuxValued = fiLux;
            AddFunctionItem(FILuxValued);

            IsCollapsable = true;
        }
        #endregion

        #region Properties

        private FunctionItemSignalLuxmeter FILuxValued { get; set; }

        private FnViewModel WizardViewModel
        {
            get { return (FnViewModel)IWizardViewModel; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Method executed before the page is shown to the user 
        /// </summary>
        protected override void OnBeforeShow()
        {
            // A chained assignment: the right-most value, the lux item, becomes the data context
            // of every control in the chain.
            spinOnDelay.DataContext = ynIsSwitchOnSignalsEnabled.DataContext = lblHysteresys.DataContext = spinHysteresys.DataContext = lblLuxLevel.DataContext = spinLuxLevel.DataContext = lblOnDelay.DataContext = spinOnDelay.DataContext = FILuxValued;
            // Each range pair binds to its own event object instead of the item: range one to the
            // night-begin event, range two to the night-end event.
            lblRangeOne.DataContext = spnRangeOne.DataContext = FILuxValued.EventOnNightBegin;
            lblRangeTwo.DataContext = spnRangeTwo.DataContext = FILuxValued.EventOnNightEnd;
            uwpHeader.DataContext = IWizardViewModel;
        }

        /// <summary>
        /// Method executed before the page is hidden for the user 
        /// </summary>
        protected override void OnBeforeHide()
        {
            uwpHeader.DataContext = null;
            spinOnDelay.DataContext = ynIsSwitchOnSignalsEnabled.DataContext = lblHysteresys.DataContext = spinHysteresys.DataContext = lblLuxLevel.DataContext = spinLuxLevel.DataContext = lblOnDelay.DataContext = spinOnDelay.DataContext = null;
            lblRangeOne.DataContext = spnRangeOne.DataContext = lblRangeTwo.DataContext = spnRangeTwo.DataContext = null;
        }

        public override void OnBeforeAdvancedHide()
        {
            FILuxValued.Reset();
        }


        #endregion

        #region Code Behind

        /// <summary>
        /// Handles the value while it is still changing, before it is committed, so the state label
        /// follows the editor as the user types or spins.
        /// </summary>
        private void rangeOne_EditValueChanging(object sender, EditValueChangingEventArgs e)
        {
            if (!(sender is SpinEdit))
                return;

            double vC = -1;
            // A value that doesn't parse as a double leaves the label as it was.
            if (!double.TryParse(Convert.ToString(e.NewValue), out vC))
                return;

            // With no view model set, the event changes nothing.
            if (WizardViewModel != null)
                lblRangeOneState.Content = WizardViewModel.RawFunction.StateLabel.GetEventLabel(Convert.ToDouble(e.NewValue));
        }

        /// <summary>
        /// Same steps as rangeOne_EditValueChanging, but for the night-end editor and its own state
        /// label.
        /// </summary>
        private void rangeTwo_EditValueChanging(object sender, EditValueChangingEventArgs e)
        {
            if (!(sender is SpinEdit))
                return;

            double vC = -1;
            if (!double.TryParse(Convert.ToString(e.NewValue), out vC))
                return;

            if (WizardViewModel != null)
                lblRangeTwoState.Content = WizardViewModel.RawFunction.StateLabel.GetEventLabel(Convert.ToDouble(e.NewValue));
        }

        #endregion
    }
}
