/*
 * A wizard step page for a motion-detection function item. On show it hands the item to the
 * signals control and binds the header, the PIR grid, the all-day event spin edit and its label,
 * and the retrigger option. Hiding clears each of these again, and the advanced hide resets the
 * item. When the spin value changes, a state label shows the owning function's event label for the
 * typed number.
 */
using System;
using System.Windows;
using DevExpress.Xpf.Editors;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.Light005
{
    /// <summary>
    /// Logica di interazione per Step_Motion.xaml
    /// </summary>
    public partial class Step_Motion : WizardStepPage
    {
        #region Constructors
        public Step_Motion(FunctionItemSignalMotionDetection fiMotion, BaseKey header = null)
        {
            InitializeComponent();
            // A null header, whether passed in or defaulted, falls back to a fixed string key.
            UIStepName = header ?? new BaseStringKey("Motion detectors");
            FIMotion = fiMotion;
            AddFunctionItem(FIMotion);
            IsCollapsable = true;
        }
        #endregion

        #region Properties
        private FunctionItemSignalMotionDetection FIMotion { get; }
        private FnViewModel WizardViewModel => (FnViewModel) IWizardViewModel;

        #endregion


        #region Methods
        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;
            uwpSignals.CurrentFunctionItem = FIMotion;
            grdAllowPir.DataContext = FIMotion;
            // The spin edit and its label share one context, the item's EventOnAllDay value.
            spnEventOnAllDay.DataContext = lblEventOnAllDay.DataContext = FIMotion.EventOnAllDay;
            rbPirRetriggersOnlyIfDimmerIsOff.DataContext = FIMotion;
        }

        protected override void OnBeforeHide()
        {
            // Every binding made on show is cleared here, the header's included, so these controls
            // no longer point at the item while the page is hidden.
            uwpHeader.DataContext = null;
            uwpSignals.CurrentFunctionItem = null;
            grdAllowPir.DataContext = null;
            spnEventOnAllDay.DataContext = null;
            lblEventOnAllDay.DataContext = null;
            rbPirRetriggersOnlyIfDimmerIsOff.DataContext = null;
        }

        public override void OnBeforeAdvancedHide()
        {
            FIMotion.Reset();
        }
        #endregion

        #region Events
        private void EventOnAllDay_EditValueChanging(object sender, EditValueChangingEventArgs e)
        {
            if (!(sender is SpinEdit))
                return;
            // A null value becomes an empty string and fails to parse, which leaves the state
            // label unchanged.
            if (!double.TryParse(System.Convert.ToString(e.NewValue), out _))
                return;
            lblEventOnAllDayState.Content =
                FIMotion.OwnerFunction.StateLabel.GetEventLabel(System.Convert.ToDouble(e.NewValue));
        }
        #endregion
    }
}
