/*
 * A WPF user control that lists the consumed signals of a FunctionItemSignal in an embedded signal
 * grid and lets the user add or remove them. Setting CurrentFunctionItem, directly or through
 * Bind, builds a fresh grid view model from the item, or clears the grid state when it is null.
 * Adding goes through an ElementFinder selection dialog, and the returned selection is reconciled
 * against the signals already consumed. Deleting is driven by the Delete key on selected consumed
 * rows. Both paths update the function item and the grid view model together, so a function item
 * must be bound before either can run.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Finder;
using IElement = FENTATIA.Model.Interfaces.IElement;

namespace FENTATIA.UI.Controls
{
    /// <summary>
    /// Interaction logic for UWPFunctionSignalsLight.xaml
    /// </summary>
    public partial class UWPFunctionSignalsLight : UserControl, IDisposable
    {
        #region Members & DependencyProperty

        /// <summary>
        /// Forwarded to the inner grid by OnColumnsOptionChanged. The default is Standard, which is
        /// also the only layout in which the Delete key removes signals.
        /// </summary>
        public static readonly DependencyProperty ColumnsOptionProperty = DependencyProperty.Register("ColumnsOption", typeof(UWPSignalGrid.ColumnsOptions), typeof(UWPFunctionSignalsLight),
            new UIPropertyMetadata(UWPSignalGrid.ColumnsOptions.Standard, OnColumnsOptionChanged));

        public static readonly DependencyProperty HeaderTextProperty = DependencyProperty.Register("HeaderText", typeof(string), typeof(UWPFunctionSignalsLight), new PropertyMetadata(string.Empty));
        
        /// <summary>
        /// The registered callback is empty, so setting this property causes no further work inside
        /// this control.
        /// </summary>
        public static readonly DependencyProperty SignalViewModelProperty = DependencyProperty.Register("SignalViewModel", typeof(UWPSignalGridRowBaseViewModel), typeof(UWPFunctionSignalsLight),
            new UIPropertyMetadata(signalViewModelChangedCallback));

        /// <summary>
        /// Each change runs currentFunctionItemChangedCallback, which rebinds or clears the whole
        /// grid.
        /// </summary>
        public static readonly DependencyProperty CurrentFunctionItemProperty = DependencyProperty.Register("CurrentFunctionItem", typeof(FunctionItemSignal), typeof(UWPFunctionSignalsLight),
            new UIPropertyMetadata(currentFunctionItemChangedCallback));

        /// <summary>
        /// Passed unchanged to the finder on every add, together with IsDatabaseFunction.
        /// </summary>
        public List<int> IdToCheck;

        public bool IsDatabaseFunction;

        private IWizardPageViewModel _wizPage;

        #endregion

        #region Constructors & Init

        public UWPFunctionSignalsLight()
        {
            this.InitializeComponent();

            // Double-clicking the grid opens the same add dialog as the button. PreviewKeyDown
            // lets the control see Delete before the grid's own key handling does.
            this.grdSignals.dtgSignalsViewView.MouseDoubleClick += dtgSignalsViewView_MouseDoubleClick;
            this.grdSignals.dtgSignalsViewView.PreviewKeyDown += dtgSignalsViewView_KeyDown;
            this.LocalizeComponent();
        }

        #endregion

        #region Properties

        public UWPSignalGrid.ColumnsOptions ColumnsOption
        {
            get { return (UWPSignalGrid.ColumnsOptions)GetValue(ColumnsOptionProperty); }
            set { SetValue(ColumnsOptionProperty, value); }
        }

        /// <summary>
        /// Rebuilt for every non-null CurrentFunctionItem and set to null when the item is cleared.
        /// The add and delete paths both call into it.
        /// </summary>
        private UWPSignalGridViewModel GridViewModel { get; set; }


        public string HeaderText
        {
            get { return (string)this.GetValue(HeaderTextProperty); }
            set { SetValue(HeaderTextProperty, value); }
        }

        public UWPSignalGridRowBaseViewModel SignalViewModel
        {
            get { return (UWPSignalGridRowBaseViewModel)GetValue(SignalViewModelProperty); }
            set { SetValue(SignalViewModelProperty, value); }
        }

        public FunctionItemSignal CurrentFunctionItem
        {
            get { return (FunctionItemSignal)GetValue(CurrentFunctionItemProperty); }
            set { SetValue(CurrentFunctionItemProperty, value); }
        }

        public IWizardPageViewModel WizardPage
        {
            get { return _wizPage; }
            set { _wizPage = value; }
        }

        #endregion

        /// <summary>
        /// Clearing CurrentFunctionItem here also runs its change callback, which nulls the grid
        /// view model and the inner grid's data contexts.
        /// </summary>
        public void Dispose()
        {
            this.grdSignals.DataContext = null;
            this.CurrentFunctionItem = null;
            this.SignalViewModel = null;
        }

        private void LocalizeComponent()
        {
            this.tiConsumed.Header = UILabels.SignalSettings.Localize();
            this.lblSourceDetails.Content = UILabels.SourceDetails.Localize();
            this.tiSource.Header = UILabels.SignalProperties.Localize();
        }

        private void dtgSignalsViewView_KeyDown(object sender, KeyEventArgs e)
        {
            // A SystemKey of None means Delete was not pressed as part of an Alt/system
            // combination.
            if (e.Key == Key.Delete && e.SystemKey == 0 && this.ColumnsOption == UWPSignalGrid.ColumnsOptions.Standard)
            {
                var source = grdSignals.dtgSignalsView.GetFocusedRow();
                var selectedItems = grdSignals.dtgSignalsView.SelectedItems;
                List<UWPSignalGridRowSignalConsumedViewModel> toDelete = new List<UWPSignalGridRowSignalConsumedViewModel>();
                // Only consumed-signal rows are collected. Rows of any other type in the selection
                // are ignored.
                foreach (var item in selectedItems)
                {
                    var vm = item as UWPSignalGridRowSignalConsumedViewModel;
                    if (vm != null)
                    {
                        toDelete.Add(vm);
                    }
                }
                // Removal runs only if the focused row is itself a consumed-signal row. Otherwise
                // nothing is deleted, even when consumed rows are selected.
                if (source is UWPSignalGridRowSignalConsumedViewModel)
                {
                    foreach (var item in toDelete)
                    {
                        // Removal is requested on the function item by uid and ordinal. The grid
                        // row is dropped only if that uid resolves to an ISignal in the
                        // installation.
                        this.CurrentFunctionItem.RemoveConsumedSignalTokenRequest(item.UidKey, item.Ordinal);
                        var signal = FENTATIA.Model.Installation.Installation.GetInstance()[item.UidKey] as ISignal;
                        if (signal != null)
                        {
                            this.GridViewModel.RemoveFromSource(signal);
                        }
                    }
                }
            }
        }

        private static void OnColumnsOptionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UWPSignalGrid.ColumnsOptions columnsOption = (UWPSignalGrid.ColumnsOptions)e.NewValue;
            UWPFunctionSignalsLight ctrl = d as UWPFunctionSignalsLight;
            if (ctrl != null)
            {
                ctrl.grdSignals.ColumnsOption = columnsOption;
            }
        }

        private void dtgSignalsViewView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            AddSignal(IdToCheck, IsDatabaseFunction);
        }

        private static void signalViewModelChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

        }

        private static void currentFunctionItemChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FunctionItemSignal item = e.NewValue as FunctionItemSignal;
            UWPFunctionSignalsLight ctrl = d as UWPFunctionSignalsLight;
            if (ctrl == null)
            {
                return;
            }

            // A null item resets every piece of grid state, so no view model still points at the
            // previous function item.
            if (item == null)
            {
                ctrl.GridViewModel = null;
                ctrl.SignalViewModel = null;
                ctrl.grdSignals.SelectedSignalViewModel = null;
                ctrl.grdSignals.DataContext = null;
                ctrl.grdSignals.dtgSignalsView.DataContext = null;
            }
            else
            {
                ctrl.GridViewModel = new UWPSignalGridViewModel(item);
                ctrl.grdSignals.dtgSignalsView.DataContext = ctrl.GridViewModel;
                // With at least one consumed signal, the focused row becomes the grid's selected
                // signal view model. With none, the earlier selection is left untouched.
                if (item.ConsumedSignals().Count > 0)
                {
                    ctrl.grdSignals.SelectedSignalViewModel = ctrl.grdSignals.dtgSignalsView.GetFocusedRow() as UWPSignalGridRowBaseViewModel;
                }
            }
        }

        /// <summary>
        /// This overload leaves WizardPage as it was.
        /// </summary>
        public void Bind(FunctionItemSignal currentFunctionItem)
        {
            this.CurrentFunctionItem = currentFunctionItem;
        }

        public void Bind(IWizardPageViewModel wizPage, FunctionItemSignal currentFunctionItem)
        {
            this._wizPage = wizPage;
            this.CurrentFunctionItem = currentFunctionItem;
        }

        private void OnBtnAddSignalClicked(object sender, RoutedEventArgs e)
        {
            this.AddSignal(this.IdToCheck, this.IsDatabaseFunction);
        }

        /// <summary>
        /// Example: if A and B are consumed and the dialog returns B and C, B is taken off
        /// ActuallyPresent and C is added to the grid. That leaves {A}, and A is removed if
        /// finder.resultDialog is true.
        /// </summary>
        private void AddSignal(List<int> idToCheck, bool isDatabaseFunction)
        {
            ElementFinder finder = new ElementFinder();
            // Signals provided by the owning function are excluded from the selection offered.
            this.CurrentFunctionItem.SignalsToFilter.ExludeProvidedbyOwnerId = this.CurrentFunctionItem.OwnerFunction.UId;

            if (CurrentFunctionItem.SignalsToFilter.ActuallyPresent == null)
            {
                CurrentFunctionItem.SignalsToFilter.ActuallyPresent = new List<IElement>();
            }
            // Cleared each time, so entries left over from an earlier add are not counted as
            // present.
            CurrentFunctionItem.SignalsToFilter.ActuallyPresent.Clear();

            var consumedSignals = CurrentFunctionItem.ConsumedSignals();
            foreach (var cs in consumedSignals)
            {
                // Consumed entries whose id does not resolve to an ISignal are skipped. They are
                // therefore never matched, and never removed by this method.
                var signal = CurrentInstallation[cs.SignalId] as ISignal;
                if (signal != null)
                {
                    CurrentFunctionItem.SignalsToFilter.ActuallyPresent.Add(signal);
                }
            }

            var result = finder.GetOutputUserSelection(CurrentFunctionItem.SignalsToFilter,
                this.CurrentFunctionItem, idToCheck, isDatabaseFunction);

            foreach (var item in result)
            {
                var signal = item as ISignal;
                // Once this loop ends, ActuallyPresent holds only previously consumed signals that
                // the user did not select again.
                if (this.CurrentFunctionItem.SignalsToFilter.ActuallyPresent.Contains(signal))
                {
                    CurrentFunctionItem.SignalsToFilter.ActuallyPresent.Remove(signal);
                }
                else
                {
                    this.GridViewModel.AddToConsumedSignals(signal);
                }
            }


            // Those leftover signals are removed from the function item and the grid only when the
            // finder reports resultDialog as true.
            if (finder.resultDialog)
            {
                foreach (var item in CurrentFunctionItem.SignalsToFilter.ActuallyPresent)
                {
                    CurrentFunctionItem.RemoveConsumedSignal(item as ISignal);
                    GridViewModel.RemoveFromSource(item as ISignal);
                }
            }
        }

        /// <summary>
        /// Returns the installation singleton, which is used to resolve consumed signal ids.
        /// </summary>
        private static FENTATIA.Model.Installation.Installation CurrentInstallation
        {
            get { return FENTATIA.Model.Installation.Installation.GetInstance(); }
        }
    }
}
