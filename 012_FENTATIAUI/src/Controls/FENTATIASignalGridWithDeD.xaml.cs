/*
 * DevExpress grid control that lists signal rows and tracks the focused one. The constructor hides
 * the ordinal and location columns and the column headers. When the focused row changes, the row
 * is pushed into the SelectedSignalViewModelDeD dependency property, whose callback turns any
 * value that is not a UWPSignalGridRowBaseViewModel into null. DeleteSequenceInSelectedRow removes
 * the selected consumed-signal rows from the items source, and UpdateSignalsVisibility reapplies a
 * filter that drops rows whose IsVisible is false.
 */
namespace FENTATIA.UI.Controls {
    #region Using directives

    using DevExpress.Xpf.Grid;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using static FENTATIA.Localization.Keys.Application;
    using FENTATIA.UI.Core.Wizards;

    #endregion

    public partial class FENTATIASignalGridWithDeD : UserControl
    {
        #region Attributes

        private IWizardPageViewModel _wizPage;

        #endregion

        #region Private Methods

        public FENTATIASignalGridWithDeD()
        {
            InitializeComponent();

            // Hide fields that should not be filled by the user
            coItemOrdinal.Visible = false;
            colLocationName.Visible = false;

            // Remove table heathers
            dtgSignalsViewView.ShowColumnHeaders = false;

            dtgSignalsView.ItemsSourceChanged += dtgSignalsView_ItemsSourceChanged;
        }

        private static void UpdateFilterCriteria(GridControl grid)
        {
            // Clearing first makes the assignment below a real change even when the new criteria
            // equal the current ones.
            grid.FilterCriteria = null;
            grid.FilterCriteria = GetFilter();
            grid.RefreshData();
        }

        private static DevExpress.Data.Filtering.CriteriaOperator GetFilter()
        {
            // Keeps every row whose IsVisible is not false, e.g. a row with IsVisible true stays
            // and one with false is filtered out.
            return new DevExpress.Data.Filtering.BinaryOperator("IsVisible", false, DevExpress.Data.Filtering.BinaryOperatorType.NotEqual);
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Read through GetInstance on every access.
        /// </summary>
        internal FENTATIA.Model.Installation.Installation Installation => Model.Installation.Installation.GetInstance();

        #endregion

        #region Events handlers

        private void dtgSignalsView_ItemsSourceChanged(object sender, ItemsSourceChangedEventArgs e)
        {
        }


        #endregion

        #region DependencyProperty

        public UWPSignalGridRowBaseViewModel SelectedSignalViewModelDeD
        {
            get { return (UWPSignalGridRowBaseViewModel)GetValue(SelectedSignalViewModelProperty); }
            set { SetValue(SelectedSignalViewModelProperty, value); }
        }

        public static readonly DependencyProperty SelectedSignalViewModelProperty =
            DependencyProperty.Register("SelectedSignalViewModelDeD", typeof(UWPSignalGridRowBaseViewModel), typeof(FENTATIASignalGridWithDeD),
            new UIPropertyMetadata(signalViewModelChangedCallback));

        /// <summary>
        /// A null or wrongly typed value is replaced by null; setting null again is no change, so
        /// the callback does not loop.
        /// </summary>
        private static void signalViewModelChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // incase the new value is null set back the SelectedSignalViewModelDeD as null
            if (!(e.NewValue is UWPSignalGridRowBaseViewModel))
            {
                FENTATIASignalGridWithDeD grid = d as FENTATIASignalGridWithDeD;
                if (grid != null)
                {
                    grid.SelectedSignalViewModelDeD = null;
                }
            }
        }

        #endregion

        #region Properties

        public IWizardPageViewModel WizardPage
        {
            get => _wizPage;
            set => _wizPage = value;
        }

        #endregion

        #region Methods

        public void DeleteSequenceInSelectedRow()
        {
            // Matching rows are copied into a separate list first, so removing them from the
            // source does not alter the selection while it is being enumerated.
            IList selectedRows = dtgSignalsView.SelectedItems;
            List<UWPSignalGridRowSignalConsumedViewModel> selectedRowsToDelete = new List<UWPSignalGridRowSignalConsumedViewModel>();
            foreach (var row in selectedRows)
            {
                // Rows of any other type are skipped and stay in the grid.
                UWPSignalGridRowSignalConsumedViewModel c = row as UWPSignalGridRowSignalConsumedViewModel;
                if (null != c)
                {
                    selectedRowsToDelete.Add(c);
                }
            }

            foreach (UWPSignalGridRowSignalConsumedViewModel viewModel in selectedRowsToDelete)
            {
                if (viewModel is UWPSignalGridRowSignalConsumedViewModel)
                {
                    // ItemsSource is typed as object, so Remove is bound at run time; a source
                    // without a matching Remove throws a RuntimeBinderException.
                    dynamic myDataSource = dtgSignalsView.ItemsSource;
                    dynamic myRow = viewModel;
                    myDataSource.Remove(myRow);
                }
            }
        }
        private void dtgSignalsViewView_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            // A focused row of another type, or no focused row, yields null.
            SelectedSignalViewModelDeD = dtgSignalsView.GetFocusedRow() as UWPSignalGridRowBaseViewModel;
        }
        /// <summary>
        /// With the default false nothing happens; only true reapplies the visibility filter.
        /// </summary>
        internal void UpdateSignalsVisibility(bool update = false)
        {
            if (update)
            {
                UpdateFilterCriteria(dtgSignalsView);
            }
        }

        #endregion
    }
}
