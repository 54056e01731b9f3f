/*
 * Shows a modal window that lists the elements matching a search criteria in a found grid,
 * filtered as the user types, and lets the user move them into a sequence grid bound to a signal
 * view model by drag and drop, double-click or a button. Show builds the rows through
 * GetFoundItemList, attaches TextFilter and opens the dialog. A drag starts in the found grid:
 * mouse down arms dragStarted, and mouse move packs the row handle as an int and calls DoDragDrop.
 * Dragging over the found grid sets the sequence grid's shared isDragBetweenTheTwoWindow flag, and
 * both drop handlers act only while it is set. OK copies the selected rows into CurrentElements
 * for the caller.
 */
namespace FENTATIA.UI.Finder
{
    using DevExpress.Xpf.Core;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Collections;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.ComponentModel;
    using FENTATIA.Localization;
    using static FENTATIA.Localization.Keys.Application;
    using FENTATIA.Model.Installation;
    using FENTATIA.Model.Interfaces;
    using FENTATIA.UI.Common;
    using FENTATIA.UI.Controls;
    using FENTATIA.UI.Extensions;
    using DevExpress.Xpf.Grid;
    using DevExpress.Xpf.Grid.TreeList;
    using System.Windows.Input;
    using System.Windows.Data;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Logica di interazione per SequenceFormFinder.xaml
    /// </summary>
    public partial class SequenceFormFinder : DXWindow
    {
        /// <summary>
        /// Set on any mouse press in the found grid and cleared once a drag has run, so a drag
        /// starts only after a press inside this grid.
        /// </summary>
        private bool dragStarted = false;

        private UWPSignalGridViewModel GridViewModel { get; set; }
        /// <summary>
        /// Parameter ctor :
        /// </summary>
        /// 
        /// 
        /// <param name="gridViewModel"></param>
        public SequenceFormFinder(UWPSignalGridViewModel gridViewModel) : this()
        {
            // This constructor chains to the default one, so InitializeComponent has already
            // created grdSequenceSignal before its DataContext is set here.
            GridViewModel = gridViewModel;

            grdSequenceSignal.DataContext = GridViewModel;
        }

        private void OnSequenceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    break;

                case NotifyCollectionChangedAction.Remove:
                    dynamic oldSignal = e.OldItems[0];
                    int uidKey = oldSignal.UidKey;
                    break;

