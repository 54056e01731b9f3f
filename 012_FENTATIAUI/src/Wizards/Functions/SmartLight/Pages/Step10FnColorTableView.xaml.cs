/*
 * Code-behind for a colour table wizard page with eight day-colour editors. Each editor's change
 * handler converts the new value to an integer, asks the model for the matching label and writes
 * it to its own label property on the view model. The page registers itself with the base as a
 * function item. Its involvement flag is kept in the view model rather than in the page.
 */
namespace FENTATIA.UI.Wizards.Functions.SmartLight.Pages
{
    using FENTATIA.Localization.Keys;
    using FENTATIA.Model.Interfaces;
    using FENTATIA.UI.Core.Wizards;

    public partial class Step10FnColorTableView : WizardStepPage, IInvolveable
    {
        #region constructors

        public Step10FnColorTableView(BaseKey header = null, bool collapsable = false)
        {
            InitializeComponent();

            UIStepName = header ?? new BaseStringKey("Color table");
            IsCollapsable = collapsable;
            // Registers this page with the base class; it qualifies as a function item because it
            // implements IInvolveable.
            AddFunctionItem(this);
        }

        #endregion

        #region properties

        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

        /// <summary>
        /// Holds no state of its own: reads and writes go straight to the view model's
        /// Step10IsInvolved.
        /// </summary>
        public bool IsInvolved
        {
            get => WizardViewModel.Step10IsInvolved;
            set => WizardViewModel.Step10IsInvolved = value;
        }

        #endregion

        #region overridden methods

        public override void DoDataBinding()
        {
            base.DoDataBinding();
            IsDataBound = true;
            // The content grid and header share one view model, so both resolve their bindings
            // against the same properties.
            grdContent.DataContext = WizardViewModel;
            uwpHeader.DataContext = WizardViewModel;
        }

        #endregion

        #region events

        void Step10DayColour1Changed(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // Convert.ToInt32 turns a null NewValue into 0, rounds a fractional value to the
            // nearest even integer (2.5 gives 2) and throws on non-numeric text. For example,
            // choosing 3 sets Step10TableTc1Label to TcLabel(3).
            WizardViewModel.Step10TableTc1Label = WizardViewModel.FxModel.TcLabel(System.Convert.ToInt32(e.NewValue));
        }

        void Step10DayColour2Changed(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // The remaining handlers follow the same pattern, with editor n writing
            // Step10TableTcnLabel, so wiring a handler to the wrong editor updates the wrong
            // label.
            WizardViewModel.Step10TableTc2Label = WizardViewModel.FxModel.TcLabel(System.Convert.ToInt32(e.NewValue));
        }

        void Step10DayColour3Changed(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            WizardViewModel.Step10TableTc3Label = WizardViewModel.FxModel.TcLabel(System.Convert.ToInt32(e.NewValue));
        }

        void Step10DayColour4Changed(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            WizardViewModel.Step10TableTc4Label = WizardViewModel.FxModel.TcLabel(System.Convert.ToInt32(e.NewValue));
        }

        void Step10DayColour5Changed(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            WizardViewModel.Step10TableTc5Label = WizardViewModel.FxModel.TcLabel(System.Convert.ToInt32(e.NewValue));
        }

        void Step10DayColour6Changed(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            WizardViewModel.Step10TableTc6Label = WizardViewModel.FxModel.TcLabel(System.Convert.ToInt32(e.NewValue));
        }

        void Step10DayColour7Changed(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            WizardViewModel.Step10TableTc7Label = WizardViewModel.FxModel.TcLabel(System.Convert.ToInt32(e.NewValue));
        }

        void Step10DayColour8Changed(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            WizardViewModel.Step10TableTc8Label = WizardViewModel.FxModel.TcLabel(System.Convert.ToInt32(e.NewValue));
        }

        #endregion
    }
}
