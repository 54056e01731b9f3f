/*
 * Wizard page that links two signal items, shown side by side in one double-signal control with a
 * title for each. The full constructor chains to the common one, which builds the XAML and sets
 * the name and collapsibility, then stores and registers both items. OnBeforeShow binds each
 * grid's view model to its item and gives each side a new empty module-id list. OnBeforeHide
 * unbinds both grids, OnBeforeAdvancedHide resets both items, and OnDispose drops the items and
 * clears the bindings on the header and the signal control.
 */
#region Using

using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls.FunctionSignalDoubleMzc;
using FENTATIA.UI.Core.Wizards;

#endregion
namespace FENTATIA.UI.Wizards.AddFunction.Mzc001
{
    /// <summary>
    /// Interaction logic for SignalLinkEntryExit.xaml
    /// </summary>
    public partial class SignalLinkEntryExit : WizardStepPage
    {
        #region Cnst

        /// <summary>
        /// constructor
        /// </summary>
        public SignalLinkEntryExit(FunctionItemSignal fiSignalFirst, FunctionItemSignal fiSignalSecond, BaseKey header, string firstTitle, string secondTitle, bool collapsable = false) : this(header, collapsable)
        {
            FiSignalFirst = fiSignalFirst;
            AddFunctionItem(FiSignalFirst);

            FiSignalSecond = fiSignalSecond;
            AddFunctionItem(FiSignalSecond);

            // The titles are set here because the chained constructor has already run
            // InitializeComponent, so UwpSignalsFirstSecond exists.
            UwpSignalsFirstSecond.SetTitle(firstTitle, secondTitle);
        }

        /// <summary>
        /// common constructor
        /// </summary>
        public SignalLinkEntryExit(BaseKey header, bool isCollapsable = false)
        {
            InitializeComponent();

            UIStepName = header;
            IsCollapsable = isCollapsable;
        }

        #endregion

        private FunctionItemSignal FiSignalFirst { get; set; }
        private FunctionItemSignal FiSignalSecond { get; set; }

        #region Methods

        protected override void OnBeforeShow()
        {
            UwpHeader.DataContext = IWizardViewModel;

            UwpSignalsFirstSecond.GrdSignalsFirst.ViewModel.BindGridViewModel(FiSignalFirst, false);
            // Each showing replaces the module-id list with a new empty one, so ids from an
            // earlier showing do not carry over.
            UwpSignalsFirstSecond.ModuleIdToCheckFirst = new List<int>();
            UwpSignalsFirstSecond.ModuleIdToCheckFirst.Clear();

            UwpSignalsFirstSecond.GrdSignalsSecond.ViewModel.BindGridViewModel(FiSignalSecond, false);
            UwpSignalsFirstSecond.ModuleIdToCheckSecond = new List<int>();
            UwpSignalsFirstSecond.ModuleIdToCheckSecond.Clear();
        }

        protected override void OnBeforeHide()
        {
            UwpHeader.DataContext = null;

            // Both grids are unbound here and bound again in OnBeforeShow, so the items stay
            // attached to the grids only between the show and hide hooks.
            UwpSignalsFirstSecond.GrdSignalsFirst.ViewModel.UnBindGridViewModel();
            UwpSignalsFirstSecond.GrdSignalsSecond.ViewModel.UnBindGridViewModel();
        }

        public override void OnBeforeAdvancedHide()
        {
            FiSignalFirst.Reset();
            FiSignalSecond.Reset();
        }

        protected override void OnDispose()
        {
            FiSignalFirst = null;
            FiSignalSecond = null;

            BindingOperations.ClearAllBindings(UwpHeader);
            BindingOperations.ClearAllBindings(UwpSignalsFirstSecond);
        }
        #endregion
    }
}
