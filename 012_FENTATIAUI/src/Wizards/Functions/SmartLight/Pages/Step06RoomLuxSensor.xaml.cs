using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.Functions.SmartLight.Pages
{
    /// <summary>
    /// Interaction logic for Step06RoomLuxSensor.xaml
    /// </summary>
    public partial class Step06RoomLuxSensor : WizardStepPage
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="Step06RoomLuxSensor" /> class.
        /// </summary>
        /// <param name="fiSignal"></param>
        /// <param name="header">The header.</param>
        /// <param name="collapsable"></param>
        /// <param name="collapsTabOptions"></param>
        public Step06RoomLuxSensor(FunctionItemSignal fiSignal, BaseKey header, bool collapsable = false, bool collapsTabOptions = false) : this(header, collapsable)
        {
            FiSignal = fiSignal;
            AddFunctionItem(FiSignal);
            // NOTE this tab should not be shown, here we can switch this on/off
            if (collapsTabOptions)
            {
                uwpSignals.optionsTab.Visibility = Visibility.Collapsed;
            }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="Step06RoomLuxSensor" /> class.
        /// </summary>
        /// <param name="header">The header.</param>
        /// <param name="isCollapsable"></param>
        public Step06RoomLuxSensor(BaseKey header, bool isCollapsable = false)
        {
            InitializeComponent();
            UIStepName = header;
            IsCollapsable = isCollapsable;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the wizard view model.
        /// </summary>
        /// <value>The wizard view model.</value>
        private FnViewModel WizardViewModel => (FnViewModel) IWizardViewModel;

        /// <summary>
        /// Gets the fi signal.
        /// </summary>
        /// <value>The fi signal.</value>
        private FunctionItemSignal FiSignal { get; set; }

        /// <summary>
        /// Gets <see cref="ConsumedSignalsLinkerManager"/> instance.
        /// </summary>
        /// <value>
        /// The instance of linker.
        /// </value>
        private static ConsumedSignalsLinkerManager Linker => ConsumedSignalsLinkerManager.Instance;

        #endregion

        #region Methods

        /// <summary>
        /// Does the data binding.
        /// </summary>
        public override void DoDataBinding()
        {
            base.DoDataBinding();
            // Marked as bound here, so the base class does not bind this page again; the handler
            // below is added only once, for that reason.
            IsDataBound = true;

            uwpHeader.DataContext = IWizardViewModel;
            uwpSignals.CurrentFunctionItem = FiSignal;
            // The subscription lives until OnDispose, unlike the other pages that bind on show, so
            // sensor changes update the settings page even while this page is hidden.
            FiSignal.PropertyChanged += FiSignal_PropertyChanged;
        }

        private void FiSignal_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to the linked signals can change whether the settings page is
            // available; other property changes are ignored.
            if (e.PropertyName == "ConsumedSignals")
            {
                var consumecount = FiSignal.ConsumedSignalsCount();

                // With no linked sensor signal the settings step is blocked; one or more linked
                // signals makes it available again.
                if (consumecount == 0)
                {
                    // all signal links target off
                    // all setting function crossout
                    WizardViewModel.WizardController.PageIsNotSystemAvailable("Step07Settings");
                    // Return so that the blocking call is never followed by the enabling call in
                    // the same change.
                    return;
                }

                // any signal link target is on,
                // all setting function is button location
                WizardViewModel.WizardController.PageIsSystemAvailable("Step07Settings");
            }
        }

        /// <summary>
        /// Called when [before advanced hide].
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            // Resetting raises ConsumedSignals changes in the usual case, which would block the
            // settings step through the handler above.
            FiSignal.Reset();
        }


        /// <summary>
        /// Called when [dispose].
        /// </summary>
        protected override void OnDispose()
        {
            // Unsubscribe before nulling FiSignal, or the handler would later dereference a null
            // item.
            FiSignal.PropertyChanged -= FiSignal_PropertyChanged;
            uwpSignals.CurrentFunctionItem = null;
            FiSignal = null;

            BindingOperations.ClearAllBindings(uwpHeader);
            BindingOperations.ClearAllBindings(uwpSignals);
        }

        #endregion
    }
}
