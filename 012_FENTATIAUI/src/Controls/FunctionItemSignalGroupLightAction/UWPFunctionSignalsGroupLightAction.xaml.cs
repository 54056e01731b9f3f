/*
 * Shows the signals consumed by one FunctionItemSignal as rows of an inner signal grid and lets
 * the user add or delete them. Assigning CurrentFunctionItem, directly or through either Bind
 * overload, builds a UWPSignalGridGroupLightActionViewModel for the item, points the inner
 * GridControl's DataContext at it and wires the grid's key and double-click handlers. Assigning
 * null unwires those handlers and clears every context. The add button opens an ElementFinder
 * selector preloaded with the signals already consumed and reconciles the user's choice with the
 * item, while the Delete key removes the selected rows. Both paths edit through GridViewModel,
 * whose row collection passes each row removal on to the function item as a consumed-signal
 * removal request.
 */
using DevExpress.Data.Filtering;
using System;
using static FENTATIA.Localization.Keys.Function;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using ConsumedSignal = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Finder;
using static FENTATIA.Localization.Keys.Application;
using Key = System.Windows.Input.Key;

namespace FENTATIA.UI.Controls.FunctionItemSignalGroupLightAction
{
    /// <summary>
    /// Interaction logic for UWPFunctionSignalsGroupLightAction.xaml
    /// </summary>
    public partial class UWPFunctionSignalsGroupLightAction : UserControl
    {
        private IWizardPageViewModel _wizPage;

        #region Dependency Property Registration

        public static readonly DependencyProperty HeaderTextProperty =
           DependencyProperty.Register("HeaderText", typeof(string),
           typeof(UWPFunctionSignalsGroupLightAction), new PropertyMetadata(string.Empty));

        // Using a DependencyProperty as the backing store for SignalViewModel. This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SignalViewModelProperty =
            DependencyProperty.Register("SignalViewModel", typeof(UWPSignalGridRowBaseViewModel), typeof(UWPFunctionSignalsGroupLightAction),
            new UIPropertyMetadata(new PropertyChangedCallback(signalViewModelChangedCallback)));

        // Using a DependencyProperty as the backing store for CurrentFunctionItem.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty CurrentFunctionItemProperty =
            DependencyProperty.Register("CurrentFunctionItem", typeof(FunctionItemSignal), typeof(UWPFunctionSignalsGroupLightAction),
            new UIPropertyMetadata(new PropertyChangedCallback(currentFunctionItemChangedCallback)));

        /// <summary>
        /// Defaults to Standard. Only Standard enables row deletion with the Delete key, and only
        /// Standard or OptionsType1 let AddSignal open the selector.
        /// </summary>
        public static readonly DependencyProperty ColumnsOptionProperty =
            DependencyProperty.Register("ColumnsOption", typeof(UWPSignalGrid.ColumnsOptions), typeof(UWPFunctionSignalsGroupLightAction),
            new UIPropertyMetadata(UWPSignalGrid.ColumnsOptions.Standard, OnColumnsOptionChanged));
        #endregion

        public UWPFunctionSignalsGroupLightAction()
        {
            InitializeComponent();
            LocalizeComponent();
            // Deletion by key is on unless a host sets IgnoreDeleteKey later.
            IgnoreDeleteKey = false;
        }

        /// <summary>
        /// Borra las filas seleccionadas
        /// </summary>
        private void dtgSignalsViewView_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            //Si el modificador es NoModifier (Key.None: Si es diferente NonModifier o Alt significa que se pulso 'Shift' ó 'Ctrl')
            //Si el evento Key es tecla 'Suprimir' ó 'Delete'
            if (!IgnoreDeleteKey && e.Key == Key.Delete && e.SystemKey == Key.None && ColumnsOption == UWPSignalGrid.ColumnsOptions.Standard)
            {
                // The matching rows are copied into a separate list first, so the removal loop
                // never enumerates SelectedItems while removals may be changing it. Selected items
                // that are not group-light rows are skipped.
                IList seleccionados = grdSignals.dtgSignalsView.SelectedItems;
                var selectedSignals = new List<UWPSignalGridGroupLightRowViewModel>();
                foreach (var selr in seleccionados)
                {
                    var sr = selr as UWPSignalGridGroupLightRowViewModel;
                    if (sr != null)
                    {
                        selectedSignals.Add(sr);
                    }
                }

                foreach (var sELSignal in selectedSignals)
                {
                    // Each row is resolved back to its signal through the installation by UidKey.
                    // A key that no longer resolves to an ISignal leaves its row in place.
                    var cSignal = CurrentInstallation[sELSignal.UidKey] as ISignal;
                    if (cSignal != null) GridViewModel.RemoveFromSource(cSignal);
                }
            }
        }

