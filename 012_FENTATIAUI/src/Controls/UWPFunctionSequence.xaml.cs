/*
 * A user control that shows and edits the signals of one sequence function item in an inner signal
 * grid. The CurrentFunctionItem dependency property drives it. Its change callback builds a
 * UWPSignalGridViewModel over the item, binds that view model to the grid and the item to the
 * notes tab, and attaches the grid's double-click and key handlers. On null it detaches those
 * handlers and clears the bindings instead. Double-click and the add button hand the item's filter
 * list and the grid view model to an ElementFinder. The Delete key removes the selected signals
 * through the same view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

using static FENTATIA.Localization.Keys.Application;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using System.Windows.Threading;
using DevExpress.Xpf.Grid;
using System.Collections.Generic;
using FENTATIA.Model.Core.Signals;
using FENTATIA.UI.Helpers;
using System.Collections;
using DevExpress.Xpf.Core;
using FENTATIA.UI.Finder;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using Key = System.Windows.Input.Key;
using ISignal = FENTATIA.Model.Interfaces.ISignal;

namespace FENTATIA.UI.Controls
{
    /// <summary>
    /// Interaction logic for UWPFunctionSequence.xaml
    /// </summary>
    public partial class UWPFunctionSequence : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Backing field for WizardPage; only that property reads or writes it.
        /// </summary>
        private IWizardPageViewModel _wizPage;
        public UWPFunctionSequence()
        {
            InitializeComponent();
            LocalizeComponent();
            // With false, Delete removes selected signals whenever the grid is in Sequence column
            // mode.
            this.IgnoreDeleteKey = false;
        }

        /// <summary>
        /// Acts only when deletions are not suppressed, the key is a plain Delete with no system
        /// key, and ColumnsOption is Sequence.
        /// </summary>
        private void dtgSignalsViewView_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (!IgnoreDeleteKey)
            {
                if (e.Key ==  Key.Delete && e.SystemKey == Key.None && this.ColumnsOption == UWPSignalGrid.ColumnsOptions.Sequence)
                {
                    IList selectedList = this.grdSignals.dtgSignalsView.SelectedItems;
                    // The selection is copied into a separate list first, so signals are never
                    // removed while SelectedItems itself is being enumerated. Rows of any other
                    // view-model type are skipped.
                    List<UWPSignalGridRowSignalConsumedViewModel> selectedRows = new List<UWPSignalGridRowSignalConsumedViewModel>();
                    foreach (object selectedObj in selectedList)
                    {
                        UWPSignalGridRowSignalConsumedViewModel selectedRow = selectedObj as UWPSignalGridRowSignalConsumedViewModel;
                        if (selectedRow != null)
                        {
                            selectedRows.Add(selectedRow);
                        }
                    }
                    foreach (UWPSignalGridRowSignalConsumedViewModel selectedRow  in selectedRows)
                    {
                        // Each row's UidKey is resolved through the installation; a row whose key
                        // does not resolve to an ISignal is left in place.
                        ISignal selectedSignal = CurrentInstallation[selectedRow.UidKey] as ISignal;
                        if (selectedSignal != null)
                        {
                            this.GridViewModel.RemoveFromSource(selectedSignal);
                        }
                    }
                }
            }
        }

        public bool IgnoreDeleteKey
        {
            get;
            set;
        }

        private void LocalizeComponent()
        {
            this.tiSignal.Header = UILabels.Signals.Localize();
            this.tiSignal.Header = UILabels.Signals.Localize();
            this.lblHeader.Content = UILabels.Notes.Localize();
        }

        /// <summary>
        /// Only double-clicks raised by a TableView with a current column open the finder.
        /// </summary>
        private void dtgSignalsViewView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (!(sender is TableView))
            {
                return;
            }

            GridColumn column = this.grdSignals.dtgSignalsView.CurrentColumn as GridColumn;

            if (column == null)
            {
                return;
            }

            // Clicks in the delay, availability and action columns are ignored so that editing
            // those cells does not open the finder.
            if ((column.FieldName == "DelayNextSeconds")  || (column.FieldName == "DelayNextMinutes")  || 
                (column.FieldName == "AvailableStatus") || (column.FieldName == "SequenceSelectedAction"))
            {
                return;
            }
            if (sender is DevExpress.Xpf.Editors.SpinEdit)
            {
                return;
            }
            this.AddSignalV2();
            // Setting the item to null and then back runs the change callback twice. The null pass
            // detaches the handlers and clears the bindings, and the second pass builds a fresh
            // grid view model. Reassigning the same instance alone would not fire the callback,
            // because WPF skips change callbacks when the value is unchanged.
            FunctionItemSignalSequenceControlledOutput tempCurrentFunctionItem = this.CurrentFunctionItem;
            this.CurrentFunctionItem = null;
            this.CurrentFunctionItem = tempCurrentFunctionItem;
        }

        /// <summary>
        /// Rebuilt for each new function item in the change callback, and null when there is no
        /// item.
        /// </summary>
        private UWPSignalGridViewModel GridViewModel
        {
            get;
            set;
        }

        /// <summary>
        /// String containing the text set in the control header property
        /// </summary>
        public string HeaderText
        {
            get { return (string)GetValue(HeaderTextProperty); }
            set { SetValue(HeaderTextProperty, value); }
        }

        /// <summary>
        /// Header text dependency property 
        /// <see cref="P:UWPFunctionSequence.HeaderText"/> property behind.
        /// </summary>
        public static readonly System.Windows.DependencyProperty HeaderTextProperty = DependencyProperty.Register("HeaderText",
            typeof(string), typeof(UWPFunctionSequence), new PropertyMetadata(string.Empty));



        public UWPSignalGridRowBaseViewModel SignalViewModel
        {
            get { return (UWPSignalGridRowBaseViewModel)GetValue(SignalViewModelProperty); }
            set { SetValue(SignalViewModelProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty SignalViewModelProperty = DependencyProperty.Register("SignalViewModel",
            typeof(UWPSignalGridRowBaseViewModel), typeof(UWPFunctionSequence), new UIPropertyMetadata(signalViewModelChangedCallback));

        private static void signalViewModelChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }


        public static readonly System.Windows.DependencyProperty CurrentFunctionItemProperty = DependencyProperty.Register("CurrentFunctionItem",
            typeof(FunctionItemSignalSequenceControlledOutput), typeof(UWPFunctionSequence), new UIPropertyMetadata(currentFunctionItemChangedCallback));


        public FunctionItemSignalSequenceControlledOutput CurrentFunctionItem
        {
            get { return (FunctionItemSignalSequenceControlledOutput)GetValue(CurrentFunctionItemProperty); }
            set { SetValue(CurrentFunctionItemProperty, value); }
        }

        /// <summary>
        /// Runs when CurrentFunctionItem changes. Handlers are detached on null and detached then
        /// attached otherwise, so the grid handlers are never attached a second time.
        /// </summary>
        private static void currentFunctionItemChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Both casts are soft: a target that is not this control is ignored, and any new value
            // that is not a FunctionItemSignalSequenceControlledOutput, including null, takes the
            // clearing path.
            FunctionItemSignalSequenceControlledOutput functionItemSignal = e.NewValue as FunctionItemSignalSequenceControlledOutput;
            UWPFunctionSequence functionSequenceControl = d as UWPFunctionSequence;

            if (functionSequenceControl == null)
            {
                return;
            }

            if (functionItemSignal == null)
            {
                functionSequenceControl.grdSignals.dtgSignalsViewView.MouseDoubleClick -= functionSequenceControl.dtgSignalsViewView_MouseDoubleClick;
                functionSequenceControl.grdSignals.dtgSignalsViewView.PreviewKeyDown -= functionSequenceControl.dtgSignalsViewView_PreviewKeyDown;
                functionSequenceControl.GridViewModel = null;
                functionSequenceControl.SignalViewModel = null;
                functionSequenceControl.grdSignals.SelectedSignalViewModel = null;
                functionSequenceControl.grdSignals.DataContext = null;
                functionSequenceControl.grdSignals.dtgSignalsView.DataContext = null;
                functionSequenceControl.tiNotes2.DataContext = null;
                return;
            }

            functionSequenceControl.grdSignals.dtgSignalsViewView.MouseDoubleClick -= functionSequenceControl.dtgSignalsViewView_MouseDoubleClick;
            functionSequenceControl.grdSignals.dtgSignalsViewView.PreviewKeyDown -= functionSequenceControl.dtgSignalsViewView_PreviewKeyDown;
            functionSequenceControl.grdSignals.dtgSignalsViewView.MouseDoubleClick += functionSequenceControl.dtgSignalsViewView_MouseDoubleClick;
            functionSequenceControl.grdSignals.dtgSignalsViewView.PreviewKeyDown += functionSequenceControl.dtgSignalsViewView_PreviewKeyDown;
            // A new view model is created on every item change, and the previous one is simply
            // dropped.
            functionSequenceControl.GridViewModel = new UWPSignalGridViewModel(functionItemSignal);
            // The view model is set on the inner grid, and the null path clears it as well as the
            // outer DataContext.
            functionSequenceControl.grdSignals.dtgSignalsView.DataContext = functionSequenceControl.GridViewModel;
            // The notes tab binds to the function item itself, not to the grid view model.
            functionSequenceControl.tiNotes2.DataContext = functionItemSignal;

            // The focused row becomes the selection only when the item has consumed signals. With
            // zero signals, SelectedSignalViewModel keeps whatever it already held.
            if (functionItemSignal.ConsumedSignalsCount() > 0)
            {
                functionSequenceControl.grdSignals.SelectedSignalViewModel = functionSequenceControl.grdSignals.dtgSignalsView.GetFocusedRow() as UWPSignalGridRowBaseViewModel;
            }
        }

        public IWizardPageViewModel WizardPage
        {
            get
            {
                return _wizPage;
            }
            set
            {
                _wizPage = value;
            }
        }
        /// <summary>
        /// Reads the Installation singleton on every access instead of caching it.
        /// </summary>
        private static FENTATIA.Model.Installation.Installation CurrentInstallation
        {
            get
            {
                return FENTATIA.Model.Installation.Installation.GetInstance();
            }
        }

        private void OnBtnAddSignalClicked(object sender, RoutedEventArgs e)
        {
            this.AddSignalV2();
        }

        /// <summary>
        /// Both callers rely on CurrentFunctionItem being set, because it is dereferenced without a
        /// check.
        /// </summary>
        private void AddSignalV2()
        {
            //Load a filtered ISignal list       
            List<ConsumedSignalObject> consumedSignals = new List<ConsumedSignalObject>();
            foreach (ConsumedSignalObject consumedSignal in this.CurrentFunctionItem.ConsumedSignals())
            {
                consumedSignals.Add(consumedSignal);
            }
            var finder = new ElementFinder();
            // The finder receives the item's SignalsToFilter together with the grid view model
            // that the grid is bound to.
            finder.GetOutputUserSelectionForSequenceV2(this.CurrentFunctionItem.SignalsToFilter, this.GridViewModel);           
        }


        /// <summary>
        /// Dependency property defining which columns of the signal grid are used
        /// </summary>
        public UWPSignalGrid.ColumnsOptions ColumnsOption
        {
            get { return (UWPSignalGrid.ColumnsOptions)GetValue(ColumnsOptionProperty); }
            set { SetValue(ColumnsOptionProperty, value); }
        }

        /// <summary>
        /// The columns option of the signal grid
        /// </summary>
        public static readonly DependencyProperty ColumnsOptionProperty = DependencyProperty.Register("ColumnsOption",
            typeof(UWPSignalGrid.ColumnsOptions), typeof(UWPFunctionSequence), new UIPropertyMetadata(UWPSignalGrid.ColumnsOptions.Standard, OnColumnsOptionChanged));

       

        /// <summary>
        /// Applies the same fixed layout whatever the new option is. It shows the button bar and
        /// the ordinal, delay, requested-status and location columns, hides apply-to-all, makes the
        /// delay, ordinal and status columns read-only, and sorts ascending. Because this runs only
        /// on a change, the default Standard value never triggers it unless the value is set again.
        /// </summary>
        private static void OnColumnsOptionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UWPFunctionSequence owner = d as UWPFunctionSequence;

            owner.grdSignals.grdButtonOptions.Visibility = Visibility.Visible;
            owner.grdSignals.coItemOrdinal.Visible = true;
            owner.grdSignals.coItemDelayNextSeconds.Visible = true;
            owner.grdSignals.coItemDelayNextMinutes.Visible = true;
            owner.grdSignals.coItemDelayNextHours.Visible = true;
            owner.grdSignals.dtgSignalsViewView.ShowColumnHeaders = true;
            owner.grdSignals.btnApplyToAll.Visibility = Visibility.Hidden;

             
            owner.grdSignals.coItemDelayNextHours.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            owner.grdSignals.coItemDelayNextMinutes.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            owner.grdSignals.coItemDelayNextSeconds.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            owner.grdSignals.coItemOrdinal.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            owner.grdSignals.coItemRequestedStatus.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            owner.grdSignals.coItemRequestedStatus.Visible = true;
            owner.grdSignals.colLocationName.Visible = true;
            owner.grdSignals.SetSortingAscending();
        }



        public void UnBind()
        {
        }

    }
}
