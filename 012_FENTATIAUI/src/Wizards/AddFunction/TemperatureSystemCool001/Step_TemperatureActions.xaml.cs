/*
 * Wizard step page that edits the high and low temperature actions of one temperature signal item,
 * together with its hysteresis and two thresholds. The constructor runs InitializeComponent,
 * stores the item and registers it with the step. OnBeforeShow binds the inner grid to the item
 * and each editor to its own sub-object, then fills the two state labels by passing the spin
 * editors' values to the owner function's StateLabel.GetEventLabel. The two EditValueChanging
 * handlers refresh those labels while the user edits, and OnBeforeHide clears the data contexts
 * again.
 */
using System;
using System.Collections.Generic;


using DevExpress.Xpf.Editors;

using FENTATIA.Localization.Keys;

using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;


using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.TemperatureSystemCool001
{
    /// <summary>
    /// Interaction logic for Step_TemperatureActions.xaml
    /// </summary>
    public partial class Step_TemperatureActions : WizardStepPage
    {
        #region Construction

        /// <summary>
        /// isCollapsable defaults to true here, unlike the OnOffControl step, whose default is
        /// false.
        /// </summary>
        public Step_TemperatureActions(FunctionItemSignalTemperature functionItemWindOpt,
                                       BaseKey header,
                                       bool isCollapsable = true)
        {
            InitializeComponent();

            UIStepName    = header;
            FIWindOpt     = functionItemWindOpt;
            
            // The single item is registered with the step before collapsibility is set.
            AddFunctionItem(FIWindOpt);

            IsCollapsable = isCollapsable;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Binds this wizard step controls to their data contexts
        /// </summary>
        protected override void OnBeforeShow()
        {
            this.uwpHeader.DataContext         = IWizardViewModel;
            this.grdInner.DataContext          = FIWindOpt;

            // Each editor gets a sub-object of the item as data context, so its bindings resolve
            // against Hysteresis, HighTemperatureThreshold or LowTemperatureThreshold directly.
            this.spinHysteresis.DataContext    = FIWindOpt.Hysteresis;
            this.ccfcHighTemperatureThreshold.DataContext = FIWindOpt.HighTemperatureThreshold;
            this.ccfcLowTemperatureThreshold.DataContext  = FIWindOpt.LowTemperatureThreshold;

            if (FIWindOpt != null)
            {
                this.lblHighTemperatureActionState.Content = FIWindOpt.OwnerFunction.StateLabel.GetEventLabel(Convert.ToDouble(this.spnHighTemperatureAction.Value));
            }

            if (FIWindOpt != null)
            {
                this.lblLowTemperatureActionState.Content = FIWindOpt.OwnerFunction.StateLabel.GetEventLabel(Convert.ToDouble(this.spnLowTemperatureAction.Value));
            }
        }

        /// <summary>
        /// Unbinds all the data bound controls
        /// </summary>
        protected override void OnBeforeHide()
        {
            // Resets the five data contexts set in OnBeforeShow; the two state labels keep their
            // last content.
            this.uwpHeader.DataContext = null;
            this.grdInner.DataContext  = null;

            this.spinHysteresis.DataContext    = null;
            this.ccfcHighTemperatureThreshold.DataContext = null;
            this.ccfcLowTemperatureThreshold.DataContext  = null;
        }

        public override void OnBeforeAdvancedHide()
        {
            // Reset is applied to the only item this step owns.
            FIWindOpt.Reset();
        }
        #endregion

        #region Private Properties
        private FunctionItemSignalTemperature FIWindOpt { get; set; }

        Dictionary<int, string> AvailableSelections { get; set; }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Keeps the high action label in step with the spin editor while its value is being
        /// changed, using e.NewValue, the value being proposed.
        /// </summary>
        private void spn_HighTemperatureActionEditValueChanging(object sender, EditValueChangingEventArgs e)
        {
            // Events from anything other than a SpinEdit leave the label untouched.
            if (!(sender is SpinEdit))
            {
                return;
            }

            double testValue = -1.0;
            // NewValue is turned into a string and must parse as a double; if it does not, the
            // handler returns and the label keeps its previous text.
            if (!double.TryParse(Convert.ToString(e.NewValue), out testValue))
            {
                return;
            }

            // A value of 3 passes the parse check and 3.0 goes to GetEventLabel, whose result
            // replaces the label content.
            if (FIWindOpt != null)
            {
                this.lblHighTemperatureActionState.Content = FIWindOpt.OwnerFunction.StateLabel.GetEventLabel(Convert.ToDouble(e.NewValue));
            }
        }

        /// <summary>
        /// Same steps as the high action handler, applied to the low action label.
        /// </summary>
        private void spn_LowTemperatureActionEditValueChanging(object sender, EditValueChangingEventArgs e)
        {
            if (!(sender is SpinEdit))
            {
                return;
            }

            double testValue = -1.0;
            if (!double.TryParse(Convert.ToString(e.NewValue), out testValue))
            {
                return;
            }

            if (FIWindOpt != null)
            {
                this.lblLowTemperatureActionState.Content = FIWindOpt.OwnerFunction.StateLabel.GetEventLabel(Convert.ToDouble(e.NewValue));
            }
        }
        #endregion
    }
}
