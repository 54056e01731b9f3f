/*
 * Code-behind for the RTC activities wizard page. It binds its header, action grid and activity
 * grid to FnViewModel on first show, and keeps its involvement flag on the view model.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.Functions.Program.Pages
{
    /// <summary>
    /// Interaction logic for StepRtcView.xaml
    /// </summary>
    public partial class StepRtcView : WizardStepPage, IInvolveable
    {
        public StepRtcView(BaseKey header = null, bool collapsable = false)
        {
            InitializeComponent();
            // The title falls back to the Ttc key when no header is passed.
            UIStepName = header == null ? new BaseStringKey("Ttc") : header;
            IsCollapsable = collapsable;
            AddFunctionItem(this);
        }

        /// <summary>
        /// Wizard View Model
        /// </summary>
        FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

        BaseWizardPageViewModel PageViewModel => IPageViewModel;

        FENTATIA.UI.Wizards.AddFunction.AddFnViewModel AddFunctionVM => IWizardViewModel as FENTATIA.UI.Wizards.AddFunction.AddFnViewModel;

        /// <summary>
        /// Reads and writes StepCurrentLocalCalendarIsInvolved on the wizard view model, so the
        /// page itself holds no involvement state.
        /// </summary>
        public bool IsInvolved { get { return WizardViewModel.StepCurrentLocalCalendarIsInvolved; } set { WizardViewModel.StepCurrentLocalCalendarIsInvolved = value; } }

        protected override void OnBeforeShow()
        {
            base.OnBeforeShow();
            if (IsDataBound)
            {
                return;
            }
            uwpHeader.DataContext = WizardViewModel;
            GrdRtcActions.DataContext = WizardViewModel;
            GcRtc.DataContext = WizardViewModel;
            IsDataBound = true;
        }

        public override void DoDataBinding()
        {
            base.DoDataBinding();
            // Refreshes only the activity grid's context and leaves IsDataBound as it is.
            GcRtc.DataContext = WizardViewModel;
        }

        protected override void OnBeforeHide()
        {
            base.OnBeforeHide();
        }
    }
}
