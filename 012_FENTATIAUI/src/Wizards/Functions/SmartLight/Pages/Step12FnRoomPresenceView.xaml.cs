/*
 * Code-behind for a room presence wizard page that points a signal panel at the model's room
 * presence item only while the page is visible. The item is attached on binding and before each
 * show, and cleared before each hide. Hiding the advanced part resets that item, and involvement
 * is stored in the view model's Step12IsInvolved.
 */
namespace FENTATIA.UI.Wizards.Functions.SmartLight.Pages
{
    using FENTATIA.Localization.Keys;
    using FENTATIA.Model.Core;
    using FENTATIA.Model.Interfaces;
    using FENTATIA.UI.Core.Wizards;

    /// <summary>
    ///     Interaction logic for Step12FnRoomPresenceView.xaml
    /// </summary>
    public partial class Step12FnRoomPresenceView : WizardStepPage, IInvolveable
    {
        #region constructors

        public Step12FnRoomPresenceView(BaseKey header = null, bool collapsable = false)
        {
            InitializeComponent();

            UIStepName = header ?? new BaseStringKey("Room presence");
            IsCollapsable = collapsable;
            AddFunctionItem(this);
        }

        #endregion

        #region properties

        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

        public bool IsInvolved
        {
            get => WizardViewModel.Step12IsInvolved;
            set => WizardViewModel.Step12IsInvolved = value;
        }

        #endregion

        #region overridden methods

        public override void DoDataBinding()
        {
            base.DoDataBinding();
            IsDataBound = true;
            grdOptions.DataContext = WizardViewModel;
            uwpHeader.DataContext = WizardViewModel;
            // This assignment also happens in OnBeforeShow, so the panel already has its item
            // after the first binding.
            uwpSignals.CurrentFunctionItem = WizardViewModel.FxModel.RoomPresence;
        }

        public override void OnBeforeAdvancedHide()
        {
            base.OnBeforeAdvancedHide();
            // Calls the base hook first, then resets the room presence item held on the model.
            WizardViewModel.FxModel.RoomPresence.Reset();
        }

        protected override void OnBeforeShow()
        {
            uwpSignals.CurrentFunctionItem = WizardViewModel.FxModel.RoomPresence;
        }

        protected override void OnBeforeHide()
        {
            // Setting null detaches the panel from the room presence item while the page is
            // hidden.
            uwpSignals.CurrentFunctionItem = null;
        }

        #endregion
    }
}