        /// <summary>
        /// Lets a host turn off Delete-key removal without unwiring the handler.
        /// </summary>
        public bool IgnoreDeleteKey { get; set; }

        #region Localization

        /// <summary>
        /// Localizacion de componentes propios
        /// </summary>
        private void LocalizeComponent()
        {
            this.tiSignal.Header = UILabels.Signals.Localize();
            lblHeader.Content = UILabels.Notes.Localize();
            this.btnAddSignal.Content = UILabels.AddSignal.Localize();
        }

        #endregion

        private void dtgSignalsViewView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Stays null until a non-null item is bound. The key handler that uses it is attached only
        /// in that same step.
        /// </summary>
        private UWPSignalGridGroupLightActionViewModel GridViewModel { get; set; }

        #region UI Combination Properties

        public string HeaderText
        {
            get { return (string)GetValue(HeaderTextProperty); }
            set
            {
                SetValue(HeaderTextProperty, value);
            }
        }

        public UWPSignalGridRowBaseViewModel SignalViewModel
        {
            get { return (UWPSignalGridRowBaseViewModel)GetValue(SignalViewModelProperty); }
            set
            {
                SetValue(SignalViewModelProperty, value);
            }
        }

        private static void signalViewModelChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        public FunctionItemSignal CurrentFunctionItem
        {
            get { return (FunctionItemSignal)GetValue(CurrentFunctionItemProperty); }
            set
            {
                SetValue(CurrentFunctionItemProperty, value);
            }
        }

        private static void currentFunctionItemChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FunctionItemSignal valor = e.NewValue as FunctionItemSignal;
            var uc = d as UWPFunctionSignalsGroupLightAction;
            // Ignores any owner that is not this control type, since every later step needs its
            // named parts.
            if (uc == null) return;
            if (valor == null)
            {
                // Detach the handlers before clearing state so that a null item never leaves the
                // grid wired to this control. Rebinding detaches them before attaching.
                uc.grdSignals.dtgSignalsViewView.MouseDoubleClick -= uc.dtgSignalsViewView_MouseDoubleClick;
                uc.grdSignals.dtgSignalsViewView.PreviewKeyDown -= uc.dtgSignalsViewView_PreviewKeyDown;

                uc.GridViewModel = null;
                uc.SignalViewModel = null;
                uc.grdSignals.SelectedSignalViewModel = null;
                uc.grdSignals.DataContext = null;
                uc.grdSignals.dtgSignalsView.DataContext = null;
                uc.tiNotes.DataContext = null;
                return;
            }
            // These handlers are removed before being added on every non-null assignment, so
            // binding a second item directly still leaves each attached once.
            uc.grdSignals.dtgSignalsViewView.MouseDoubleClick -= uc.dtgSignalsViewView_MouseDoubleClick;
            uc.grdSignals.dtgSignalsViewView.PreviewKeyDown -= uc.dtgSignalsViewView_PreviewKeyDown;
            uc.grdSignals.dtgSignalsViewView.MouseDoubleClick += uc.dtgSignalsViewView_MouseDoubleClick;
            uc.grdSignals.dtgSignalsViewView.PreviewKeyDown += uc.dtgSignalsViewView_PreviewKeyDown;

            // A fresh view model is built on every non-null assignment, so rows are always rebuilt
            // from the item's current consumed signals.
            uc.GridViewModel = new UWPSignalGridGroupLightActionViewModel(valor);

            // The DataContext is set on the inner GridControl, whose ItemsSource binds to
            // GridRowsCollection. The null path clears it as well as grdSignals.DataContext.
            uc.grdSignals.dtgSignalsView.DataContext = uc.GridViewModel;
            uc.tiNotes.DataContext = valor;

