/*
 * Presents a rollerblind controlled-output item's motor options as four yes/no controls: full
 * up/down, full up/down reset, safe condition set to up, and full tilt. OnBeforeShow fills the
 * controls from the item's current values, and OnBeforeHide writes them back, so edits reach the
 * item only when the page hides. While the page is shown, choosing No for full up/down also sets
 * reset to No. The write-back repeats that rule on the model.
 */
using CommonEntries = FENTATIA.Localization.Keys.Wizards.CommonEntries;
using System;
using System.Windows;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.Rollerblind002
{
    /// <summary>
    /// Interaction logic for Step_MotorOptions.xaml
    /// </summary>
    public partial class Step_MotorOptions : WizardStepPage
    {
        /// <summary>
        /// Cosntructor
        /// </summary>
        public Step_MotorOptions(FunctionItemSignalRollerblindControlledOutput functionItemSignal)
        {
            InitializeComponent();

            // The page gets its own BaseWizardPageViewModel, which PageViewModel returns.
            IPageViewModel = new BaseWizardPageViewModel();
            this.UIStepName = CommonEntries.Options;
            this.IsCollapsable = true;
            FunctionItemSignal = functionItemSignal;
            AddFunctionItem(FunctionItemSignal);
        }

        /// <summary>
        /// Get/Set function item
        /// </summary>
        private FunctionItemSignalRollerblindControlledOutput FunctionItemSignal { get; set; }

        /// <summary>
        /// Get view model
        /// </summary>
        private BaseWizardPageViewModel PageViewModel
        {
            get { return this.IPageViewModel; }
        }

        /// <summary>
        /// Get view model
        /// </summary>
        private FnViewModel WizardViewModel
        {
            get { return (this.IWizardViewModel as FnViewModel); }
        }

        /// <summary>
        /// Add datacontext
        /// </summary>
        protected override void OnBeforeShow()
        {

            // Random.Next(1000000000) returns 0 to 999999999, and the suffixes 1 to 4 give each
            // yes/no pair its own group name. For example, 42 gives 421, 422, 423 and 424, which
            // keeps the four pairs from behaving as one radio group.
            string uniquestring = new Random().Next(1000000000).ToString();

            this.ynR2IsFullUpDownResetEnabled.YesNoGroupName = uniquestring + "1";
            this.ynR2IsFullUpDownEnabled.YesNoGroupName = uniquestring + "2";
            this.ynR2IsSafeConditionSetToUP.YesNoGroupName = uniquestring + "3";
            this.ynR2IsFullTiltEnable.YesNoGroupName = uniquestring + "4";

            this.grdContent.DataContext = FunctionItemSignal;
            this.uwpHeader.DataContext = IWizardViewModel;

            // Values are copied into the controls rather than bound, so the item does not change
            // until OnBeforeHide copies them back.
            this.ynR2IsFullUpDownEnabled.IsChecked = FunctionItemSignal.IsFullUpDownEnabled.CurrentValue;
            this.ynR2IsFullUpDownResetEnabled.IsChecked = FunctionItemSignal.IsFullUpDownResetEnabled.CurrentValue;
            this.ynR2IsSafeConditionSetToUP.IsChecked = FunctionItemSignal.IsSafeConditionSetToUP.CurrentValue;
            this.ynR2IsFullTiltEnable.IsChecked = FunctionItemSignal.IsFullTiltEnable.CurrentValue;

            // The handler is attached on each show and detached in OnBeforeHide. Removing it with
            // a new delegate works because delegates with the same target and method compare
            // equal.
            this.ynR2IsFullUpDownEnabled.rdbNo.Checked += new RoutedEventHandler(rdbNo_Checked);

        }

        private void rdbNo_Checked(object sender, RoutedEventArgs e)
        {
            this.ynR2IsFullUpDownResetEnabled.rdbNo.IsChecked = true;
        }

        /// <summary>
        /// Remove datacontext
        /// </summary>
        protected override void OnBeforeHide()
        {
            this.ynR2IsFullUpDownEnabled.rdbNo.Checked -= new RoutedEventHandler(rdbNo_Checked);
            this.uwpHeader.DataContext = null;
            this.grdContent.DataContext = null;

            FunctionItemSignal.IsFullUpDownEnabled.CurrentValue = this.ynR2IsFullUpDownEnabled.IsChecked;
            FunctionItemSignal.IsFullUpDownResetEnabled.CurrentValue = this.ynR2IsFullUpDownResetEnabled.IsChecked;
            FunctionItemSignal.IsSafeConditionSetToUP.CurrentValue = this.ynR2IsSafeConditionSetToUP.IsChecked;
            FunctionItemSignal.IsFullTiltEnable.CurrentValue = this.ynR2IsFullTiltEnable.IsChecked;

            // The reset rule is applied again here in case the No handler never fired. This
            // happens, for example, when full up/down was already No on show and reset was then
            // switched to Yes.
            if (!FunctionItemSignal.IsFullUpDownEnabled.CurrentValue)
            {
                FunctionItemSignal.IsFullUpDownResetEnabled.CurrentValue = false;               
            }
        }

        /// <summary>
        /// Reset step
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            FunctionItemSignal.Reset();
        }

        /// <summary>
        /// Localize on button click
        /// </summary>
        protected override void OnLocalizePage()
        {
            this.UIStepName = CommonEntries.Options;
        }
    }
}