                case NotifyCollectionChangedAction.Replace:
                    break;
                case NotifyCollectionChangedAction.Move:
                    break;
                case NotifyCollectionChangedAction.Reset:
                    break;
                default:
                    //changes not tracked
                    break;
            }
        }

        /// <summary>
        /// Blocks until the window closes and returns its DialogResult, which is true only when
        /// OnButtonOkClicked ran.
        /// </summary>
        public bool? Show(ISearchCriteria sc)
        {
            _seachCriteria = sc;

            _foundItems = GetFoundItemList(sc);

            if (_foundItems != null)
            {
                // The view calls TextFilter for each row on every Refresh, so rows whose names do
                // not contain the search text are hidden without leaving _items.
                _foundItems.Filter = new Predicate<object>(TextFilter);
            }

            dtgFound.DataContext = null;
            dtgFound.ItemsSource = _foundItems;

            this.Topmost = true;
            return ShowDialog();
        }

        private ICollectionView _foundItems;
        private ISearchCriteria _seachCriteria;
        private List<GridItemViewModel> _items;

        private ICollectionView GetFoundItemList(ISearchCriteria sc)
        {
            // _items is rebuilt on each call and stays the full list; OnButtonOkClicked reads it
            // instead of the filtered view, so selected rows hidden by the filter are still taken.
            _items = new List<GridItemViewModel>();

            GridItemViewModel itemViewModel = null;

            foreach (IElement element in this.CurrentInstallation.GetElement(sc))
            {
                itemViewModel = new GridItemViewModel(element);

                // Elements the criteria already reports as present start out selected, so
                // reopening the finder shows the earlier choice.
                if (sc.ActuallyPresent.Contains(element))
                {
                    itemViewModel.IsSelected = true;
                }
                else
                {
                    itemViewModel.IsSelected = false;
                }

                itemViewModel.IsInverted = false;

                // An element in ExcludeList still gets a view model, but it is discarded and never
                // shown.
                if (!sc.ExcludeList.Contains(element))
                {
                    _items.Add(itemViewModel);
                }
            }

            // The default view wraps _items itself, so filtering and Refresh act on that same
            // list.
            return CollectionViewSource.GetDefaultView(_items);
        }

        protected Installation CurrentInstallation
        {
            get
            {
                // Each access fetches the instance again and nothing is cached in this window.
                return Installation.GetInstance();
            }
        }

        /// <summary>
        /// Matches case-insensitively by uppercasing both sides: the text "pump" matches "Main PUMP
        /// 2". An empty search box matches every row, because every string contains the empty
        /// string.
        /// </summary>
        public bool TextFilter(object o)
        {
            GridItemViewModel item = o as GridItemViewModel;

            if (item == null) return false;

            return item.Name.ToUpper().Contains(txtSearchfor.Text.ToUpper());
        }

        private void OnTxtSearchforTextChanged(object sender, TextChangedEventArgs e)
        {
            // Relies on Show having set _foundItems; each keystroke re-runs TextFilter over all
            // rows.
            _foundItems.Refresh();
        }

        #region ISearchElement<IElement>
        /// <summary>
        /// Created empty in the default constructor and filled only by OnButtonOkClicked; the
        /// caller reads it after the dialog returns.
        /// </summary>
        public IList<IElement> CurrentElements
        {
            get;
            set;
        }
        #endregion

        private void OnButtonOkClicked(object sender, RoutedEventArgs e)
        {
            foreach (GridItemViewModel itemViewModel in _items)
            {
                // The Contains check keeps an element from being added twice when the same list is
                // reused across dialogs.
                if (itemViewModel.IsSelected && !CurrentElements.Contains(itemViewModel.Current))
                {
                    CurrentElements.Add(itemViewModel.Current as IElement);
                }
            }

            // Setting DialogResult closes the modal window and makes Show return true.
            this.DialogResult = true;
        }

        private bool IsCopyEffect(DragEventArgs e)
        {
            // True only while Ctrl is held during the drag, which is what turns a found-grid drop
            // into an add.
            return (e.KeyStates & DragDropKeyStates.ControlKey) == DragDropKeyStates.ControlKey;
        }
        /// <summary>
        /// Default ctor :
        /// </summary>
        public SequenceFormFinder()
        {
            // Must run first: the named controls used below do not exist until the XAML is loaded.
            this.InitializeComponent();

            this.CurrentElements = new List<IElement>();
            grdSequenceSignal.grdButtonOptions.Visibility = Visibility.Visible;

            // Reconfigures the shared signal grid control for sequence editing by showing ordinal,
            // requested status and delay columns and hiding location.
            grdSequenceSignal.coItemOrdinal.Visible = true;
            grdSequenceSignal.coItemRequestedStatus.Visible = true;
            grdSequenceSignal.coItemDelayNextHours.Visible = true;
            grdSequenceSignal.coItemDelayNextMinutes.Visible = true;
            grdSequenceSignal.coItemDelayNextSeconds.Visible = true;
            grdSequenceSignal.dtgSignalsViewView.ShowColumnHeaders = true;
            grdSequenceSignal.colLocationName.Visible = false;
            grdSequenceSignal.coItemOrdinal.VisibleIndex = 0;
            grdSequenceSignal.colImgSignal.VisibleIndex = 1;
            grdSequenceSignal.coItemDelayNextSeconds.VisibleIndex = 2;
            grdSequenceSignal.coItemName.VisibleIndex = 3;
            grdSequenceSignal.coItemRequestedStatus.VisibleIndex = 4;
            grdSequenceSignal.coItemDelayNextHours.VisibleIndex = 5;
            grdSequenceSignal.coItemDelayNextMinutes.VisibleIndex = 6;
            grdSequenceSignal.coItemDelayNextSeconds.VisibleIndex = 7;

            

            grdSequenceSignal.SetSortingAscending();

            btnOk.IsEnabled = true;

            // Both grids accept drops; the found grid is both the drag source and a drop target.
            dtgFound.AllowDrop = true;
            this.grdSequenceSignal.AllowDrop = true;

            // Preview events are used so the grid's own mouse handling does not swallow the press
            // and move that start a drag.
            dtgFoundView.PreviewMouseDown += View_PreviewMouseDown;
            dtgFoundView.PreviewMouseMove += View_PreviewMouseMove;
            dtgFoundView.DragOver += View_DragOver;
            dtgFoundView.Drop += View_Drop;

            // The sequence grid only receives drops; it never starts a drag from here.
            grdSequenceSignal.dtgSignalsViewView.DragOver += draggedRowsList_DragOver;
            grdSequenceSignal.dtgSignalsViewView.Drop += draggedRowsList_Drop;

            LocalizeComponent();

        }

        void LocalizeComponent()
        {
            // Window title :

            windowSignalFinder.Title = UILabels.SignalFinder.Localize();

            // Label :

            lblSearchFor.Content = UILabels.SearchFor.Localize();
            lblGroup.Content = UILabels.Group.Localize();

            // Button :

            btnReset.Content = UILabels.Reset.Localize();
            AddButton.Content = UILabels.Add.Localize();

            btnCancel.Content = FENTATIA.Localization.Keys.Application.CommonEntries.Button.Cancel;
            btnOk.Content = FENTATIA.Localization.Keys.Application.CommonEntries.Button.Ok;
        }

        void draggedRowsList_DragOver(object sender, DragEventArgs e)
        {
            // Every drag that reaches the sequence grid must carry an int row handle set by
            // CreateDataObject; a drag with other data gives no handle.
            int rowHandle = e.Data.GetData(typeof(int)) as int? ?? -1;
            // Over the sequence grid the cursor always shows Move, whatever data is carried.
            e.Effects = DragDropEffects.Move;
            e.Handled = true;
        }

        void draggedRowsList_Drop(object sender, DragEventArgs e)
        {
            // The flag is set only by View_DragOver, so this accepts drops whose drag passed over
            // the found grid and carries the int handle from CreateDataObject.
            if (grdSequenceSignal.isDragBetweenTheTwoWindow && e.Data.GetDataPresent(typeof(int)))
            {
                int sourceHandle = (int)e.Data.GetData(typeof(int));

                // The handle refers to a row of dtgFound, not of the sequence grid, because the
                // drag started there.
                var sourceItem = dtgFound.GetRow(sourceHandle) as GridItemViewModel;

                int rowHandle = grdSequenceSignal.dtgSignalsViewView.GetRowHandleByTreeElement(e.OriginalSource as DependencyObject);
                // The row under the drop point becomes a list position; if it gives no position
                // (negative), the signal is added without one in the else branch.
                int targetIndex = grdSequenceSignal.dtgSignalsView.GetListIndexByRowHandle(rowHandle);

                if (sourceItem != null)
                {
                    if (targetIndex >= 0)
                    {
                        this.GridViewModel.AddToConsumedSignalsInPredefinitedPosition(sourceItem.Current as ISignal, targetIndex);
                    }
                    else
                    {
                        this.GridViewModel.AddToConsumedSignals(sourceItem.Current as ISignal);
                    }

                    // Cleared only when a row was resolved, so a drop whose handle finds no row
                    // leaves the flag set.
                    grdSequenceSignal.isDragBetweenTheTwoWindow = false;
                }
            }
        }

        private void View_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            int rowHandle = dtgFoundView.GetRowHandleByMouseEventArgs(e);

            // rowHandle is read at move time, so the dragged row is the one under the cursor when
            // the drag begins, not when the button was pressed.
            if (dragStarted && e.LeftButton == MouseButtonState.Pressed)
            {
                DataObject dataObject = CreateDataObject(rowHandle);
                FrameworkElement rowElement = dtgFoundView.GetRowElementByMouseEventArgs(e);
                if (rowElement != null)
                {
                    // DoDragDrop blocks until the drop ends, so dragStarted is cleared only after
                    // the whole drag; if the cursor is over no row, nothing starts and the flag
                    // stays armed.
                    DragDrop.DoDragDrop(rowElement, dataObject, DragDropEffects.Copy | DragDropEffects.Move);
                    dragStarted = false;
                }
            }
        }

        private void View_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            int rowHandle = dtgFoundView.GetRowHandleByMouseEventArgs(e);
            dragStarted = true;

        }
        DataObject CreateDataObject(int rowHandle)
        {
            DataObject dataObject = new DataObject();
            // The int type key is what both drop handlers test with GetDataPresent(typeof(int)).
            dataObject.SetData(typeof(int), rowHandle);
            return dataObject;
        }

        void View_DragOver(object sender, DragEventArgs e)
        {
            // Copy with Ctrl and Move otherwise, but only over a row; elsewhere in the found grid
            // the drop is refused.
            if (dtgFoundView.GetRowElementByTreeElement(e.OriginalSource as DependencyObject) != null)
                e.Effects = IsCopyEffect(e) ? DragDropEffects.Copy : DragDropEffects.Move;
            else
                e.Effects = DragDropEffects.None;
            e.Handled = true;
            // Set on every drag-over here, even where Effects is None, so it marks that a drag has
            // passed over the found grid.
            grdSequenceSignal.isDragBetweenTheTwoWindow = true;
        }

        void View_Drop(object sender, DragEventArgs e)
        {
            // A drop back on the found grid adds the signal to the sequence only when Ctrl is
            // held.
            if (IsCopyEffect(e) && grdSequenceSignal.isDragBetweenTheTwoWindow && e.Data.GetDataPresent(typeof(int)))
            {
                grdSequenceSignal.isDragBetweenTheTwoWindow = false;
                int sourceHandle = (int)e.Data.GetData(typeof(int));

                // The rows built in GetFoundItemList are GridItemViewModel.
                GridItemViewModel sourceItemRow = dtgFound.GetRow(sourceHandle) as GridItemViewModel;

                int rowHandle = dtgFoundView.GetRowHandleByTreeElement(e.OriginalSource as DependencyObject);
                int sourceIndex = dtgFound.GetListIndexByRowHandle(rowHandle);

                GridItemViewModel d = sourceItemRow;
                if (d != null)
                {
                    this.GridViewModel.AddToConsumedSignals(d.Current as ISignal);
                }
            }
        }

        private void TestButton_Click(object sender, RoutedEventArgs e)
        {
            // Adds the focused row, if any, to the sequence, the same way a drop on an empty part
            // of the sequence grid does.
            GridItemViewModel sourceItem = dtgFound.GetFocusedRow() as GridItemViewModel;
            if (sourceItem != null)
            {
                this.GridViewModel.AddToConsumedSignals(sourceItem.Current as ISignal);
            }
        }

        private void dtgFound_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click adds the focused row, which may differ from the row under the cursor
            // if focus did not move.
            GridItemViewModel sourceItem = dtgFound.GetFocusedRow() as GridItemViewModel;
            if (sourceItem != null)
            {
                this.GridViewModel.AddToConsumedSignals(sourceItem.Current as ISignal);
            }
        }

        public void DeleteSequenceObject()
        {
        }

    }
}
