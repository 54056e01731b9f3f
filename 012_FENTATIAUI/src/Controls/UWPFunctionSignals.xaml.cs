/*
 * Hosts the signal grid for one function item and lets the user change which signals that item
 * consumes. Setting CurrentFunctionItem, directly or through Bind, builds a fresh grid view model,
 * attaches the grid's double-click and key handlers, and binds the notes tab; a null item detaches
 * and clears all of these. The add button and a double-click both open the signal selection dialog
 * through AddSignal, which compares the dialog result with the signals already consumed. Signals
 * that are newly picked are added, and consumed signals left out of the selection are removed. In
 * the Standard column option, the Delete key removes the selected consumed rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using IElement = FENTATIA.Model.Interfaces.IElement;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Finder;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls
{
    public partial class UWPFunctionSignals : UserControl
    {
        /// <summary>
        /// When this list holds at least one id, the add button and a double-click call the
        /// AddSignal overload that passes these ids and IsDatabaseFunction to the finder; when it
        /// is null or empty, the parameterless overload is used.
        /// </summary>
        public List<int> ModuleIdToCheck;
        public bool IsDatabaseFunction;
        public static readonly DependencyProperty HeaderTextProperty = DependencyProperty.Register("HeaderText", typeof(string), typeof(UWPFunctionSignals), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty SignalViewModelProperty = DependencyProperty.Register("SignalViewModel", typeof(UWPSignalGridRowBaseViewModel), typeof(UWPFunctionSignals), new UIPropertyMetadata(SignalViewModelChangedCallback));

        private static void SignalViewModelChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

        }

        public static readonly DependencyProperty CurrentFunctionItemProperty = DependencyProperty.Register("CurrentFunctionItem", typeof(FunctionItemSignal), typeof(UWPFunctionSignals), new UIPropertyMetadata(CurrentFunctionItemChangedCallback));

        public FunctionItemSignal CurrentFunctionItem
        {
            get { return (FunctionItemSignal)GetValue(CurrentFunctionItemProperty); }
            set { SetValue(CurrentFunctionItemProperty, value); }
        }

        private static void CurrentFunctionItemChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var newValue = e.NewValue as FunctionItemSignal;
            var p = d as UWPFunctionSignals;

            if (p == null) return;

            // A null item detaches both grid handlers and clears every data context, so the
            // control then keeps no reference to the previous item or its view model.
            if (newValue == null)
            {
                // reset 

                p.grdSignals.dtgSignalsViewView.MouseDoubleClick -= p.dtgSignalsViewView_MouseDoubleClick;
                p.grdSignals.dtgSignalsViewView.PreviewKeyDown -= p.dtgSignalsViewView_PreviewKeyDown;

                p.GridViewModel = null;
                p.SignalViewModel = null;
                p.grdSignals.SelectedSignalViewModel = null;
                p.grdSignals.DataContext = null;
                p.grdSignals.dtgSignalsView.DataContext = null;
                p.tiNotes.DataContext = null;
            }
            else
            {
                // Handlers are removed before being added on every non-null change, so rebinding
                // one item to another leaves them attached once.
                p.grdSignals.dtgSignalsViewView.MouseDoubleClick -= p.dtgSignalsViewView_MouseDoubleClick;
                p.grdSignals.dtgSignalsViewView.PreviewKeyDown -= p.dtgSignalsViewView_PreviewKeyDown;
                p.grdSignals.dtgSignalsViewView.MouseDoubleClick += p.dtgSignalsViewView_MouseDoubleClick;
                p.grdSignals.dtgSignalsViewView.PreviewKeyDown += p.dtgSignalsViewView_PreviewKeyDown;

                // Each non-null change builds a new grid view model from the item, replacing the
                // one used by AddSignal and by the Delete handler.
                p.GridViewModel = new UWPSignalGridViewModel(newValue);
                p.grdSignals.dtgSignalsView.DataContext = p.GridViewModel;

                p.tiNotes.DataContext = newValue;

                // Select the row after a copy past of modules structure.
                if (newValue.ConsumedSignalsCount() > 0)
                {
                    
                    // The focused row becomes the selected row only when the item already consumes
                    // at least one signal; otherwise the selection is left as it is.
                    p.grdSignals.SelectedSignalViewModel = p.grdSignals.dtgSignalsView.GetFocusedRow() as UWPSignalGridRowBaseViewModel;
                }
            }
        }

        private IWizardPageViewModel _wizPage;

        public IWizardPageViewModel WizardPage
        {
            get { return _wizPage; }
            set { _wizPage = value; }
        }

        /// <summary>
        /// Assigning the dependency property runs CurrentFunctionItemChangedCallback, and WPF skips
        /// that callback when the same item is assigned again.
        /// </summary>
        public void Bind(FunctionItemSignal currentFunctionItem)
        {
            CurrentFunctionItem = currentFunctionItem;
        }

        /// <summary>
        /// The wizard page is stored before the item is assigned, so it is already set when the
        /// change callback runs.
        /// </summary>
        public void Bind(IWizardPageViewModel wizPage, FunctionItemSignal currentFunctionItem)
        {
            _wizPage = wizPage;
            CurrentFunctionItem = currentFunctionItem;
        }

        /// <summary>
        /// Resolves the installation through GetInstance on each access; signals are looked up in
        /// it by id.
        /// </summary>
        static Model.Installation.Installation CurrentInstallation
        {
            get
            {
                return Model.Installation.Installation.GetInstance();
            }
        }

        // the handler for the addSignalButton click
        private void OnBtnAddSignalClicked(object sender, RoutedEventArgs e)
        {
            if (ModuleIdToCheck != null && ModuleIdToCheck.Count > 0)
            {
                AddSignal(ModuleIdToCheck, IsDatabaseFunction);
            }
            else
            {
                AddSignal();
            }
        }

        private void dtgSignalsViewView_PreviewKeyDown(object sender, KeyEventArgs e)
        {

            if (IgnoreDeleteKey)
                return;

            // Only a plain Delete press is handled; SystemKey is Key.None (0) unless the key is
            // part of a system combination such as one with Alt.
            if (e.Key == Key.Delete && e.SystemKey == 0)
            {
                //if visible option is standard then remove from functions signals
                if (ColumnsOption == UWPSignalGrid.ColumnsOptions.Standard)
                {
                    // The consumed rows are copied into toRemove first, so removing them from the
                    // grid source does not change SelectedItems while that collection is being
                    // enumerated.
                    IList _selecteditems = this.grdSignals.dtgSignalsView.SelectedItems;
                    List<UWPSignalGridRowSignalConsumedViewModel> toRemove = new List<UWPSignalGridRowSignalConsumedViewModel>();

                    foreach (var item in _selecteditems)
                    {
                        var signal = item as UWPSignalGridRowSignalConsumedViewModel;
                        if (signal != null)
                        {
                            toRemove.Add(signal);
                        }
                    }
                    foreach (var item in toRemove)
                    {
                        // Rows are resolved to installation signals by UidKey, and a row whose key
                        // does not resolve to an ISignal is skipped. Only the grid source is
                        // changed here; the item's consumed-signal list is not touched.
                        var signal = CurrentInstallation[item.UidKey] as ISignal;
                        if (signal != null)
                        {
                            GridViewModel.RemoveFromSource(signal);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When true, the grid's PreviewKeyDown handler returns at once, so Delete never removes
        /// signals from the grid.
        /// </summary>
        public bool IgnoreDeleteKey { get; set; }

        private void LocalizeComponent()
        {
            tiSignal.Header = UILabels.Signals.Localize();
            lblHeader.Content = UILabels.Notes.Localize();
            tiSignalSettings.Header = UILabels.SignalSettings.Localize();
            tiSignalProperties.Header = UILabels.SignalProperties.Localize();
            lblSourceDetails.Content = UILabels.SourceDetails.Localize();
        }

        private void dtgSignalsViewView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (ModuleIdToCheck != null && ModuleIdToCheck.Count > 0)
            {
                AddSignal(ModuleIdToCheck, IsDatabaseFunction);
            }
            else
            {
                AddSignal();
            }
        }

        UWPSignalGridViewModel GridViewModel { get; set; }

        public UWPFunctionSignals()
        {
            this.InitializeComponent();
            LocalizeComponent();
            IgnoreDeleteKey = false;
        }
        public void HideOptions()
        {
            // Hidden keeps the options tab's layout space, unlike Collapsed.
            optionsTab.Visibility = Visibility.Hidden;
        }



        public UWPSignalGridRowBaseViewModel SignalViewModel
        {
            get { return (UWPSignalGridRowBaseViewModel)GetValue(SignalViewModelProperty); }
            set { SetValue(SignalViewModelProperty, value); }
        }


        public string HeaderText
        {
            get { return (string)GetValue(HeaderTextProperty); }
            set { SetValue(HeaderTextProperty, value); }
        }

        /// <summary>
        /// Opens the selection dialog and reconciles its result with the signals already consumed
        /// by the current item.
        /// </summary>
        /// <summary>
        /// A returned signal already present is struck off ActuallyPresent, so what remains there
        /// is the set to remove; a new one is added to the consumed signals.
        /// </summary>
        private void ReconcileUserSelection(IList<IElement> userSelection)
        {
            foreach (var outputUserSelection in userSelection)
            {
                var signal = outputUserSelection as ISignal;
                if (CurrentFunctionItem.SignalsToFilter.ActuallyPresent.Contains(signal))
                {
                    CurrentFunctionItem.SignalsToFilter.ActuallyPresent.Remove(signal);
                }
                else
                {
                    GridViewModel.AddToConsumedSignals(signal);
                }
            }
        }

        private void AddSignal()
        {
            // The dialog excludes signals provided by the owning function. ActuallyPresent is
            // rebuilt from the current consumed signals, which the finder receives as the signals
            // already present.
            var finder = new ElementFinder();

            CurrentFunctionItem.SignalsToFilter.ExludeProvidedbyOwnerId = CurrentFunctionItem.OwnerFunction.UId;
            if (CurrentFunctionItem.SignalsToFilter.ActuallyPresent == null)
                CurrentFunctionItem.SignalsToFilter.ActuallyPresent = new List<IElement>();

            CurrentFunctionItem.SignalsToFilter.ActuallyPresent.Clear();

            var consumedSignals = new List<ISignal>();

            //i signal sono stati recuperati dalla functionItemSignal
            foreach (var consumedSignal in CurrentFunctionItem.ConsumedSignals())
            {
                var sig = CurrentInstallation[consumedSignal.SignalId] as ISignal;
                if (sig != null)
                {
                    consumedSignals.Add(sig);
                }
            }

            // Consumed entries whose SignalId does not resolve to an ISignal in the installation
            // are left out of ActuallyPresent, so they are never removed below.
            foreach (var consumedSignal in CurrentFunctionItem.ConsumedSignals())
            {
                var sig = CurrentInstallation[consumedSignal.SignalId] as ISignal;
                if (sig != null)
                {
                    CurrentFunctionItem.SignalsToFilter.ActuallyPresent.Add(sig);
                }
            }

            // Sequence reconciles the dialog result the same way as the default option.
            switch (ColumnsOption)
            {
                case UWPSignalGrid.ColumnsOptions.Sequence:
                    {
                        ReconcileUserSelection(finder.GetOutputUserSelection(CurrentFunctionItem.SignalsToFilter, CurrentFunctionItem, null,false, false));
                        break;
                    }
                default:
                    {
                        // Options ordered more than one step past Standard leave the switch
                        // without opening the dialog or reconciling any selection.
                        if (ColumnsOption > UWPSignalGrid.ColumnsOptions.Standard + 1)
                            break;

                        //Database parameter check.
                        bool isDatabaseFunction = false;

                        // Only an owner function with this exact part number is treated as a
                        // database function; its flag is passed to the finder.
                        if (CurrentFunctionItem.OwnerFunction.PartNumber == "FN__Database001")
                        {
                            isDatabaseFunction = true;
                        }

                        ReconcileUserSelection(finder.GetOutputUserSelection(CurrentFunctionItem.SignalsToFilter, CurrentFunctionItem, null, isDatabaseFunction, false));
                        break;
                    }
            }
            
            // Modified condition because consumedSignals should be removed also when all signals are deleted  
            if (finder.resultDialog)
            {
                // This is a lazy OfType view over ActuallyPresent, evaluated when
                // RemoveConsumedSignals enumerates it.
                var consumedSignalsToRemove = CurrentFunctionItem.SignalsToFilter.ActuallyPresent.OfType<ISignal>();
                /* Clear teh list before I update it, to remove the consumed signals.*/ 
                CurrentFunctionItem.RemoveConsumedSignals(consumedSignalsToRemove);

                foreach (var actuallyPresentSignal in CurrentFunctionItem.SignalsToFilter.ActuallyPresent)
                {
                    // The cancel od selection bring also to the remove of the consumed signals.
                    GridViewModel.RemoveFromSource(actuallyPresentSignal as ISignal);
                }
            }
        }

        /// <summary>
        /// Add signal from functions.
        /// </summary>
        public void AddSignal(List<int> idToCheck, bool isDatabaseFunction)
        {
            var finder = new ElementFinder();

            CurrentFunctionItem.SignalsToFilter.ExludeProvidedbyOwnerId = CurrentFunctionItem.OwnerFunction.UId;
            if (CurrentFunctionItem.SignalsToFilter.ActuallyPresent == null)
                CurrentFunctionItem.SignalsToFilter.ActuallyPresent = new List<IElement>();

            CurrentFunctionItem.SignalsToFilter.ActuallyPresent.Clear();

            var consumedSignals = new List<ISignal>();

            //i signal sono stati recuperati dalla functionItemSignal
            foreach (var consumedSignal in CurrentFunctionItem.ConsumedSignals())
            {
                var sig = CurrentInstallation[consumedSignal.SignalId] as ISignal;
                if (sig != null)
                {
                    consumedSignals.Add(sig);
                }
            }

            foreach (var consumedSignal in CurrentFunctionItem.ConsumedSignals())
            {
                var sig = CurrentInstallation[consumedSignal.SignalId] as ISignal;
                if (sig != null)
                {
                    CurrentFunctionItem.SignalsToFilter.ActuallyPresent.Add(sig);
                }
            }

            // Reconciles inline in the same way as ReconcileUserSelection: a returned signal
            // already present is struck off, and one not yet present is added to the consumed
            // signals.
            foreach (var outputUserSelection in finder.GetOutputUserSelection(CurrentFunctionItem.SignalsToFilter, CurrentFunctionItem, idToCheck, isDatabaseFunction, false))
            {
                var signal = outputUserSelection as ISignal;
                if (CurrentFunctionItem.SignalsToFilter.ActuallyPresent.Contains(signal))
                {
                    CurrentFunctionItem.SignalsToFilter.ActuallyPresent.Remove(signal);
                }
                else
                {
                    GridViewModel.AddToConsumedSignals(signal);
                }                
            }
            
            if (finder.resultDialog)
            {
                foreach (var actuallyPresentSignal in CurrentFunctionItem.SignalsToFilter.ActuallyPresent)
                {
                    // Each remaining signal is removed from the item's consumed signals and then
                    // from the grid source.
                    CurrentFunctionItem.RemoveConsumedSignal(actuallyPresentSignal as ISignal);
                    GridViewModel.RemoveFromSource(actuallyPresentSignal as ISignal);
                }
            }
        }

        public UWPSignalGrid.ColumnsOptions ColumnsOption
        {
            get { return (UWPSignalGrid.ColumnsOptions)GetValue(ColumnsOptionProperty); }
            set { SetValue(ColumnsOptionProperty, value); }
        }

        // Using a DependencyProperty as the backing store for ColumnsOption.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ColumnsOptionProperty =
            DependencyProperty.Register("ColumnsOption", typeof(UWPSignalGrid.ColumnsOptions), typeof(UWPFunctionSignals), new UIPropertyMetadata(UWPSignalGrid.ColumnsOptions.Standard, OnColumnsOptionChanged));

        private static void OnColumnsOptionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var columnsOption = (UWPSignalGrid.ColumnsOptions)e.NewValue;
            var uwpFunctionSignals = d as UWPFunctionSignals;
            if (uwpFunctionSignals != null)
            {
                uwpFunctionSignals.grdSignals.ColumnsOption = columnsOption;
            }
        }

        public void UnBind()
        {
           
        }
    }
}