            // With at least one consumed signal, the grid's focused row becomes the selected
            // signal. With none, SelectedSignalViewModel keeps whatever it held before.
            if (valor.ConsumedSignalsCount() > 0)
            {
                var sr = uc.grdSignals.dtgSignalsView.GetFocusedRow() as UWPSignalGridRowBaseViewModel;
                uc.grdSignals.SelectedSignalViewModel = sr;
            }
        }
        #endregion

        #region IWizarPage

        /// <summary>
        /// Shares the _wizPage field with the two-argument Bind, so either one can supply or
        /// replace the page.
        /// </summary>
        public IWizardPageViewModel WizardPage
        {
            get { return _wizPage; }
            set { _wizPage = value; }
        }

        #endregion

        /// <summary>
        /// Goes through the dependency property, so the change callback does the wiring. WPF does
        /// not run that callback when the same item is assigned again, so rebinding an unchanged
        /// item rebuilds nothing.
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

        #region Handlers
        /// <summary>
        /// Looks up the installation singleton on every access rather than caching it.
        /// </summary>
        private static Model.Installation.Installation CurrentInstallation
        {
            get { return Model.Installation.Installation.GetInstance(); }
        }

        private void OnBtnAddSignalClicked(object sender, RoutedEventArgs e)
        {
            AddSignal();
        }

        /// <summary>
        /// Requires a bound CurrentFunctionItem and GridViewModel. Example: the item consumes A and
        /// B and the user picks B and C. B is taken out of ActuallyPresent, C is added as a
        /// consumed signal, and A is left in ActuallyPresent, so a confirmed dialog removes A.
        /// </summary>
        private void AddSignal()
        {
            var selector = new ElementFinder();
            // Tells the selector to exclude signals provided by the function that owns this item.
            CurrentFunctionItem.SignalsToFilter.ExludeProvidedbyOwnerId = Convert.ToInt32(CurrentFunctionItem.OwnerFunction.UId);

            if (CurrentFunctionItem.SignalsToFilter.ActuallyPresent == null)
            {
                CurrentFunctionItem.SignalsToFilter.ActuallyPresent = new List<IElement>();
            }

            // The list lives on the item's filter and is reused across calls, so it is emptied
            // before being refilled with the current consumed signals.
            CurrentFunctionItem.SignalsToFilter.ActuallyPresent.Clear();

            foreach (ConsumedSignal.ConsumedSignalObject sigcon in CurrentFunctionItem.ConsumedSignals())
            {
                // Consumed entries whose id no longer resolves to an ISignal are left out, so the
                // confirmation step below never removes them.
                var signal = CurrentInstallation[sigcon.SignalId] as ISignal;

                if (signal != null)
                {
                    CurrentFunctionItem.SignalsToFilter.ActuallyPresent.Add(signal);
                }
            }

            // Any other ColumnsOption skips the selector entirely, and no signal is added.
            switch (ColumnsOption)
            {
                case UWPSignalGrid.ColumnsOptions.Standard:
                case UWPSignalGrid.ColumnsOptions.OptionsType1:
                    foreach (IElement element in selector.GetOutputUserSelection(CurrentFunctionItem.SignalsToFilter, CurrentFunctionItem, new List<int>(), false, false))
                    {
                        var sign = element as ISignal;

                        // A picked signal that was already consumed is kept by taking it off the
                        // removal candidates. A new one becomes a consumed signal and gets a grid
                        // row.
                        if (CurrentFunctionItem.SignalsToFilter.ActuallyPresent.Contains(sign))
                        {
                            CurrentFunctionItem.SignalsToFilter.ActuallyPresent.Remove(sign);
                        }
                        else
                        {
                            GridViewModel.AddToConsumedSignals(sign);
                        }
                    }
                    break;
            }

            // Removal only happens when the selector reports a confirmed result. Every signal
            // still in ActuallyPresent was consumed before but not picked again.
            if (selector.resultDialog)
            {
                foreach (IElement element in CurrentFunctionItem.SignalsToFilter.ActuallyPresent)
                {
                    CurrentFunctionItem.RemoveConsumedSignal(element as ISignal);
                    // Dropping the row also makes the view model's collection handler send a
                    // consumed-signal removal request to the item.
                    GridViewModel.RemoveFromSource(element as ISignal);
                }
            }
        }

        public UWPSignalGrid.ColumnsOptions ColumnsOption
        {
            get { return (UWPSignalGrid.ColumnsOptions)GetValue(ColumnsOptionProperty); }
            set
            {
                SetValue(ColumnsOptionProperty, value);
            }
        }

        /// <summary>
        /// Only reads the new value; changing the option does not refresh rows or handlers.
        /// </summary>
        private static void OnColumnsOptionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var valor = (UWPSignalGrid.ColumnsOptions)e.NewValue;
        }
        #endregion

        #region IWizardPage

        public void UnBind()
        {
        }
        #endregion

    }
}
