/*
 * Wizard page for the Light014 function that lists the signals of one function item. It shows that
 * list only when the function's outputs consume at least one signal and the first signal provider
 * has one fixed part number. The item is registered with the page in the constructor, attached to
 * the signal control in OnBeforeShow and detached in OnBeforeHide. OnDispose also drops the page's
 * own reference and clears the bindings on both user controls. The function is read through
 * IWizardViewModel cast to the Light014 FnViewModel.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Data;
using DevExpress.Xpf.Core;
using NLog;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.Light014
{
    /// <summary>
    /// Interaction logic for Scenario5_6.xaml
    /// </summary>
    public partial class Scenario5_6 : WizardStepPage
    {
        #region Contructors

        /// <summary>
        /// Chains to the header constructor first, so InitializeComponent has already created
        /// uwpSignals before its options tab is touched.
        /// </summary>
        public Scenario5_6(FunctionItemSignal fiSignal, BaseKey header, bool collapsable = false, bool collapsTabOptions = false)
            : this(header, collapsable)
        {
            FISignal = fiSignal;
            AddFunctionItem(FISignal);
            if (collapsTabOptions)
            {
                // Hidden rather than Collapsed, so the tab keeps its layout space.
                uwpSignals.optionsTab.Visibility = Visibility.Hidden;
            }
        }

        public Scenario5_6(BaseKey header, bool isCollapsable = false)
        {
            InitializeComponent();
            UIStepName = header;
            IsCollapsable = isCollapsable;
        }
        #endregion

        #region Properties

        private FunctionItemSignal FISignal { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Method executed before the page is shown to the user 
        /// </summary>
        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;
            uwpSignals.CurrentFunctionItem = FISignal;

            // Checked on every show, so the list's visibility follows the outputs as they are at
            // that moment.
            CheckISPriroriaDimmer();
        }

        void CheckISPriroriaDimmer()
        {
            // Example: with no consumed signals the count is 0, and the list is hidden without the
            // part number being read.
            if(WizardViewModel.CurrentFunction.Outputs.ConsumedSignalsCount() > 0)
            {
                if (WizardViewModel.CurrentFunction.Outputs.GetFirstSignalProviderPartNumber() == "G42484134")
                {
                    uwpSignals.Visibility = Visibility.Visible;
                }
                else
                {
                    uwpSignals.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                uwpSignals.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Method executed before the page is hidden for the user 
        /// </summary>
        protected override void OnBeforeHide()
        {
            uwpHeader.DataContext = null;
            uwpSignals.CurrentFunctionItem = null;
        }

        public override void OnBeforeAdvancedHide()
        {
            // Only this hook returns the item to its reset state; a normal hide just detaches it.
            FISignal.Reset();
        }

        /// <summary>
        /// Dispose usercontrol to release all bindings
        /// </summary>
        protected override void OnDispose()
        {
            uwpSignals.CurrentFunctionItem = null;
            FISignal = null;

            //dispose user controls
            BindingOperations.ClearAllBindings(uwpHeader);
            BindingOperations.ClearAllBindings(uwpSignals);
        }

        /// <summary>
        /// A direct cast, so the page assumes the wizard runs the Light014 FnViewModel and would
        /// throw InvalidCastException for any other non-null view model.
        /// </summary>
        private FnViewModel WizardViewModel
        {
            get
            {
                return (FnViewModel)IWizardViewModel;
            }
        }

        #endregion
    }
}
