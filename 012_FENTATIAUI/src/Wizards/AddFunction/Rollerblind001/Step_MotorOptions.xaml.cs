/*
 * Wizard page that edits four yes/no motor options of a rollerblind output signal. The constructor
 * registers the signal with the page. Each showing gives the yes/no controls fresh group names,
 * binds the content to the signal and copies its current values into the controls. It also links
 * them so that choosing No for full up/down also selects No for its reset. On hiding, the link and
 * bindings are removed and the control states are written back to the signal. An advanced hide
 * calls Reset on the signal instead.
 */
using System;
using System.Windows;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Wizards.AddFunction;

namespace FENTATIA.UI.Wizards.AddFunction.Rollerblind001
{
    /// <summary>
    /// R1: Motor options page.
    /// </summary>
    public partial class Step_MotorOptions : WizardStepPage
    {
        #region Constructor

        public Step_MotorOptions(FunctionItemSignalRollerblindControlledOutput functionItemSignal)
        {
            InitializeComponent();

            this.IPageViewModel = new BaseWizardPageViewModel();
            this.UIStepName = FENTATIA.Localization.Keys.Wizards.CommonEntries.Options;

            this.IsCollapsable = true;

            this.FunctionItemSignal = functionItemSignal;
            // The same signal instance is kept in a field so that OnBeforeShow and OnBeforeHide
            // read and write it.
            this.AddFunctionItem(this.FunctionItemSignal);

        }

        #endregion

        #region Private Properties

        private FunctionItemSignalRollerblindControlledOutput FunctionItemSignal { get; set; }

        private Core.Wizards.BaseWizardPageViewModel PageViewModel
        {
            get
            {
                return this.IPageViewModel;
            }
        }

        private new FENTATIA.UI.Wizards.AddFunction.Rollerblind001.FnViewModel WizardViewModel
        {
            get { return (FENTATIA.UI.Wizards.AddFunction.Rollerblind001.FnViewModel)this.IWizardViewModel; }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Gets executed when the container is showing.
        /// </summary>
        protected override void OnBeforeShow()
        {
            // The random prefix, from 0 up to 1,000,000,000, plus a digit 1 to 4 gives four
            // distinct group names per showing. For example, prefix 42 yields "421" through "424",
            // so the radio pairs of one control do not join another's group.
            string timestamp = new Random().Next(1000000000).ToString();

            //YN controls have no names, so give it a base numbered name
            this.ynR1IsFullUpDownResetEnabled.YesNoGroupName = timestamp + "1";
            this.ynR1IsFullUpDownEnabled.YesNoGroupName = timestamp + "2";

            this.ynR1IsSafeConditionSetToUP.YesNoGroupName = timestamp + "3";
            this.ynR1IsFullTiltEnable.YesNoGroupName = timestamp + "4";

            grdContent.DataContext = this.FunctionItemSignal;
            uwpHeader.DataContext = this.IWizardViewModel;
            this.ynR1IsFullUpDownEnabled.IsChecked = this.FunctionItemSignal.IsFullUpDownEnabled.CurrentValue;
            this.ynR1IsFullUpDownResetEnabled.IsChecked = this.FunctionItemSignal.IsFullUpDownResetEnabled.CurrentValue;

            this.ynR1IsSafeConditionSetToUP.IsChecked = this.FunctionItemSignal.IsSafeConditionSetToUP.CurrentValue;
            this.ynR1IsFullTiltEnable.IsChecked = this.FunctionItemSignal.IsFullTiltEnable.CurrentValue;

            

            // Subscribed on every show and removed again in OnBeforeHide, so handlers do not pile
            // up across repeated showings.
            ynR1IsFullUpDownEnabled.rdbNo.Checked += rdbNo_Checked;
        }

        /// <summary>
        /// Selecting No for full up/down forces its reset option to No as well.
        /// </summary>
        private void rdbNo_Checked(object sender, RoutedEventArgs e)
        {
            this.ynR1IsFullUpDownResetEnabled.rdbNo.IsChecked = true;
        }

        /// <summary>
        /// Gets executed when the container is hiding.
        /// </summary>
        protected override void OnBeforeHide()
        {
            // The handler is unhooked before the values are copied back, so writing the values
            // back cannot trigger it.
            this.ynR1IsFullUpDownEnabled.rdbNo.Checked -= rdbNo_Checked;

            this.uwpHeader.DataContext = null;
            this.grdContent.DataContext = null;

            this.FunctionItemSignal.IsFullUpDownEnabled.CurrentValue = ynR1IsFullUpDownEnabled.IsChecked;
            this.FunctionItemSignal.IsFullUpDownResetEnabled.CurrentValue = ynR1IsFullUpDownResetEnabled.IsChecked;
            this.FunctionItemSignal.IsSafeConditionSetToUP.CurrentValue = ynR1IsSafeConditionSetToUP.IsChecked;
            this.FunctionItemSignal.IsFullTiltEnable.CurrentValue = ynR1IsFullTiltEnable.IsChecked;

            // Reset stays enabled only while full up/down is enabled, whatever the reset control
            // shows.
            if (!this.FunctionItemSignal.IsFullUpDownEnabled.CurrentValue)
            {
                this.FunctionItemSignal.IsFullUpDownResetEnabled.CurrentValue = false;
            }
        }

        public override void OnBeforeAdvancedHide()
        {
            this.FunctionItemSignal.Reset();
        }

        protected override void OnLocalizePage()
        {
            this.UIStepName = FENTATIA.Localization.Keys.Wizards.CommonEntries.Options;
        }
        #endregion
    }
}
