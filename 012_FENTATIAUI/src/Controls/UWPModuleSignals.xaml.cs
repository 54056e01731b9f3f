/*
 * Displays a module's signals in the shared signal grid, taking the rows from a bound
 * ICollectionView. Assigning a non-null Signals view binds it as the grid's items source and
 * selects the view's current item; a null view leaves the grid as it was. BindOptions and
 * UnBindOptions set the grid's selected row from the focused row or clear it, and
 * UpdateSignalsVisibility passes its flag on to the grid.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using FENTATIA.Model.Core;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Management;

namespace FENTATIA.UI.Controls
{
    public partial class UWPModuleSignals : UserControl
    {
        /// <summary>
        /// Resolves the installation singleton through GetInstance on each access.
        /// </summary>
        internal Model.Installation.Installation Installation
        {
            get { return Model.Installation.Installation.GetInstance(); }
        }
        public static readonly DependencyProperty HeaderTextProperty = DependencyProperty.Register("HeaderText", typeof(string), typeof(UWPModuleSignals), new PropertyMetadata(string.Empty));
        public static readonly DependencyProperty SignalsProperty = DependencyProperty.Register("Signals", typeof(ICollectionView), typeof(UWPModuleSignals), new UIPropertyMetadata(signalPropertyChangedCallback));

        public string HeaderText
        {
            get { return (string)GetValue(HeaderTextProperty); }
            set { SetValue(HeaderTextProperty, value); }
        }

        public ICollectionView Signals
        {
            get { return (ICollectionView)GetValue(SignalsProperty); }
            set { SetValue(SignalsProperty, value); }
        }

        private static void signalPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var newValue = e.NewValue as ICollectionView;
            if (newValue != null)
            {
                var p = d as UWPModuleSignals;

                // Bind The signals.
                p.grdSignals.dtgSignalsView.ItemsSource = newValue;
                // The selected row takes the view's current item, and it becomes null when that
                // item is not a signal row view model.
                p.grdSignals.SelectedSignalViewModel = newValue.CurrentItem as UWPSignalGridRowBaseViewModel;
            }
        }

        public static readonly DependencyProperty SignalViewModelProperty = DependencyProperty.Register("SignalViewModel", typeof(UWPSignalGridRowBaseViewModel), typeof(UWPModuleSignals), new UIPropertyMetadata(signalViewModelChangedCallback));

        private static void signalViewModelChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        public UWPSignalGridRowBaseViewModel SignalViewModel
        {
            get { return (UWPSignalGridRowBaseViewModel)GetValue(SignalViewModelProperty); }
            set { SetValue(SignalViewModelProperty, value); }
        }

        public UWPSignalGrid.ColumnsOptions ColumnsOption
        {
            get { return (UWPSignalGrid.ColumnsOptions)GetValue(ColumnsOptionProperty); }
            set { SetValue(ColumnsOptionProperty, value); }
        }

        // Using a DependencyProperty as the backing store for ColumnsOption.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ColumnsOptionProperty =
            DependencyProperty.Register("ColumnsOption", typeof(UWPSignalGrid.ColumnsOptions), typeof(UWPModuleSignals), new UIPropertyMetadata(OnColumnsOptionChanged));

        private static void OnColumnsOptionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var columnsOption = (UWPSignalGrid.ColumnsOptions)e.NewValue;

            var uwpModuleSignals = d as UWPModuleSignals;
            uwpModuleSignals.ColumnsOption = columnsOption;
        }

        public UWPModuleSignals()
        {
            InitializeComponent();
            LocalizeComponent();
        }
        /// <summary>
        /// Sets the tab headers and the info text from the localized labels.
        /// </summary>
        private void LocalizeComponent()
        {
            tiSignal.Header = UILabels.Signals.Localize();
            tiInfo.Header = UILabels.Info.Localize();
            tbContentInfo.Text = UILabels.ProvidesInputSignalsGeneratedByTheModule.Localize();

        }

        internal void UpdateSignalsVisibility(bool update = false)
        {
            grdSignals.UpdateSignalsVisibility(update);
        }

        internal void UnBindOptions()
        {
            // Clearing the selected row leaves nothing selected in the grid until BindOptions
            // runs.
            grdSignals.SelectedSignalViewModel = null;
        }

        internal void BindOptions()
        {
            // The row that has keyboard focus in the grid becomes the selected row; if it is not a
            // signal row view model, the selection is set to null.
            grdSignals.SelectedSignalViewModel = grdSignals.dtgSignalsView.GetFocusedRow() as UWPSignalGridRowBaseViewModel;
        }
    }
}
