/*
 * Wizard page for the switch function's command-display step, bound to the shared FnViewModel. Its
 * IsInvolved flag lives on the view model, and ViewHelper copies that flag to and from the model's
 * IsInvolvedCommandDisplay preference.
 */
using System.Diagnostics;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.Functions.Switch.Pages
{
    /// <summary>
    /// Interaction logic for StepCommandDisplay.xaml
    /// </summary>
    public partial class StepCommandDisplay : WizardStepPage, IInvolveable
    {
        /// <summary>
        /// Implements IInvolveable by passing reads and writes through to the view model, so the
        /// page holds no copy of the flag.
        /// </summary>
        public bool IsInvolved
        {
            get { return WizardViewModel.StepCommandDisplayIsInvolved; }
            set { WizardViewModel.StepCommandDisplayIsInvolved = value; }
        }

        public StepCommandDisplay(BaseKey header = null, bool collapsable = false)
        {
            InitializeComponent();
            UIStepName = header ?? new BaseStringKey("Settings", null);
            IsCollapsable = collapsable;
            // Registers the page itself as its function item.
            AddFunctionItem(this);
        }

        /// <summary>
        /// The cast throws InvalidCastException if the wizard's view model is not an FnViewModel.
        /// </summary>
        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

        public override void DoDataBinding()
        {
            base.DoDataBinding();
            IsDataBound = true;
            grdContent.DataContext = WizardViewModel;
            fentatiaHeader.DataContext = WizardViewModel;
        }

        protected override void OnBeforeHide()
        {
        }

        /// <summary>
        /// Binds only the header, and only if DoDataBinding has not already run; DoDataBinding also
        /// binds grdContent.
        /// </summary>
        protected override void OnBeforeShow()
        {
            base.OnBeforeShow();
            if (IsDataBound)
                return;
            fentatiaHeader.DataContext = WizardViewModel;
            IsDataBound = true;
        }

    }
}
