/*
 * Binds the luxmeter-settings wizard step's editors to a luxmeter signal item while the step is
 * visible, and shows a state label beside each of the two night-event values as they are edited.
 * OnBeforeShow binds the header, the general editors and the two range editors, and OnBeforeHide
 * unbinds them. OnBeforeAdvancedHide resets the item, and the two change handlers get their label
 * text through the wizard view model.
 */
using DevExpress.Xpf.Editors;
using System;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.Light004
{
    /// <summary>
    /// Interaction logic for Step_LuxmeterSettings.xaml
    /// </summary>
    public partial class Step_LuxmeterSettings : WizardStepPage
    {
        #region Constructor
        /// <summary>
        /// A default step name key is used when no header is given; the item passed to
        /// AddFunctionItem is the one bound and reset later.
        /// </summary>
        public Step_LuxmeterSettings(FunctionItemSignalLuxmeter fiLux, BaseKey header = null)
        {
            InitializeComponent();

            UIStepName = header ?? new BaseStringKey("Luxsensor settings");
            this.FILuxValued = fiLux;
            AddFunctionItem(this.FILuxValued);

            IsCollapsable = true;
        }

        #endregion Constructor

        #region Properties

        private FunctionItemSignalLuxmeter FILuxValued { get; set; }
        private FnViewModel WizardViewModel => IWizardViewModel as FnViewModel;

        #endregion Properties

        #region Methods
        protected override void OnBeforeShow()
        {
            // The general settings editors share the luxmeter item itself as DataContext, while
            // each range pair below gets one of the item's event objects as its context.
            spinOnDelay.DataContext = this.ynIsSwitchOnSignalsEnabled.DataContext = this.lblHysteresys.DataContext = this.spinHysteresys.DataContext = this.lblLuxLevel.DataContext = this.spinLuxLevel.DataContext = this.lblOnDelay.DataContext = this.spinOnDelay.DataContext = this.FILuxValued;

            this.lblRangeOne.DataContext = this.spnRangeOne.DataContext = this.FILuxValued.EventOnNightBegin;
            this.lblRangeTwo.DataContext = this.spnRangeTwo.DataContext = this.FILuxValued.EventOnNightEnd;


            this.fentatiaHeader.DataContext = this.IWizardViewModel;
        }


        protected override void OnBeforeHide()
        {
            // Clearing the contexts on hide detaches every editor from the item until OnBeforeShow
            // binds it again.
            this.fentatiaHeader.DataContext = null;
            spinOnDelay.DataContext = this.ynIsSwitchOnSignalsEnabled.DataContext = this.lblHysteresys.DataContext = this.spinHysteresys.DataContext = this.lblLuxLevel.DataContext = this.spinLuxLevel.DataContext = this.lblOnDelay.DataContext = this.spinOnDelay.DataContext = null;

            this.lblRangeOne.DataContext = this.spnRangeOne.DataContext = null;
            this.lblRangeTwo.DataContext = this.spnRangeTwo.DataContext = null;
        }
        public override void OnBeforeAdvancedHide()
        {
            this.FILuxValued.Reset();
        }

        #endregion Methods

        /// <summary>
        /// Refreshes the label next to the first range editor while its value changes; a sender
        /// that is not a SpinEdit, or a new value that does not parse as a double (null or "abc",
        /// for example), leaves the label as it was.
        /// </summary>
        private void rangeOne_EditValueChanging(object sender, EditValueChangingEventArgs e)
        {
            if (!(sender is SpinEdit spinEdit))
            {
                return;
            }

            double val = -1;
            if (!double.TryParse(Convert.ToString(e.NewValue), out val))
            {
                return;
            }
            // If the wizard's view model is not an FnViewModel the label stays unchanged;
            // otherwise the raw function's state label supplies the text for the new value.
            if (this.WizardViewModel != null)
                this.lblRangeOneState.Content = this.WizardViewModel.RawFunction.StateLabel.GetEventLabel(Convert.ToDouble(e.NewValue));
        }

        /// <summary>
        /// Same steps as the first handler, for the second range editor and its own state label.
        /// </summary>
        private void rangeTwo_EditValueChanging(object sender, EditValueChangingEventArgs e)
        {
            if (!(sender is SpinEdit spinEdit))
            {
                return;
            }

            double val = -1;
            if (!double.TryParse(Convert.ToString(e.NewValue), out val))
            {
                return;
            }

            if (this.WizardViewModel != null)
                this.lblRangeTwoState.Content = this.WizardViewModel.RawFunction.StateLabel.GetEventLabel(Convert.ToDouble(e.NewValue));
        }
    }
}
