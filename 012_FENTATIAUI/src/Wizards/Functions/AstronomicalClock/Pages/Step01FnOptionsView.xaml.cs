/*
 * Code-behind for the wizard's first settings page. The constructor sets its title and
 * collapsibility, and binding points both the content grid and the header at the wizard's shared
 * view model.
 */
using System.Windows.Controls;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Wizards.Functions.Pages;
using FENTATIA.UI.Wizards.SharedSteps;

namespace FENTATIA.UI.Wizards.Functions.AstronomicalClock.Pages
{
    /// <summary>
    /// Interaction logic for Step01FnOptionsView.xaml
    /// </summary>
    public partial class Step01FnOptionsView : WizardStepPage
    {
        public Step01FnOptionsView(BaseKey header = null, bool collapsable = false)
        {
            InitializeComponent();
            // A null header falls back to a "Settings" key.
            UIStepName = header ?? new BaseStringKey("Settings");
            IsCollapsable = collapsable;
        }

        /// <summary>
        /// The cast throws if the wizard holds a view model of any other type.
        /// </summary>
        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

        public override  void DoDataBinding()
        {
            // re-implemented so easier to view derived data bindings
            base.DoDataBinding();
            IsDataBound = true;

            // Both areas bind to the same instance, so edits in either are visible to the other.
            grdContent.DataContext = WizardViewModel;
            uwpHeader.DataContext = WizardViewModel;
        }

        protected override void OnBeforeHide()
        {
        }
    }
}
