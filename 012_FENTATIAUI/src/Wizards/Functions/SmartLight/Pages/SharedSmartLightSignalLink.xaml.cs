using System.Windows;
using System.Windows.Data;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.Functions.SmartLight.Pages
{
    /// <summary>
    /// Interaction logic for SharedSmartLightSignalLink.xaml
    /// </summary>
    public partial class SharedSmartLightSignalLink : WizardStepPage, IInvolveable
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SharedSmartLightSignalLink" /> class.
        /// </summary>
        /// <param name="fiSignal"></param>
        /// <param name="header">The header.</param>
        /// <param name="collapsable"></param>
        /// <param name="collapsTabOptions"></param>
        public SharedSmartLightSignalLink(FunctionItemSignal fiSignal, BaseKey header, bool collapsable = false,
            bool collapsTabOptions = false) : this(header, collapsable)
        {
            // The chained constructor has already run InitializeComponent, so the child controls
            // exist before the signal item is stored and the options tab is touched.
            FiSignal = fiSignal;
            // The page registers itself, not FiSignal, as its function item, so the wizard tracks
            // this page through IInvolveable rather than the signal item directly.
            AddFunctionItem(this);
            // NOTE this tab should not be shown, here we can switch this on/off
            if (collapsTabOptions)
            {
                // Collapsing only the tab leaves the signal list usable; the tab must exist, so
                // this runs after InitializeComponent.
                uwpSignals.optionsTab.Visibility = Visibility.Collapsed;
            }

        }


        /// <summary>
        /// Initializes a new instance of the <see cref="SharedSmartLightSignalLink" /> class.
        /// </summary>
        /// <param name="header">The header.</param>
        /// <param name="isCollapsable"></param>
        public SharedSmartLightSignalLink(BaseKey header, bool isCollapsable = false)
        {
            InitializeComponent();
            UIStepName = header;
            IsCollapsable = isCollapsable;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the fi signal.
        /// </summary>
        /// <value>The fi signal.</value>
        private FunctionItemSignal FiSignal { get; set; }

        /// <summary>
        /// Gets the wizard view model.
        /// </summary>
        /// <value>The wizard view model.</value>
        private FnViewModel WizardViewModel => (FnViewModel) IWizardViewModel;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is involved.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is involved; otherwise, <c>false</c>.
        /// </value>
        public bool IsInvolved
        {
            // Involvement is stored in the view model under this page's SystemName, so two pages
            // sharing a SystemName would share one flag.
            get { return WizardViewModel.IsInvolvedStepGet(SystemName); }
            set { WizardViewModel.IsInvolvedStepSet(SystemName, value); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called when [before show].
        /// </summary>
        protected override void OnBeforeShow()
        {
            // Bindings are attached on each show and detached on hide, so a hidden page holds no
            // live link to the view model or the signal item.
            uwpHeader.DataContext = IWizardViewModel;
            uwpSignals.CurrentFunctionItem = FiSignal;
        }

        /// <summary>
        /// Called when [before hide].
        /// </summary>
        protected override void OnBeforeHide()
        {
            uwpHeader.DataContext = null;
            uwpSignals.CurrentFunctionItem = null;
        }

        /// <summary>
        /// Called when [before advanced hide].
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            // Clears the signal item's links when the page is dropped from the advanced path, so
            // they do not carry over into the saved function.
            FiSignal.Reset();
        }


        /// <summary>
        /// Called when [dispose].
        /// </summary>
        protected override void OnDispose()
        {
            uwpSignals.CurrentFunctionItem = null;
            // FiSignal is nulled after the control lets go of it; any hook that runs after dispose
            // would throw on the null.
            FiSignal = null;

            BindingOperations.ClearAllBindings(uwpHeader);
            BindingOperations.ClearAllBindings(uwpSignals);
        }

        #endregion
    }
}
