/*
 * Wizard page for the switch function's general options, which binds grdContent and the header to
 * the FnViewModel in DoDataBinding. Unlike the other switch step pages, it registers no function
 * item, and ViewHelper puts it first in the page list.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.Functions.Switch.Pages
{
    /// <summary>
    /// Interaction logic for StepFnOptionsView.xaml
    /// </summary>
    public partial class StepFnOptionsView : WizardStepPage
    {
        public StepFnOptionsView(BaseKey header = null, bool collapsable = false)
        {
            InitializeComponent();
            UIStepName = header ?? new BaseStringKey("Settings", null);
            IsCollapsable = collapsable;
        }

        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

        public override void DoDataBinding()
        {
            base.DoDataBinding();
            IsDataBound = true;
            grdContent.DataContext = WizardViewModel;
            fentatiaHeader.DataContext = WizardViewModel;
        }

        /// <summary>
        /// Overridden with an empty body, so the base OnBeforeHide does not run.
        /// </summary>
        protected override void OnBeforeHide()
        {
        }
    }
}
