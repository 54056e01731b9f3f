/*
 * Binds the motion-detector wizard step's editors to a motion-detection signal item while the step
 * is visible, and picks which range editors appear. OnBeforeShow binds the header, the signals
 * control, the PIR options and three range editors to the item or to its night-begin, night-end
 * and all-day events. It then shows either the two night ranges or the all-day range, depending on
 * the function's luxmeter. OnBeforeHide clears these bindings, OnBeforeAdvancedHide resets the
 * item, and three change handlers refresh a state label for each range from the owning function.
 */
using DevExpress.Xpf.Editors;
using System;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.Light004
{
    /// <summary>
    /// Interaction logic for Step_Motion.xaml
    /// </summary>
    public partial class Step_Motion : WizardStepPage
    {
        #region Constructor
        /// <summary>
        /// A default step name key is used when no header is given; the item registered here is the
        /// one that every later show, hide and reset acts on.
        /// </summary>
        public Step_Motion(FunctionItemSignalMotionDetection fiMotion,
                                                BaseKey header = null)
        {
            InitializeComponent();

            UIStepName = header ?? new BaseStringKey("Motion detectors");
            this.FIMotion = fiMotion;
            AddFunctionItem(this.FIMotion);

            IsCollapsable = true;
        }

        #endregion Constructor

        #region Properties
        private FunctionItemSignalMotionDetection FIMotion { get; set; }

        private FnViewModel WizardViewModel => IWizardViewModel as FnViewModel;

        #endregion Properties

        #region Methods
        protected override void OnBeforeShow()
        {
            this.fentatiaHeader.DataContext = this.IWizardViewModel;
            // The signals control receives the item through a property rather than a DataContext,
            // which is why OnBeforeHide sets that property back to null.
            this.fentatiaSignals.CurrentFunctionItem = this.FIMotion;

            this.grdAllowPir.DataContext = this.FIMotion;

            this.lblRangeOne.DataContext = this.spnRangeOne.DataContext = this.FIMotion.EventOnNightBegin;
            this.lblRangeTwo.DataContext = this.spnRangeTwo.DataContext = this.FIMotion.EventOnNightEnd;
            this.lblRangeTree.DataContext = this.spnRangeTree.DataContext = this.FIMotion.EventOnAllDay;

            this.rbAllowPirToSwithOn.DataContext = this.FIMotion;
            this.rbPirRetriggersOnlyIfDimmerIsOff.DataContext = this.FIMotion;

            // The count of signals consumed by the function's luxmeter picks which thresholds
            // apply. Luxmeter and WizardViewModel are dereferenced without a null check, so
            // showing the step needs a FnViewModel whose CurrentFunction has a Luxmeter.
            var linkedLuxLevelLight = this.WizardViewModel.CurrentFunction.Luxmeter.ConsumedSignalsCount();
            // When the luxmeter consumes signals (a count of 1, for example), the night-begin and
            // night-end ranges are shown and the all-day range is hidden; with a count of 0, only
            // the all-day range is shown. Each case toggles the label, the state label and the
            // spin editor together.
            if (linkedLuxLevelLight > 0)
            {
                this.lblRangeTree.Visibility = this.lblRangeTreeState.Visibility = this.spnRangeTree.Visibility = Visibility.Collapsed;

                this.lblRangeOne.Visibility = this.lblRangeOneState.Visibility = this.spnRangeOne.Visibility = Visibility.Visible;
                this.lblRangeTwo.Visibility = this.lblRangeTwoState.Visibility = this.spnRangeTwo.Visibility = Visibility.Visible;
            }
            else
            {
                this.lblRangeTree.Visibility = this.lblRangeTreeState.Visibility = this.spnRangeTree.Visibility = Visibility.Visible;
                this.lblRangeOne.Visibility = this.lblRangeOneState.Visibility = this.spnRangeOne.Visibility = Visibility.Collapsed;
                this.lblRangeTwo.Visibility = this.lblRangeTwoState.Visibility = this.spnRangeTwo.Visibility = Visibility.Collapsed;
            }
        }

        protected override void OnBeforeHide()
        {
            this.fentatiaHeader.DataContext = null;
            // This undoes each binding made in OnBeforeShow; visibility is left as it is and is
            // recomputed on the next show.
            this.fentatiaSignals.CurrentFunctionItem = null;

            this.grdAllowPir.DataContext = null;

            this.lblRangeOne.DataContext = this.spnRangeOne.DataContext = null;
            this.spnRangeOne.DataContext = null;
            this.spnRangeTwo.DataContext = null;
            this.spnRangeTree.DataContext = null;
            this.lblRangeTree.DataContext = null;
            this.lblRangeTwo.DataContext = null;

            this.rbAllowPirToSwithOn.DataContext = null;
            this.rbPirRetriggersOnlyIfDimmerIsOff.DataContext = null;
        }
        public override void OnBeforeAdvancedHide()
        {
            // Resets the motion item when the step is hidden this way; the bindings are left to
            // OnBeforeHide.
            this.FIMotion.Reset();
        }

        /// <summary>
        /// Refreshes the state label for the first range value while it changes; a sender that is
        /// not a SpinEdit, or a value that does not parse as a double (such as null), leaves the
        /// label unchanged.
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
            // The label text comes from the item's owning function rather than from the wizard
            // view model, so this handler works without an FnViewModel.
            this.lblRangeOneState.Content = this.FIMotion.OwnerFunction.StateLabel.GetEventLabel(Convert.ToDouble(e.NewValue));
        }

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
            this.lblRangeTwoState.Content = this.FIMotion.OwnerFunction.StateLabel.GetEventLabel(Convert.ToDouble(e.NewValue));
        }

        /// <summary>
        /// This handler serves the all-day range, the only range shown when the luxmeter consumes
        /// no signals.
        /// </summary>
        private void rangeTree_EditValueChanging(object sender, EditValueChangingEventArgs e)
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
            this.lblRangeTreeState.Content = this.FIMotion.OwnerFunction.StateLabel.GetEventLabel(Convert.ToDouble(e.NewValue));
        }

        #endregion Methods
    }
}
