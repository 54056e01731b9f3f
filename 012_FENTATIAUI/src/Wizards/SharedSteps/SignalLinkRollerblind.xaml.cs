/*
 * A wizard step page that links four signal items (up, down, all up, all down) and a rollerblind
 * input options item. The constructor stores and registers all five items and, for window control
 * functions, collapses and unchecks ynTilt. Showing the page points the tab pages, ynAllUp and
 * ynTilt at the options item and hands each signal control its item. Hiding clears all of those
 * references, and OnBeforeAdvancedHide resets all five items.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using Localization = FENTATIA.Localization;

namespace FENTATIA.UI.Wizards.SharedSteps
{
    public partial class SignalLinkRollerblind : WizardStepPage
    {
        #region Properties

        private FunctionItemSignal FunctionItemUp { get; set; }
        private FunctionItemSignal FunctionItemDown { get; set; }
        private FunctionItemSignal FunctionItemAllUp { get; set; }
        private FunctionItemSignal FunctionItemAllDown { get; set; }
        private FunctionItemRollerblindInputOptions FunctionItemOpt { get; set; }

        #endregion


        #region Constructor


        /// <summary>
        /// The header is used as given, with no fallback for null. Collapsibility defaults to false
        /// and is applied only at the end of the constructor.
        /// </summary>
        public SignalLinkRollerblind(FunctionItemSignal fItemUp, FunctionItemSignal fItemDown, FunctionItemSignal fItemAllUp, FunctionItemSignal fItemAllDown, FunctionItemRollerblindInputOptions fItemInputOpt, Localization.Keys.BaseKey header, bool isWindowControlFunction, bool collapsable = false)
        {
            InitializeComponent();
            UIStepName = header;

            FunctionItemUp = fItemUp;
            FunctionItemDown = fItemDown;
            FunctionItemAllUp = fItemAllUp;
            FunctionItemAllDown = fItemAllDown;
            FunctionItemOpt = fItemInputOpt;

            AddFunctionItem(FunctionItemUp);
            AddFunctionItem(FunctionItemDown);
            AddFunctionItem(FunctionItemAllUp);
            AddFunctionItem(FunctionItemAllDown);
            // fItemInputOpt is the same reference just stored in FunctionItemOpt.
            AddFunctionItem(fItemInputOpt);

            // For window control functions, ynTilt is both collapsed and set unchecked. Otherwise
            // it is only made visible and its checked state is left alone.
            if(isWindowControlFunction)
            {
                ynTilt.Visibility = Visibility.Collapsed;
                ynTilt.IsChecked = false;
            }
            else 
            { 
                ynTilt.Visibility = Visibility.Visible; 
            }

            IsCollapsable = collapsable;
        }
        #endregion

        #region Events

        protected override void OnLocalizePage()
        {
            tabPageUp.Header = Common.UILabels.Up.Localize();
            tabPageDown.Header = Common.UILabels.Down.Localize();
            tabPageAllUp.Header = Common.UILabels.AllUp.Localize();
            tabPageAllDown.Header = Common.UILabels.AllDown.Localize();
        }

        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;
            // All four tab pages and both yn controls share the options item as data context. The
            // signal items go only to the fnSignal controls' CurrentFunctionItem.
            tabPageUp.DataContext = tabPageDown.DataContext = tabPageAllDown.DataContext = tabPageAllUp.DataContext = ynAllUp.DataContext = ynTilt.DataContext = FunctionItemOpt;
            fnSignalUp.CurrentFunctionItem = FunctionItemUp;
            fnSignalDown.CurrentFunctionItem = FunctionItemDown;
            fnSignalAllUp.CurrentFunctionItem = FunctionItemAllUp;
            fnSignalAllDown.CurrentFunctionItem= FunctionItemAllDown;
        }

        protected override void OnBeforeHide()
        {
            // Reverses both steps of OnBeforeShow, so none of these controls keeps a reference to
            // the header view model or to any item while the page is hidden.
            uwpHeader.DataContext = tabPageUp.DataContext = tabPageDown.DataContext = tabPageAllDown.DataContext = tabPageAllUp.DataContext = ynAllUp.DataContext = ynTilt.DataContext = null;
            fnSignalUp.CurrentFunctionItem = fnSignalDown.CurrentFunctionItem = fnSignalAllUp.CurrentFunctionItem= fnSignalAllDown.CurrentFunctionItem = null;
        }

        /// <summary>
        /// Resets all five registered items, including the options item.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            FunctionItemUp.Reset();
            FunctionItemDown.Reset();
            FunctionItemAllUp.Reset();
            FunctionItemAllDown.Reset();
            FunctionItemOpt.Reset();
        }

        #endregion
    }
}
