using FENTATIA.Localization.Keys;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.Functions.SmartLight.Pages
{
    /// <summary>
    /// Interaction logic for Step19FnSequenceBView.xaml
    /// </summary>
    public partial class Step19FnSequenceBView : WizardStepPage, IInvolveable
    {
        #region Constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="Step19FnSequenceBView" /> class.
        /// </summary>
        /// <param name="header">The header.</param>
        /// <param name="collapsable"></param>
        public Step19FnSequenceBView(BaseKey header = null, bool collapsable = false)
        {
            InitializeComponent();

            // A header is optional; without one a fixed, unlocalized string key is used.
            UIStepName = header ?? new BaseStringKey("Sequence B");
            IsCollapsable = collapsable;
            // Registered as its own function item so the wizard can query IsInvolved for this
            // sequence.
            AddFunctionItem(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the wizard view model.
        /// </summary>
        /// <value>The wizard view model.</value>
        private FnViewModel WizardViewModel => (FnViewModel) IWizardViewModel;

        /// <summary>
        ///     Gets or sets a value indicating whether this instance is involved.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is involved; otherwise, <c>false</c>.
        /// </value>
        public bool IsInvolved
        {
            // Involvement is a dedicated flag on the view model rather than a SystemName lookup.
            get { return WizardViewModel.Step19IsInvolved; }
            set { WizardViewModel.Step19IsInvolved = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Does the data binding.
        /// </summary>
        public override void DoDataBinding()
        {
            base.DoDataBinding();
            IsDataBound = true;

            // DataContexts are set once at binding time and kept across hide and show; only the
            // signal control is swapped.
            grdOptions.DataContext = WizardViewModel;
            uwpHeader.DataContext = WizardViewModel;
            uwpSignals.CurrentFunctionItem = WizardViewModel.FxModel.SequenceBStartStopSignals;
        }

        /// <summary>
        /// Called when [before advanced hide].
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            // The base hook runs first, then the start/stop links for sequence B are cleared.
            base.OnBeforeAdvancedHide();
            WizardViewModel.FxModel.SequenceBStartStopSignals.Reset();
        }

        /// <summary>
        /// Called when [before show].
        /// </summary>
        protected override void OnBeforeShow()
        {
            // Rebinds on each show because OnBeforeHide detaches the control.
            uwpSignals.CurrentFunctionItem = WizardViewModel.FxModel.SequenceBStartStopSignals;
        }

        /// <summary>
        /// Called when [before hide].
        /// </summary>
        protected override void OnBeforeHide()
        {
            uwpSignals.CurrentFunctionItem = null;
        }

        #endregion
    }
}
