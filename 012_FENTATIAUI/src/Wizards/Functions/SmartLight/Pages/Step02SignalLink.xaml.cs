using System.Windows;
using System.Windows.Data;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.Functions.SmartLight.Pages
{
    /// <summary>
    /// Interaction logic for Step02SignalLink.xaml
    /// </summary>
    public partial class Step02SignalLink : WizardStepPage
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="Step02SignalLink" /> class.
        /// </summary>
        /// <param name="fiSignal"></param>
        /// <param name="header">The header.</param>
        /// <param name="collapsable"></param>
        /// <param name="collapsTabOptions"></param>
        public Step02SignalLink(FunctionItemSignal fiSignal, BaseKey header, bool collapsable = false,
            bool collapsTabOptions = false) : this(header, collapsable)
        {
            // Unlike the shared page, this one registers the signal item itself as its function
            // item.
            FiSignal = fiSignal;
            AddFunctionItem(FiSignal);
            // NOTE this tab should not be shown, here we can switch this on/off
            if (collapsTabOptions)
            {
                uwpSignals.optionsTab.Visibility = Visibility.Collapsed;
            }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="Step02SignalLink" /> class.
        /// </summary>
        /// <param name="header">The header.</param>
        /// <param name="isCollapsable"></param>
        public Step02SignalLink(BaseKey header, bool isCollapsable = false)
        {
            InitializeComponent();
            UIStepName = header;
            IsCollapsable = isCollapsable;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the fi signal.
        /// </summary>
        /// <value>The fi signal.</value>
        private FunctionItemSignal FiSignal { get; set; }

        /// <summary>
        /// Gets the wizard view model.
        /// </summary>
        /// <value>The wizard view model.</value>
        private FnViewModel WizardViewModel => (FnViewModel) IWizardViewModel;


        #endregion

        #region Methods

        /// <summary>
        /// Called when [before show].
        /// </summary>
        protected override void OnBeforeShow()
        {
            // The function is brought up to date with the selected work mode before the signal
            // list is bound, so the list shows the signals valid for that mode.
            WizardViewModel.FxModel.UpdateFunctionByWorkMode(WizardViewModel.GlobalSelectedWorkMode);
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
            // Drops any links made here when this step leaves the advanced path.
            FiSignal.Reset();
        }


        /// <summary>
        /// Called when [dispose].
        /// </summary>
        protected override void OnDispose()
        {
            uwpSignals.CurrentFunctionItem = null;
            // Clearing the control first keeps it from touching the item after it is released.
            FiSignal = null;

            BindingOperations.ClearAllBindings(uwpHeader);
            BindingOperations.ClearAllBindings(uwpSignals);
        }

        #endregion
    }
}
