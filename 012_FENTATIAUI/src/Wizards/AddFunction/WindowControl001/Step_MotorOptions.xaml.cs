/*
 * Configures four yes/no options of a rollerblind controlled-output signal in a wizard step.
 * Values are loaded from the signal when the page is shown and written back when it is hidden.
 * OnBeforeShow gives each yes/no control its own radio group name, binds the grid and header,
 * copies each CurrentValue into its control and hooks the No button of the full up/down control.
 * OnBeforeHide unhooks it, clears the bindings and copies the values back. Full up/down reset
 * depends on full up/down: choosing No on the latter ticks No on the former, and on hide a
 * disabled full up/down forces reset to false.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Core.Wizards;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.Wizards.AddFunction.WindowControl001
{
    /// <summary>
    /// Interaction logic for Step_MotorOptions.xaml
    /// </summary>
    public partial class Step_MotorOptions : WizardStepPage
    {
        #region Construction

        public Step_MotorOptions(FunctionItemSignalRollerblindControlledOutput functionItemSignal)
        {
            InitializeComponent();

            IPageViewModel = new BaseWizardPageViewModel();

            UIStepName = FENTATIA.Localization.Keys.Wizards.CommonEntries.Options;
            IsCollapsable = true;
            FunctionItemSignal = functionItemSignal;

            AddFunctionItem(FunctionItemSignal);
        }

        #endregion

        #region Properties (Private)
        
        private FunctionItemSignalRollerblindControlledOutput FunctionItemSignal { get; set; }

        private BaseWizardPageViewModel PageViewModel
        {
            get { return IPageViewModel; }
        }

        private FnViewModel WizardViewModel
        {
            get
            {
                // The hard cast throws InvalidCastException if the wizard view model is of another
                // type.
                return (FnViewModel)IWizardViewModel;
            }
        }

        #endregion

        #region Helpers

        protected override void OnBeforeShow()
        {
            // need to set group name, to stop them linking across each other
            var groupName = new System.Random().Next(1000000000).ToString();
            // Random.Next(1000000000) yields 0 to 999999999, so with, say, 4711 the four controls
            // get groups 47111 to 47114. Distinct names keep the radio buttons of one yes/no
            // control from being grouped with those of another.
            ynW1IsFullUpDownResetEnabled.YesNoGroupName = groupName + "1"; ;
            ynW1IsFullUpDownEnabled.YesNoGroupName = groupName + "2"; ;
            ynW1IsSafeConditionSetToUP.YesNoGroupName = groupName + "3"; ;
            ynW1IsFullTiltEnable.YesNoGroupName = groupName + "4";

            //set up bindings
            grdContent.DataContext = FunctionItemSignal;
            fentatiaHeader.DataContext = IWizardViewModel;

            ynW1IsFullUpDownEnabled.IsChecked = FunctionItemSignal.IsFullUpDownEnabled.CurrentValue;
            ynW1IsFullUpDownResetEnabled.IsChecked = FunctionItemSignal.IsFullUpDownResetEnabled.CurrentValue;
            ynW1IsSafeConditionSetToUP.IsChecked = FunctionItemSignal.IsSafeConditionSetToUP.CurrentValue;
            ynW1IsFullTiltEnable.IsChecked = FunctionItemSignal.IsFullTiltEnable.CurrentValue;

            // A handler is added on every show and removed only in OnBeforeHide, so show and hide
            // must come in pairs or the handler runs more than once per click.
            ynW1IsFullUpDownEnabled.rdbNo.Checked += rdbNo_Checked;
        }

        private void rdbNo_Checked(object sender, RoutedEventArgs e)
        {
            ynW1IsFullUpDownResetEnabled.rdbNo.IsChecked = true;
        }

        protected override void OnBeforeHide()
        {
            ynW1IsFullUpDownEnabled.rdbNo.Checked -= rdbNo_Checked;

            //reset bindings
            fentatiaHeader.DataContext = null;
            grdContent.DataContext = null;

            //copy model values from yesno controls
            FunctionItemSignal.IsFullUpDownEnabled.CurrentValue = ynW1IsFullUpDownEnabled.IsChecked;

            FunctionItemSignal.IsFullUpDownResetEnabled.CurrentValue = ynW1IsFullUpDownResetEnabled.IsChecked;

            FunctionItemSignal.IsSafeConditionSetToUP.CurrentValue = ynW1IsSafeConditionSetToUP.IsChecked;

            FunctionItemSignal.IsFullTiltEnable.CurrentValue = ynW1IsFullTiltEnable.IsChecked;

            // This runs after the copy, so reset cannot stay enabled while full up/down is off,
            // for example when reset was switched back to Yes after full up/down was set to No.
            if (FunctionItemSignal.IsFullUpDownEnabled.CurrentValue == false)
            {
                FunctionItemSignal.IsFullUpDownResetEnabled.CurrentValue = false;
            }
        }

        public override void OnBeforeAdvancedHide()
        {
            FunctionItemSignal.Reset();
        }

        protected override void OnLocalizePage()
        {
            // Reassigned so the step name is taken again when the page is localized.
            UIStepName = FENTATIA.Localization.Keys.Wizards.CommonEntries.Options;
        }

        #endregion
    }
}
