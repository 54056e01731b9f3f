using DevExpress.Data.Filtering;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using static FENTATIA.Localization.Keys.Function;
using static FENTATIA.Localization.Keys.Application;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Options;
using ConsumedSignal = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.UI.Core.Wizards;
using DevExpress.Xpf.Grid;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;
using System.Diagnostics;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace FENTATIA.UI.Controls.FunctionItemSignalGroupLightAction
{
    /// <summary>
    /// Interaction logic for UWPSignalGridGroupLightAction.xaml
    /// </summary>
    public partial class UWPSignalGridGroupLightAction : UserControl
    {
        private IWizardPageViewModel _wizPage;

        #region Constructors

        public UWPSignalGridGroupLightAction()
        {
            InitializeComponent();
            SetSortingAscending();
            LocalizeComponent();
        }

        #endregion

        private static void UpdateFilterCriteria(GridControl grid)
        {
            grid.FilterCriteria = null;
            grid.FilterCriteria = GetFilter();
            grid.RefreshData();
        }

        private static CriteriaOperator GetFilter()
        {
            return new BinaryOperator("IsVisible", false, BinaryOperatorType.Equal);
        }

        #region Members

        internal Model.Installation.Installation Installation
        {
            get { return Model.Installation.Installation.GetInstance(); }
        }

        #endregion

        #region Localization

        /// <summary>
        /// Localizacion de componentes propios
        /// </summary>
        private void LocalizeComponent()
        {
            coItemOrdinal.Header = FENTATIA.Localization.Keys.Function.Sequence.Simple.FunctionType;
            coItemName.Header = CommonEntries.Name;
            coAllOff.Header = UILabels.StateA.Localize();
            coAllOn.Header = UILabels.StateB.Localize();
            coMixed.Header = UILabels.StateC.Localize();
        }

        #endregion

        public void SetSortingAscending()
        {
            dtgSignalsView.Columns["Ordinal"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            dtgSignalsView.SortBy(dtgSignalsView.Columns["Ordinal"]);
        }

        #region UI Combination Properties

        /// <summary>
        /// Property to indicate the owner signal of the actions.
        /// This property is useful to indicate transitional mode
        /// changes to signals through actions output.
        /// </summary>
        public UWPSignalGridRowBaseViewModel SelectedSignalViewModel
        {
            get { return (UWPSignalGridRowBaseViewModel)GetValue(SelectedSignalViewModelProperty); }
            set
            {
                SetValue(SelectedSignalViewModelProperty, value);
            }
        }

        private static void signalViewModelChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UWPSignalGridRowBaseViewModel newValue = e.NewValue as UWPSignalGridRowBaseViewModel;

            if (newValue == null)
            {
                UWPSignalGridGroupLightAction uwpSignalGrid = d as UWPSignalGridGroupLightAction;
                uwpSignalGrid.SelectedSignalViewModel = null;

                return;
            }
        }
        #endregion

        #region IWizarPage

        public IWizardPageViewModel WizardPage
        {
            get { return _wizPage; }
            set { _wizPage = value; }
        }
        #endregion

        private void dtgSignalsViewView_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            SelectedSignalViewModel = dtgSignalsView.GetFocusedRow() as UWPSignalGridRowBaseViewModel;
        }

        #region UI Combination Properties


        // Using a DependencyProperty as the backing store for SelectedSignalViewModel.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SelectedSignalViewModelProperty =
            DependencyProperty.Register("SelectedSignalViewModel", typeof(UWPSignalGridRowBaseViewModel), typeof(UWPSignalGridGroupLightAction),
            new UIPropertyMetadata(new PropertyChangedCallback(signalViewModelChangedCallback)));

        #endregion

        public bool isDragBetweenTheTwoWindow;
    }

    public class ActionLabelConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// ViewModel object for UWPSignalGridGroupLightAction
    /// </summary>
    public class UWPSignalGridGroupLightActionViewModel
    {
        #region Properties

        private IList<ISignal> Signals { get; set; }

        private FunctionItemSignal CurrentFunctionItem { get; set; }

        public ObservableCollection<UWPSignalGridGroupLightRowViewModel> GridRowsCollection { get; set; }

        #endregion

        #region Constructors

        public UWPSignalGridGroupLightActionViewModel(FunctionItemSignal fiSignal)
        {
            CurrentFunctionItem = fiSignal;
            GridRowsCollection = new ObservableCollection<UWPSignalGridGroupLightRowViewModel>();
            SetupConsumedSignalsObservableCollection();
        }

        public UWPSignalGridGroupLightActionViewModel(IList<ISignal> signals)
        {
            CurrentFunctionItem = null;
            GridRowsCollection = new ObservableCollection<UWPSignalGridGroupLightRowViewModel>();
            Signals = signals;
            SetupSignalsObservableCollection();
        }
        #endregion


        #region Observable Collection Setup
        /// <summary>
        /// Setting up each ObservableCollection for each labels:
        /// </summary>
        private void SetupSignalsObservableCollection()
        {
            if (GridRowsCollection != null)
            {
                GridRowsCollection.CollectionChanged -= GridRowsCollection_CollectionChanged;
                GridRowsCollection.Clear();
            }

#if DEBUG
            Debug.WriteLine("Generating FunctionItemSignalValues GridRowsCollection '{0}'", CurrentFunctionItem);
#endif
            foreach (var sSig in Signals)
            {
                GridRowsCollection.Add(new UWPSignalGridGroupLightRowViewModel(sSig));
            }

            this.GridRowsCollection.CollectionChanged += GridRowsCollection_CollectionChanged;
        }

        private void SetupConsumedSignalsObservableCollection()
        {
            if (GridRowsCollection != null)
            {
                GridRowsCollection.CollectionChanged -= GridRowsCollection_CollectionChanged;
                GridRowsCollection.Clear();
            }

#if DEBUG
            Debug.WriteLine("Generating " + CurrentFunctionItem.ConsumedSignals().Count() + " FunctionItemSignalValues GridRowsCollection '{0}'", CurrentFunctionItem);
#endif
            foreach (ConsumedSignal.ConsumedSignalObject sSig in CurrentFunctionItem.ConsumedSignals())
            {
                var gr = new UWPSignalGridGroupLightRowViewModel(sSig);
                GridRowsCollection.Add(gr);
                gr.PropertyChanged += OnCompileVmPropertyChanged;
            }

            this.GridRowsCollection.CollectionChanged += GridRowsCollection_CollectionChanged;
        }
        #endregion
        private static ConsumedSignalsLinkerManager Linker
        {
            get { return ConsumedSignalsLinkerManager.Instance; }
        }
        #region ReCompile

        private void OnCompileVmPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("AllOffSetValue") || e.PropertyName.Equals("AllOnSetValue") || e.PropertyName.Equals("MixedSetValue") || e.PropertyName.Equals("Name"))
            {}
        }

        #endregion

        #region Event Handlers

        private void GridRowsCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Remove:
                    RemoveFromSource(e.OldItems[0] as UWPSignalGridGroupLightRowViewModel);
                    break;
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Move:
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Reset:
                    break;
            }
        }
        #endregion

        public void Reset()
        {
            CurrentFunctionItem.Reset();
            this.GridRowsCollection.Clear();
        }

        internal void RemoveFromSource(ISignal cSignal)
        {
            UWPSignalGridGroupLightRowViewModel[] Elementosabors = GridRowsCollection.Where(vmCons => vmCons.UidKey == cSignal.UId).ToArray();

            foreach (var item in Elementosabors)
            {
                GridRowsCollection.Remove(item);
            }
        }

        public void RemoveFromSource(UWPSignalGridGroupLightRowViewModel itemToRemove)
        {
            if (itemToRemove != null)
            {
                var consSignal = CurrentFunctionItem.ConsumedSignals().Where(sigCons => sigCons.SignalId == itemToRemove.UidKey).ToList();

                if (consSignal.Any())
                {
                    CurrentFunctionItem.RemoveConsumedSignalTokenRequest(consSignal.First().SignalId, consSignal.First().Ordinal);
                }
            }
        }

        public void AddToSource(ISignal signalToAdd)
        {
            if (Signals == null) return;

            if (Signals.Contains(signalToAdd))
                return;

            Signals.Add(signalToAdd);
            GridRowsCollection.Add(new UWPSignalGridGroupLightRowViewModel(signalToAdd));
            
        }

        public void AddToConsumedSignals(ISignal signalToConsumeToAdd)
        {
            ConsumedSignal.ConsumedSignalObject csOb = CurrentFunctionItem.AddConsumedSignalTokenRequest(signalToConsumeToAdd.UId, new List<Option>());

            if (csOb != null)
            {
                GridRowsCollection.Add(new UWPSignalGridGroupLightRowViewModel(csOb));
            }
        }
    }
}
