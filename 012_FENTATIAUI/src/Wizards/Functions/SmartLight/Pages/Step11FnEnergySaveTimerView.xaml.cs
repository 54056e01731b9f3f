/*
 * Code-behind for an energy save timer wizard page that binds its content grid and header to the
 * shared function view model. It registers itself with the base as a function item. Its
 * involvement flag reads and writes the view model's Step11IsInvolved, so the page keeps no
 * involvement state of its own.
 */
namespace FENTATIA.UI.Wizards.Functions.SmartLight.Pages
{
    using FENTATIA.Localization.Keys;
    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.Options;
    using FENTATIA.UI.Core.Wizards;

    /// <summary>
    ///     Interaction logic for Step11FnEnergySaveTimerView.xaml
    /// </summary>
    public partial class Step11FnEnergySaveTimerView : WizardStepPage, IInvolveable
    {
        #region constructors

        public Step11FnEnergySaveTimerView(BaseKey header = null, bool collapsable = false)
        {
            InitializeComponent();

            UIStepName = header ?? new BaseStringKey("Energy save timer");
            IsCollapsable = collapsable;
            // Registers this page with the base class as a function item, which is possible
            // because it implements IInvolveable.
            AddFunctionItem(this);
        }

        #endregion

        #region properties

        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

        public bool IsInvolved
        {
            get => WizardViewModel.Step11IsInvolved;
            set => WizardViewModel.Step11IsInvolved = value;
        }

        private OptionRangeValued<int> TmpOptionRange { get; set; }

        #endregion

        #region overridden methods

        public override void DoDataBinding()
        {
            base.DoDataBinding();
            IsDataBound = true;
            grdContent.DataContext = WizardViewModel;
            uwpHeader.DataContext = WizardViewModel;
        }

        #endregion
    }
}
